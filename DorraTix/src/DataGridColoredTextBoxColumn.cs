/*
 * Text column that paints unselected rows with the grid's line colour as background and black
 * text, and selected rows with the brushes the grid passes in. Before painting it concedes focus
 * and gives the edit TextBox the same background colour. base.Paint runs in the finally block, so
 * a failure while choosing colours shows a message, still paints, then rethrows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace DorraTix
{
   public class DataGridColoredTextBoxColumn : DataGridTextBoxColumn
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
            this.ConcedeFocus();
            this.TextBox.BackColor = this.DataGridTableStyle.DataGrid.GridLineColor;            
                        
            // The selected branch is empty, so selected rows keep the default brushes.
            if (this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
            {
            }
            else if (!this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
            {
               backBrush = new 
                  System.Drawing.SolidBrush(this.DataGridTableStyle.DataGrid.GridLineColor);
               foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);                                                      
            }
         }// end of try
         catch( Exception )
         {
            MessageBox.Show("DataGridColoredTextBox");
            throw;
         }// end of catch
         finally
         {
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
         }// end of fianlly                  
      }
   }
} // end of namespace
