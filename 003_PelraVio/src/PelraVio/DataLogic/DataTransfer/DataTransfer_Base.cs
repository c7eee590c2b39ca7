using gbsLib;
using PelraVio.Xdata;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PelraVio.DataLogic.DataTransfer
{
   /// <summary>
   /// Field-level work of the transfer between xdata, gbs records and bindings. A record field is
   /// read and written in its own type: text, number, flag or enum (as its number).
   /// </summary>
   internal class DataTransfer_Base
   {
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      protected static bool SetFieldFromXdata( FieldInfo _fi, object _gbsData, AttributeValue _av )
      {
         Type fieldType = _fi.FieldType;
         object value;
         if( fieldType == typeof( string ) ) value = _av.AsString;
         else if( fieldType == typeof( double ) ) value = _av.AsDouble;
         else if( fieldType == typeof( bool ) ) value = _av.AsBool;
         else if( fieldType == typeof( int ) ) value = _av.AsInt;
         else if( fieldType.IsEnum ) value = Enum.ToObject( fieldType, _av.AsInt );
         else return false;

         _fi.SetValue( _gbsData, value );
         return true;
      }
      //------------------------------------------------------------------------------------------------------
      // A null text field becomes "", so bindings and the export never meet null.
      protected static void EnsureNonNullReferenceIf( FieldInfo _fi, object _gbsData )
      {
         if( _fi.FieldType == typeof( string ) && _fi.GetValue( _gbsData ) == null )
            _fi.SetValue( _gbsData, string.Empty );
      }
      //------------------------------------------------------------------------------------------------------
      // Fills the given value from the field: texts as text, numbers as number, flags as "0"/"1" and
      // enums as their number, the last two as text like the converters write them.
      [return: MarshalAs( UnmanagedType.U1 )]
      protected static bool GetXdataFromField( AttributeValue _av, object _gbsData, FieldInfo _fi )
      {
         object value = _fi.GetValue( _gbsData );
         if( value is string ) _av.AsString = (string)value;
         else if( value is bool ) _av.AsString = (bool)value ? "1" : "0";
         else if( value is Enum ) _av.AsString = System.Convert.ToInt32( value ).ToString( CultureInfo.InvariantCulture );
         else if( value is double || value is int ) _av.AsDouble = System.Convert.ToDouble( value );
         else return false;
         return true;
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      protected static bool SetFieldFromBindingProperty( object _gbsData, FieldInfo _fi, gbsProperties _gbsBindings, PropertyInfo _pi )
      {
         return SetFieldFromValue( _gbsData, _fi, _pi.GetValue( _gbsBindings ), _pi.PropertyType );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      protected static bool SetFieldFromNestedProperty( object _gbsData, FieldInfo _fi, object _owner, PropertyInfo _pi )
      {
         return SetFieldFromValue( _gbsData, _fi, _pi.GetValue( _owner ), _pi.PropertyType );
      }
      //------------------------------------------------------------------------------------------------------
      // Converts a binding value to the field's type; a null value leaves the field as it is.
      [return: MarshalAs( UnmanagedType.U1 )]
      protected static bool SetFieldFromValue( object _gbsData, FieldInfo _fi, object _value, Type _valueType )
      {
         if( _value == null ) return false;

         Type fieldType = _fi.FieldType;
         object fieldValue;
         if( fieldType.IsAssignableFrom( _valueType ) ) fieldValue = _value;
         else if( fieldType.IsEnum ) fieldValue = Enum.ToObject( fieldType, System.Convert.ToInt32( _value ) );
         else fieldValue = System.Convert.ChangeType( _value, fieldType, CultureInfo.InvariantCulture );

         _fi.SetValue( _gbsData, fieldValue );
         return true;
      }

      //------------------------------------------------------------------------------------------------------
      // Run after a non-empty load: traces the loaded record, field by field.
      public static void TraceLoadedRecord( object _gbsData )
      {
         foreach( FieldInfo fieldInfo in _gbsData.GetType().GetFields() )
            Debug.Print( "{0}.{1} = {2}", _gbsData.GetType().Name, fieldInfo.Name, fieldInfo.GetValue( _gbsData ) );
      }
   }
}
