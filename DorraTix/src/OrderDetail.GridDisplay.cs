/*
 * Drives the order detail form's order-line, pallet, case and each grids. InitializeOrderLineGrid
 * loads the first page of lines, takes the first line's Id and PackSize, and then builds the
 * pallet grid. The case and each grids are rebuilt whenever their tabs are clicked. Every
 * Initialize method creates a fresh detail object, gives it the filters, the shared view and data
 * controllers, the order id, the line id (or the order-level flag) and the pack size, then fetches
 * page 1 and calls its Display method. Display methods set ReadOnly before binding and then set
 * AllowNew and AllowDelete. Paging buttons validate, save, fetch a page, redisplay and update
 * button state.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace DorraTix
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// When true, the detail objects built below get order-level scope and no line id, and the
		/// pallet, case and each grids are made read-only by their Display methods.
		/// </summary>
		public bool ShowAtOrderLevel {
			get{ 
				return m_bShwAtOrdrLvl;
			}
            set
            {
                m_bShwAtOrdrLvl = value;
            }
		}

		public void InitializeOrderLineGrid(OrderLine i_oOrderLine)
		{
			// The order matters here. The line object receives the form's controllers before its
			// first page is fetched, and the grid is bound before the first row's Id and PackSize
			// are read from the same data set.
			try{
				grpBox.Visible = false;				
				m_oOrderLine = i_oOrderLine;
				m_oOrderLine.ViewController = ViewController;
				m_oOrderLine.DataController = DataController;
				m_oOrderLine.GetFirstPage();
                DisableEnableBtns("OrderLine", "First");
				DisplayOrderLineGrid();
				// The && short-circuit keeps an empty table from reaching Rows[0]. With no rows,
				// or a null Id, the level combo, ShowAtOrderLevel, the pack size and OrderLineId
				// keep their earlier values. The pallet grid is still built below.
				if(m_oOrderLine.GetDataSet().Tables[0].Rows.Count > 0 && m_oOrderLine.GetDataSet().Tables[0].Rows[0]["Id"] != System.DBNull.Value)
				{
					PopulateCmbLevel();
					// Selects the fourth entry that PopulateCmbLevel just added. If the combo
					// holds fewer than four items, ComboBox throws ArgumentOutOfRangeException,
					// the catch below reports it, and the pallet grid is not built.
					cmbLevel.SelectedIndex = 3;
					ShowAtOrderLevel = false;
					// Convert.ToInt32 throws InvalidCastException on a DBNull PackSize. The
					// general handler then reports it, and InitializePalletGrid is skipped.
					m_iPackSize = Convert.ToInt32(m_oOrderLine.GetDataSet().Tables[0].Rows[0]["PackSize"]);
					OrderLineId = Convert.ToInt64(m_oOrderLine.GetDataSet().Tables[0].Rows[0]["Id"]);
					// Resets the stored previous line index to 0, so it agrees with the row
					// selected just below.
					m_iOrdrLnGridPrvIndex = 0;
					// Mono sets a current cell only on a grid whose window exists; a grid bound
					// before the form is shown starts at row 0 anyway.
					if (dgOrderLine.IsHandleCreated)
						dgOrderLine.CurrentRowIndex = 0;
				}
				// InitializePalletGrid catches and reports its own failures, so they never reach
				// the handlers below. It reads m_oOrderLine.OrderId, which is why it runs after
				// m_oOrderLine is set.
				InitializePalletGrid();
                
			}
			catch (System.Web.Services.Protocols.SoapException se)
			{
				// A SOAP fault shows the text of its Detail element, and a WebException shows the
				// service URL between two localized strings. MessageBox.Show is modal, so each
				// failure is logged only after the user closes the box.
				MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
			}
			catch(System.Net.WebException webEx)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , I18N.getString("lblDorraTix") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
			}
		}

        /// <summary>
        /// Shows or hides panel5. Hiding also hides the detail context menus and disables the
        /// validate button through the pallet object's controller, so m_oPalletDetail must already
        /// exist when false is passed.
        /// </summary>
        private void ShowHidePallet(bool i_bStatus)
        {
            panel5.Visible = i_bStatus;
            if (!i_bStatus)
            {
                m_oOrderLine.ViewController.HideDetailContxtMnus();
                m_oPalletDetail.ViewController.EnblDisblValdtBtn(false);
            }
        }

		/// <summary>
		/// Maps a level name to the CurrencyManager that the form's BindingContext holds for that
		/// grid. The match is exact and case-sensitive, and any other name returns null.
		/// </summary>
		public CurrencyManager GetCurrencyManager(string i_sLevel)
		{
			CurrencyManager cmSrcLst = null;
			switch (i_sLevel)
			{
				case "OrderLine":
					cmSrcLst =  (CurrencyManager)this.BindingContext[dgOrderLine];
					break;
				case "PalletDetail":
					cmSrcLst =  (CurrencyManager)this.BindingContext[dgPallet];
					break;
				case "CaseDetail":
					cmSrcLst =  (CurrencyManager)this.BindingContext[dgCase];	
					break;
				case "EachDetail":
					cmSrcLst =  (CurrencyManager)this.BindingContext[dgEach];	
					break;
			}
			return cmSrcLst;
		}

		/// <summary>
		/// The grid is read-only for a Closed or ClosedNotSynced order. Deletion is always turned
		/// off. New rows are offered only on the last page of a writable stand-alone grid. For
		/// example, an open stand-alone order on page 2 of 3 gets AllowNew false.
		/// </summary>
		public void DisplayOrderLineGrid()
		{
			try
			{
				DataSet oDs = null;
				oDs = m_oOrderLine.GetDataSet();		
                if (OrderStatus == OrdStatus.ClosedNotSynced ||
                    OrderStatus == OrdStatus.Closed)
					dgOrderLine.ReadOnly = true;
				else
					dgOrderLine.ReadOnly = false;
				// Mono: bound once ReadOnly is set, as in DisplayPalletGrid.
				dgOrderLine.DataSource = oDs.Tables["RFIDOrderLine"].DefaultView;
				((DataView) dgOrderLine.DataSource).AllowDelete = false;
				((DataView) dgOrderLine.DataSource).AllowNew = false;
				// When not stand-alone the line grid is always read-only, and the return skips the
				// AllowNew rule below. The finally block still resizes the grid.
				if(!m_bStandAlone)
				{
					dgOrderLine.ReadOnly = true;
					return;
				}
				// Example: on the last page of an open stand-alone order, both terms are false and
				// AllowNew becomes true, giving the grid its new-row line.
				if(!m_oOrderLine.IsLastPage || dgOrderLine.ReadOnly)
					((DataView) dgOrderLine.DataSource).AllowNew = false;
				else
					((DataView) dgOrderLine.DataSource).AllowNew = true;
			}
			catch
			{
				// Rethrows unchanged. Callers such as InitializeOrderLineGrid catch and report the
				// error.
				throw;
			}
			finally
			{
				// Calls the resize handler directly with null sender and args. It runs after a
				// normal end, after the early non-stand-alone return, and when an exception
				// escapes.
				dgOrderLine_Resize(null, null);
			}
			
		}

		/// <summary>
		/// Copies one header row into the form controls. i_iCurrentRowIndex must be a valid row
		/// index. A DBNull OrderDate fails the DateTime cast, and a DBNull flag fails
		/// Convert.ToInt32. Neither failure is caught here. Any nonzero flag value checks its box;
		/// for example, 2 gives Checked true.
		/// </summary>
		public void ShowOrderDetails(DataSet i_oOrderData,int i_iCurrentRowIndex)
		{
			txtOrderNo.Text = i_oOrderData.Tables["RFIDOrderHeader"].Rows[i_iCurrentRowIndex]["OrderNumber"].ToString();
			txtStatus.Text = i_oOrderData.Tables["RFIDOrderHeader"].Rows[i_iCurrentRowIndex]["OrderStatus"].ToString();
			dateTimePicker1.Value = (DateTime)i_oOrderData.Tables["RFIDOrderHeader"].Rows[i_iCurrentRowIndex]["OrderDate"];
			if(Convert.ToInt32(i_oOrderData.Tables["RFIDOrderHeader"].Rows[i_iCurrentRowIndex]["SyncWithHost"]) == 0)
				chkSyncWithHost.Checked = false;
			else
				chkSyncWithHost.Checked = true;
			if(Convert.ToInt32(i_oOrderData.Tables["RFIDOrderHeader"].Rows[i_iCurrentRowIndex]["CommissionEaches"]) == 0)
				chkComEaches.Checked = false;
			else
				chkComEaches.Checked = true;
			if(Convert.ToInt32(i_oOrderData.Tables["RFIDOrderHeader"].Rows[i_iCurrentRowIndex]["RFIDORDER"]) == 0)
				chkRFIDOrder.Checked = false;
			else
				chkRFIDOrder.Checked = true;
		}

		private void dgOrderLine_Click(object sender, System.EventArgs e)
		{	
		}

        public void InitializePalletGrid()
        {
            try
            {
				// Switches to the first tab, which holds the pallet grid, and replaces any earlier
				// pallet object with a new one.
				tabControl1.SelectedIndex = 0;
                m_oPalletDetail = new PalletDetail();
				m_oPalletDetail.PrePendFilter = m_sPrependFilter;
				m_oPalletDetail.AppendFilter = m_sAppendFilter;
                m_oPalletDetail.ViewController = ViewController;
                m_oPalletDetail.DataController = DataController;
                // Registers the new object as the shared view controller's pallet, so controller
                // calls made through either reference reach this instance.
                m_oPalletDetail.ViewController.PalletObject = m_oPalletDetail;
                m_oPalletDetail.OrderId = m_oOrderLine.OrderId;
                // In order-level mode no line id is passed. Otherwise the line id taken from the
                // first order line, or set later, scopes the pallets.
                if (ShowAtOrderLevel)
                    m_oPalletDetail.ShowAtOrderLevel = true;
                else
                {
					m_oPalletDetail.OrderLineId = OrderLineId;
	                m_oPalletDetail.ShowAtOrderLevel = false;
                }
                m_oPalletDetail.m_iPackSize = m_iPackSize;
                // m_bFirstTime is set before GetFirstPage. The case and each objects do not get
                // this flag.
                m_oPalletDetail.m_bFirstTime = true;
                m_oPalletDetail.GetFirstPage();
                DisableEnableBtns("Pallet", "First");
                DisplayPalletGrid();
            }
            catch (System.Web.Services.Protocols.SoapException se)
            {
                MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
            }
            catch (System.Net.WebException webEx)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }

		/// <summary>
		/// A DataSetCount of -1 disables the validate button, and any other value enables it.
		/// ReadOnly is then chosen from the level flag, the order status, the line id and the
		/// current line row, before the grid is bound.
		/// </summary>
		public void DisplayPalletGrid()
		{
			try
			{
				DataSet oDs = null;
				oDs = m_oPalletDetail.GetDataSet();
				if (m_oPalletDetail.DataSetCount != -1)
					m_oPalletDetail.ViewController.EnblDisblValdtBtn(true);
				else
					m_oPalletDetail.ViewController.EnblDisblValdtBtn(false);
				if (ShowAtOrderLevel || OrderStatus == OrdStatus.ClosedNotSynced ||
					OrderStatus == OrdStatus.Closed || OrderLineId == -1)
					dgPallet.ReadOnly = true;
				else
				{
					dgPallet.ReadOnly = false;
					// ShowAtOrderLevel is already false in this branch, so the grid stays writable
					// when the current line row lies between 0 and m_oOrderLine.DataSetCount, or
					// when the level combo is at index 2. For example, CurrentRowIndex -1 with the
					// combo at index 3 gives a read-only grid.
					if (dgOrderLine.CurrentRowIndex >= 0 && dgOrderLine.CurrentRowIndex <= m_oOrderLine.DataSetCount || (ShowAtOrderLevel || cmbLevel.SelectedIndex == 2))
					{
						dgPallet.ReadOnly = false;
					}
					else
					{
						dgPallet.ReadOnly = true;
					}
				}
				// Mono's DataGrid builds its rows, the new-row line among them, when it is bound, not when
				// ReadOnly changes, so the grid is bound once ReadOnly is set; and it enters edit on a row
				// that is not there when an empty grid has no new-row line, so a read-only grid offers none.
				dgPallet.DataSource = oDs.Tables["ContainerDetail"].DefaultView;
				// New rows are allowed only on the last page of a writable grid. Deletion is
				// turned off in every case.
				if (!m_oPalletDetail.IsLastPage || dgPallet.ReadOnly)
					((DataView) dgPallet.DataSource).AllowNew = false;
				else
					((DataView) dgPallet.DataSource).AllowNew = true;
				((DataView) dgPallet.DataSource).AllowDelete = false;
			}
			catch
			{
				throw;
			}
			finally
			{
				// The resize handler runs whether binding succeeded or threw.
				dgPallet_Resize(null, null);
			}
		}


		/// <summary>
		/// Takes focus off the grid before any validation. Order lines are saved first, when asked,
		/// and then the object behind the selected tab. The first failed validation returns false
		/// and skips the saves that follow, so a failed line check saves no detail. A null object
		/// is skipped and counts as success. Tab indexes other than 0 to 2 save nothing after the
		/// lines.
		/// </summary>
		public bool SaveDetails(bool i_bSaveOrderLine)
		{
			try
			{
                ViewController.RemoveFocusFromGrid(null, "ToolBar");
				if(i_bSaveOrderLine && m_oOrderLine != null)
                    if (m_oOrderLine.ViewController.ValidateData("OrderLine"))
                        m_oOrderLine.Save();
                    else
                        return false;
				switch(tabControl1.SelectedIndex)
				{
				case 0:
                    if (m_oPalletDetail != null)
                        if (m_oPalletDetail.ViewController.ValidateData("PalletDetail"))
						    m_oPalletDetail.Save();
                        else
                            return false;
					break;
				case 1:
                    if (m_oCaseDetail != null)
                        if (m_oCaseDetail.ViewController.ValidateData("CaseDetail"))
                            m_oCaseDetail.Save();
                        else
                            return false;
					break;
				case 2:
                    if (m_oEachDetail != null)
                        if (m_oEachDetail.ViewController.ValidateData("EachDetail"))
                            m_oEachDetail.Save();
                        else
                            return false;
					break;
				}
                return true;
			}
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// Saves the tab being left, named by m_iPrevTabIndex, and uses each object's own Validate.
        /// On failure it switches back to that tab. SelectedIndexChanged is detached around the
        /// switch, so the change does not raise tabControl1_SelectedIndexChanged, and then it is
        /// reattached. Removal works because delegates for the same method compare equal.
        /// </summary>
        public bool SaveDetail()
		{
			try
			{
                switch (m_iPrevTabIndex)
				{
				case 0:
                    if (m_oPalletDetail != null)
                        if (m_oPalletDetail.Validate())
                            m_oPalletDetail.Save();
                        else{
                            tabControl1.SelectedIndexChanged -= new EventHandler(tabControl1_SelectedIndexChanged);
                            tabControl1.SelectedIndex = m_iPrevTabIndex;
                            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
                            return false;
                        }
					break;
				case 1:
                    if (m_oCaseDetail != null)
                        if (m_oCaseDetail.Validate())
                            m_oCaseDetail.Save();
                        else{
                            tabControl1.SelectedIndexChanged -= new EventHandler(tabControl1_SelectedIndexChanged);
                            tabControl1.SelectedIndex = m_iPrevTabIndex;
                            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
                            return false;
                        }
					break;
				case 2:
                    if (m_oEachDetail != null)
                        if (m_oEachDetail.Validate())
                            m_oEachDetail.Save();
                        else
                        {
                            tabControl1.SelectedIndexChanged -= new EventHandler(tabControl1_SelectedIndexChanged);
                            tabControl1.SelectedIndex = m_iPrevTabIndex;
                            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
                            return false;
                        }
					break;
				}
                return true;
			}
			catch
			{
				throw;
			}
            finally
            {
            }
		}

		/// <summary>
		/// Every click builds a new case object and reloads its first page.
		/// </summary>
		private void tabCases_Click(object sender, System.EventArgs e)
		{
            InitializeCaseGrid();
		}

		/// <summary>
		/// Takes OrderId from the pallet object, so the pallet grid must have been initialized
		/// first. If m_oPalletDetail is null, the NullReferenceException goes to the general
		/// handler below. The order-level and line-id rules match InitializePalletGrid.
		/// </summary>
		public void InitializeCaseGrid()
		{
			try
			{
				m_oCaseDetail = new CaseDetail();
				m_oCaseDetail.PrePendFilter = m_sPrependFilter;
				m_oCaseDetail.AppendFilter = m_sAppendFilter;
                m_oCaseDetail.ViewController = ViewController;
                m_oCaseDetail.DataController = DataController;
                // Registers the new object as the shared view controller's case object, in the
                // same way the pallet object is registered.
                m_oCaseDetail.ViewController.CaseObject = m_oCaseDetail;
                m_oCaseDetail.OrderId = m_oPalletDetail.OrderId;
                if (ShowAtOrderLevel)
                    m_oCaseDetail.ShowAtOrderLevel = true;
                else
                {
	                m_oCaseDetail.OrderLineId = OrderLineId;
	                m_oCaseDetail.ShowAtOrderLevel = false;
                }
                m_oCaseDetail.m_iPackSize = m_iPackSize;
                m_oCaseDetail.GetFirstPage();
                DisableEnableBtns("Case", "First");
				DisplayCaseGrid();
            }
            catch (System.Web.Services.Protocols.SoapException se)
            {
                MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
            }
            catch (System.Net.WebException webEx)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
		}

		/// <summary>
		/// Uses the same ReadOnly rules as the pallet grid, but has no DataSetCount check on the
		/// validate button.
		/// </summary>
		public void DisplayCaseGrid()
		{
			try
			{
				DataSet oDs = null;
				oDs = m_oCaseDetail.GetDataSet();		
                if (ShowAtOrderLevel || OrderStatus == OrdStatus.ClosedNotSynced ||
                    OrderStatus == OrdStatus.Closed || OrderLineId == -1)
					dgCase.ReadOnly = true;
				else
				{
					dgCase.ReadOnly = false;
					// As in DisplayPalletGrid, ShowAtOrderLevel is false here. Only the current
					// line row range or level index 2 keeps the grid writable.
					if(dgOrderLine.CurrentRowIndex >= 0 && dgOrderLine.CurrentRowIndex <= m_oOrderLine.DataSetCount || (ShowAtOrderLevel || cmbLevel.SelectedIndex == 2))
					{
						dgCase.ReadOnly = false;
					}
					else
					{
						dgCase.ReadOnly = true;
					}
				}
				// Mono: bound once ReadOnly is set, as in DisplayPalletGrid.
				dgCase.DataSource = oDs.Tables["ContainerDetail"].DefaultView;
                // Unlike the pallet grid, an external order also blocks new rows. AllowNew is true
                // only on the last page of a writable grid for an order that is not external.
                if (!m_oCaseDetail.IsLastPage || m_bExternalOrder || dgCase.ReadOnly)
					((DataView) dgCase.DataSource).AllowNew = false;
				else
					((DataView) dgCase.DataSource).AllowNew = true;
				((DataView) dgCase.DataSource).AllowDelete = false;
			}
			catch
			{
				throw;
			}
			finally
			{
				dgCase_Resize(null, null);
			}
		}

		/// <summary>
		/// Every click builds a new each object and reloads its first page.
		/// </summary>
		private void tabEaches_Click(object sender, System.EventArgs e)
		{
            InitializeEachGrid();
		}

		/// <summary>
		/// Like InitializeCaseGrid, this takes OrderId from the pallet object, so a null
		/// m_oPalletDetail reaches the general handler.
		/// </summary>
		public void InitializeEachGrid()
		{
			try
			{
				m_oEachDetail = new EachDetail();
				m_oEachDetail.PrePendFilter = m_sPrependFilter;
				m_oEachDetail.AppendFilter = m_sAppendFilter;
                m_oEachDetail.ViewController = ViewController;
                m_oEachDetail.DataController = DataController;
                m_oEachDetail.ViewController.EachObject = m_oEachDetail;
                m_oEachDetail.OrderId = m_oPalletDetail.OrderId;
                if (ShowAtOrderLevel)
                    m_oEachDetail.ShowAtOrderLevel = true;
                else
                {
					m_oEachDetail.OrderLineId = OrderLineId;
					m_oEachDetail.ShowAtOrderLevel = false;
                }
                m_oEachDetail.m_iPackSize = m_iPackSize;
                m_oEachDetail.GetFirstPage();

                DisableEnableBtns("Each", "First");
				DisplayEachGrid();
            }
            catch (System.Web.Services.Protocols.SoapException se)
            {
                MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
            }
            catch (System.Net.WebException webEx)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
		}

		/// <summary>
		/// Uses the same ReadOnly and binding order as DisplayCaseGrid. External orders and pages
		/// other than the last get no new-row line.
		/// </summary>
		public void DisplayEachGrid()
		{
			try
			{
				DataSet oDs = null;
				oDs = m_oEachDetail.GetDataSet();		
                if (ShowAtOrderLevel || OrderStatus == OrdStatus.ClosedNotSynced ||
                    OrderStatus == OrdStatus.Closed || OrderLineId == -1)
	                dgEach.ReadOnly = true;
				else
				{
	                dgEach.ReadOnly = false;
					// ShowAtOrderLevel is false in this branch, so only the current line row range
					// or level index 2 keeps the grid writable.
					if (dgOrderLine.CurrentRowIndex >= 0 && dgOrderLine.CurrentRowIndex <= m_oOrderLine.DataSetCount || (ShowAtOrderLevel || cmbLevel.SelectedIndex == 2))
					{
						dgEach.ReadOnly = false;
					}
					else
					{
						dgEach.ReadOnly = true;
					}					
				}
				// Mono: bound once ReadOnly is set, as in DisplayPalletGrid.
				dgEach.DataSource = oDs.Tables["ContainerDetail"].DefaultView;
                // New rows need the last page, an order that is not external, and a writable grid.
                // Deletion is always off.
                if (!m_oEachDetail.IsLastPage || m_bExternalOrder || dgEach.ReadOnly)
					((DataView) dgEach.DataSource).AllowNew = false;
				else
					((DataView) dgEach.DataSource).AllowNew = true;
				((DataView) dgEach.DataSource).AllowDelete = false;
			}
			catch
			{
				throw;
			}
			finally
			{
				dgEach_Resize(null, null);
			}
		}
		
		/// <summary>
		/// Failed validation returns silently and leaves the current page in place. Otherwise the
		/// page is saved before the last page is fetched, so edits are stored before the data set
		/// is replaced.
		/// </summary>
		public void btnDtlEachLast_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oEachDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oEachDetail.Validate())
					return;
				m_oEachDetail.Save();
				m_oEachDetail.GetlastPage();
				DisplayEachGrid();
				DisableEnableBtns("Each", "Last");
			}
			catch (System.Web.Services.Protocols.SoapException se)
			{
				MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
			}
			catch(System.Net.WebException webEx)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , I18N.getString("lblDorraTix") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
		}

		/// <summary>
		/// Follows the same sequence for the next page: validate, save, fetch, redisplay, then
		/// update the buttons for "Next".
		/// </summary>
		private void btnDtlEachNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oEachDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oEachDetail.Validate())
					return;
				m_oEachDetail.Save();
				m_oEachDetail.GetNextPage();
				DisplayEachGrid();
				DisableEnableBtns("Each", "Next");
			}
			catch (System.Web.Services.Protocols.SoapException se)
			{
				MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
			}
			catch(System.Net.WebException webEx)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , I18N.getString("lblDorraTix") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
		}

		/// <summary>
		/// Follows the same validate and save sequence before moving back one page.
		/// </summary>
		private void btnDtlEachPrev_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oEachDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oEachDetail.Validate())
					return;
				// A DataSetCount of -1 is restored after Save, so GetPrevPage and DisplayEachGrid
				// see -1 whatever value Save leaves.
				if(m_oEachDetail.DataSetCount == -1)
				{
					m_oEachDetail.Save();
					m_oEachDetail.DataSetCount = -1;
				}
				else
					m_oEachDetail.Save();
				m_oEachDetail.GetPrevPage();
				DisplayEachGrid();
				DisableEnableBtns("Each", "Prev");
			}
			catch (System.Web.Services.Protocols.SoapException se)
			{
				MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
			}
			catch(System.Net.WebException webEx)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , I18N.getString("lblDorraTix") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
		}

		/// <summary>
		/// Validates and saves, then returns to page 1 and updates the buttons for "First".
		/// </summary>
		private void btnDtlEachFrst_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oEachDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oEachDetail.Validate())
					return;
				m_oEachDetail.Save();
				m_oEachDetail.GetFirstPage();
				DisplayEachGrid();
				DisableEnableBtns("Each", "First");
			}
			catch (System.Web.Services.Protocols.SoapException se)
			{
				MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
			}
			catch(System.Net.WebException webEx)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , I18N.getString("lblDorraTix") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
		}

		private void btnDtlCaseFrst_Click(object sender, System.EventArgs e)
		{
			// RemoveFocusFromGrid is called outside the try here, so an exception it raises is not
			// shown or logged by this handler.
			m_oCaseDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
			try
			{
				if(!m_oCaseDetail.Validate())
					return;
				m_oCaseDetail.Save();
				m_oCaseDetail.GetFirstPage();
				DisplayCaseGrid();
				DisableEnableBtns("Case", "First");
			}
			catch (System.Web.Services.Protocols.SoapException se)
			{
				MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
			}
			catch(System.Net.WebException webEx)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , I18N.getString("lblDorraTix") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
		}			
	
		/// <summary>
		/// Mirrors the each-level previous button, including the restore of a DataSetCount of -1.
		/// </summary>
		private void btnDtlCasePrv_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oCaseDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oCaseDetail.Validate())
					return;
				// If DataSetCount was -1 before Save, it is set back to -1, so GetPrevPage starts
				// from that value.
				if(m_oCaseDetail.DataSetCount == -1)
				{
					m_oCaseDetail.Save();
					m_oCaseDetail.DataSetCount = -1;
				}
				else
				m_oCaseDetail.Save();
				m_oCaseDetail.GetPrevPage();
				DisplayCaseGrid();
				DisableEnableBtns("Case", "Prev");
			}
			catch (System.Web.Services.Protocols.SoapException se)
			{
				MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
			}
			catch(System.Net.WebException webEx)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , I18N.getString("lblDorraTix") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
		}

		private void btnDtlCaseNxt_Click(object sender, System.EventArgs e)
		{
			// As in the case-first button, this call sits outside the try, so its failures skip
			// the handlers below.
			m_oCaseDetail.ViewController.RemoveFocusFromGrid(sender, "Button");
			try
			{
				if(!m_oCaseDetail.Validate())
					return;
				m_oCaseDetail.Save();
				m_oCaseDetail.GetNextPage();
				DisplayCaseGrid();
				DisableEnableBtns("Case", "Next");
			}
			catch (System.Web.Services.Protocols.SoapException se)
			{
				MessageBox.Show(se.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se);
			}
			catch(System.Net.WebException webEx)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webEx);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message , I18N.getString("lblDorraTix") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }

    }
}
