using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace DorraTix
{
   /// <summary>
   /// Bool column read from SyncWithHost when AllowNull is set, and from RFIDOrder otherwise. Every
   /// unselected row is greyed.
   /// </summary>
   public class DataGridColoredBoolColumn : DataGridBoolColumn
   {
      public DataGridColoredBoolColumn()
      {
         // Mono's DataGridBoolColumn starts with row 0 as its editing row and paints that row
         // from an edit state it never read, so the first row shows unchecked.
         typeof(DataGridBoolColumn).GetField("editing_row", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(this, -1);
      }

      protected override void Paint(System.Drawing.Graphics g, 
         System.Drawing.Rectangle bounds,
         CurrencyManager source,
         int rowNum,
         System.Drawing.Brush backBrush, 
         System.Drawing.Brush foreBrush,
         bool alignToRight)
      {
         try
         {
            if (this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
            {
            }
            else if (!this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
            {
               backBrush = new 
                  System.Drawing.SolidBrush(this.DataGridTableStyle.DataGrid.GridLineColor);
               foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);                                                      
            }
         }// end of try
         catch( Exception )
         {
            MessageBox.Show("DataGridColoredBool");
            throw;
         }// end of catch
         finally
         {
            try
            {
               // Any base.Paint failure other than zero width is swallowed, and the cell is left
               // unpainted.
               base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
            }
            catch(Exception )
            {
               //Temporary fix for the exeption thrown because of invalid width of the column.
               //Width should not be 0 or less otherwise base.Paint throws the exeption.
               if (bounds.Width == 0)
               {
                  bounds.Width = 1;
                  base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
               }//enf of if
            }//end of catch
         }// end of fianlly                                 
      }

      /// <summary>
      /// The new-row slot and rows without an Id show false when AllowNull is set and true
      /// otherwise.
      /// </summary>
      protected override object GetColumnValueAtRow(CurrencyManager source,
         int rowNum)
      {
         DataView oDataView = (DataView)source.List;
         try
         {
            // The view's Count test comes first, so the new-row slot is never indexed.
            if (rowNum == oDataView.Count ||
               (oDataView[rowNum].Row.RowState != DataRowState.Deleted
                  && oDataView[rowNum].Row.RowState != DataRowState.Detached
                  && oDataView[rowNum].Row.IsNull("Id")))
            {
               if (this.AllowNull)
                  return false;
               else 
                  return true;
            }
            if (oDataView.Count != rowNum && oDataView[rowNum].Row.RowState != DataRowState.Deleted
               && oDataView[rowNum].Row.RowState != DataRowState.Detached)
            {
               object oValue;
               if (this.AllowNull)
                  oValue = oDataView[rowNum].Row["SyncWithHost"];
               else
                  oValue = oDataView[rowNum].Row["RFIDOrder"];
               // Only DBNull, "0" and "False" read as false. Any other stored value, such as "2",
               // reads as true.
               if (oValue.Equals(System.DBNull.Value)
                  || oValue.ToString().Equals("0")
                  || oValue.ToString().Equals("False"))
               {
                  return false;
               }
               string sValue = oValue.ToString();
               if (sValue.Equals("1") || sValue.Equals("True"))
               {
                  return true;
               }
               if(!oValue.ToString().Equals("0") || sValue.Equals("True"))
               {
                  return true;
               }
            }//end of if
            // This is reached only for deleted or detached rows.
            return base.GetColumnValueAtRow(source, rowNum);
         }
         catch
         {
            if (this.AllowNull)
               MessageBox.Show("Get Value of sync with host");
            else
               MessageBox.Show("Get Value of rfidorder");
            throw;
         }
         finally
         {
         }
      }
   }//end of class
}// end of namespace
