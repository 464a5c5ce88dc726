/*
 * Handles adding rows to the order-line, pallet, case and each grids, working out which grid and
 * backing object are active, collecting selected rows, applying level and status filters, and
 * opening company and product lookups for order lines. Each New method reads the order status
 * through its backing object, refuses when the order is closed or suspended, validates and saves
 * pending edits, then reloads the last page and moves the current cell to the row after the last.
 * While panel5 is visible, the detail grids and their BaseType objects are paired by tabControl1's
 * selected index, so GetCurrentTabGrid and GetGridObject must keep the same mapping.
 * Double-clicking an order line records OrderLineId and m_iPackSize and opens the pallet grid, and
 * btnApply stores filter fragments in m_sPrependFilter and m_sAppendFilter before reinitialising
 * the visible grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DorraTix.DorraTixWebService;

namespace DorraTix
{
	/// <summary>
	/// Summary description for OrderDetail.
	/// </summary>
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		#region "Methods"
		/// <summary>
		/// Starts a new order line. It does nothing when m_oOrderLine is null, and it stops early
		/// when the order is closed or suspended or when validation fails.
		/// </summary>
		public void NewOrderLine()
		{
            try
            {
                if (m_oOrderLine != null)
                {
                    // The status is compared as an int against OrderStatus values, so a closed or
                    // suspended order is caught before anything is saved.
                    int iOrderStatus = m_oOrderLine.RefreshOrderStatus(m_oOrderLine.OrderId);
                    if (iOrderStatus == (int)global::DorraTix.OrderStatus.Closed || iOrderStatus == (int)global::DorraTix.OrderStatus.Suspended)
                    {
                        MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Making the grid read-only stops further typing into an order that can no
                        // longer change; nothing is saved on this path.
                        dgOrderLine.ReadOnly = true;
                        return;
                    }
                    // Pending edits are saved only if validation passes. On failure the method
                    // returns before paging, so the grid stays where the user left it.
                    if (m_oOrderLine.ViewController.ValidateData("OrderLine"))
                        m_oOrderLine.Save();
                    else
                        return;

                    // IsLastPage is cleared before GetlastPage loads the final page, and the grid
                    // and navigation buttons are then refreshed to match that page.
                    m_oOrderLine.IsLastPage = false;
                    m_oOrderLine.GetlastPage();
                    DisplayOrderLineGrid();
                    DisableEnableBtns("OrderLine", "Last");

                    // Elsewhere in this class DataSetCount is compared as the last row index, with
                    // -1 when the data is empty. DataSetCount + 1 is therefore the blank row after
                    // the data; for example, with five rows DataSetCount is 4 and the cell moves
                    // to row 5, column 0.
                    dgOrderLine.CurrentCell = new DataGridCell(m_oOrderLine.DataSetCount + 1, 0);
                    // A new line has no saved Id yet, so the pallet panel for a selected line is
                    // hidden.
                    ShowHidePallet(false);

                }

            }
            catch
            {
                // Rethrows unchanged, so the caller's handlers report the error with its original
                // stack.
                throw;
            }		
		}
		
		/// <summary>
		/// Same sequence as NewOrderLine, for the pallet grid, except that the pallet panel is left
		/// as it is.
		/// </summary>
		public void NewPallet()
		{
            try
            {
                if (m_oPalletDetail != null)
                {
                    int iOrderStatus = m_oPalletDetail.RefreshOrderStatus(m_oPalletDetail.OrderId);
                    if (iOrderStatus == (int)global::DorraTix.OrderStatus.Closed || iOrderStatus == (int)global::DorraTix.OrderStatus.Suspended)
                    {
                        MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dgPallet.ReadOnly = true;
                        return;
                    }
                    if (m_oPalletDetail.ViewController.ValidateData("PalletDetail"))
                        m_oPalletDetail.Save();
                    else
                        return;

                    m_oPalletDetail.IsLastPage = false;
                    m_oPalletDetail.GetlastPage();
                    DisplayPalletGrid();
                    DisableEnableBtns("Pallet", "Last");
                    // Detail grids put the cursor in column 3 of the blank row instead of column
                    // 0.
                    dgPallet.CurrentCell = new DataGridCell(m_oPalletDetail.DataSetCount + 1, 3);
                }
            }
            catch
            {
                throw;
            }
		}

		/// <summary>
		/// Same sequence for the case grid. It is the only New method that checks ReadOnly before
		/// moving the current cell.
		/// </summary>
		public void NewCase()
		{
            try
            {

                if (m_oCaseDetail != null)
                {
                    int iOrderStatus = m_oCaseDetail.RefreshOrderStatus(m_oCaseDetail.OrderId);
                    if (iOrderStatus == (int)global::DorraTix.OrderStatus.Closed || iOrderStatus == (int)global::DorraTix.OrderStatus.Suspended)
                    {
                        MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dgCase.ReadOnly = true;
                        return;
                    }
                    if (m_oCaseDetail.ViewController.ValidateData("CaseDetail"))
                        m_oCaseDetail.Save();
                    else
                        return;

                    m_oCaseDetail.IsLastPage = false;
                    m_oCaseDetail.GetlastPage();
                    DisplayCaseGrid();
                    DisableEnableBtns("Case", "Last");
                    // DisplayCaseGrid or DisableEnableBtns may leave the grid read-only, and in
                    // that case the cell is not moved.
                    if (!dgCase.ReadOnly)
                        dgCase.CurrentCell = new DataGridCell(m_oCaseDetail.DataSetCount + 1, 3);
                }

            }
            catch
            {
                throw;
            }

		}
		/// <summary>
		/// Same sequence for the each grid, placing the cursor in column 3 of the row after the
		/// last.
		/// </summary>
		public void NewEach()
		{
			try
			{
                if (m_oEachDetail != null)
                {
                    int iOrderStatus = m_oEachDetail.RefreshOrderStatus(m_oEachDetail.OrderId);
                    if (iOrderStatus == (int)global::DorraTix.OrderStatus.Closed || iOrderStatus == (int)global::DorraTix.OrderStatus.Suspended)
                    {
                        MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dgEach.ReadOnly = true;
                        return;
                    }
                    if (m_oEachDetail.ViewController.ValidateData("EachDetail"))
                        m_oEachDetail.Save();
                    else
                        return;

                    m_oEachDetail.IsLastPage = false;
                    m_oEachDetail.GetlastPage();
                    DisplayEachGrid();
                    DisableEnableBtns("Each", "Last");
                    dgEach.CurrentCell = new DataGridCell(m_oEachDetail.DataSetCount + 1, 3);
                }

			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Acts only when a current row exists, data is present (DataSetCount is not -1) and that
        /// row is actually selected, not just focused.
        /// </summary>
        private void dgOrderLine_DoubleClick(object sender, EventArgs e)
		{
			try
			{
                if (dgOrderLine.CurrentRowIndex >= 0 && m_oOrderLine.DataSetCount != -1 && dgOrderLine.IsSelected(dgOrderLine.CurrentRowIndex))
                {
                    // A row index past DataSetCount is the blank new-line row. Any pending detail
                    // changes are saved first, and the pallet panel is hidden because a line with
                    // no Id has no pallets.
                    if (dgOrderLine.CurrentRowIndex > m_oOrderLine.DataSetCount)
                    {
                        if (CheckDetailsForChanges(false))
                        {
                            if (!SaveDetails(false))
                            {
                                // If saving fails, the selection returns to m_iOrdrLnGridPrvIndex,
                                // the last row that opened the pallet view, so the view and the
                                // unsaved details still match.
                                dgOrderLine.UnSelect(dgOrderLine.CurrentRowIndex); //for the last row
                                dgOrderLine.Select(m_iOrdrLnGridPrvIndex); //retaining the focus on the previous row.
                                dgOrderLine.CurrentRowIndex = m_iOrdrLnGridPrvIndex;
                                return;
                            }
                        }
                        ShowHidePallet(false);
                        return;
                    }

                    // When details were shown at order level, their pending changes are saved
                    // before the view switches to a single line. On failure the grid is reset to
                    // row 0.
                    if (ShowAtOrderLevel && CheckDetailsForChanges(false))
                    {
                        if (!SaveDetails(false))
                        {
                            dgOrderLine.UnSelect(dgOrderLine.CurrentRowIndex);
                            dgOrderLine.CurrentRowIndex = 0;
                            return;
                        }
                    }
                    ShowAtOrderLevel = false;
                    // The grid row index is used directly as the DataTable row index to read the
                    // line's Id and PackSize.
                    OrderLineId = Convert.ToInt64(m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentRowIndex]["Id"]);
                    m_iPackSize = Convert.ToInt32(m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentRowIndex]["PackSize"]);
                    // The check runs again after OrderLineId has changed, so unsaved detail edits
                    // are saved before the pallet grid is rebuilt for the new line.
                    if (CheckDetailsForChanges(false))
                    {
                        if (!SaveDetails(false))
                        {
                            dgOrderLine.UnSelect(dgOrderLine.CurrentRowIndex);
                            dgOrderLine.Select(m_iOrdrLnGridPrvIndex); //retaining the focus on the previous row.
                            dgOrderLine.CurrentRowIndex = m_iOrdrLnGridPrvIndex;
                            return;
                        }
                    }



                    // Stores the row that now owns the pallet view. The failed-save branches above
                    // return to this row.
                    m_iOrdrLnGridPrvIndex = dgOrderLine.CurrentRowIndex;
                    // pallet grid display
                    cmbLevel.SelectedIndex = 3;
                    // The pallet grid is rebuilt for the new OrderLineId and only then made
                    // visible.
                    InitializePalletGrid();
                    ShowHidePallet(true);
                }
			}
			catch(System.Web.Services.Protocols.SoapException soapException)
			{
				//General SOAP faults caused by malformed XML or server exceptions
				MessageBox.Show(soapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Every failure is shown to the user and logged, and none leaves the event
				// handler.
				ErrorLogger.LogException(soapException);	
			}
            catch (System.Net.WebException webException)
            {
                //Raise the exception appropriately

                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The message includes the service URL from m_oDataController, so the user can see
                // which endpoint could not be reached.
                ErrorLogger.LogException(webException);
            }
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);	
			}
		}
		
		
		/// <summary>
		/// Hit-tests m_oClickPt, a point stored earlier, not the current cursor. The result is only
		/// as current as whatever last set that field.
		/// </summary>
		public bool RowHeaderClicked(DataGrid i_oGrid)
		{
			System.Windows.Forms.DataGrid.HitTestInfo oHitTest = i_oGrid.HitTest(m_oClickPt);
			
			if(oHitTest.Type != System.Windows.Forms.DataGrid.HitTestType.RowHeader)
				return false;

			return true;
		}


        /// <summary>
        /// Returns true and writes the selected pallet's Id into i_lPalletId only when a saved,
        /// selected row is current. Otherwise it returns false and leaves the argument unchanged.
        /// </summary>
        public bool ValidatePallet(ref long i_lPalletId)
        {
            if (dgPallet.CurrentRowIndex >= 0 && dgPallet.CurrentRowIndex <= m_oPalletDetail.DataSetCount && m_oPalletDetail.DataSetCount != -1 && dgPallet.IsSelected(dgPallet.CurrentRowIndex))
            {
                i_lPalletId = Convert.ToInt64(m_oPalletDetail.GetDataSet().Tables[0].Rows[dgPallet.CurrentRowIndex]["Id"]);	
                return true;
            }
            return false;


        }
		/// <summary>
		/// Converts the current screen cursor position into the grid's client coordinates before
		/// hit-testing. It returns true only when that point is on a row header.
		/// </summary>
		public bool CatchMousePosn(DataGrid i_oDataGrid)
		{
	
			Point oClientPos = i_oDataGrid.PointToClient(Cursor.Position);
			System.Windows.Forms.DataGrid.HitTestInfo oHitTest = i_oDataGrid.HitTest(oClientPos);

			if (oHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.RowHeader)
				return true;

			return false;

		
		}
		
		/// <summary>
		/// Collects the indexes of selected rows in the current tab's grid. panel5 must be visible,
		/// because otherwise both the grid and its object are null.
		/// </summary>
		public ArrayList GetNoOfCntnrsSlctd(bool i_bMultipleAllowed, bool i_bRaiseMessage)
		{
			ArrayList slctdRows = new ArrayList();
			int count = 0;
			DataGrid oCurGrid = GetCurrentTabGrid();
			BaseType oGridObj = GetGridObject();
			for (int i=0;i<oGridObj.GetDataSet().Tables[0].Rows.Count;i++)
			{
				if(oCurGrid.IsSelected(i))
				{
					// When multiple selection is not allowed, the first selected row is kept. Each
					// extra selected row shows a one-record message, but the loop goes on; for
					// example, with rows 1 and 3 selected the result is [1] after one message.
					if(count ==0 || i_bMultipleAllowed)
					{
						count++;
						// A row with a null Id has not been saved. With i_bRaiseMessage set, the
						// whole call shows a message and returns null; without it, the row is
						// included anyway.
						if(oGridObj.GetDataSet().Tables[0].Rows[i].IsNull("Id") == false || !i_bRaiseMessage)
							slctdRows.Add(i);
						else
						{
							MessageBox.Show(I18N.getString("lblUnsvdRecSlctd"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return null;
						}
					}
					else
					{
						MessageBox.Show(I18N.getString("lblSlctOneRec"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			// Returns an empty list, not null, when nothing is selected.
			return slctdRows;
		}
		
		/// <summary>
		/// While panel5 is visible, tab 0 gives the pallet grid, tab 1 the case grid and any other
		/// index the each grid. When it is hidden the result is null.
		/// </summary>
		public DataGrid GetCurrentTabGrid()
		{
            try
            {
                if (this.panel5.Visible)
                {

                    if (tabControl1.SelectedIndex == 0)
                        return dgPallet;
                    else if (tabControl1.SelectedIndex == 1)
                        return dgCase;
                    else
                        return dgEach;
                }
                else
                    return null;

            }
            catch
			{
				throw;
			}
		}


		/// <summary>
		/// Uses the same tab mapping as GetCurrentTabGrid, so the grid and object returned for a
		/// tab always belong together.
		/// </summary>
		public BaseType GetGridObject()
		{
			if(this.panel5.Visible)
			{
				if(this.tabControl1.SelectedIndex == 0 ) 
					return m_oPalletDetail;
				else if(this.tabControl1.SelectedIndex == 1)
					return m_oCaseDetail;
				else
					return m_oEachDetail;
			}
			else
				return null;
		}

		/// <summary>
		/// Matches on the control's Name. dgOrderLine, any other name and a null grid all give
		/// null.
		/// </summary>
		public BaseType GetObjectForGrid(DataGrid i_oDg)
		{
			BaseType oType = null;
			if(i_oDg != null)
			{
				switch(i_oDg.Name)
				{
					case "dgPallet" :oType = m_oPalletDetail;break;
					case "dgCase" :oType = m_oCaseDetail;break;
					case "dgEach" :oType = m_oEachDetail;break;
				}
			}
			return oType;
		}
		/// <summary>
		/// Picks the grid that holds focus, checking the order-line grid first. Both out values are
		/// set to null when none of the four grids has focus.
		/// </summary>
		public void GetActiveGrid(ref DataGrid i_oActiveGrid,ref BaseType oType)
		{
            try
            {
                if (this.dgOrderLine.ContainsFocus)
                {
                    i_oActiveGrid = this.dgOrderLine;
                    oType = m_oOrderLine;
                }
                else if (this.dgPallet.ContainsFocus)
                {
                    i_oActiveGrid = this.dgPallet;
                    oType = m_oPalletDetail;
                }
                else if (this.dgCase.ContainsFocus)
                {
                    i_oActiveGrid = this.dgCase;
                    oType = m_oCaseDetail;
                }
                else if (this.dgEach.ContainsFocus)
                {
                    i_oActiveGrid = this.dgEach;
                    oType = m_oEachDetail;
                }
                else
                {
                    i_oActiveGrid = null;
                    oType = null;
                }
            }
            catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the indexes of selected rows in the given grid, read against the given object's
		/// first table.
		/// </summary>
		public ArrayList GetSlctdRows( bool i_bMultipleAllowed, bool i_bRaiseMessage, DataGrid i_oDG, BaseType i_oBT)
		{
			ArrayList slected = new ArrayList(); 
			int count=0;
            if (i_oDG.CurrentRowIndex != i_oBT.GetDataSet().Tables[0].Rows.Count)
                i_oDG.CurrentRowIndex = i_oDG.CurrentRowIndex;
			try
			{
				for(int i=0;i<i_oBT.GetDataSet().Tables[0].Rows.Count;i++)
				{
					if(i_oDG.IsSelected(i))
					{
						if(count==0 || i_bMultipleAllowed)
						{
							count++;
							// A selected unsaved row is skipped when i_bRaiseMessage is set, with
							// a message, and scanning continues. When it is not set, the row is
							// added like a saved one.
							if( i_oBT.GetDataSet().Tables[0].Rows[i].IsNull("Id") == false)
								slected.Add(i);
							else if(i_bRaiseMessage)
								MessageBox.Show(I18N.getString("lblUnsvdRecSlctd"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							else
								slected.Add(i);
						}
						else
						{
							// In single-select mode a second selected row ends the call with an
							// empty list, unlike GetNoOfCntnrsSlctd, which keeps the first row.
							MessageBox.Show(I18N.getString("lblSlctOneRec"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return new ArrayList();
						}
					}
				}
				// Returns null when nothing was collected, so callers must handle both null and an
				// empty list.
				if(slected.Count > 0)
				return slected;
				else
					return null;
			}
			catch
			{
				throw;
			}
		}
		#endregion

		#region "Events"

		//Apply button event handler code
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Both the level and status combos must be past their first entry, or the click
                // does nothing.
                if (cmbLevel.SelectedIndex != 0 && cmbStatus.SelectedIndex != 0)
                {
                    // The panel is made visible first, so GetCurrentTabGrid and GetGridObject
                    // return the current tab's grid and object instead of null.
                    this.panel5.Visible = true;
                    DataGrid oDG = GetCurrentTabGrid();
                    BaseType oBase = GetGridObject();

                    string sFilVal = null;
                    try
                    {
                        // Level 1 shows details at order level, and level 2 sets OrderLineId to
                        // -1. Level 3 uses the selected order line, or sets -2 when no current row
                        // is within the data.
                        switch (cmbLevel.SelectedIndex)
                        {
                            case 1: ShowAtOrderLevel = true;
                                break;
                            case 2: ShowAtOrderLevel = false;
                                OrderLineId = -1;
                                break;
                            case 3: ShowAtOrderLevel = false;
                                if (dgOrderLine.CurrentRowIndex != -1 && dgOrderLine.CurrentRowIndex <= m_oOrderLine.DataSetCount)
                                {

                                    if (dgOrderLine.IsSelected(dgOrderLine.CurrentRowIndex))
                                    {
                                        // Reads Id and PackSize of the selected line, as the
                                        // double-click handler does, so both entry points leave
                                        // the same state.
                                        OrderLineId = Convert.ToInt64(m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentRowIndex]["Id"]);
                                        m_iPackSize = Convert.ToInt32(m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentRowIndex]["PackSize"]);
                                    }
                                        

                                    else
                                    {
                                        // Level 3 with a focused but unselected line is refused,
                                        // and no filter is changed.
                                        MessageBox.Show(I18N.getString("lblSlctOrdrLn"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                }
                                else
                                    OrderLineId = -2;
                                break;
                        }

                        // Status entry 1 means no status filter, and entries 2 to 5 map to the
                        // status codes written into the condition below.
                        switch (cmbStatus.SelectedIndex)
                        {
                            case 1: sFilVal = "All";
                                break;
                            case 2: sFilVal = "5";
                                break;
                            case 3: sFilVal = "10";
                                break;
                            case 4: sFilVal = "15";
                                break;
                            case 5: sFilVal = "20";
                                break;
                        }

                        if (!sFilVal.Equals("All"))
                        {
                            // The prepended part opens an and-group, and the appended part adds
                            // the status condition and closes the group, so together they surround
                            // whatever condition is placed between them. For example, entry 3
                            // yields a condition on ContainerDetailTO.Status eq 10.
                            m_sAppendFilter = "<c><n>ContainerDetailTO.Status</n><op>eq</op><v>" + sFilVal + "</v></c></l>";
                            m_sPrependFilter = "<l><op>and</op>";
                        }
                        else
                        {
                            // Choosing All clears both fragments, so no status condition is
                            // combined in.
                            m_sAppendFilter = null;
                            m_sPrependFilter = null;
                        }

                        // Only the grid on the current tab is reinitialised. The grids on other
                        // tabs pick up the new filter fields only when they are next initialised.
                        switch (oDG.Name)
                        {
                            case "dgPallet":
                                InitializePalletGrid();
                                break;
                            case "dgCase":
                                InitializeCaseGrid();
                                break;
                            case "dgEach":
                                InitializeEachGrid();
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // This inner handler catches every exception from the level, status and
                        // grid steps, so those errors appear as a bare message and are not logged
                        // by the outer catches.
                        MessageBox.Show(ex.Message);
                    }
                }
			}
			catch(System.Web.Services.Protocols.SoapException soapException)
			{
				//General SOAP faults caused by malformed XML or server exceptions
                MessageBox.Show(soapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(soapException);	
			}
            catch (System.Net.WebException webException)
            {
                //Raise the exception appropriately

                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webException);
            }
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);	
			}
		}

        /// <summary>
        /// Suppresses every key except Back, the four arrows, Delete and whatever IsNaturalNumber
        /// accepts. KeyData includes modifier flags, so a combination such as Shift+Up is not equal
        /// to Up and goes to the IsNaturalNumber test instead.
        /// </summary>
        private void TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData != System.Windows.Forms.Keys.Back && e.KeyData != System.Windows.Forms.Keys.Up &&
                e.KeyData != System.Windows.Forms.Keys.Down
                && e.KeyData != System.Windows.Forms.Keys.Right && e.KeyData != System.Windows.Forms.Keys.Left &&
                e.KeyData != System.Windows.Forms.Keys.Delete
                && !IsNaturalNumber(e.KeyData.ToString()))
            {
                e.Handled = true;
            }
        }

		#endregion

        private void panel4_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Product lookup for the current order line. It runs only from column 2, on an editable
        /// grid, for an existing row whose line status is null or UnDirected and whose company is
        /// already set.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (dgOrderLine.CurrentCell.ColumnNumber != 2)
                        return;
                    ViewController.RemoveFocusFromGrid(null, "ToolBar");
                    if (m_oOrderLine.GetDataSet().Tables[0].Rows.Count == 0 || dgOrderLine.ReadOnly)
                        return;

                    // Blocks the blank new row, whose index equals the row count, because it has
                    // no DataTable row to write to.
                    if (dgOrderLine.CurrentCell.RowNumber <= m_oOrderLine.GetDataSet().Tables[0].Rows.Count - 1)
                    {

                        {
                            if (m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["LineStatus"] == DBNull.Value || Convert.ToInt32(m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["LineStatus"]) == (int)global::DorraTix.OrderStatus.UnDirected)
                            {
                                if (m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["CompanyId"] != DBNull.Value)
                                {
                                    // The product search is limited to the line's CompanyId, so a
                                    // company must be chosen before a product.
                                    Product oProductTemp = new Product();
                                    oProductTemp.DataController = DataController;
                                    oProductTemp.CompanyId = Convert.ToInt64(m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["CompanyId"]);
                                    Zoom oZoom = new Zoom();
                                    oZoom.SetLabel(I18N.getString("lblPRODUCTNAME") + " " + I18N.getString("lblColon") + " ", I18N.getString("lblPRODUCT") + I18N.getString("lblS"));
                                    oZoom.ZoomObject = oProductTemp;
                                    oZoom.ShowDialog();
                                    // ProductId and ProductName are written back only when
                                    // ProductId is not -1 after the dialog closes.
                                    if (oProductTemp.ProductId != -1)
                                    {
                                        m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["ProductId"] = oProductTemp.ProductId;
                                        m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["ProductName"] = oProductTemp.ProductName;
                                    }
                                }
                            }
                        }
                    }
                }

                catch (System.Web.Services.Protocols.SoapException soapException)
                {
                    //General SOAP faults caused by malformed XML or server exceptions
                    MessageBox.Show(soapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.LogException(soapException);
                }
                catch (System.Net.WebException webException)
                {
                    //Raise the exception appropriately

                    MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.LogException(webException);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.LogException(ex);
                }

            }
            finally
            {
                // Runs on every path, including the early returns, so focus always goes back to
                // the order-line grid.
                dgOrderLine.Focus();
            }
        }

        /// <summary>
        /// Company lookup for the current order line. It runs only from column 1, on an editable
        /// grid, for an existing row whose line status is null or UnDirected.
        /// </summary>
        private void mnuCompany_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (dgOrderLine.CurrentCell.ColumnNumber != 1)
                        return;
                    ViewController.RemoveFocusFromGrid(null, "ToolBar");
                    if (m_oOrderLine.GetDataSet().Tables[0].Rows.Count == 0 || dgOrderLine.ReadOnly)
                        return;

                    if (dgOrderLine.CurrentCell.RowNumber <= m_oOrderLine.GetDataSet().Tables[0].Rows.Count - 1)
                    {
                        if (m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["LineStatus"] == DBNull.Value || Convert.ToInt32(m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["LineStatus"]) == (int)global::DorraTix.OrderStatus.UnDirected)
                        {
                            Company oCompanyTemp = new Company();
                            oCompanyTemp.DataController = DataController;
                            Zoom oZoom = new Zoom();
                            oZoom.SetLabel(I18N.getString("lblCOMPANYNAME") + " " + I18N.getString("lblColon") + " ", I18N.getString("lblCompanies"));
                            oZoom.ZoomObject = oCompanyTemp;
                            oZoom.ShowDialog();
                            if (oCompanyTemp.CompanyId != -1)
                            {
                                // Name and Id are written back only when CompanyId is not -1 after
                                // the dialog closes; otherwise the row keeps its values.
                                m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["CompanyName"] = oCompanyTemp.CompanyName;
                                m_oOrderLine.GetDataSet().Tables[0].Rows[dgOrderLine.CurrentCell.RowNumber]["CompanyId"] = oCompanyTemp.CompanyId;
                            }
                        }


                    }
                }

                catch (System.Web.Services.Protocols.SoapException soapException)
                {
                    //General SOAP faults caused by malformed XML or server exceptions
                    MessageBox.Show(soapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.LogException(soapException);
                }
                catch (System.Net.WebException webException)
                {
                    //Raise the exception appropriately

                    MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.LogException(webException);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLogger.LogException(ex);
                }

            }
            finally
            {
                // As with the product lookup, focus returns to the order-line grid whatever path
                // the handler took.
                dgOrderLine.Focus();
            }
        }
    }
}
