/*
 * Sets up and sizes the order-line and pallet grids of the order form, and turns a move past a
 * full last page into a save and reload. Each grid gets one table style built in code. A resize
 * handler stretches that style's last column to the client width, using a companion method that
 * sums the column widths. When the current cell moves onto a row beyond a full page, the
 * cell-changed handler validates and saves through the page object, fetches the last page again
 * and resets the pager buttons. RefreshCurrentView and CheckDetailsForChanges act on the order
 * lines and on the detail grid of the selected tab (pallet, case or each). Event handlers show
 * errors in a message box and log them, with separate messages for SOAP faults and unreachable web
 * services.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Web;
using System.Net;
using DorraTix.DorraTixWebService;

namespace DorraTix
{
    public partial class OrderDetail : Form
    {
        /// <summary>
        /// Stretches or shrinks the last column, the line status, so that the columns fill the
        /// grid's client width. It is the control's resize handler and is also called directly with
        /// null arguments after a page reload, so it must not depend on sender or e.
        /// </summary>
        private void dgOrderLine_Resize(object sender, EventArgs e)
        {
          
            try
            {
                if (dgOrderLine != null)
                {
                    // Sum of all column widths plus OFFSET_GRID. It is -1 when no table style or
                    // no columns exist yet, and then nothing is resized or repainted.
                    int iWidth = GetOdrLnGridColumnWidth();
                    if (iWidth != -1)
                    {
                        int iclientwidth = dgOrderLine.ClientSize.Width;
                        int ileftwidth;
                        if (dgOrderLine.TableStyles[0].GridColumnStyles.Count > 0)
                        {
                          // The width the last column needs for the total to match the client
                          // width: its current width plus the leftover space. E.g. a last column
                          // of 100, a client width of 900 and a total of 850 give 150; a narrower
                          // client gives less.
                          ileftwidth = (dgOrderLine.TableStyles[0].GridColumnStyles[dgOrderLine.TableStyles[0].GridColumnStyles.Count - 1].Width + iclientwidth) - iWidth;
                          // Below 67 pixels the column keeps its current width, and the method
                          // returns before the repaint.
                          if (ileftwidth < 67)
                            return;
                          // A visible vertical scroll bar takes part of the client area, so its
                          // system width is subtracted and the stretched column ends at the bar's
                          // edge.
                          if (IsScrollBarVisible(dgOrderLine))
                            dgOrderLine.TableStyles[0].GridColumnStyles[dgOrderLine.TableStyles[0].GridColumnStyles.Count - 1].Width = ileftwidth - SystemInformation.VerticalScrollBarWidth;
                          else
                            dgOrderLine.TableStyles[0].GridColumnStyles[dgOrderLine.TableStyles[0].GridColumnStyles.Count - 1].Width = ileftwidth;
                        }

                        // Repaints the grid and its child controls with the new column width.
                        dgOrderLine.Invalidate(true);
                    }

                   
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // SOAP faults from the web service carry their text in the Detail element, which
                // is shown as is.
                MessageBox.Show(ex.Detail.InnerText, I18N.getString("lblDorraTix"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
            catch (System.Net.WebException ex)
            {
                // A WebException is reported as the service not being found at the URL held by
                // m_oDataController, placed between two localised text parts.
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
            catch (Exception ex)
            {
                // Any other exception shows its own message. Each branch also logs the exception,
                // and the handler then returns normally instead of letting the exception escape
                // the event.
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Returns the summed widths of the order-line columns plus OFFSET_GRID, which the resize
        /// handler compares with the client width; -1 means there is nothing to size. It reads only
        /// TableStyles[0], the single style that initializeOrderLineColumnHeaders adds.
        /// </summary>
        private int GetOdrLnGridColumnWidth()
        {
            try
            {
                if (dgOrderLine.TableStyles.Count <= 0)
                    return -1;
                if (dgOrderLine.TableStyles[0].GridColumnStyles.Count == 0)
                    return -1;
                int iWidth = 0;
                foreach (DataGridColumnStyle ordldtlColumns in dgOrderLine.TableStyles[0].GridColumnStyles)
                    iWidth += ordldtlColumns.Width;
                return iWidth + OFFSET_GRID;
            }
            catch
            {
                // The bare throw passes any exception to the caller with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Replaces the order-line grid's table style with a new one holding seven columns in a
        /// fixed order. The status column comes last, so it is the one the resize handler
        /// stretches; a column added after it would become the stretched one.
        /// </summary>
        private void initializeOrderLineColumnHeaders()
        {
          try
          {
              // Cleared first because the width and resize methods read only TableStyles[0]. The
              // styles collection also rejects a second style with the same MappingName.
              if (dgOrderLine.TableStyles.Count > 0)
                dgOrderLine.TableStyles.Clear();
            DataGridTableStyle TableStyle = new DataGridTableStyle();
            TableStyle.HeaderBackColor = Color.FromKnownColor(KnownColor.ActiveBorder);
            TableStyle.AllowSorting = false;
            TableStyle.GridLineColor = Color.DarkGray;
            // The style applies only while the bound list's name matches this mapping name; with
            // any other name the grid falls back to default columns.
            TableStyle.MappingName = "RFIDOrderLine";

            DataGridTextBoxColumn firstcol = new DataGridPartialColoredTextBoxColumn();
            firstcol.HeaderText = I18N.getString("lblORDERLINENUMBER");
            firstcol.MappingName = "ORDERLINENUMBER";
            firstcol.Width = 100;
            firstcol.NullText = ""; 
            // Order line numbers go through the alphanumeric key filter and are capped at 10
            // characters by the editing box's MaxLength.
            firstcol.TextBox.KeyPress += new KeyPressEventHandler(AlpahNumericTextBox_KeyPress);

            firstcol.Alignment = HorizontalAlignment.Left;
            firstcol.TextBox.MaxLength = 10;
            TableStyle.GridColumnStyles.Add(firstcol);


            StatusBasedClrdTxtBxClm compColumn = new StatusBasedClrdTxtBxClm();
            compColumn.HeaderText = I18N.getString("lblCOMPANYNAME");
            compColumn.MappingName = "COMPANYName";
            compColumn.Width = 175;
            compColumn.NullText = "";
            compColumn.Alignment = HorizontalAlignment.Left;
            // The company and product columns share the mouse-down and zoom key handlers. Both
            // attach the one contextMenu1 to their editing boxes, and each adds ContextMenu_Popup
            // to that shared menu.
            compColumn.TextBox.MouseDown += TextBox_MouseDown; 
            compColumn.TextBox.KeyPress += new KeyPressEventHandler(ZoomTextBox_KeyPress);
            compColumn.TextBox.KeyDown += new KeyEventHandler(ZoomTextBox_KeyDown);
            compColumn.TextBox.ContextMenu = contextMenu1;
            compColumn.TextBox.ContextMenu.Popup += ContextMenu_Popup;        
            TableStyle.GridColumnStyles.Add(compColumn);

            StatusBasedClrdTxtBxClm productColumn = new StatusBasedClrdTxtBxClm();
            productColumn.HeaderText = I18N.getString("lblPRODUCTNAME");
            productColumn.MappingName = "PRODUCTname";
            productColumn.NullText = "";
            productColumn.Width = 175;
            productColumn.Alignment = HorizontalAlignment.Left;
            productColumn.TextBox.MouseDown += TextBox_MouseDown; 
            productColumn.TextBox.KeyPress += new KeyPressEventHandler(ZoomTextBox_KeyPress);
            productColumn.TextBox.KeyDown += new KeyEventHandler(ZoomTextBox_KeyDown);
            productColumn.TextBox.ContextMenu = contextMenu1;
            productColumn.TextBox.ContextMenu.Popup += ContextMenu_Popup;        
            TableStyle.GridColumnStyles.Add(productColumn);

            DataGridTextBoxColumn quantityColumn = new StatusBasedClrdTxtBxClm();
            quantityColumn.HeaderText = I18N.getString("lblQUANTITY");
            quantityColumn.MappingName = "QUANTITY";
            quantityColumn.Width = 100;            
            // NullText makes null quantity, pallet count and case count cells display 0 instead of
            // a blank.
            quantityColumn.NullText = "0";
            quantityColumn.Alignment = HorizontalAlignment.Right;
            TableStyle.GridColumnStyles.Add(quantityColumn);
            // Quantity takes the float key filter, while the pallet and case counts below take the
            // numeric one. Attaching after Add works the same, since the TextBox belongs to the
            // column object.
            quantityColumn.TextBox.KeyPress += new KeyPressEventHandler(FloatTextBox_KeyPress);

            DataGridTextBoxColumn palletCntColumn = new StatusBasedClrdTxtBxClm();
            palletCntColumn.HeaderText = I18N.getString("lblPALLETCOUNT");
            palletCntColumn.MappingName = "PALLETCOUNT";
            palletCntColumn.Width = 125;           
            palletCntColumn.NullText = "0";
            palletCntColumn.Alignment = HorizontalAlignment.Right;            
            TableStyle.GridColumnStyles.Add(palletCntColumn);
            palletCntColumn.TextBox.KeyPress += new KeyPressEventHandler(NumericTextBox_KeyPress);

            DataGridTextBoxColumn caseCntColumn = new StatusBasedClrdTxtBxClm();
            caseCntColumn.HeaderText = I18N.getString("lblCASECOUNT");
            caseCntColumn.MappingName = "CASECOUNT";
            caseCntColumn.Width = 125;          
            caseCntColumn.NullText = "0";
            caseCntColumn.Alignment = HorizontalAlignment.Right;            
            TableStyle.GridColumnStyles.Add(caseCntColumn);
            caseCntColumn.TextBox.KeyPress += new KeyPressEventHandler(NumericTextBox_KeyPress);

            // No Width is set here, so the column starts at the default width until the resize
            // handler sizes it to fill the remaining space.
            DataGridTextBoxColumn linestatusColumn = new DataGridColoredTextBoxColumn();
            linestatusColumn.HeaderText = I18N.getString("lblLINESTATUS");
            linestatusColumn.MappingName = "RecordSTATUS";
            // Rows with a null RecordSTATUS show the localised not-saved text.
            linestatusColumn.NullText = I18N.getString("lblNotSaved");
            linestatusColumn.TextBox.KeyPress += new KeyPressEventHandler(DisabledTextBox_KeyPress);
            linestatusColumn.Alignment = HorizontalAlignment.Left;
            TableStyle.GridColumnStyles.Add(linestatusColumn);
        
            dgOrderLine.TableStyles.Add(TableStyle);
          }//try
          catch
          {
            throw;
          }
        }//initializeOrderLineColumnHeaders


        /// <summary>
        /// Sets the enabled state of a four-button pager after a page move, so the array must hold
        /// at least four buttons. Buttons 0 and 1 are the ones switched off on the first page, and
        /// 2 and 3 the ones switched off on the last page. An unknown action string leaves every
        /// button as it was.
        /// </summary>
        public void DisableEnableButtons(System.Windows.Forms.Button[] i_oButton, String i_sPageAction, BaseType i_oObject)
        {
          try
          {
            switch (i_sPageAction)
            {
              case "First":
                i_oButton[0].Enabled = false;
                i_oButton[1].Enabled = false;
                // A page shorter than m_iPageSize turns buttons 2 and 3 off. E.g. with a page size
                // of 20, a first page of 15 rows disables them, while exactly 20 rows enables them
                // whether or not more rows exist.
                if (i_oObject.GetDataSet().Tables[0].Rows.Count < i_oObject.m_iPageSize)
                {
                  i_oButton[2].Enabled = false; 
                  i_oButton[3].Enabled = false;
                }//if
                else
                {
                  i_oButton[2].Enabled = true;
                  i_oButton[3].Enabled = true;
                }//else
                break;
              // Prev enables buttons 2 and 3 unconditionally and leaves 0 and 1 unchanged.
              case "Prev":
                i_oButton[2].Enabled = true;
                i_oButton[3].Enabled = true;
                break;
              // After Next, buttons 0 and 1 come on, and 2 and 3 follow the same full-page test as
              // First.
              case "Next":
                i_oButton[1].Enabled = true;
                i_oButton[0].Enabled = true;
                if (i_oObject.GetDataSet().Tables[0].Rows.Count < i_oObject.m_iPageSize)
                {
                  i_oButton[2].Enabled = false;
                  i_oButton[3].Enabled = false;
                }//if
                else
                {
                  i_oButton[2].Enabled = true;
                  i_oButton[3].Enabled = true;
                }//else
                break;
              case "Last":
                i_oButton[0].Enabled = true;
                i_oButton[1].Enabled = true;
                i_oButton[2].Enabled = false;
                i_oButton[3].Enabled = false;
                break;
            }//switch
          }//try
          catch
          {
            throw;
          }
        }//DisableEnableButtons

        /// <summary>
        /// Reloads the order-line page when asked, then the detail grid of the selected tab if the
        /// tab control is visible. Each reload runs the same steps: Action set to delete,
        /// IsLastPage cleared, GetNextPage, then the matching Display method to rebind the grid. A
        /// tab index other than 0 to 2 reloads no detail.
        /// </summary>
        public void RefreshCurrentView ( bool i_bOrderLine)
        {
          try
          {
            if(i_bOrderLine)
            {
                m_oOrderLine.IsLastPage = false;
                m_oOrderLine.Action = "delete";
                m_oOrderLine.GetNextPage();
                DisplayOrderLineGrid();
            }
            // The details are refreshed whether or not i_bOrderLine is set, but only while the
            // tabs are shown.
            if (tabControl1.Visible == true)  
            {
              switch (tabControl1.SelectedIndex)
              {
                case 0:
                  m_oPalletDetail.Action = "delete";
                  m_oPalletDetail.IsLastPage = false;
                  m_oPalletDetail.GetNextPage();
                  DisplayPalletGrid();
                  break;
                case 1:
                  m_oCaseDetail.Action = "delete";
                  m_oCaseDetail.IsLastPage = false;
                  m_oCaseDetail.GetNextPage();
                  DisplayCaseGrid();
                  break;
                case 2:
                  m_oEachDetail.Action = "delete";
                  m_oEachDetail.IsLastPage = false;
                  m_oEachDetail.GetNextPage();
                  DisplayEachGrid();
                  break;
              }//switch
            }
          }
          catch
          {
            throw;
          }
        }

        /// <summary>
        /// Returns true when the order lines (only if i_bOrderLine is set) or the detail behind the
        /// selected tab have pending changes in their DataSet. Unlike RefreshCurrentView it does
        /// not test whether the tab control is visible, so the selected tab's detail is examined
        /// even while the tabs are hidden.
        /// </summary>
        public bool CheckDetailsForChanges(bool i_bOrderLine)
        {
          try
          {
            // Runs before any HasChanges test, so its focus change on the grids happens first.
            ViewController.RemoveFocusFromGrid(null,"ToolBar");
            // A null DataSet counts as having no changes.
            if (i_bOrderLine&&m_oOrderLine.GetDataSet() != null)
              if (m_oOrderLine.GetDataSet().HasChanges())
                return true;
            
            switch (tabControl1.SelectedIndex)
            {
              case 0:
                if (m_oPalletDetail != null && m_oPalletDetail.GetDataSet() != null)
                  if (m_oPalletDetail.GetDataSet().HasChanges())
                    return true;
                break;
              case 1:
                if (m_oCaseDetail != null && m_oCaseDetail.GetDataSet() != null)
                  if (m_oCaseDetail.GetDataSet().HasChanges())
                    return true;
                break;
              case 2:
                if (m_oEachDetail != null && m_oEachDetail.GetDataSet() != null)
                  if (m_oEachDetail.GetDataSet().HasChanges())
                    return true;
                break;
            }//switch
            return false;
          }
          catch
          {
            throw;
          }
        }



        /// <summary>
        /// Turns moving past a full last page into a save and reload. It acts only on the last page
        /// of an order that is not external, and only when the current row lies beyond DataSetCount
        /// and past the last index of a full page. The extra row is removed, the data validated and
        /// saved, the last page fetched again, the buttons set for the last page, and the grid
        /// emptied and resized.
        /// </summary>
        private void dgOrderLine_CurrentCellChanged(object sender, System.EventArgs e)
        {
          try
          {
                if (m_oOrderLine.IsLastPage && !m_bExternalOrder)
                {

                    // Each reload below sets DataSetCount to -1, so until something else sets it,
                    // any row index passes the next test.
                    int lastrowIndex = m_oOrderLine.DataSetCount;
                    if (dgOrderLine.CurrentRowIndex > lastrowIndex)
                    {
                        // E.g. with a page size of 20, the handler goes on only once the user
                        // reaches row 20 or later; moving onto row 19 does nothing here.
                        if (dgOrderLine.CurrentRowIndex > (m_oOrderLine.m_iPageSize - 1))
                        {
                            // Detached before the row delete and the CurrentCell change below,
                            // because those raise this event and would call the handler again
                            // while it is still running.
                            dgOrderLine.CurrentCellChanged -= dgOrderLine_CurrentCellChanged;
                            DataView dv = (DataView)dgOrderLine.DataSource;
                            // More rows than a page holds means an extra row sits beyond the page.
                            // Action is set to Add before that last row is deleted, and the focus
                            // moves to the first cell.
                            if (dv.Table.Rows.Count > m_oOrderLine.m_iPageSize)
                            {
                                m_oOrderLine.Action = "Add";
                                dv.Table.Rows[dv.Table.Rows.Count - 1].Delete();
                                dgOrderLine.CurrentCell = new DataGridCell(0, 0);
                            }
                            // A failed validation puts the cursor back on the page's last row,
                            // drops the extra row if one is still there, reattaches the handler
                            // and leaves without saving.
                            if (m_oOrderLine.ViewController.ValidateData("OrderLine"))
                            {
                                m_oOrderLine.Save();
                            }
                            else
                            {
                                dgOrderLine.CurrentRowIndex = m_oOrderLine.m_iPageSize - 1;
                                if (dv.Table.Rows.Count > m_oOrderLine.m_iPageSize)
                                    dv.Table.Rows[dv.Table.Rows.Count - 1].Delete();
                                dgOrderLine.CurrentCellChanged += dgOrderLine_CurrentCellChanged;
                                return;
                            }

                            // Reached only after validation passed. IsLastPage is cleared before
                            // GetlastPage, just as the refresh path in RefreshCurrentView clears
                            // it before fetching.
                            m_oOrderLine.Save();
                            m_oOrderLine.IsLastPage = false;
                            m_oOrderLine.GetlastPage();
                            DisableEnableBtns("OrderLine", "Last");
                            ((DataView)dgOrderLine.DataSource).Table.Clear();
                            // The bound table was cleared just above, and the count is reset
                            // before the resize fits the columns to the emptied grid.
                            m_oOrderLine.DataSetCount = -1;
                            // The resize handler ignores its arguments, so null is passed.
                            dgOrderLine_Resize(null,null);
                            dgOrderLine.CurrentCellChanged += dgOrderLine_CurrentCellChanged;
                        }
                    }
                }
          }
          catch (System.Web.Services.Protocols.SoapException ex)
          {
              MessageBox.Show(ex.Detail.InnerText, I18N.getString("lblDorraTix"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
              ErrorLogger.LogException(ex);
          }
          catch (System.Net.WebException ex)
          {
              MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
              ErrorLogger.LogException(ex);
          }
          catch (Exception ex)
          {
              MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
              ErrorLogger.LogException(ex);
          }
          finally
          {
              // A save or reload that throws leaves the block above with the handler detached;
              // it is attached again here, once, so the grid goes on saving new lines.
              dgOrderLine.CurrentCellChanged -= dgOrderLine_CurrentCellChanged;
              dgOrderLine.CurrentCellChanged += dgOrderLine_CurrentCellChanged;
          }
        }

        /// <summary>
        /// Builds the pallet grid's single table style for the ContainerDetail table with five
        /// columns: id, container id, EPC container id, quantity and status. All except quantity
        /// get the DisabledTextBox_KeyPress filter. Quantity gets the float filter and, unlike the
        /// order-line grid, shows a blank rather than 0 when null. Status is last, so
        /// dgPallet_Resize stretches it.
        /// </summary>
        private void initializePltDtlColumnHeaders()
        {
          try
          {
            // Cleared first so that the width and resize methods, which read only TableStyles[0],
            // see this style, and so the same MappingName is not added twice.
            if (dgPallet.TableStyles.Count > 0)
              dgPallet.TableStyles.Clear();
            DataGridTableStyle TableStyle = new DataGridTableStyle();
            TableStyle.HeaderBackColor = Color.FromKnownColor(KnownColor.ActiveBorder);
            TableStyle.AllowSorting = false;
            TableStyle.GridLineColor = Color.DarkGray;
            TableStyle.MappingName = "ContainerDetail";

            DataGridColoredTextBoxColumn idColumn = new DataGridColoredTextBoxColumn();
            idColumn.HeaderText = I18N.getString("lblId");
            idColumn.MappingName = "Id";
            idColumn.Width = 175;
            idColumn.NullText = "";
            idColumn.Alignment = HorizontalAlignment.Right;
            idColumn.TextBox.KeyPress += new KeyPressEventHandler(DisabledTextBox_KeyPress);
            TableStyle.GridColumnStyles.Add(idColumn);

            DataGridColoredTextBoxColumn containeridColumn = new DataGridColoredTextBoxColumn();
            containeridColumn.HeaderText = I18N.getString("lblCONTAINERID");
            // The container column is bound to backendCONTAINERID, and the EPC column below to
            // HUMANREADABLETAG.
            containeridColumn.MappingName = "backendCONTAINERID";
            containeridColumn.Width = 175;
            containeridColumn.NullText = "";
            containeridColumn.TextBox.KeyPress += new KeyPressEventHandler(DisabledTextBox_KeyPress);
            containeridColumn.Alignment = HorizontalAlignment.Left;
            TableStyle.GridColumnStyles.Add(containeridColumn);

            DataGridColoredTextBoxColumn epccontaineridColumn = new DataGridColoredTextBoxColumn();
            epccontaineridColumn.HeaderText = I18N.getString("lblEPCCONTAINERID");
            epccontaineridColumn.MappingName = "HUMANREADABLETAG";
            epccontaineridColumn.Width = 175;
            epccontaineridColumn.NullText = "";
            epccontaineridColumn.Alignment = HorizontalAlignment.Left;
            epccontaineridColumn.TextBox.KeyPress += new KeyPressEventHandler(DisabledTextBox_KeyPress);
            TableStyle.GridColumnStyles.Add(epccontaineridColumn);

            DataGridTextBoxColumn quantityColumn = null;
            quantityColumn = new StatusBasedClrdTxtBxClm();
            quantityColumn.HeaderText = I18N.getString("lblQUANTITY");
            quantityColumn.MappingName = "Quantity";
            quantityColumn.NullText = "";
            quantityColumn.Width = 75;
            quantityColumn.Alignment = HorizontalAlignment.Right;            
            TableStyle.GridColumnStyles.Add(quantityColumn);
            quantityColumn.TextBox.KeyPress += new KeyPressEventHandler(FloatTextBox_KeyPress);

            DataGridTextBoxColumn statusColumn = new DataGridColoredTextBoxColumn();
            statusColumn.HeaderText = I18N.getString("lblSTATUS");
            statusColumn.MappingName = "RecordStatus";
            statusColumn.Width = 75;
            // A null RecordStatus shows the localised not-saved text, as in the order-line grid.
            statusColumn.NullText = I18N.getString("lblNotSaved");
            statusColumn.TextBox.KeyPress += new KeyPressEventHandler(DisabledTextBox_KeyPress);
            statusColumn.Alignment = HorizontalAlignment.Left;
            TableStyle.GridColumnStyles.Add(statusColumn);
         
            dgPallet.TableStyles.Add(TableStyle);
          }//try
          catch
          {
            throw;
          }
        }//initializePltDtlColumnHeaders

        // grid - dgPallet
        private void dgPallet_DataSourceChanged(object sender, System.EventArgs e)
        {
            // Mono raises DataSourceChanged for an unbound grid too (on a binding context change);
            // the styles rebuilt then would raise it again without end.
            if (dgPallet.DataSource == null)
                return;
            // Each new data source gets a rebuilt style. The resize follows at once because the
            // rebuilt status column is back at its fixed width of 75.
            try
            {
                initializePltDtlColumnHeaders();
                dgPallet_Resize(this, new EventArgs());
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                MessageBox.Show(ex.Detail.InnerText, I18N.getString("lblDorraTix"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
            catch (System.Net.WebException ex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);  
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }//dgPallet_DataSourceChanged

        /// <summary>
        /// Fits the pallet grid the same way dgOrderLine_Resize fits the order lines, stretching
        /// the status column to the client width, less the scroll bar when it shows. Unlike the
        /// order-line version, it repaints whenever the grid exists, even with no columns to size;
        /// the early return below 67 pixels still skips the repaint.
        /// </summary>
        private void dgPallet_Resize(object sender, EventArgs e)
        {
            try
            {
                if (dgPallet != null)
                {
                    int iWidth = GetPltDtlGridColumnWidth();
                    if (iWidth != -1)
                    {
                        int iclientwidth = dgPallet.ClientSize.Width;
                        int ileftwidth;
                        if (dgPallet.TableStyles[0].GridColumnStyles.Count > 0)
                        {
                            // E.g. a client width of 700, a total of 640 including OFFSET_GRID and
                            // a status width of 75 give 75 + 700 - 640 = 135.
                            ileftwidth = (dgPallet.TableStyles[0].GridColumnStyles[dgPallet.TableStyles[0].GridColumnStyles.Count - 1].Width + iclientwidth) - iWidth;
                            if (ileftwidth < 67)
                                return;
                            if (IsScrollBarVisible(dgPallet))
                                dgPallet.TableStyles[0].GridColumnStyles[dgPallet.TableStyles[0].GridColumnStyles.Count - 1].Width = ileftwidth - SystemInformation.VerticalScrollBarWidth;
                            else
                                dgPallet.TableStyles[0].GridColumnStyles[dgPallet.TableStyles[0].GridColumnStyles.Count - 1].Width = ileftwidth;
                        }
                    }
                    dgPallet.Invalidate(true);
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                MessageBox.Show(ex.Detail.InnerText, I18N.getString("lblDorraTix"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
            catch (System.Net.WebException ex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);  
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }//dgPallet_Resize

        /// <summary>
        /// Pallet counterpart of GetOdrLnGridColumnWidth: the column widths of TableStyles[0] plus
        /// OFFSET_GRID, or -1 with no style or no columns. E.g. the five widths set in
        /// initializePltDtlColumnHeaders add up to 675 before the offset.
        /// </summary>
        private int GetPltDtlGridColumnWidth()
        {
            try
            {
                if (dgPallet.TableStyles.Count <= 0)
                    return -1;
                if (dgPallet.TableStyles[0].GridColumnStyles.Count == 0)
                    return -1;
                int iWidth = 0;
                foreach (DataGridColumnStyle PltdtlColumns in dgPallet.TableStyles[0].GridColumnStyles)
                    iWidth += PltdtlColumns.Width;
                return iWidth + OFFSET_GRID;
            }
            catch
            {
                throw;
            }
        }//GetPltDtlGridColumnWidth

        /// <summary>
        /// Pallet version of the paging save. On the last page, a move to a row beyond DataSetCount
        /// and past a full page removes the extra row, validates, saves, reloads the last page,
        /// sets the Pallet buttons and empties the grid. It does not test for an external order,
        /// and it detaches itself only around the row delete. When validation fails it just
        /// returns, leaving the cursor and the rows as they are.
        /// </summary>
        private void dgPallet_CurrentCellChanged(object sender, System.EventArgs e)
        {
            try
            {
              
                if (m_oPalletDetail.IsLastPage)
                {
                    int iCurRow = dgPallet.CurrentRowIndex;
                    int lastrowindex = m_oPalletDetail.DataSetCount;                    
                    if (iCurRow > lastrowindex)
                    {
                        if (iCurRow > (m_oPalletDetail.m_iPageSize - 1))
                        {
                            DataView dv = (DataView)dgPallet.DataSource;
                            // The extra row is deleted only when the table holds more rows than a
                            // page; the handler is detached only around that delete, which would
                            // raise the event again.
                            if (dv.Table.Rows.Count > m_oPalletDetail.m_iPageSize)
                            {
                                dgPallet.CurrentCellChanged -= dgPallet_CurrentCellChanged;
                                dv.Table.Rows[dv.Table.Rows.Count - 1].Delete();
                                dgPallet.CurrentCellChanged += dgPallet_CurrentCellChanged;
                            }

                            if (!m_oPalletDetail.ViewController.ValidateData("PalletDetail"))
                                return;

                            m_oPalletDetail.Save();
                            m_oPalletDetail.IsLastPage = false;
                            m_oPalletDetail.GetlastPage();
                            // The pager is set as on the last page, since GetlastPage has just
                            // fetched it.
                            DisableEnableBtns("Pallet", "Last");
                            ((DataView)dgPallet.DataSource).Table.Clear();
                            m_oPalletDetail.DataSetCount = -1;
                            dgPallet_Resize(null, null);
                       }
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                MessageBox.Show(ex.Detail.InnerText, I18N.getString("lblDorraTix"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
            catch (System.Net.WebException ex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);  
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }//dgPallet_CurrentCellChanged
    }//class
}//namespace
