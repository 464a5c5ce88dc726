/*
 * Check-box column that shows each row's CommissionEaches as checked or unchecked. Unselected rows
 * that have an Id and whose OrderStatus is anything but OPEN are painted with the grid's line
 * colour and white foreground. Other rows keep the grid's brushes. base.Paint always runs in the
 * finally block, even after the message shown on an error.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace DorraTix
{
   public class DataGridPartialColoredBoolColumn : DataGridBoolColumn
   {
      public DataGridPartialColoredBoolColumn()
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
            else 
            {
               DataView oDataView = (DataView)source.List;
               // rowNum equal to the view's Count is the grid's new-row slot; that slot, deleted
               // rows, detached rows and rows with no Id yet keep the default colours.
               if (oDataView.Count != rowNum && oDataView[rowNum].Row.RowState != DataRowState.Deleted
                  && oDataView[rowNum].Row.RowState != DataRowState.Detached)
               {
                  if (rowNum != oDataView.Count && !oDataView[rowNum].Row.IsNull("Id")
                     && Convert.ToInt32(oDataView[rowNum].Row["OrderStatus"]) != (int)OrderTO.OrderStatus.OPEN)
                  {
                     backBrush = new System.Drawing.SolidBrush(this.DataGridTableStyle.DataGrid.GridLineColor);
                     foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);   
                  }
               }
            }
         }// end of try
         catch( Exception )
         {
            MessageBox.Show("DataGridPartialColoredBool");
            throw;
         }// end of catch
         finally
         {
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
         }// end of fianlly                  
      }

      protected override object GetColumnValueAtRow(CurrencyManager source,
         int rowNum)
      {
         DataView oDataView = (DataView)source.List;
         try
         {
            // The new-row slot always shows unchecked.
            if (rowNum == oDataView.Count)
            {
               return false;
            }

            if (oDataView.Count != rowNum && oDataView[rowNum].Row.RowState != DataRowState.Deleted
               && oDataView[rowNum].Row.RowState != DataRowState.Detached)
            {
               object oValue = oDataView[rowNum].Row["CommissionEaches"];
               // DBNull, "0" and "False" read as unchecked, and "1" or "True" as checked.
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
               // Any other value, such as 2, also reads as checked, because "0" has already
               // returned above.
               if(!oValue.ToString().Equals("0") || sValue.Equals("True"))
               {
                  return true;
               }
               return base.GetColumnValueAtRow(source, rowNum);
            }
            else
            {
               // Deleted and detached rows show unchecked, since their fields can't be read.
               return false;
            }
         }
         catch
         {
            MessageBox.Show("column value of status based bool");
            throw;
         }
         finally
         {
         }
      }
   }
}
