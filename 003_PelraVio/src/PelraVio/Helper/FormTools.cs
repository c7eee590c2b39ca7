/*
 * Finds PropertyGrid controls inside a Windows Forms control tree, works out which grid an object
 * belongs to by climbing its "Parent" links through reflection, and turns a GridItem into a dotted
 * path of property names. CollectPropertyGrids does a depth-first search. _FindPropertyGrid_OV
 * uses it to gather the candidate grids under a container, then climbs from the sender until one
 * of them matches by reference. FindPropertyGrid climbs the same chain but accepts any object
 * whose type is exactly PropertyGrid. MakeAttrName climbs GridItem parents through ParentGridItem,
 * and lookup errors go to debug output as a null result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PelraVio.Helper
{
   /// <summary>
   /// Helper functions for the interaction with PropertyGrid elements: 
   /// * find PropertyGrid controls
   /// * find parent grid items
   /// * build structured attribute names
   /// </summary>
   internal class FormTools
   {
      /// <summary>
      /// (1) Search over all childs of a control (recursive)
      /// (2) Find all PropertyGrid - controls for interaction
      /// </summary>
      public static int CollectPropertyGrids(Control _control, IList<PropertyGrid> _lstTargets)
      {
         // A null control or null list gives 0 and changes nothing; otherwise the result is the
         // list's total count, which includes entries the caller added before the call.
         if ((_control!=null) && (_lstTargets!=null))
         {
            //-- we have sth. to worry about ..
            if (_control.GetType() == typeof(PropertyGrid))
            {
               //-- target found
               PropertyGrid _targetGrid = (PropertyGrid)_control;
               // The type check is exact, so a subclass of PropertyGrid is not collected but is
               // searched as a plain container; a matched grid's own children are not searched.
               _lstTargets.Add(_targetGrid);
            }
            else
            {
               //-- look for childs ..
               foreach(Control _childNode in _control.Controls)
               {
                  // Each recursive call adds to the same list, so grids appear in depth-first
                  // order of the control tree.
                  CollectPropertyGrids (_childNode, _lstTargets);
               }

            }
            return _lstTargets.Count;
         }
         return 0;
      }

      /// <summary>
      /// try to find out which propertygrid is the parent of the _dynControl
      /// </summary>
      public static PropertyGrid FindPropertyGrid(object _dynControl)
      {
         // A null argument throws at GetType, and the catch below turns that into a null result.
         try
         {
            //-- this object might be the propertygrid
            if (_dynControl.GetType () == typeof (PropertyGrid))
            {
               return (PropertyGrid)_dynControl;
            }
            //-- this object might have a reference property or field
            Type ground = _dynControl.GetType();
            // For a Control, the public Parent is its container, so the climb goes up the control
            // tree until it reaches a PropertyGrid or an object with no parent.
            PropertyInfo pro = ground.GetProperty ("Parent");
            if (pro != null)
            {
               object nextParent = pro.GetValue (_dynControl);
               if (nextParent != null)
               {
                  PropertyGrid parentGrid = FindPropertyGrid (nextParent);
                  if (parentGrid != null)
                     return parentGrid;
               }
            }
            // The public field named Parent is tried only when the property is missing or its
            // chain held no grid; an object with neither ends the climb.
            FieldInfo par = ground.GetField("Parent");
            
            if (par != null)
            {
               //-- field exists ...
               object objParent = par.GetValue(_dynControl);
               if (objParent != null)
               {
                  PropertyGrid parentGrid = FindPropertyGrid(objParent);
                  if (parentGrid != null)
                     return parentGrid;
               }
            }
         }
         catch (Exception excp)
         {
            // Any exception anywhere in the chain, including one from a property getter, ends the
            // whole search with null.
            Debug.Print("_FindPropertyGrid: {0}", excp.Message);
         }
         return null;
      }

      /// <summary>
      /// try to find out which propertygrid below _gbsGrid is the parent of the sender
      /// </summary>
      public static PropertyGrid _FindPropertyGrid_OV(object sender, Control _gbsGrid)
      {
         try
         {
            // The list is rebuilt at every level of the climb, so each step searches the whole
            // _gbsGrid subtree again.
            List<PropertyGrid> lstTargets = new List<PropertyGrid>();
            FormTools.CollectPropertyGrids(_gbsGrid, lstTargets);
            
            foreach(PropertyGrid pGrid in lstTargets)
            {
               // Only reference identity with a grid collected under _gbsGrid counts, so a
               // PropertyGrid outside that container is not returned even when it is the sender;
               // the climb goes on past it.
               if (object.ReferenceEquals(pGrid,sender))
                  return pGrid;
            }

            //-- this object might have a reference property or field
            Type ground = sender.GetType();
            // The same property-then-field Parent climb as FindPropertyGrid, except that every
            // level is matched against the collected grids.
            PropertyInfo pro = ground.GetProperty("Parent");
            if (pro != null)
            {
               object nextParent = pro.GetValue(sender);
               if (nextParent != null)
               {
                  PropertyGrid parentGrid = _FindPropertyGrid_OV(nextParent,_gbsGrid);
                  if (parentGrid != null)
                     return parentGrid;
               }
            }
            FieldInfo par = ground.GetField("Parent");

            if (par != null)
            {
               //-- field exists ...
               object objParent = par.GetValue(sender);
               if (objParent != null)
               {
                  PropertyGrid parentGrid = _FindPropertyGrid_OV(objParent, _gbsGrid);
                  if (parentGrid != null)
                     return parentGrid;
               }
            }
         }
         catch (Exception excp)
         {
            Debug.Print("_FindPropertyGrid: {0}", excp.Message);
         }
         return null;
      }



      /// <summary>
      /// Reads a GridItem's parent through reflection on a property named ParentGridEntry, public
      /// or not, and gives null when no such property exists, its value is null or not a GridItem,
      /// or _gridItem is null.
      /// </summary>
      public static GridItem _ParentGridItem(GridItem _gridItem)
      {
         try
         {
            BindingFlags eFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo[] gmem = _gridItem.GetType().GetProperties(eFlags);

            if (gmem != null)
            {
               foreach (PropertyInfo p in gmem)
               {
                  if (p.Name == "ParentGridEntry")
                  {
                     object obj = p.GetValue(_gridItem, null);
                     if (obj != null)
                     {
                        GridItem item = null;
                        try
                        {
                           // A value that is not a GridItem throws InvalidCastException here; it
                           // is printed and the loop goes on to the remaining properties.
                           item = (GridItem)obj;
                           if (item != null)
                              return item;
                        }
                        catch (System.InvalidCastException excpCast)
                        {
                           Debug.Print("{0}", excpCast.Message);
                        }

                     }
                  }
               }
            }
         }
         catch (Exception eProp)
         {
            Debug.Print("{0}", eProp.Message);
         }

         return null;
      }

      /// <summary>
      /// reflection for (depriciated?) function 'ParentItem'
      /// </summary>
      public static GridItem ParentGridItem(GridItem _gridItem)
      {
         // A null input gives null, and a normal call returns the public Parent directly.
         if (_gridItem != null)
         {
            try
            {
               // Only ObjectDisposedException starts the reflective ParentGridEntry lookup below,
               // which skips values that are not GridItems; any other exception reaches the
               // caller.
               return _gridItem.Parent;
            }

            catch (ObjectDisposedException excp)
            {
               Debug.Print("_gridItem.Parent: {0}", excp.Message);
               try
               {
                  BindingFlags eFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                  PropertyInfo[] gmem = _gridItem.GetType().GetProperties(eFlags);

                  if (gmem != null)
                  {
                     foreach (PropertyInfo p in gmem)
                     {
                        if (p.Name == "ParentGridEntry")
                        {
                           object obj = p.GetValue(_gridItem, null);
                           if ((obj != null) && (obj is GridItem))
                           {
                              GridItem item = (GridItem)obj;
                              if (item != null)
                                 return item;
                           }
                        }
                     }
                  }
               }
               catch (Exception eProp)
               {
                  Debug.Print("{0}", eProp.Message);
               }

            }

         }

         return null;
      }

      /// <summary>
      /// make an name that has a structured depth, i.e. 'Device.ShowInChart.CheckBox'
      /// </summary>
      public static string MakeAttrName(GridItem _gridItem)
      {
         // Gives an empty string for a null item or an item without a PropertyDescriptor.
         if ((_gridItem != null) && (_gridItem.PropertyDescriptor!=null))
         {
            string strRetVal = _gridItem.PropertyDescriptor.Name;
            GridItem itemParent = ParentGridItem(_gridItem);
            if (itemParent == null)
               return strRetVal;

            List<string> lstHeap = new List<string>();
            string strHierarchy;
            // Ancestor names are collected nearest first, and the climb stops at the first
            // ancestor without a PropertyDescriptor or without a parent; e.g. 'CheckBox' under
            // 'ShowInChart' under 'Device', whose parent has no descriptor, gives [ShowInChart,
            // Device].
            while (itemParent.PropertyDescriptor!=null)
            {
               strHierarchy = itemParent.PropertyDescriptor.Name;
               lstHeap.Add (strHierarchy);
               itemParent = FormTools.ParentGridItem(itemParent);
               if (itemParent == null)
                  break;
            }
            // When the direct parent has no PropertyDescriptor, only the bare property name is
            // returned.
            if (lstHeap.Count == 0)
               return strRetVal;
            // Reversing puts the outermost ancestor first, so the example becomes
            // 'Device.ShowInChart.CheckBox': each ancestor is followed by a dot, and the item's
            // own name ends the string.
            lstHeap.Reverse ();
            StringBuilder strbBuilder = new StringBuilder();
            foreach (string strhead  in lstHeap)
            {
               strbBuilder.Append(strhead);
               strbBuilder.Append('.');
            }
            strbBuilder.Append(strRetVal);

            return strbBuilder.ToString();
         }


         return string.Empty;
      }
   }
}
