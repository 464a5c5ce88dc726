/*
 * Text column that shades locked rows and refuses to open an editor on them. Edit calls base.Edit
 * only for rows that are not locked, so a locked cell gets no edit box. Paint shades unselected
 * locked rows with the grid's line colour and black text. On the grid named "dgOrderLine" a row is
 * locked when LineStatus is PARTIAL or PICKED or FromBackend is true. On other grids a row is
 * locked when Status is not OPEN.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


namespace DorraTix
{
   public class StatusBasedClrdTxtBxClm : DataGridTextBoxColumn
   {
      protected override void Edit(CurrencyManager source,
         int rowNum,
         System.Drawing.Rectangle bounds,
         bool readOnly,
         string instantText,
         bool cellIsVisible)
      {
         // The outer if has no braces, so the else further down pairs with this name test, not
         // with the selection test.
         if (this.DataGridTableStyle.DataGrid.Name == "dgOrderLine")
            if (this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
            {
            }
            else 
            {
               DataView oDataView = (DataView)source.List;
                  
               // rowNum equal to the view's Count is the grid's new-row slot. That slot and deleted or
               // detached rows are always editable.
               if (oDataView.Count != rowNum && oDataView[rowNum].Row.RowState != DataRowState.Deleted
                  && oDataView[rowNum].Row.RowState != DataRowState.Detached)
               {
                  // A null LineStatus leaves the row editable whatever FromBackend holds. The
                  // empty branch is how a locked row is refused.
                  if (rowNum != oDataView.Count && 
                     oDataView[rowNum].Row["LineStatus"] != System.DBNull.Value
                     && (Convert.ToInt32(oDataView[rowNum].Row["LineStatus"]) == (int)OrderTO.LineStatus.PARTIAL
                     || Convert.ToInt32(oDataView[rowNum].Row["LineStatus"]) == (int)OrderTO.LineStatus.PICKED
                     || Convert.ToBoolean(oDataView[rowNum].Row["FromBackend"])))
                  {
                  }
                  else 
                  {
                     base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                  }
               }                     
               else 
               {
                  base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
               }
            }
         else 
         {
            DataView oDataView = (DataView)source.List;
                  
            if (oDataView.Count != rowNum && oDataView[rowNum].Row.RowState != DataRowState.Deleted
               && oDataView[rowNum].Row.RowState != DataRowState.Detached)
            {
               // A null Status leaves the row editable; any value other than OPEN locks it.
               if (rowNum != oDataView.Count && 
                  oDataView[rowNum].Row["Status"] != System.DBNull.Value
                  && Convert.ToInt32(oDataView[rowNum].Row["Status"]) != 
                  (int)OrderTO.PickStatus.OPEN)
               {
               }
               else 
               {
                  base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
               }
            }                     
            else 
            {
               base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            }                  
         }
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
            
            // The shading tests match Edit's, but here selected rows keep the default brushes.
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
            // The message is shown first, then the finally block still paints the cell before the
            // exception goes up.
            MessageBox.Show("StatusBasedColoredTextBox");
            throw;
         }// end of catch
         finally
         {
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
         }// end of fianlly                  
      }
   }
}
