/*
 * Text column for a parent id that shows a stored -1 as an empty cell. On the grid named
 * "dgOrderLine" it shades unselected rows whose LineStatus is PARTIAL or PICKED or whose
 * FromBackend is true. On any other grid it shades unselected rows whose Status is anything but
 * OPEN. Shaded rows get the grid's line colour with black text. base.Paint always runs in the
 * finally block, even after an error message.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace DorraTix
{
   public class ParentIdColumn : DataGridTextBoxColumn
   {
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
            // The grid's name decides which column drives the shading. Other grids need a Status
            // column, and this one needs LineStatus and FromBackend.
            if (this.DataGridTableStyle.DataGrid.Name == "dgOrderLine")
            {
               if (this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
               {
               }
               else 
               {
                  DataView oDataView = (DataView)source.List;
                  if (oDataView.Count != rowNum && oDataView[rowNum].Row.RowState != DataRowState.Deleted
                     && oDataView[rowNum].Row.RowState != DataRowState.Detached)
                  {
                     // The DBNull test gates the whole OR, so a row with a null LineStatus keeps
                     // default colours even when FromBackend is true. FromBackend is read only
                     // when LineStatus is neither PARTIAL nor PICKED.
                     if (rowNum != oDataView.Count && 
                        oDataView[rowNum].Row["LineStatus"] != System.DBNull.Value
                        && (Convert.ToInt32(oDataView[rowNum].Row["LineStatus"]) == (int)OrderTO.LineStatus.PARTIAL
                        || Convert.ToInt32(oDataView[rowNum].Row["LineStatus"]) == (int)OrderTO.LineStatus.PICKED
                        || Convert.ToBoolean(oDataView[rowNum].Row["FromBackend"])))
                     {
                        backBrush = new System.Drawing.SolidBrush(this.DataGridTableStyle.DataGrid.GridLineColor);
                        foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);   
                     }
                  }
               }
            }
            else
            {
               if (this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
               {
               }
               else 
               {
                  DataView oDataView = (DataView)source.List;
                  if (oDataView.Count != rowNum && oDataView[rowNum].Row.RowState != DataRowState.Deleted
                     && oDataView[rowNum].Row.RowState != DataRowState.Detached)
                  {
                     // A null Status keeps the default colours.
                     if (rowNum != oDataView.Count && 
                        oDataView[rowNum].Row["Status"] != System.DBNull.Value
                        && Convert.ToInt32(oDataView[rowNum].Row["Status"]) != 
                        (int)OrderTO.PickStatus.OPEN )
                     {
                        backBrush = new System.Drawing.SolidBrush(this.DataGridTableStyle.DataGrid.GridLineColor);
                        foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);   
                     }
                  }
               }
            }
         }// end of try
         catch( Exception )
         {
            MessageBox.Show("Parent Id column");
            throw;
         }// end of catch
         finally
         {
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
         }// end of fianlly                  
      }

      protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
      {
         DataView oDataView = (DataView)source.List;
         try
         {            
            // The new-row slot and deleted or detached rows go straight to the base value.
            if (oDataView.Count != rowNum && oDataView[rowNum].Row.RowState != DataRowState.Deleted
               && oDataView[rowNum].Row.RowState != DataRowState.Detached)
            {
               object temp = base.GetColumnValueAtRow(source, rowNum);
               // Example: a stored -1 displays as an empty cell and 42 displays as 42. For any
               // value other than -1, the base value is read a second time below.
               if (temp != System.DBNull.Value && Convert.ToInt64(temp) == -1)
                  return System.DBNull.Value;
            }//end of if
            return base.GetColumnValueAtRow(source, rowNum);
         }
         catch
         {
            MessageBox.Show("column value parent id column");
            throw;
         }
         finally
         {
         }
      }     
   }//end of class
}//end of namespace
