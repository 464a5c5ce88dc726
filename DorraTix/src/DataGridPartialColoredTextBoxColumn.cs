using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
namespace DorraTix
{
    /// <summary>
    /// Column style that greys out saved rows. A row whose Id is set is painted with the grid-line
    /// colour and black text and never enters edit. Rows with a null Id, deleted or detached rows,
    /// and the append slot at the view's Count edit normally. Rows are read through the grid's
    /// view, whose row numbers the grid passes.
    /// </summary>
    public class DataGridPartialColoredTextBoxColumn : DataGridTextBoxColumn
    {
      

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            try
            {
                DataView dv = (DataView)source.List;

                // The rowNum == Count test comes first so that dv[rowNum] is never read for the
                // append slot at the bottom of the grid.
                if (dv.Count == rowNum || dv[rowNum].Row.RowState == DataRowState.Deleted || dv[rowNum].Row.RowState == DataRowState.Detached || rowNum == dv.Count || dv[rowNum].Row.IsNull("Id"))
                    base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            }
            catch (Exception )
            {
                MessageBox.Show("PartialColoredTextBox Edit");
                throw;
            }
            finally
            {
  
            }
        }

        // Mono's DataGridTextBoxColumn commits its text box, which still holds the text last typed in this
        // column, into a saved row whose Edit was skipped; a saved row keeps its value.
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            DataView dv = (DataView)dataSource.List;
            if (dv.Count != rowNum && dv[rowNum].Row.RowState != DataRowState.Deleted && dv[rowNum].Row.RowState != DataRowState.Detached && !dv[rowNum].Row.IsNull("Id"))
                return true;
            return base.Commit(dataSource, rowNum);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                // Selected rows keep the grid's own selection brushes.
                if (!this.DataGridTableStyle.DataGrid.IsSelected(rowNum))
                {
                    DataView dv = (DataView)source.List;

                    if (dv.Count != rowNum && dv[rowNum].Row.RowState != DataRowState.Deleted && dv[rowNum].Row.RowState != DataRowState.Detached && rowNum != dv.Count && !dv[rowNum].Row.IsNull("Id"))
                    {
                        backBrush = new SolidBrush(this.DataGridTableStyle.DataGrid.GridLineColor);
                        foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                    }
                }
            }

            catch (Exception )
            {
                MessageBox.Show("PartialColoredTextBox");
                throw;
            }
            finally
            {
                // Painting happens in finally, so the cell is still drawn with whichever brushes
                // were chosen, even when the check above throws and is rethrown.
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
            }
        }
    }
}
