/*
 * Sets up the right-click menu, tracks mouse presses and filters keys for the order-line, case and
 * each grids of the order detail form. Each grid's MouseDown stores the press point in the shared
 * m_oClickPt and raises a flag for that grid. ContextMenu_Popup hit-tests that point to choose
 * which of four shared menu items are shown and enabled. The panel Paint handlers hit-test the
 * same point to run an edit cycle on row-header presses, then clear the flags. A right-click in an
 * edit text box sets m_bRaiseContextMenu, which the popup reads and resets; the pallet zoom item
 * opens a PalletDetail in a Zoom dialog and saves the chosen ParentId into the current row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Net;
using System.Web.Services.Protocols;
using System.Text.RegularExpressions;
using System.Resources;
using DorraTix.DorraTixWebService;
namespace DorraTix
{
    public partial class OrderDetail: Form
    {
        /// <summary>
        /// Runs each time contextMenu1 opens. Items 0 and 1 serve dgOrderLine and items 2 and 3
        /// serve dgCase and dgEach, and each branch hides the pair it does not use. The point
        /// tested is m_oClickPt from the last grid MouseDown, not where the menu appears. A branch
        /// may return early, but the finally block still runs, so item 3 always ends hidden and
        /// disabled and m_bRaiseContextMenu is always cleared before the next right-click.
        /// </summary>
        private void ContextMenu_Popup(object sender, System.EventArgs e)
        {
            try
            {
                if (dgOrderLine.ContainsFocus)
                {
                    DataGrid.HitTestInfo hti = this.dgOrderLine.HitTest(m_oClickPt);
                    ViewController.RemoveFocusFromGrid(null, "ToolBar");
                    // A press on a header, caption or empty area (Row -1 or a non-cell type)
                    // offers nothing, so all four items are hidden.
                    if (hti.Row == -1 || hti.Type != DataGrid.HitTestType.Cell)
                    {
                        this.contextMenu1.MenuItems[0].Visible = false;
                        this.contextMenu1.MenuItems[1].Visible = false;
                        contextMenu1.MenuItems[2].Visible = false;
                        contextMenu1.MenuItems[3].Visible = false;
                        return;
                    }
                    // For a text box right-click, items 0 and 1 keep their current visibility
                    // here. Once the table has rows they are shown unconditionally a few lines
                    // below.
                    if (m_bRaiseContextMenu == false)
                    {
                        this.contextMenu1.MenuItems[0].Visible = true;
                        this.contextMenu1.MenuItems[1].Visible = true;
                    }
                    this.contextMenu1.MenuItems[2].Visible = false;
                    this.contextMenu1.MenuItems[3].Visible = false;
                    // With an empty line table, items 0 and 1 stay in place but are disabled, and
                    // the case and each items stay hidden.
                    if (this.m_oOrderLine.GetDataSet().Tables[0].Rows.Count == 0)
                    {
                        this.contextMenu1.MenuItems[0].Enabled = false;
                        this.contextMenu1.MenuItems[1].Enabled = false;
                        contextMenu1.MenuItems[2].Visible = false;
                        contextMenu1.MenuItems[3].Visible = false;
                        return;
                    }
                    // A mouse right-click makes the clicked cell current, so the status and column
                    // checks below and the menu actions work on it. A text box right-click keeps
                    // the cell being edited.
                    if (!m_bRaiseContextMenu)
                        dgOrderLine.CurrentCell = new DataGridCell(hti.Row, hti.Column);
                    this.contextMenu1.MenuItems[0].Visible = true;
                    this.contextMenu1.MenuItems[1].Visible = true;
                    // hti.Row equal to Rows.Count is the append row below the last table row; with
                    // 3 rows it is row 3, which has no line yet, so both items are disabled. The
                    // text box path skips this test and is judged by its current cell.
                    if (hti.Row == this.m_oOrderLine.GetDataSet().Tables[0].Rows.Count && !m_bRaiseContextMenu)
                    {
                        this.contextMenu1.MenuItems[0].Enabled = false;
                        this.contextMenu1.MenuItems[1].Enabled = false;
                        contextMenu1.MenuItems[2].Visible = false;
                        contextMenu1.MenuItems[3].Visible = false;
                        return;
                    }

                    // LineStatus is read from the table row at the current cell's row number. A
                    // null status falls through to the column checks, while an InProcess or Closed
                    // line gets both items disabled.
                    if (this.m_oOrderLine.GetDataSet().Tables[0].Rows[this.dgOrderLine.CurrentCell.RowNumber]["LineStatus"] != System.DBNull.Value)
                        if ((Convert.ToInt32(this.m_oOrderLine.GetDataSet().Tables[0].Rows[this.dgOrderLine.CurrentCell.RowNumber]["LineStatus"]) == OrderLineStatus.InProcess) || (Convert.ToInt32(this.m_oOrderLine.GetDataSet().Tables[0].Rows[this.dgOrderLine.CurrentCell.RowNumber]["LineStatus"]) == OrderLineStatus.Closed))
                        {
                            this.contextMenu1.MenuItems[0].Enabled = false;
                            this.contextMenu1.MenuItems[1].Enabled = false;
                            contextMenu1.MenuItems[2].Visible = false;
                            contextMenu1.MenuItems[3].Visible = false;
                            return;

                        }
                    // The Cell test already holds here because every non-cell hit returned above,
                    // so on the mouse path this block runs whenever it is reached.
                    if (hti.Type == DataGrid.HitTestType.Cell || m_bRaiseContextMenu)
                    {
                        #region Col Incr & Col Decr

                        // Only column 1 enables item 1 and only column 2 enables item 0; any other
                        // column disables both. For example, right-clicking a column 2 cell of an
                        // open line leaves item 0 enabled and item 1 greyed.
                        switch (this.dgOrderLine.CurrentCell.ColumnNumber)
                        {
                            case 1:
                                this.contextMenu1.MenuItems[0].Enabled = false;
                                this.contextMenu1.MenuItems[1].Enabled = true;
                                contextMenu1.MenuItems[2].Visible = false;
                                contextMenu1.MenuItems[3].Visible = false;
                                break;
                            case 2:
                                this.contextMenu1.MenuItems[0].Enabled = true;
                                this.contextMenu1.MenuItems[1].Enabled = false;
                                contextMenu1.MenuItems[2].Visible = false;
                                contextMenu1.MenuItems[3].Visible = false;
                                break;
                            default:
                                this.contextMenu1.MenuItems[0].Enabled = false;
                                this.contextMenu1.MenuItems[1].Enabled = false;
                                contextMenu1.MenuItems[2].Visible = false;
                                contextMenu1.MenuItems[3].Visible = false;
                                break;
                        }
                        #endregion
                    }

                }
                else if (dgCase.ContainsFocus) 
                {
                    #region Col Incr & Col Decr

                    // Unlike the line grid, the case branch ignores m_bRaiseContextMenu and always
                    // works from the clicked cell.
                    DataGrid.HitTestInfo hti = this.dgCase.HitTest(m_oClickPt);
                    ViewController.RemoveFocusFromGrid(null, "ToolBar");
                    if (hti.Row == -1 || hti.Type != DataGrid.HitTestType.Cell)
                    {
                        contextMenu1.MenuItems[2].Visible = false;
                        contextMenu1.MenuItems[3].Visible = false;
                        this.contextMenu1.MenuItems[0].Visible = false;
                        this.contextMenu1.MenuItems[1].Visible = false;
                        return;
                    }
                    else
                    {
                        // Items 2 and 3 are shown before the checks, so the later checks grey them
                        // out rather than hide them.
                        contextMenu1.MenuItems[2].Visible = true;
                        contextMenu1.MenuItems[3].Visible = true;
                        this.contextMenu1.MenuItems[0].Visible = false;
                        this.contextMenu1.MenuItems[1].Visible = false;
                        // With no case rows, or with the form at order level, the items stay
                        // visible but disabled.
                        if (this.m_oCaseDetail.GetDataSet().Tables[0].Rows.Count == 0 || ShowAtOrderLevel)
                        {
                            this.contextMenu1.MenuItems[0].Visible = false;
                            this.contextMenu1.MenuItems[1].Visible = false;
                            contextMenu1.MenuItems[2].Enabled = false;
                            contextMenu1.MenuItems[3].Enabled = false;
                            return;
                        }
                        else
                        {
                            // The clicked cell becomes current because mnuPalletZoom_Click reads
                            // dgCase.CurrentCell to find the row it changes.
                            dgCase.CurrentCell = new DataGridCell(hti.Row, hti.Column);
                            dgCase.Focus();
                            contextMenu1.MenuItems[2].Visible = true;
                            contextMenu1.MenuItems[3].Visible = true;
                        }

                        // The append row (index equal to Rows.Count) has no case record, so both
                        // items are disabled.
                        if (hti.Row == this.m_oCaseDetail.GetDataSet().Tables[0].Rows.Count)
                        {
                            contextMenu1.MenuItems[2].Enabled = false;
                            contextMenu1.MenuItems[3].Enabled = false;
                            this.contextMenu1.MenuItems[0].Visible = false;
                            this.contextMenu1.MenuItems[1].Visible = false;
                            return;

                        }

                        // Only a row whose Status is null or ContainerStatus.NEW keeps the items
                        // enabled. mnuPalletZoom_Click repeats this status check before it opens
                        // its dialog.
                        if (this.m_oCaseDetail.GetDataSet().Tables[0].Rows[hti.Row]["Status"] != System.DBNull.Value)
                            if (Convert.ToInt32(this.m_oCaseDetail.GetDataSet().Tables[0].Rows[hti.Row]["Status"]) != (int)global::DorraTix.Container.ContainerStatus.NEW)
                            {
                                contextMenu1.MenuItems[2].Enabled = false;
                                contextMenu1.MenuItems[3].Enabled = false;
                                this.contextMenu1.MenuItems[0].Visible = false;
                                this.contextMenu1.MenuItems[1].Visible = false;
                                return;

                            }
                        if (hti.Type == DataGrid.HitTestType.Cell)
                        {
                            // Column 4 is the only column that enables item 2, and it is the same
                            // column mnuPalletZoom_Click requires. Item 3 stays disabled.
                            switch (hti.Column)
                            {
                                case 4:
                                    contextMenu1.MenuItems[3].Enabled = false;
                                    contextMenu1.MenuItems[2].Enabled = true;
                                    this.contextMenu1.MenuItems[0].Visible = false;
                                    this.contextMenu1.MenuItems[1].Visible = false;
                                    break;
                                default:
                                    contextMenu1.MenuItems[2].Enabled = false;
                                    contextMenu1.MenuItems[3].Enabled = false;
                                    this.contextMenu1.MenuItems[0].Visible = false;
                                    this.contextMenu1.MenuItems[1].Visible = false;
                                    break;
                            }
                        }
                        #endregion
                    }
                }
                else if (dgEach.ContainsFocus)
                {
                    // The each branch follows the case branch step for step, using dgEach and
                    // m_oEachDetail, and also ignores m_bRaiseContextMenu.
                    DataGrid.HitTestInfo hti = this.dgEach.HitTest(m_oClickPt);
                    ViewController.RemoveFocusFromGrid(null, "ToolBar");
                    if (hti.Row == -1 || hti.Type != DataGrid.HitTestType.Cell)
                    {
                        contextMenu1.MenuItems[2].Visible = false;
                        contextMenu1.MenuItems[3].Visible = false;
                        this.contextMenu1.MenuItems[0].Visible = false;
                        this.contextMenu1.MenuItems[1].Visible = false;
                        return;
                    }
                    else
                    {
                        contextMenu1.MenuItems[2].Visible = true;
                        contextMenu1.MenuItems[3].Visible = true;
                        this.contextMenu1.MenuItems[0].Visible = false;
                        this.contextMenu1.MenuItems[1].Visible = false;
                        if (this.m_oEachDetail.GetDataSet().Tables[0].Rows.Count == 0 || ShowAtOrderLevel)
                        {
                            this.contextMenu1.MenuItems[0].Visible = false;
                            this.contextMenu1.MenuItems[1].Visible = false;
                            contextMenu1.MenuItems[2].Enabled = false;
                            contextMenu1.MenuItems[3].Enabled = false;
                            return;
                        }
                        else
                        {
                            dgEach.CurrentCell = new DataGridCell(hti.Row, hti.Column);
                            dgEach.Focus();
                            contextMenu1.MenuItems[2].Visible = true;
                            contextMenu1.MenuItems[3].Visible = true;
                        }
                        if (dgOrderLine.ContainsFocus)
                            dgEach.Focus();
                        // The append row has no each record, so both items are disabled.
                        if (hti.Row == this.m_oEachDetail.GetDataSet().Tables[0].Rows.Count)
                        {
                            contextMenu1.MenuItems[2].Enabled = false;
                            contextMenu1.MenuItems[3].Enabled = false;
                            this.contextMenu1.MenuItems[0].Visible = false;
                            this.contextMenu1.MenuItems[1].Visible = false;
                            return;

                        }

                        // As on the case grid, only a null or NEW Status leaves the items enabled.
                        if (this.m_oEachDetail.GetDataSet().Tables[0].Rows[hti.Row]["Status"] != System.DBNull.Value)
                            if (Convert.ToInt32(this.m_oEachDetail.GetDataSet().Tables[0].Rows[hti.Row]["Status"]) != (int)global::DorraTix.Container.ContainerStatus.NEW)
                            {
                                contextMenu1.MenuItems[2].Enabled = false;
                                contextMenu1.MenuItems[3].Enabled = false;
                                this.contextMenu1.MenuItems[0].Visible = false;
                                this.contextMenu1.MenuItems[1].Visible = false;
                                return;

                            }
                        if (hti.Type == DataGrid.HitTestType.Cell)
                        {
                            // Column 4 enables both items 2 and 3 here, but the lines after the
                            // branches and the finally block hide and disable item 3 again.
                            switch (hti.Column)
                            {
                                case 4:
                                    contextMenu1.MenuItems[3].Enabled = true;
                                    contextMenu1.MenuItems[2].Enabled = true;
                                    this.contextMenu1.MenuItems[0].Visible = false;
                                    this.contextMenu1.MenuItems[1].Visible = false;
                                    break;
                                default:
                                   contextMenu1.MenuItems[2].Enabled = false;
                                    contextMenu1.MenuItems[3].Enabled = false;
                                    this.contextMenu1.MenuItems[0].Visible = false;
                                    this.contextMenu1.MenuItems[1].Visible = false;
                                    break;
                            }
                        }
                    }

                }
                // Reached only when no branch returned early; the finally block repeats these two
                // lines for the paths that did return.
                contextMenu1.MenuItems[3].Enabled = false;
                contextMenu1.MenuItems[3].Visible = false;

            }

            catch (Exception em)
            {
                // Any failure is shown as the full exception text and swallowed; the finally block
                // still resets the menu state and the flag.
                MessageBox.Show(em.ToString());
            }
            finally
            {
                this.contextMenu1.MenuItems[3].Enabled = false;
                this.contextMenu1.MenuItems[3].Visible = false;
                m_bRaiseContextMenu = false;
            }
        }



        /// <summary>
        /// Handles the pallet zoom item for the active tab: tab 1 uses dgCase and m_oCaseDetail,
        /// tab 2 uses dgEach and m_oEachDetail, and other tabs do nothing. The guards repeat the
        /// rules ContextMenu_Popup uses to enable the item: column 4, a real row, and a null or NEW
        /// Status.
        /// </summary>
        private void mnuPalletZoom_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (tabControl1.SelectedIndex == 1)
                {
                    #region Case Tab
                    // Column 4 is required, and a read-only grid shown at order level is refused.
                    if (dgCase.CurrentCell.ColumnNumber != 4 || (dgCase.ReadOnly && ShowAtOrderLevel))
                        return;
                    ViewController.RemoveFocusFromGrid(null, "ToolBar");
                    Zoom zoom = null;
                    if (this.m_oCaseDetail.GetDataSet().Tables[0].Rows.Count == 0)
                        return;
                    // RowNumber must be at most Rows.Count - 1, which excludes the append row.
                    // With 5 rows, rows 0 to 4 pass and row 5 is skipped.
                    if (dgCase.CurrentCell.RowNumber <= m_oCaseDetail.GetDataSet().Tables[0].Rows.Count - 1)
                    {
                        if (this.m_oCaseDetail.GetDataSet().Tables[0].Rows[this.dgCase.CurrentCell.RowNumber]["Status"] == System.DBNull.Value || Convert.ToInt32(this.m_oCaseDetail.GetDataSet().Tables[0].Rows[dgCase.CurrentCell.RowNumber]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW)
                        {
                            {
                                PalletDetail oPalletDetail = new PalletDetail();
                                oPalletDetail.DataController = DataController;
                                 zoom = new Zoom();
                             // The two filter fragments wrap a condition that excludes pallets
                             // whose ContainerDetailTO.Status equals 20. PrePendFilter opens an
                             // "and" group and AppendFilter closes it after the condition.
                             oPalletDetail.AppendFilter = "<c><n>ContainerDetailTO.Status</n><op>ne</op><v>" + 20 + "</v></c></l>";
                             oPalletDetail.PrePendFilter = "<l><op>and</op>";
                                oPalletDetail.ShowAtOrderLevel = true;
                                oPalletDetail.OrderId = m_oCaseDetail.OrderId;
                                zoom.SetLabel(I18N.getString("lblId1") + " " + I18N.getString("lblColon"), I18N.getString("lblPallet") + I18N.getString("lblS"));
                                zoom.ZoomObject = oPalletDetail;
                                // ShowDialog blocks until the dialog closes, so ParentId is read
                                // only after the user is done with the pallet list.
                                zoom.ShowDialog();
                                // A ParentId of -1 leaves the case row unchanged and saves
                                // nothing.
                                if (oPalletDetail.ParentId != -1)
                                {
                                    // This edits only the local DataSet row. Save runs only if
                                    // Validate passes; otherwise the new ParentId stays unsaved in
                                    // the table.
                                    m_oCaseDetail.GetDataSet().Tables[0].Rows[dgCase.CurrentCell.RowNumber]["ParentId"] = oPalletDetail.ParentId;
                                    if (m_oCaseDetail.Validate())
                                    {
                                        m_oCaseDetail.Save();
                                        // After the save, IsLastPage is reset and Action set to
                                        // "delete" before GetNextPage is called, and then
                                        // DisplayCaseGrid redraws the grid.
                                        m_oCaseDetail.IsLastPage = false;
                                        m_oCaseDetail.Action = "delete";
                                        m_oCaseDetail.GetNextPage();
                                        DisplayCaseGrid();
                                    }

                                }

                            }
                        }
                    }
                    #endregion

                }
                else if (tabControl1.SelectedIndex == 2)
                {
                    #region Each Tab
                    // Same guards as the case tab, applied to dgEach.
                    if (dgEach.CurrentCell.ColumnNumber != 4 || (dgEach.ReadOnly && ShowAtOrderLevel))
                        return;
                    ViewController.RemoveFocusFromGrid(null, "ToolBar");
                    if (this.m_oEachDetail.GetDataSet().Tables[0].Rows.Count == 0)
                        return;
                    if (dgEach.CurrentCell.RowNumber <= m_oEachDetail.GetDataSet().Tables[0].Rows.Count - 1)
                    {
                        if (this.m_oEachDetail.GetDataSet().Tables[0].Rows[this.dgEach.CurrentCell.RowNumber]["Status"] == System.DBNull.Value || Convert.ToInt32(this.m_oEachDetail.GetDataSet().Tables[0].Rows[dgEach.CurrentCell.RowNumber]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW)
                        {

                            {
                                PalletDetail oPalletDetail = new PalletDetail();
                                oPalletDetail.DataController = DataController;
                                oPalletDetail.ShowAtOrderLevel = true;
                                oPalletDetail.AppendFilter = "<c><n>ContainerDetailTO.Status</n><op>ne</op><v>" + 20 + "</v></c></l>";
                                oPalletDetail.PrePendFilter = "<l><op>and</op>";
                                oPalletDetail.OrderId = m_oEachDetail.OrderId;

                                Zoom zoom = new Zoom();

                                zoom.ZoomObject = oPalletDetail;
                                zoom.SetLabel(I18N.getString("lblId1") + " " + I18N.getString("lblColon"), I18N.getString("lblPallet") + I18N.getString("lblS"));
                                zoom.ShowDialog();
                                if (oPalletDetail.ParentId != -1)
                                {
                                    // The chosen pallet becomes the each row's ParentId and is
                                    // saved and the page reloaded in the same order as on the case
                                    // tab.
                                    m_oEachDetail.GetDataSet().Tables[0].Rows[dgEach.CurrentCell.RowNumber]["ParentId"] = oPalletDetail.ParentId;
                                    if (m_oEachDetail.Validate())
                                    {
                                        m_oEachDetail.Save();
                                        m_oEachDetail.IsLastPage = false;
                                        m_oEachDetail.Action = "delete";
                                        m_oEachDetail.GetNextPage();
                                        DisplayEachGrid();
                                    }
                                }
                            }

                        }
                    }

                    #endregion
                }
            }
            catch (SoapException SoapEx)
            {
                // A SOAP fault shows its detail text, a network failure names the service URL, and
                // any other error shows its message. Every case is logged through ErrorLogger and
                // then swallowed.
                MessageBox.Show(SoapEx.Detail.InnerText, I18N.getString("lblDorraTix"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(SoapEx);
            }

            catch (WebException WebEx)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"),
                    I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(WebEx);
            }

            catch (Exception CmnEx)
            {
                MessageBox.Show(CmnEx.Message, I18N.getString("lblDorraTix"),
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(CmnEx);
            }
        }
        /// <summary>
        /// Drops any typed character other than an ASCII letter, digit or space, except code 8
        /// (backspace), so text can still be deleted. For example, 'a' and '5' pass and '-' is
        /// dropped.
        /// </summary>
        private void AlpahNumericTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //Restrict the user to key in only valid characters
            if (!IsAlphaNumeric(e.KeyChar.ToString()) &&
                         e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyDown fires before KeyPress for the same key, so the flag set here tells
        /// ZoomTextBox_KeyPress whether Ctrl was held.
        /// </summary>
        private void ZoomTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control == true)
                m_bCtrlKeyPressed = true;
            else
                m_bCtrlKeyPressed = false;
        }

        /// <summary>
        /// Every character typed without Ctrl is discarded, so the zoom box takes no ordinary text;
        /// characters typed with Ctrl held pass through.
        /// </summary>
        private void ZoomTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (m_bCtrlKeyPressed == false)
                e.Handled = true;
        }

        /// <summary>
        /// Returns true when the string has no character outside 0-9: "123" gives true, "12a" and
        /// "-1" give false, and "" gives true because nothing matches. A null argument makes
        /// IsMatch throw, and the catch turns that into false.
        /// </summary>
        public bool IsNaturalNumber(string i_sNumber)
        {
            Regex notNumberPattern = null;
            try
            {
                notNumberPattern = new Regex("[^0-9]");
                return !notNumberPattern.IsMatch(i_sNumber);
            }
            catch
            {
                return false;
            }
            finally
            {
                notNumberPattern = null;
            }
        }


        /// <summary>
        /// Returns true when every character is an ASCII letter, digit or space: "ab 1" gives true,
        /// "a_b" false, and "" true. Unlike IsNaturalNumber, the exception from a null argument is
        /// rethrown.
        /// </summary>
        public bool IsAlphaNumeric(string strToCheck)
        {
            Regex objAlphaPattern = null;

            try
            {
                objAlphaPattern = new Regex("[^ a-zA-Z0-9]");
                if (objAlphaPattern.IsMatch(strToCheck) == true)
                    return (false);
                else
                    return (true);
            }
            catch
            {
                throw;
            }
            finally
            {
                objAlphaPattern = null;
            }
        }

        /// <summary>
        /// Looks only at the direct children of aControl and returns the visibility of the first
        /// one whose exact type is VScrollBar. Subclasses are not matched, and having no such child
        /// gives false.
        /// </summary>
        private bool IsScrollBarVisible(Control aControl)
        {
            foreach (Control c in aControl.Controls)
                if (c.GetType().Equals(typeof(VScrollBar)))
                    return c.Visible;
            return false;
        }


        /// <summary>
        /// A right-button press in an edit text box sets m_bRaiseContextMenu. ContextMenu_Popup
        /// reads it to keep the edited cell current and then clears it.
        /// </summary>
        private void TextBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) //right button down
                m_bRaiseContextMenu = true;
        }

        public void SetFilterByLevelComboBox()
        {
        }

        /// <summary>
        /// A left-button release after a press on a dgOrderLine row header runs the double-click
        /// handler, then refocuses the grid. The hit test uses m_oClickPt from MouseDown, so the
        /// press position decides, not the release position.
        /// </summary>
        private void dgOrderLine_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    DataGrid.HitTestInfo hti = this.dgOrderLine.HitTest(m_oClickPt);
                    if (hti.Type != DataGrid.HitTestType.RowHeader)
                        return;
                    dgOrderLine_DoubleClick(null, null);
                    dgOrderLine.Focus();

                }
            }
            catch (SoapException SoapEx)
            {
                MessageBox.Show(SoapEx.Detail.InnerText, I18N.getString("lblDorraTix"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(SoapEx);
            }

            catch (WebException WebEx)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"),
                    I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(WebEx);
            }

            catch (Exception CmnEx)
            {
                MessageBox.Show(CmnEx.Message, I18N.getString("lblDorraTix"),
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(CmnEx);
            }
            finally
            {
            }
        }




        private void panel1_LocationChanged(object sender, System.EventArgs e)
        {

        }

        private void panel2_LocationChanged(object sender, System.EventArgs e)
        {

        }

        private void dgPallet_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {

        }

        /// <summary>
        /// Each grid's MouseDown stores the press point, in that grid's client coordinates, in the
        /// shared m_oClickPt and raises its own flag. The panel Paint handlers and
        /// ContextMenu_Popup both consume these.
        /// </summary>
        private void dgOrderLine_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_oClickPt = new System.Drawing.Point(e.X, e.Y);
            m_bdgOrderLineMouseDown = true;
        }

        private void dgPallet_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_oClickPt = new System.Drawing.Point(e.X, e.Y);
            m_bdgPalletMouseDown = true;
        }

        private void dgCase_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_oClickPt = new System.Drawing.Point(e.X, e.Y);
            m_bdgCaseMouseDown = true;
        }

        private void dgEach_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_oClickPt = new System.Drawing.Point(e.X, e.Y);
            m_bdgEachMouseDown = true;
        }

        private void mnuCaseZoom_Click(object sender, System.EventArgs e)
        {
        }

        private void dgCase_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
            }
            finally
            {
            }
        }

        private void dgEach_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
            }

            finally
            {
            }
        }
        /// <summary>
        /// On the next paint of panel2 after a press on dgPallet, dgCase or dgEach, a press on a
        /// row header runs BeginEdit and then EndEdit with shouldAbort false on column 0 of the
        /// current row. Whether the row was selected is read before this cycle and applied again
        /// after it. Only the first raised flag is handled, and finally clears all three, so each
        /// press is handled once. Errors are swallowed without a message.
        /// </summary>
        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                if (m_bdgPalletMouseDown)
                {
                    DataGrid.HitTestInfo hti = this.dgPallet.HitTest(m_oClickPt);
                    if (hti.Type == DataGrid.HitTestType.RowHeader)
                        if (m_bdgPalletMouseDown)
                        {
                            bool bSelected = false;
                            int iRowNumber = dgPallet.CurrentRowIndex;
                            // CurrentRowIndex is -1 when dgPallet has no current row, and this
                            // guard keeps that value from reaching IsSelected.
                            if (dgPallet.CurrentRowIndex >= 0 && dgPallet.IsSelected(dgPallet.CurrentRowIndex))
                                bSelected = true;
                            dgPallet.BeginEdit(dgPallet.TableStyles[0].GridColumnStyles[0], iRowNumber);
                            dgPallet.EndEdit(dgPallet.TableStyles[0].GridColumnStyles[0], iRowNumber, false);
                            if (bSelected == true)
                                dgPallet.Select(iRowNumber);
                            m_idgPalletCurrentRowIndex = iRowNumber;
                        }
                        else
                            m_idgPalletCurrentRowIndex = -1;
                }
                else if (m_bdgCaseMouseDown)
                {
                    DataGrid.HitTestInfo hti = this.dgCase.HitTest(m_oClickPt);
                    if (hti.Type == DataGrid.HitTestType.RowHeader)
                        if (m_bdgCaseMouseDown)
                        {
                            bool bSelected = false;
                            int iRowNumber = dgCase.CurrentRowIndex;
                            if (dgCase.IsSelected(dgCase.CurrentRowIndex))
                                bSelected = true;
                            dgCase.BeginEdit(dgCase.TableStyles[0].GridColumnStyles[0], iRowNumber);
                            dgCase.EndEdit(dgCase.TableStyles[0].GridColumnStyles[0], iRowNumber, false);
                            if (bSelected == true)
                                dgCase.Select(iRowNumber);
                            m_idgCaseCurrentRowIndex = iRowNumber;
                        }
                        else
                            m_idgCaseCurrentRowIndex = -1;
                }
                else if (m_bdgEachMouseDown)
                {
                    DataGrid.HitTestInfo hti = this.dgEach.HitTest(m_oClickPt);
                    if (hti.Type == DataGrid.HitTestType.RowHeader)
                        if (m_bdgEachMouseDown)
                        {
                            bool bSelected = false;
                            int iRowNumber = dgEach.CurrentRowIndex;
                            if (dgEach.IsSelected(dgEach.CurrentRowIndex))
                                bSelected = true;
                            dgEach.BeginEdit(dgEach.TableStyles[0].GridColumnStyles[0], iRowNumber);
                            dgEach.EndEdit(dgEach.TableStyles[0].GridColumnStyles[0], iRowNumber, false);
                            if (bSelected == true)
                                dgEach.Select(iRowNumber);
                        }
                }
            }

            catch
            {

            }
            finally
            {
                m_bdgPalletMouseDown = false;
                m_bdgCaseMouseDown = false;
                m_bdgEachMouseDown = false;
            }
        }
        /// <summary>
        /// Asks whether to save pending detail changes before continuing. It returns true when the
        /// caller may go on: CheckDetailsForChanges(false) finds no changes, the user answers No
        /// and the changes stay unsaved, or the user answers Yes and SaveDetails(false) succeeds.
        /// Cancel, including closing the box, or a failed save returns false.
        /// </summary>
        private bool ChkChngsAndSveForLnPagnatn()
        {
            if (CheckDetailsForChanges(false))
            {
                DialogResult dlgRes = MessageBox.Show(I18N.getString("lblSaveChanges"), I18N.getString("lblDorraTix"),
                                 MessageBoxButtons.YesNoCancel,
                                 MessageBoxIcon.Question);
                if (dlgRes == DialogResult.No)
                    return true;
                else if (dlgRes == DialogResult.Cancel)
                    return false;
                else if (dlgRes == DialogResult.Yes)
                {
                    if (SaveDetails(false) == false)
                        return false;
                    else
                        return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the same edit cycle for dgOrderLine when panel1 paints. The early return for a
        /// press that was not on a row header still runs finally, which clears
        /// m_bdgOrderLineMouseDown.
        /// </summary>
        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {

                if (m_bdgOrderLineMouseDown)
                {
                    DataGrid.HitTestInfo hti = this.dgOrderLine.HitTest(m_oClickPt);
                    if (hti.Type != DataGrid.HitTestType.RowHeader)
                        return;

                    if (m_bdgOrderLineMouseDown)
                    {
                        bool bSelected = false;
                        int iRowNumber = dgOrderLine.CurrentRowIndex;
                        if (dgOrderLine.IsSelected(dgOrderLine.CurrentRowIndex))
                            bSelected = true;
                        dgOrderLine.BeginEdit(dgOrderLine.TableStyles[0].GridColumnStyles[0], iRowNumber);
                        dgOrderLine.EndEdit(dgOrderLine.TableStyles[0].GridColumnStyles[0], iRowNumber, false);
                        if (bSelected == true)
                            dgOrderLine.Select(iRowNumber);
                    }
                }
            }

            catch
            {

            }
            finally
            {
                m_bdgOrderLineMouseDown = false;
            }
        }
    }
}
