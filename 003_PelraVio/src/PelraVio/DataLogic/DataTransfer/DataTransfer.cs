/*
 * Copies values by reflection between six gbs record types and Xdata attribute collections, and
 * from a gbsProperties binding object into those records. Each operation has one overload per
 * record type, and the overloads share the same logic. A transfer table maps each public field
 * name to a TransferItem, which holds an Xdata key, a binding property name and an optional
 * converter. Loading writes a single Xdata value into its field. When a key holds several values,
 * loading instead marks the binding property in a VaryingDict and may write a default, and the
 * Write methods later leave every marked property out of the Xdata they produce. Fields that
 * loading or binding does not fill are passed to the base class's EnsureNonNullReferenceIf.
 */
using gbsLib;
using PelraVio.DataLogic.DataTransfer.Details;
using PelraVio.DataLogic.DataTransfer.Tables;
using PelraVio.DataLogic.DataTransfer.Tables.Converter;
using PelraVio.DataLogic.Details;
using PelraVio.Xdata;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PelraVio.DataLogic.DataTransfer
{
   /// <summary>
   /// All members are static and work on whichever record instance and tables are passed in, so the
   /// class itself keeps no state between calls. The helpers SetFieldFromXdata, GetXdataFromField,
   /// SetFieldFromBindingProperty, SetFieldFromNestedProperty, SetFieldFromValue and
   /// EnsureNonNullReferenceIf come from DataTransfer_Base.
   /// </summary>
   internal class DataTransfer : DataTransfer_Base
   {
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool TransferXdataValue( FieldInfo _fi, gbsDataSONST_MISCH_EX _gbsData, TransferItem _item, AttributeValue _av )
      {
         // A converter takes priority over the generic path. When the item carries a converter
         // that asks for Xdata-to-gbs conversion, its result is written straight into the field by
         // reflection and SetFieldFromXdata is not called.
         Converter_Base? converter = _item.DataConverter;
         if( converter != null && converter.MustConvert_XdataToGbs )
         {
            object? value = converter.XdataToGbs( _av );
            // A null result from the converter counts as no usable value, so control falls through
            // to SetFieldFromXdata rather than writing null into the field.
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // This point is reached when there is no converter, the converter does not ask for
         // conversion, or it returned null. The bool from SetFieldFromXdata becomes this method's
         // result, and the caller counts a true result as one transferred value.
         return SetFieldFromXdata( _fi, _gbsData, _av );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool TransferXdataValue( FieldInfo _fi, gbsDataVERT_VERTEIL_HI _gbsData, TransferItem _item, AttributeValue _av )
      {
         // The same converter-first rule as the SONST_MISCH_EX overload applies to the
         // VERT_VERTEIL_HI record: a non-null XdataToGbs result is set on the field and returns
         // true.
         Converter_Base? converter = _item.DataConverter;
         if( converter != null && converter.MustConvert_XdataToGbs )
         {
            object? value = converter.XdataToGbs( _av );
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // Without a usable converted value, the generic base-class setter decides whether the
         // field was filled.
         return SetFieldFromXdata( _fi, _gbsData, _av );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool TransferXdataValue( FieldInfo _fi, gbsDataPUM_EX _gbsData, TransferItem _item, AttributeValue _av )
      {
         // For the PUM_EX record, the converter is consulted only when MustConvert_XdataToGbs is
         // set, and its non-null result wins.
         Converter_Base? converter = _item.DataConverter;
         if( converter != null && converter.MustConvert_XdataToGbs )
         {
            object? value = converter.XdataToGbs( _av );
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // This falls back to SetFieldFromXdata when conversion is not requested or yields null.
         return SetFieldFromXdata( _fi, _gbsData, _av );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool TransferXdataValue( FieldInfo _fi, gbsDataVERB_VENT _gbsData, TransferItem _item, AttributeValue _av )
      {
         // The VERB_VENT overload follows the same order: first the converter result, then the
         // generic setter.
         Converter_Base? converter = _item.DataConverter;
         if( converter != null && converter.MustConvert_XdataToGbs )
         {
            object? value = converter.XdataToGbs( _av );
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // The result is true only if the base helper manages to set the field from the attribute
         // value.
         return SetFieldFromXdata( _fi, _gbsData, _av );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool TransferXdataValue( FieldInfo _fi, gbsDataTSD _gbsData, TransferItem _item, AttributeValue _av )
      {
         // For the TSD record, a converter asking for Xdata-to-gbs conversion supplies the value,
         // and a null result means the generic path is tried.
         Converter_Base? converter = _item.DataConverter;
         if( converter != null && converter.MustConvert_XdataToGbs )
         {
            object? value = converter.XdataToGbs( _av );
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // The generic setter is used when the converter is absent, is not asked to convert, or
         // gave null.
         return SetFieldFromXdata( _fi, _gbsData, _av );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool TransferXdataValue( FieldInfo _fi, gbsDataVENT_HI _gbsData, TransferItem _item, AttributeValue _av )
      {
         // The VENT_HI overload also writes the converter's non-null result directly into the
         // field.
         Converter_Base? converter = _item.DataConverter;
         if( converter != null && converter.MustConvert_XdataToGbs )
         {
            object? value = converter.XdataToGbs( _av );
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // Otherwise the base helper's success flag is returned, and the caller counts it as
         // transferred.
         return SetFieldFromXdata( _fi, _gbsData, _av );
      }

      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool EnterVaryingDefault( FieldInfo _fi, gbsDataSONST_MISCH_EX _gbsData, TransferItem _item, VaryingDict _dictVarying )
      {
         // This is called when one Xdata key holds more than one value. The binding property is
         // marked varying before any default is tried, so the mark stays even when this method
         // returns false. The Write methods later skip every field whose mark is set.
         if( !string.IsNullOrEmpty( _item.GbsPropName ) )
         {
            // A property name of "-" means no binding: nothing is marked, and only a debug line
            // naming GbsDataName is printed. A null or empty name is neither marked nor printed.
            if( string.Compare( _item.GbsPropName, "-" ) != 0 )
               _dictVarying[_item.GbsPropName] = true;
            else Debug.Print( "unnamed gbs-binding-property {0}", _item.GbsDataName );
         }
         Converter_Base? converter = _item.DataConverter;
         // Has_DefaultVarying decides whether a default exists at all. A null DefaultVarying is
         // treated like no default and leaves the field's current value in place.
         if( converter != null && converter.Has_DefaultVarying )
         {
            object? value = converter.DefaultVarying;
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // False tells the caller the field was not changed here, so it is not counted as entered,
         // although the varying mark may already be set.
         return false;
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool EnterVaryingDefault( FieldInfo _fi, gbsDataVERT_VERTEIL_HI _gbsData, TransferItem _item, VaryingDict _dictVarying )
      {
         // For VERT_VERTEIL_HI, a named binding property is marked varying first, and "-" only
         // produces a debug line.
         if( !string.IsNullOrEmpty( _item.GbsPropName ) )
         {
            if( string.Compare( _item.GbsPropName, "-" ) != 0 )
               _dictVarying[_item.GbsPropName] = true;
            else Debug.Print( "unnamed gbs-binding-property {0}", _item.GbsDataName );
         }
         Converter_Base? converter = _item.DataConverter;
         // The field receives the converter's DefaultVarying only when a default is declared and
         // is not null.
         if( converter != null && converter.Has_DefaultVarying )
         {
            object? value = converter.DefaultVarying;
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // No default was written, so the caller adds nothing to its entered count.
         return false;
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool EnterVaryingDefault( FieldInfo _fi, gbsDataPUM_EX _gbsData, TransferItem _item, VaryingDict _dictVarying )
      {
         // For the PUM_EX record, the varying mark is set regardless of whether a default follows.
         if( !string.IsNullOrEmpty( _item.GbsPropName ) )
         {
            if( string.Compare( _item.GbsPropName, "-" ) != 0 )
               _dictVarying[_item.GbsPropName] = true;
            else Debug.Print( "unnamed gbs-binding-property {0}", _item.GbsDataName );
         }
         Converter_Base? converter = _item.DataConverter;
         // The default value comes from the converter. A field whose item has no converter keeps
         // its value.
         if( converter != null && converter.Has_DefaultVarying )
         {
            object? value = converter.DefaultVarying;
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // False here still leaves any varying mark set above.
         return false;
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool EnterVaryingDefault( FieldInfo _fi, gbsDataVERB_VENT _gbsData, TransferItem _item, VaryingDict _dictVarying )
      {
         // For VERB_VENT, marking comes first, then an optional converter default.
         if( !string.IsNullOrEmpty( _item.GbsPropName ) )
         {
            if( string.Compare( _item.GbsPropName, "-" ) != 0 )
               _dictVarying[_item.GbsPropName] = true;
            else Debug.Print( "unnamed gbs-binding-property {0}", _item.GbsDataName );
         }
         Converter_Base? converter = _item.DataConverter;
         // A null default counts as absent and does not overwrite the field.
         if( converter != null && converter.Has_DefaultVarying )
         {
            object? value = converter.DefaultVarying;
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // Nothing was entered into the record.
         return false;
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool EnterVaryingDefault( FieldInfo _fi, gbsDataTSD _gbsData, TransferItem _item, VaryingDict _dictVarying )
      {
         // For the TSD record, a non-empty name other than "-" is marked varying.
         if( !string.IsNullOrEmpty( _item.GbsPropName ) )
         {
            if( string.Compare( _item.GbsPropName, "-" ) != 0 )
               _dictVarying[_item.GbsPropName] = true;
            else Debug.Print( "unnamed gbs-binding-property {0}", _item.GbsDataName );
         }
         Converter_Base? converter = _item.DataConverter;
         // Only a converter that declares a default can supply a value for a field whose Xdata
         // values differ.
         if( converter != null && converter.Has_DefaultVarying )
         {
            object? value = converter.DefaultVarying;
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // The field is unchanged and is not counted.
         return false;
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool EnterVaryingDefault( FieldInfo _fi, gbsDataVENT_HI _gbsData, TransferItem _item, VaryingDict _dictVarying )
      {
         // For VENT_HI, the same marking rule applies as in the other overloads: a null, empty or
         // "-" name leaves VaryingDict untouched.
         if( !string.IsNullOrEmpty( _item.GbsPropName ) )
         {
            if( string.Compare( _item.GbsPropName, "-" ) != 0 )
               _dictVarying[_item.GbsPropName] = true;
            else Debug.Print( "unnamed gbs-binding-property {0}", _item.GbsDataName );
         }
         Converter_Base? converter = _item.DataConverter;
         // The field is overwritten only by a non-null DefaultVarying.
         if( converter != null && converter.Has_DefaultVarying )
         {
            object? value = converter.DefaultVarying;
            if( value != null )
            {
               _fi.SetValue( _gbsData, value );
               return true;
            }
         }
         // No default was entered for this field.
         return false;
      }

      //------------------------------------------------------------------------------------------------------
      private static Tuple<int, int> TransferItemFromXdata( gbsDataSONST_MISCH_EX _gbsData, FieldInfo _fi, VaryingDict _dictVarying, TransferItem _item, XdataProperties _xdProps )
      {
         // Returns a pair (transferred, entered), each 0 or 1. Item1 is 1 when a single Xdata
         // value was written into the field. Item2 is 1 when several values were found and a
         // varying default was written.
         int transfered = 0, entered = 0;

         string? xdataKey = _item.XdataName;
         // Looks up all attribute values stored under the item's Xdata key. A null or empty result
         // leaves both counts at zero and the field untouched.
         var avs = _xdProps.Find( xdataKey );

         if( avs != null && avs.Count > 0 )
         {
            // The first value is used only when it is the only one. With two or more values, none
            // of them is copied into the field.
            AttributeValue av = avs[0];
            // With one value under the key, a successful transfer gives (1,0). With three values,
            // EnterVaryingDefault gives (0,1) if a default was set and (0,0) otherwise, and the
            // property is marked varying in both cases.
            if( avs.Count == 1 )
            {
               if( TransferXdataValue( _fi, _gbsData, _item, av ) ) ++transfered;
            }
            else if( EnterVaryingDefault( _fi, _gbsData, _item, _dictVarying ) ) ++entered;
         }
         return Tuple.Create( transfered, entered );
      }
      //------------------------------------------------------------------------------------------------------
      private static Tuple<int, int> TransferItemFromXdata( gbsDataVERT_VERTEIL_HI _gbsData, FieldInfo _fi, VaryingDict _dictVarying, TransferItem _item, XdataProperties _xdProps )
      {
         // The VERT_VERTEIL_HI version returns the same (transferred, entered) pair, each count 0
         // or 1.
         int transfered = 0, entered = 0;

         string? xdataKey = _item.XdataName;
         // A missing or empty value list means no transfer, no varying mark and a (0,0) result.
         var avs = _xdProps.Find( xdataKey );

         if( avs != null && avs.Count > 0 )
         {
            AttributeValue av = avs[0];
            // Exactly one value means a direct transfer. More than one means the field is treated
            // as varying.
            if( avs.Count == 1 )
            {
               if( TransferXdataValue( _fi, _gbsData, _item, av ) ) ++transfered;
            }
            else if( EnterVaryingDefault( _fi, _gbsData, _item, _dictVarying ) ) ++entered;
         }
         return Tuple.Create( transfered, entered );
      }
      //------------------------------------------------------------------------------------------------------
      private static Tuple<int, int> TransferItemFromXdata( gbsDataPUM_EX _gbsData, FieldInfo _fi, VaryingDict _dictVarying, TransferItem _item, XdataProperties _xdProps )
      {
         // For PUM_EX, the result pair is built the same way: Item1 counts a single-value transfer
         // and Item2 counts an entered default.
         int transfered = 0, entered = 0;

         string? xdataKey = _item.XdataName;
         // Values are found by the item's XdataName, and nothing happens when the key has no
         // values.
         var avs = _xdProps.Find( xdataKey );

         if( avs != null && avs.Count > 0 )
         {
            AttributeValue av = avs[0];
            // A single value is transferred. Several values trigger the varying marking and the
            // optional default.
            if( avs.Count == 1 )
            {
               if( TransferXdataValue( _fi, _gbsData, _item, av ) ) ++transfered;
            }
            else if( EnterVaryingDefault( _fi, _gbsData, _item, _dictVarying ) ) ++entered;
         }
         return Tuple.Create( transfered, entered );
      }
      //------------------------------------------------------------------------------------------------------
      private static Tuple<int, int> TransferItemFromXdata( gbsDataVERB_VENT _gbsData, FieldInfo _fi, VaryingDict _dictVarying, TransferItem _item, XdataProperties _xdProps )
      {
         // The VERB_VENT counterpart returns (transferred, entered) with each part 0 or 1.
         int transfered = 0, entered = 0;

         string? xdataKey = _item.XdataName;
         // An absent key leaves the VERB_VENT field as it is.
         var avs = _xdProps.Find( xdataKey );

         if( avs != null && avs.Count > 0 )
         {
            AttributeValue av = avs[0];
            // Several values under one key never reach TransferXdataValue, and only the default
            // path runs.
            if( avs.Count == 1 )
            {
               if( TransferXdataValue( _fi, _gbsData, _item, av ) ) ++transfered;
            }
            else if( EnterVaryingDefault( _fi, _gbsData, _item, _dictVarying ) ) ++entered;
         }
         return Tuple.Create( transfered, entered );
      }
      //------------------------------------------------------------------------------------------------------
      private static Tuple<int, int> TransferItemFromXdata( gbsDataTSD _gbsData, FieldInfo _fi, VaryingDict _dictVarying, TransferItem _item, XdataProperties _xdProps )
      {
         // The TSD version combines lookup, single-value transfer and varying handling into one
         // 0-or-1 pair.
         int transfered = 0, entered = 0;

         string? xdataKey = _item.XdataName;
         // The lookup key is the item's XdataName, and an empty result counts as nothing found.
         var avs = _xdProps.Find( xdataKey );

         if( avs != null && avs.Count > 0 )
         {
            AttributeValue av = avs[0];
            // One value means transfer. Two or more mean the property is marked varying and a
            // default may be entered.
            if( avs.Count == 1 )
            {
               if( TransferXdataValue( _fi, _gbsData, _item, av ) ) ++transfered;
            }
            else if( EnterVaryingDefault( _fi, _gbsData, _item, _dictVarying ) ) ++entered;
         }
         return Tuple.Create( transfered, entered );
      }
      //------------------------------------------------------------------------------------------------------
      private static Tuple<int, int> TransferItemFromXdata( gbsDataVENT_HI _gbsData, FieldInfo _fi, VaryingDict _dictVarying, TransferItem _item, XdataProperties _xdProps )
      {
         // The VENT_HI version produces a (transferred, entered) pair from the Xdata values under
         // the item's key.
         int transfered = 0, entered = 0;

         string? xdataKey = _item.XdataName;
         // When no values are found, no field write happens and both counts stay zero.
         var avs = _xdProps.Find( xdataKey );

         if( avs != null && avs.Count > 0 )
         {
            AttributeValue av = avs[0];
            // Only a lone value is copied. Multiple values go to EnterVaryingDefault.
            if( avs.Count == 1 )
            {
               if( TransferXdataValue( _fi, _gbsData, _item, av ) ) ++transfered;
            }
            else if( EnterVaryingDefault( _fi, _gbsData, _item, _dictVarying ) ) ++entered;
         }
         return Tuple.Create( transfered, entered );
      }

      //------------------------------------------------------------------------------------------------------
      public static int LoadXdataIntoSonst( gbsDataSONST_MISCH_EX _gbsData, VaryingDict _dictVarying, TransferTable_Base _ttBase, XdataProperties _xdProps )
      {
         // transfered counts fields filled from a single Xdata value, and entered counts fields
         // given a varying default. Their sum is the result.
         int transfered = 0, entered = 0;

         // The transfer table is keyed by the exact reflected field name, so a field whose name is
         // not a key is not loaded from Xdata.
         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         // GetFields without binding flags returns the public fields of the runtime type, both
         // instance and static, so every public field is visited.
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            // transfered is saved before this field so the loop can tell afterwards whether the
            // field received a single value.
            int transfered0 = transfered;

            /*does alias-entry exist for fieldInfo*/
            TransferItem? item = null;
            // A field with no alias entry, or with a null entry, skips the Xdata step and goes
            // straight to EnsureNonNullReferenceIf.
            if( aliases.TryGetValue( entityName, out item ) )
            {
               if( item != null )
               {
                  var tuple = TransferItemFromXdata( _gbsData, fieldInfo, _dictVarying, item, _xdProps );
                  transfered += tuple.Item1;
                  entered += tuple.Item2;

                  // Only a single-value transfer skips the fallback. A field that got a varying
                  // default, found no value or failed to set still runs EnsureNonNullReferenceIf.
                  // For example, field A (one value, transferred), field B (two values, default
                  // entered) and field C (no alias) give a result of 2, and both B and C reach the
                  // fallback.
                  if( transfered0 != transfered ) continue;
               }
            }

            // GetValue runs in every build, while Debug.Print, including its ToString call, only
            // runs when DEBUG is defined.
            var fieldValue = fieldInfo.GetValue( _gbsData );
            Debug.Print( "EnsureNonNullReferenceIf(1): {0} -> {1}",
                            entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
            // The base class's EnsureNonNullReferenceIf is applied to each field that a single
            // Xdata value did not fill.
            EnsureNonNullReferenceIf( fieldInfo, _gbsData );
         }
         // Only fields changed by this call are counted. A field marked varying without a default
         // adds nothing.
         return entered + transfered;
      }
      //------------------------------------------------------------------------------------------------------
      public static int LoadXdataIntoVertVerteil( gbsDataVERT_VERTEIL_HI _gbsData, VaryingDict _dictVarying, TransferTable_Base _ttBase, XdataProperties _xdProps )
      {
         // This loads a VERT_VERTEIL_HI record with the same counting as LoadXdataIntoSonst:
         // single-value transfers plus entered defaults.
         int transfered = 0, entered = 0;

         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            int transfered0 = transfered;

            /*does alias-entry exist for fieldInfo*/
            TransferItem? item = null;
            // Fields without an alias, or with a null alias, go directly to the fallback below.
            if( aliases.TryGetValue( entityName, out item ) )
            {
               if( item != null )
               {
                  var tuple = TransferItemFromXdata( _gbsData, fieldInfo, _dictVarying, item, _xdProps );
                  transfered += tuple.Item1;
                  entered += tuple.Item2;

                  // A field continues to the next one only if its transferred count rose. Varying
                  // defaults still fall through to EnsureNonNullReferenceIf.
                  if( transfered0 != transfered ) continue;
               }
            }

            var fieldValue = fieldInfo.GetValue( _gbsData );
            Debug.Print( "EnsureNonNullReferenceIf(1): {0} -> {1}",
                            entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
            // This covers every field that a single Xdata value did not fill.
            EnsureNonNullReferenceIf( fieldInfo, _gbsData );
         }
         return entered + transfered;
      }
      //------------------------------------------------------------------------------------------------------
      public static int LoadXdataIntoPum( gbsDataPUM_EX _gbsData, VaryingDict _dictVarying, TransferTable_Base _ttBase, XdataProperties _xdProps )
      {
         // This loads a PUM_EX record field by field from Xdata, counting transfers and entered
         // defaults separately until the return.
         int transfered = 0, entered = 0;

         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            int transfered0 = transfered;

            /*does alias-entry exist for fieldInfo*/
            TransferItem? item = null;
            // The alias lookup uses the public field's own name.
            if( aliases.TryGetValue( entityName, out item ) )
            {
               if( item != null )
               {
                  var tuple = TransferItemFromXdata( _gbsData, fieldInfo, _dictVarying, item, _xdProps );
                  transfered += tuple.Item1;
                  entered += tuple.Item2;

                  // A field filled by one Xdata value skips the fallback. Every other outcome
                  // continues below.
                  if( transfered0 != transfered ) continue;
               }
            }

            var fieldValue = fieldInfo.GetValue( _gbsData );
            Debug.Print( "EnsureNonNullReferenceIf(1): {0} -> {1}",
                            entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
            // The fallback runs for unaliased fields, for fields that found no value, and for
            // fields treated as varying.
            EnsureNonNullReferenceIf( fieldInfo, _gbsData );
         }
         // The result is the number of fields set from Xdata or from a varying default.
         return entered + transfered;
      }
      //------------------------------------------------------------------------------------------------------
      public static int LoadXdataIntoVerbVent( gbsDataVERB_VENT _gbsData, VaryingDict _dictVarying, TransferTable_Base _ttBase, XdataProperties _xdProps )
      {
         // The VERB_VENT loader follows the same per-field flow, with the alias lookup first and
         // the fallback second.
         int transfered = 0, entered = 0;

         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            int transfered0 = transfered;

            /*does alias-entry exist for fieldInfo*/
            TransferItem? item = null;
            // No alias entry means no Xdata read for this field.
            if( aliases.TryGetValue( entityName, out item ) )
            {
               if( item != null )
               {
                  var tuple = TransferItemFromXdata( _gbsData, fieldInfo, _dictVarying, item, _xdProps );
                  transfered += tuple.Item1;
                  entered += tuple.Item2;

                  // The comparison against the saved count detects a single-value transfer for
                  // this field only.
                  if( transfered0 != transfered ) continue;
               }
            }

            var fieldValue = fieldInfo.GetValue( _gbsData );
            Debug.Print( "EnsureNonNullReferenceIf(1): {0} -> {1}",
                            entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
            // Fields left unfilled by Xdata are handed to the base-class fallback.
            EnsureNonNullReferenceIf( fieldInfo, _gbsData );
         }
         return entered + transfered;
      }
      //------------------------------------------------------------------------------------------------------
      public static int LoadXdataIntoTsd( gbsDataTSD _gbsData, VaryingDict _dictVarying, TransferTable_Base _ttBase, XdataProperties _xdProps )
      {
         // The TSD loader counts direct transfers and varying defaults, and returns their sum.
         int transfered = 0, entered = 0;

         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            int transfered0 = transfered;

            /*does alias-entry exist for fieldInfo*/
            TransferItem? item = null;
            // Only aliased fields consult the Xdata collection.
            if( aliases.TryGetValue( entityName, out item ) )
            {
               if( item != null )
               {
                  var tuple = TransferItemFromXdata( _gbsData, fieldInfo, _dictVarying, item, _xdProps );
                  transfered += tuple.Item1;
                  entered += tuple.Item2;

                  // Entered defaults do not change transfered, so those fields still reach the
                  // fallback.
                  if( transfered0 != transfered ) continue;
               }
            }

            var fieldValue = fieldInfo.GetValue( _gbsData );
            Debug.Print( "EnsureNonNullReferenceIf(1): {0} -> {1}",
                            entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
            // This runs for each TSD field that was not filled by exactly one Xdata value.
            EnsureNonNullReferenceIf( fieldInfo, _gbsData );
         }
         return entered + transfered;
      }
      //------------------------------------------------------------------------------------------------------
      public static int LoadXdataIntoVentHi( gbsDataVENT_HI _gbsData, VaryingDict _dictVarying, TransferTable_Base _ttBase, XdataProperties _xdProps )
      {
         // The VENT_HI loader uses the same field walk and counting as the other Load methods.
         int transfered = 0, entered = 0;

         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            int transfered0 = transfered;

            /*does alias-entry exist for fieldInfo*/
            TransferItem? item = null;
            // The field name is the key into the transfer table's alias map.
            if( aliases.TryGetValue( entityName, out item ) )
            {
               if( item != null )
               {
                  var tuple = TransferItemFromXdata( _gbsData, fieldInfo, _dictVarying, item, _xdProps );
                  transfered += tuple.Item1;
                  entered += tuple.Item2;

                  // The loop moves on only when this field was transferred from a single value.
                  if( transfered0 != transfered ) continue;
               }
            }

            var fieldValue = fieldInfo.GetValue( _gbsData );
            Debug.Print( "EnsureNonNullReferenceIf(1): {0} -> {1}",
                            entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
            // Any field not filled from a lone Xdata value gets the base-class fallback.
            EnsureNonNullReferenceIf( fieldInfo, _gbsData );
         }
         // The result is entered defaults plus direct transfers for this record.
         return entered + transfered;
      }

      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool IsNotVarying( gbsDataSONST_MISCH_EX _gbsData, gbsDataSONST_MISCH_EX _gbsDataRef, TransferItem item, VaryingDict _dictVarying )
      {
         // Returns true when the VaryingDict entry for item.GbsPropName is false, meaning loading
         // did not find that property varying.
         return !_dictVarying[item.GbsPropName];
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool IsNotVarying( gbsDataVERT_VERTEIL_HI _gbsData, gbsDataVERT_VERTEIL_HI _gbsDataRef, TransferItem item, VaryingDict _dictVarying )
      {
         // The result comes solely from the varying flag stored under the item's binding property
         // name.
         return !_dictVarying[item.GbsPropName];
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool IsNotVarying( gbsDataPUM_EX _gbsData, gbsDataPUM_EX _gbsDataRef, TransferItem item, VaryingDict _dictVarying )
      {
         // The flag is negated, so a property marked varying during loading gives false.
         return !_dictVarying[item.GbsPropName];
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool IsNotVarying( gbsDataVERB_VENT _gbsData, gbsDataVERB_VENT _gbsDataRef, TransferItem item, VaryingDict _dictVarying )
      {
         // This reads the VaryingDict entry that EnterVaryingDefault sets when a key had several
         // values.
         return !_dictVarying[item.GbsPropName];
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool IsNotVarying( gbsDataTSD _gbsData, gbsDataTSD _gbsDataRef, TransferItem item, VaryingDict _dictVarying )
      {
         // True means the property was not recorded as varying.
         return !_dictVarying[item.GbsPropName];
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool IsNotVarying( gbsDataVENT_HI _gbsData, gbsDataVENT_HI _gbsDataRef, TransferItem item, VaryingDict _dictVarying )
      {
         // The result is the inverse of the varying mark for the item's binding property.
         return !_dictVarying[item.GbsPropName];
      }

      //------------------------------------------------------------------------------------------------------
      public static int WriteSonstToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase,
                                           gbsDataSONST_MISCH_EX _gbsData, gbsDataSONST_MISCH_EX? _gbsDataRef )
      {
         // Walks the alias table in the direction opposite to loading: each aliased public field
         // becomes an AttributeValue added to _xdProps under the item's Xdata key.
         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            TransferItem? item = null;
            // Fields with no alias, or a null alias, produce no Xdata entry.
            if( aliases.TryGetValue( entityName, out item ) && item != null )
            {
               // A field whose binding property was marked varying, for example by
               // EnterVaryingDefault when a key held several values, gets no Xdata entry from this
               // record.
               if( _dictVarying[item.GbsPropName] ) continue;

               string xdataKey = item.XdataName;
               Converter_Base? converter = item.DataConverter;
               // A converter that asks for gbs-to-Xdata conversion receives the boxed field value.
               // A non-null result is added and the generic path is skipped.
               if( converter != null && converter.MustConvert_GbsToXdata )
               {
                  AttributeValue? converted = converter.GbsToXdata( fieldInfo.GetValue( _gbsData ) );
                  if( converted != null )
                  {
                     _xdProps.Add( xdataKey, converted );
                     continue;
                  }
               }
               // Otherwise a new AttributeValue is filled by GetXdataFromField and added only when
               // that call reports success, so a field it cannot express leaves no entry.
               AttributeValue av = new AttributeValue();
               if( GetXdataFromField( av, _gbsData, fieldInfo ) ) _xdProps.Add( xdataKey, av );
            }
         }
         // The result is _xdProps.Count after the loop, not the number of fields written here, so
         // anything already in the collection before the call is included.
         return _xdProps.Count;
      }
      //------------------------------------------------------------------------------------------------------
      public static int WriteVertVerteilToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase,
                                                 gbsDataVERT_VERTEIL_HI _gbsData, gbsDataVERT_VERTEIL_HI? _gbsDataRef )
      {
         // This writes a VERT_VERTEIL_HI record into Xdata, using the alias map to name each
         // entry.
         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            TransferItem? item = null;
            if( aliases.TryGetValue( entityName, out item ) && item != null )
            {
               // Properties marked varying are left out of the output.
               if( _dictVarying[item.GbsPropName] ) continue;

               string xdataKey = item.XdataName;
               Converter_Base? converter = item.DataConverter;
               // A non-null converter result is added instead of the generic attribute value.
               if( converter != null && converter.MustConvert_GbsToXdata )
               {
                  AttributeValue? converted = converter.GbsToXdata( fieldInfo.GetValue( _gbsData ) );
                  if( converted != null )
                  {
                     _xdProps.Add( xdataKey, converted );
                     continue;
                  }
               }
               AttributeValue av = new AttributeValue();
               // The generic conversion adds an entry only when GetXdataFromField succeeds.
               if( GetXdataFromField( av, _gbsData, fieldInfo ) ) _xdProps.Add( xdataKey, av );
            }
         }
         // This returns the size of the whole collection after writing.
         return _xdProps.Count;
      }
      //------------------------------------------------------------------------------------------------------
      public static int WritePumToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase,
                                         gbsDataPUM_EX _gbsData, gbsDataPUM_EX? _gbsDataRef )
      {
         // For the PUM_EX record, each aliased public field is written to Xdata under its
         // XdataName.
         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            TransferItem? item = null;
            if( aliases.TryGetValue( entityName, out item ) && item != null )
            {
               // Varying properties are skipped before any conversion is attempted.
               if( _dictVarying[item.GbsPropName] ) continue;

               string xdataKey = item.XdataName;
               Converter_Base? converter = item.DataConverter;
               // A converter that asks for gbs-to-Xdata conversion is used first, and a null
               // result falls back to the generic path.
               if( converter != null && converter.MustConvert_GbsToXdata )
               {
                  AttributeValue? converted = converter.GbsToXdata( fieldInfo.GetValue( _gbsData ) );
                  if( converted != null )
                  {
                     _xdProps.Add( xdataKey, converted );
                     continue;
                  }
               }
               AttributeValue av = new AttributeValue();
               if( GetXdataFromField( av, _gbsData, fieldInfo ) ) _xdProps.Add( xdataKey, av );
            }
         }
         // The count includes entries that were already present when the method was called.
         return _xdProps.Count;
      }
      //------------------------------------------------------------------------------------------------------
      public static int WriteVerbVentToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase,
                                              gbsDataVERB_VENT _gbsData, gbsDataVERB_VENT? _gbsDataRef )
      {
         // For VERB_VENT records, field values flow into Xdata by the same rules as
         // WriteSonstToXdata.
         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            TransferItem? item = null;
            if( aliases.TryGetValue( entityName, out item ) && item != null )
            {
               // A field is left out when its binding property is flagged varying.
               if( _dictVarying[item.GbsPropName] ) continue;

               string xdataKey = item.XdataName;
               Converter_Base? converter = item.DataConverter;
               if( converter != null && converter.MustConvert_GbsToXdata )
               {
                  // The converter receives the current field value read by reflection.
                  AttributeValue? converted = converter.GbsToXdata( fieldInfo.GetValue( _gbsData ) );
                  if( converted != null )
                  {
                     _xdProps.Add( xdataKey, converted );
                     continue;
                  }
               }
               AttributeValue av = new AttributeValue();
               // An entry is added only if the field could be turned into an attribute value.
               if( GetXdataFromField( av, _gbsData, fieldInfo ) ) _xdProps.Add( xdataKey, av );
            }
         }
         return _xdProps.Count;
      }
      //------------------------------------------------------------------------------------------------------
      public static int WriteTsdToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase,
                                         gbsDataTSD _gbsData, gbsDataTSD? _gbsDataRef )
      {
         // For TSD records, each aliased field is written to Xdata unless it is marked varying.
         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            TransferItem? item = null;
            if( aliases.TryGetValue( entityName, out item ) && item != null )
            {
               // A varying flag suppresses the Xdata entry for this field.
               if( _dictVarying[item.GbsPropName] ) continue;

               string xdataKey = item.XdataName;
               Converter_Base? converter = item.DataConverter;
               if( converter != null && converter.MustConvert_GbsToXdata )
               {
                  // A converted value, if non-null, is stored and the generic conversion is
                  // skipped.
                  AttributeValue? converted = converter.GbsToXdata( fieldInfo.GetValue( _gbsData ) );
                  if( converted != null )
                  {
                     _xdProps.Add( xdataKey, converted );
                     continue;
                  }
               }
               AttributeValue av = new AttributeValue();
               if( GetXdataFromField( av, _gbsData, fieldInfo ) ) _xdProps.Add( xdataKey, av );
            }
         }
         // The collection's total count is returned, not a per-call tally.
         return _xdProps.Count;
      }
      //------------------------------------------------------------------------------------------------------
      public static int WriteVentHiToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase,
                                            gbsDataVENT_HI _gbsData, gbsDataVENT_HI? _gbsDataRef )
      {
         // For VENT_HI records, public fields are written to Xdata through the alias map.
         IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

         var type = _gbsData.GetType();
         var fieldInfs = type.GetFields();

         for( int idx = 0; idx < fieldInfs.Length; idx++ )
         {
            var fieldInfo = fieldInfs[idx];
            var entityName = fieldInfo.Name;

            TransferItem? item = null;
            if( aliases.TryGetValue( entityName, out item ) && item != null )
            {
               // Properties recorded as varying during loading are not written.
               if( _dictVarying[item.GbsPropName] ) continue;

               string xdataKey = item.XdataName;
               Converter_Base? converter = item.DataConverter;
               if( converter != null && converter.MustConvert_GbsToXdata )
               {
                  // Converter output takes precedence whenever it is not null.
                  AttributeValue? converted = converter.GbsToXdata( fieldInfo.GetValue( _gbsData ) );
                  if( converted != null )
                  {
                     _xdProps.Add( xdataKey, converted );
                     continue;
                  }
               }
               AttributeValue av = new AttributeValue();
               // The generic attribute value is added only on a successful conversion.
               if( GetXdataFromField( av, _gbsData, fieldInfo ) ) _xdProps.Add( xdataKey, av );
            }
         }
         // The result is the final entry count of _xdProps.
         return _xdProps.Count;
      }

      //------------------------------------------------------------------------------------------------------
      public static int ExportSonstToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase, gbsDataSONST_MISCH_EX _gbsData )
      {
         // Writes the SONST_MISCH_EX record with null as the reference record. The result is the
         // collection count returned by WriteSonstToXdata.
         return WriteSonstToXdata( _xdProps: _xdProps, _dictVarying: _dictVarying, _ttBase: _ttBase,
                                   _gbsData: _gbsData, _gbsDataRef: null );
      }
      //------------------------------------------------------------------------------------------------------
      public static int ExportVertVerteilToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase, gbsDataVERT_VERTEIL_HI _gbsData )
      {
         // Writes the VERT_VERTEIL_HI record with no reference record and returns the resulting
         // Xdata count.
         return WriteVertVerteilToXdata( _xdProps: _xdProps, _dictVarying: _dictVarying, _ttBase: _ttBase,
                                         _gbsData: _gbsData, _gbsDataRef: null );
      }
      //------------------------------------------------------------------------------------------------------
      public static int ExportPumToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase, gbsDataPUM_EX _gbsData )
      {
         // Writes the PUM_EX record with no reference record and returns the collection count.
         return WritePumToXdata( _xdProps: _xdProps, _dictVarying: _dictVarying, _ttBase: _ttBase,
                                 _gbsData: _gbsData, _gbsDataRef: null );
      }
      //------------------------------------------------------------------------------------------------------
      public static int ExportVerbVentToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase, gbsDataVERB_VENT _gbsData )
      {
         // Writes the VERB_VENT record with a null reference record and returns its count.
         return WriteVerbVentToXdata( _xdProps: _xdProps, _dictVarying: _dictVarying, _ttBase: _ttBase,
                                      _gbsData: _gbsData, _gbsDataRef: null );
      }
      //------------------------------------------------------------------------------------------------------
      public static int ExportTsdToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase, gbsDataTSD _gbsData )
      {
         // Writes the TSD record with no reference record and returns the count of Xdata entries.
         return WriteTsdToXdata( _xdProps: _xdProps, _dictVarying: _dictVarying, _ttBase: _ttBase,
                                 _gbsData: _gbsData, _gbsDataRef: null );
      }
      //------------------------------------------------------------------------------------------------------
      public static int ExportVentHiToXdata( XdataProperties _xdProps, VaryingDict _dictVarying, TransferTable_Base _ttBase, gbsDataVENT_HI _gbsData )
      {
         // Writes the VENT_HI record with a null reference record and returns the collection
         // count.
         return WriteVentHiToXdata( _xdProps: _xdProps, _dictVarying: _dictVarying, _ttBase: _ttBase,
                                    _gbsData: _gbsData, _gbsDataRef: null );
      }

      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool ApplyBinding( gbsDataSONST_MISCH_EX _gbsData, FieldInfo _fi, TransferItem item, gbsProperties _gbsBindings )
      {
         // GbsPropName names the source member on the gbsProperties object. Type.GetProperty
         // throws ArgumentNullException on a null name, so the item must carry one. A name such as
         // "-" matches no member and returns false.
         string gbsValueName = item.GbsPropName;

         // Lookup order is a public property with the exact name, then a two-part dotted path,
         // then a public field. Each lookup is case-sensitive and sees only public members.
         PropertyInfo? src = _gbsBindings.GetType().GetProperty( gbsValueName );
         if( src != null )
            return SetFieldFromBindingProperty( _gbsData, _fi, _gbsBindings, src );

         // IndexOf > 0 requires the dot to come after the first character. A name starting with a
         // dot skips this branch and is tried as a field name, which matches nothing.
         if( gbsValueName.IndexOf( '.' ) > 0 )
         {
            string[] key = gbsValueName.Split( '.' );
            // Only one level of nesting is supported: "A.B" splits into two parts and proceeds,
            // while "A.B.C" splits into three and returns false without trying a field lookup.
            if( key.Length != 2 ) return false;

            PropertyInfo? outerProperty = _gbsBindings.GetType().GetProperty( key[0] );
            if( outerProperty == null ) return false;

            // A null outer object ends the lookup with false, because the inner property would
            // have no instance to read from.
            object? outerValue = outerProperty.GetValue( _gbsBindings );
            if( outerValue == null ) return false;

            // The inner property is looked up on the runtime type of the outer value, not on the
            // declared type of the outer property.
            PropertyInfo? innerProperty = outerValue.GetType().GetProperty( key[1] );
            return innerProperty != null && SetFieldFromNestedProperty( _gbsData, _fi, outerValue, innerProperty );
         }

         // This is the last option for undotted names: a public field of the binding object, whose
         // value and declared type go to SetFieldFromValue.
         FieldInfo? field = _gbsBindings.GetType().GetField( gbsValueName );
         return field != null && SetFieldFromValue( _gbsData, _fi, field.GetValue( _gbsBindings ), field.FieldType );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool ApplyBinding( gbsDataVERT_VERTEIL_HI _gbsData, FieldInfo _fi, TransferItem item, gbsProperties _gbsBindings )
      {
         // For VERT_VERTEIL_HI records, the binding name is resolved against gbsProperties in
         // three stages.
         string gbsValueName = item.GbsPropName;

         PropertyInfo? src = _gbsBindings.GetType().GetProperty( gbsValueName );
         if( src != null )
            return SetFieldFromBindingProperty( _gbsData, _fi, _gbsBindings, src );

         // A dotted name is handled entirely in this branch and never falls through to the field
         // lookup.
         if( gbsValueName.IndexOf( '.' ) > 0 )
         {
            string[] key = gbsValueName.Split( '.' );
            // Paths with more than two segments are rejected.
            if( key.Length != 2 ) return false;

            PropertyInfo? outerProperty = _gbsBindings.GetType().GetProperty( key[0] );
            if( outerProperty == null ) return false;

            object? outerValue = outerProperty.GetValue( _gbsBindings );
            if( outerValue == null ) return false;

            PropertyInfo? innerProperty = outerValue.GetType().GetProperty( key[1] );
            // The result is false if the inner property is missing, otherwise whatever the
            // nested-property setter reports.
            return innerProperty != null && SetFieldFromNestedProperty( _gbsData, _fi, outerValue, innerProperty );
         }

         FieldInfo? field = _gbsBindings.GetType().GetField( gbsValueName );
         // The field fallback passes both the value and the declared field type to the setter.
         return field != null && SetFieldFromValue( _gbsData, _fi, field.GetValue( _gbsBindings ), field.FieldType );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool ApplyBinding( gbsDataPUM_EX _gbsData, FieldInfo _fi, TransferItem item, gbsProperties _gbsBindings )
      {
         // For the PUM_EX record, a direct property takes priority over the dotted path and the
         // field lookup.
         string gbsValueName = item.GbsPropName;

         PropertyInfo? src = _gbsBindings.GetType().GetProperty( gbsValueName );
         if( src != null )
            return SetFieldFromBindingProperty( _gbsData, _fi, _gbsBindings, src );

         // The dotted path is taken only when the dot appears after the first character.
         if( gbsValueName.IndexOf( '.' ) > 0 )
         {
            string[] key = gbsValueName.Split( '.' );
            if( key.Length != 2 ) return false;

            PropertyInfo? outerProperty = _gbsBindings.GetType().GetProperty( key[0] );
            if( outerProperty == null ) return false;

            object? outerValue = outerProperty.GetValue( _gbsBindings );
            // A null outer value stops the lookup before the inner property is read.
            if( outerValue == null ) return false;

            PropertyInfo? innerProperty = outerValue.GetType().GetProperty( key[1] );
            return innerProperty != null && SetFieldFromNestedProperty( _gbsData, _fi, outerValue, innerProperty );
         }

         FieldInfo? field = _gbsBindings.GetType().GetField( gbsValueName );
         // The field lookup uses the full undotted name.
         return field != null && SetFieldFromValue( _gbsData, _fi, field.GetValue( _gbsBindings ), field.FieldType );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool ApplyBinding( gbsDataVERB_VENT _gbsData, FieldInfo _fi, TransferItem item, gbsProperties _gbsBindings )
      {
         // For VERB_VENT records, the binding name is resolved against properties first, then a
         // nested path, then fields.
         string gbsValueName = item.GbsPropName;

         PropertyInfo? src = _gbsBindings.GetType().GetProperty( gbsValueName );
         if( src != null )
            return SetFieldFromBindingProperty( _gbsData, _fi, _gbsBindings, src );

         if( gbsValueName.IndexOf( '.' ) > 0 )
         {
            string[] key = gbsValueName.Split( '.' );
            // Exactly one dot is required for the nested path to be followed.
            if( key.Length != 2 ) return false;

            PropertyInfo? outerProperty = _gbsBindings.GetType().GetProperty( key[0] );
            if( outerProperty == null ) return false;

            object? outerValue = outerProperty.GetValue( _gbsBindings );
            if( outerValue == null ) return false;

            PropertyInfo? innerProperty = outerValue.GetType().GetProperty( key[1] );
            // The inner property is read from the outer value's runtime type.
            return innerProperty != null && SetFieldFromNestedProperty( _gbsData, _fi, outerValue, innerProperty );
         }

         FieldInfo? field = _gbsBindings.GetType().GetField( gbsValueName );
         // The result is false when no public field with this name exists.
         return field != null && SetFieldFromValue( _gbsData, _fi, field.GetValue( _gbsBindings ), field.FieldType );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool ApplyBinding( gbsDataTSD _gbsData, FieldInfo _fi, TransferItem item, gbsProperties _gbsBindings )
      {
         // For the TSD record, the binding is resolved by name on gbsProperties.
         string gbsValueName = item.GbsPropName;

         PropertyInfo? src = _gbsBindings.GetType().GetProperty( gbsValueName );
         if( src != null )
            return SetFieldFromBindingProperty( _gbsData, _fi, _gbsBindings, src );

         // A name like "X.Y" is read as property Y of the object held in property X.
         if( gbsValueName.IndexOf( '.' ) > 0 )
         {
            string[] key = gbsValueName.Split( '.' );
            if( key.Length != 2 ) return false;

            PropertyInfo? outerProperty = _gbsBindings.GetType().GetProperty( key[0] );
            if( outerProperty == null ) return false;

            object? outerValue = outerProperty.GetValue( _gbsBindings );
            // A missing intermediate object yields false.
            if( outerValue == null ) return false;

            PropertyInfo? innerProperty = outerValue.GetType().GetProperty( key[1] );
            return innerProperty != null && SetFieldFromNestedProperty( _gbsData, _fi, outerValue, innerProperty );
         }

         FieldInfo? field = _gbsBindings.GetType().GetField( gbsValueName );
         // The last fallback is a public field whose value is copied via SetFieldFromValue.
         return field != null && SetFieldFromValue( _gbsData, _fi, field.GetValue( _gbsBindings ), field.FieldType );
      }
      //------------------------------------------------------------------------------------------------------
      [return: MarshalAs( UnmanagedType.U1 )]
      private static bool ApplyBinding( gbsDataVENT_HI _gbsData, FieldInfo _fi, TransferItem item, gbsProperties _gbsBindings )
      {
         // For VENT_HI records, a direct property match returns at once with the setter's result.
         string gbsValueName = item.GbsPropName;

         PropertyInfo? src = _gbsBindings.GetType().GetProperty( gbsValueName );
         if( src != null )
            return SetFieldFromBindingProperty( _gbsData, _fi, _gbsBindings, src );

         // A dot at index 0 fails the > 0 test, so such a name goes to the field lookup instead.
         if( gbsValueName.IndexOf( '.' ) > 0 )
         {
            string[] key = gbsValueName.Split( '.' );
            if( key.Length != 2 ) return false;

            PropertyInfo? outerProperty = _gbsBindings.GetType().GetProperty( key[0] );
            if( outerProperty == null ) return false;

            object? outerValue = outerProperty.GetValue( _gbsBindings );
            // The outer value must be non-null before its inner property is looked up.
            if( outerValue == null ) return false;

            PropertyInfo? innerProperty = outerValue.GetType().GetProperty( key[1] );
            return innerProperty != null && SetFieldFromNestedProperty( _gbsData, _fi, outerValue, innerProperty );
         }

         FieldInfo? field = _gbsBindings.GetType().GetField( gbsValueName );
         // The result is true only when the field exists and SetFieldFromValue succeeds.
         return field != null && SetFieldFromValue( _gbsData, _fi, field.GetValue( _gbsBindings ), field.FieldType );
      }

      //------------------------------------------------------------------------------------------------------
      public static int ApplyBindingsToSonst( gbsDataSONST_MISCH_EX _gbsData, TransferTable_Base _ttBase, gbsProperties _gbsBindings )
      {
         int written = 0;

         // A null record returns 0 without reading the binding object.
         if( _gbsData != null )
         {
            IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

            var type = _gbsData.GetType();
            var fieldInfs = type.GetFields();

            // Each public field whose name appears in the alias table is offered to ApplyBinding.
            for( int idx = 0; idx < fieldInfs.Length; idx++ )
            {
               var fieldInfo = fieldInfs[idx];
               int written0 = written;

               var entityName = fieldInfo.Name;
               TransferItem? alias = null;
               if( aliases.TryGetValue( entityName, out alias ) )
               {
                  if( ApplyBinding( _gbsData, fieldInfo, alias!, _gbsBindings ) )
                  {
                     ++written;
                     // After the increment, written always differs from written0, so every
                     // successful binding skips the fallback below.
                     if( written != written0 ) continue;
                  }
               }

               // Fields without an alias, and fields whose binding failed, reach
               // EnsureNonNullReferenceIf. Their debug line is tagged (2), which sets it apart
               // from the (1) tag printed during loading.
               var fieldValue = fieldInfo.GetValue( _gbsData );
               Debug.Print( "EnsureNonNullReferenceIf(2): {0} -> {1}",
                               entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
               EnsureNonNullReferenceIf( fieldInfo, _gbsData );
            }
            // Only successful bindings are counted. For example, six public fields of which four
            // are aliased and three bind give a result of 3, and three fields reach
            // EnsureNonNullReferenceIf.
            return written;
         }
         return 0;
      }
      //------------------------------------------------------------------------------------------------------
      public static int ApplyBindingsToVertVerteil( gbsDataVERT_VERTEIL_HI _gbsData, TransferTable_Base _ttBase, gbsProperties _gbsBindings )
      {
         int written = 0;

         // A null VERT_VERTEIL_HI record gives 0.
         if( _gbsData != null )
         {
            IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

            var type = _gbsData.GetType();
            var fieldInfs = type.GetFields();

            for( int idx = 0; idx < fieldInfs.Length; idx++ )
            {
               var fieldInfo = fieldInfs[idx];
               int written0 = written;

               var entityName = fieldInfo.Name;
               TransferItem? alias = null;
               // Only fields named in the alias map are bound.
               if( aliases.TryGetValue( entityName, out alias ) )
               {
                  if( ApplyBinding( _gbsData, fieldInfo, alias!, _gbsBindings ) )
                  {
                     ++written;
                     // A successful binding always moves straight to the next field.
                     if( written != written0 ) continue;
                  }
               }

               var fieldValue = fieldInfo.GetValue( _gbsData );
               Debug.Print( "EnsureNonNullReferenceIf(2): {0} -> {1}",
                               entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
               // Unbound fields get the base-class fallback.
               EnsureNonNullReferenceIf( fieldInfo, _gbsData );
            }
            return written;
         }
         return 0;
      }
      //------------------------------------------------------------------------------------------------------
      public static int ApplyBindingsToPum( gbsDataPUM_EX _gbsData, TransferTable_Base _ttBase, gbsProperties _gbsBindings )
      {
         int written = 0;

         // A null PUM_EX record makes this return 0 without further work.
         if( _gbsData != null )
         {
            IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

            var type = _gbsData.GetType();
            var fieldInfs = type.GetFields();

            for( int idx = 0; idx < fieldInfs.Length; idx++ )
            {
               var fieldInfo = fieldInfs[idx];
               int written0 = written;

               var entityName = fieldInfo.Name;
               TransferItem? alias = null;
               if( aliases.TryGetValue( entityName, out alias ) )
               {
                  // ApplyBinding reports whether a value from gbsProperties reached this field.
                  if( ApplyBinding( _gbsData, fieldInfo, alias!, _gbsBindings ) )
                  {
                     ++written;
                     if( written != written0 ) continue;
                  }
               }

               var fieldValue = fieldInfo.GetValue( _gbsData );
               Debug.Print( "EnsureNonNullReferenceIf(2): {0} -> {1}",
                               entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
               // This runs for unaliased fields and for bindings that could not be resolved.
               EnsureNonNullReferenceIf( fieldInfo, _gbsData );
            }
            // The result is the number of fields filled from bindings.
            return written;
         }
         return 0;
      }
      //------------------------------------------------------------------------------------------------------
      public static int ApplyBindingsToVerbVent( gbsDataVERB_VENT _gbsData, TransferTable_Base _ttBase, gbsProperties _gbsBindings )
      {
         int written = 0;

         // A null VERB_VENT record returns 0.
         if( _gbsData != null )
         {
            IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

            var type = _gbsData.GetType();
            var fieldInfs = type.GetFields();

            for( int idx = 0; idx < fieldInfs.Length; idx++ )
            {
               var fieldInfo = fieldInfs[idx];
               int written0 = written;

               var entityName = fieldInfo.Name;
               TransferItem? alias = null;
               if( aliases.TryGetValue( entityName, out alias ) )
               {
                  // Each aliased field is bound by its GbsPropName.
                  if( ApplyBinding( _gbsData, fieldInfo, alias!, _gbsBindings ) )
                  {
                     ++written;
                     if( written != written0 ) continue;
                  }
               }

               var fieldValue = fieldInfo.GetValue( _gbsData );
               Debug.Print( "EnsureNonNullReferenceIf(2): {0} -> {1}",
                               entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
               // Fields that were not bound are passed to EnsureNonNullReferenceIf.
               EnsureNonNullReferenceIf( fieldInfo, _gbsData );
            }
            return written;
         }
         return 0;
      }
      //------------------------------------------------------------------------------------------------------
      public static int ApplyBindingsToTsd( gbsDataTSD _gbsData, TransferTable_Base _ttBase,
                                            gbsProperties _gbsBindings )
      {
         int written = 0;

         // The TSD record must be non-null, otherwise the result is 0.
         if( _gbsData != null )
         {
            IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

            var type = _gbsData.GetType();
            var fieldInfs = type.GetFields();

            for( int idx = 0; idx < fieldInfs.Length; idx++ )
            {
               var fieldInfo = fieldInfs[idx];
               int written0 = written;

               var entityName = fieldInfo.Name;
               TransferItem? alias = null;
               if( aliases.TryGetValue( entityName, out alias ) )
               {
                  // A successful bind increments the count and skips the fallback.
                  if( ApplyBinding( _gbsData, fieldInfo, alias!, _gbsBindings ) )
                  {
                     ++written;
                     if( written != written0 ) continue;
                  }
               }

               var fieldValue = fieldInfo.GetValue( _gbsData );
               Debug.Print( "EnsureNonNullReferenceIf(2): {0} -> {1}",
                               entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
               EnsureNonNullReferenceIf( fieldInfo, _gbsData );
            }
            // The result counts bound fields only.
            return written;
         }
         return 0;
      }
      //------------------------------------------------------------------------------------------------------
      public static int ApplyBindingsToVentHi( gbsDataVENT_HI _gbsData, TransferTable_Base _ttBase, gbsProperties _gbsBindings )
      {
         int written = 0;

         // A null VENT_HI record is ignored with a result of 0.
         if( _gbsData != null )
         {
            IDictionary<string, TransferItem> aliases = _ttBase.Map.Data;

            var type = _gbsData.GetType();
            var fieldInfs = type.GetFields();

            for( int idx = 0; idx < fieldInfs.Length; idx++ )
            {
               var fieldInfo = fieldInfs[idx];
               int written0 = written;

               var entityName = fieldInfo.Name;
               TransferItem? alias = null;
               if( aliases.TryGetValue( entityName, out alias ) )
               {
                  // The binding is applied per aliased public field.
                  if( ApplyBinding( _gbsData, fieldInfo, alias!, _gbsBindings ) )
                  {
                     ++written;
                     if( written != written0 ) continue;
                  }
               }

               var fieldValue = fieldInfo.GetValue( _gbsData );
               Debug.Print( "EnsureNonNullReferenceIf(2): {0} -> {1}",
                               entityName, ((null == fieldValue) ? "null" : fieldValue.ToString()) );
               // This fallback handles every VENT_HI field not set from a binding.
               EnsureNonNullReferenceIf( fieldInfo, _gbsData );
            }
            // The result is the number of fields that received a bound value.
            return written;
         }
         return 0;
      }
   }
}
