namespace DorraTix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Net;
    using System.Security;
    using System.Text.RegularExpressions;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;

    using global::DorraTix.DorraTixWebService;

    /// <summary>
    /// Main form
    /// </summary>
    public partial class DorraTix : Form
    {
        #region Public Methods

        /// <summary>
        /// Delete the order on the order screen.Called when delete menu item is clicked in the menu context
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void menuDelOrder_Click(object sender, EventArgs e)
        {
            try
            {
                bool backendFlag = false;
                if (this.m_oContainerDtl != null)
                {
                    return;
                }

                if (dgOrders.CurrentRowIndex >= 0)
                {
                    dgOrders.CurrentRowIndex = dgOrders.CurrentRowIndex;
                }

                bool bDelete = false;
                long lOrderId;
                ArrayList delOrderIds = new ArrayList();
                ArrayList delOrderRows = new ArrayList();
                DataView dv = (DataView)dgOrders.DataSource;
                // Walks the underlying table's rows by index, which assumes the DataView row order
                // matches the table row order so that IsSelected(i) refers to the same row.
                for (int i = 0; i < dv.Table.Rows.Count; i++)
                {
                    if (dgOrders.IsSelected(i))
                    {
                        // Rows with an Id already exist in the store; rows without one were only
                        // added in the grid and can be removed locally without a service call.
                        if (!dv.Table.Rows[i].IsNull("Id"))
                        {
                            if (dv.Table.Rows[i]["FromBackend"] != DBNull.Value)
                            {
                                // Only orders that did not come from the backend and have
                                // OrderStatus 5 are queued for deletion; any other selected saved
                                // order only raises the backend warning shown later.
                                if (!Convert.ToBoolean(dv.Table.Rows[i]["FromBackend"]) && Convert.ToInt32(dv.Table.Rows[i]["OrderStatus"]) == OrdStatus.Created)
                                {
                                    delOrderIds.Add(dv.Table.Rows[i]["Id"]);
                                }
                                else
                                {
                                    backendFlag = true;
                                }
                            }
                        }
                        else
                        {
                            // Stores the table index of an unsaved row; these indexes stay in
                            // ascending order because the loop runs upward.
                            delOrderRows.Add(i);
                            bDelete = true;
                        }
                    }
                    else
                    {
                        // Each unselected row must pass validation before anything is deleted, so
                        // one invalid row ends the whole delete with nothing removed.
                        if (this.m_oOrder.Validate(dv.Table.Rows[i]))
                        {
                            continue;
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                if (delOrderRows.Count > 0 || delOrderIds.Count > 0)
                {
                    // A failed duplicate order number check stops the delete before the
                    // confirmation prompt, so nothing is removed.
                    if (!m_oOrder.CheckDuplicateOrderNum(this.m_oOrder.m_sParamNames, this.m_oOrder.m_sParamValues))
                    {
                        return;
                    }

                    // The user is asked only when something is queued, and a No ends the delete
                    // with nothing removed.
                    DialogResult dr = MessageBox.Show(I18N.getString("lblDeleteOrders"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // The view has to allow deletes before the row deletes below.
                dv.AllowDelete = true;
                if (delOrderRows.Count > 0)
                {
                    // Counts rows removed so far so each stored index can be shifted down by that
                    // many. For example, stored indexes 2 and 5 become 2 and then 4, because
                    // deleting an added row removes it from the table and moves the later rows up.
                    int i = 0;
                    foreach (object oRow in delOrderRows)
                    {
                        int iRow = Convert.ToInt32(oRow);
                        iRow = iRow - i;
                        dv.Table.Rows[iRow].Delete();
                        i = i + 1;
                    }
                }

                if (delOrderIds.Count > 0)
                {
                    foreach (object oRow in delOrderIds)
                    {
                        DataRow[] rows;
                        lOrderId = Convert.ToInt64(oRow);
                        rows = dv.Table.Select("Id = " + lOrderId.ToString());
                        // Find searches on the sort key, so the view is sorted by Id before the
                        // saved row is looked up.
                        dv.Sort = "Id";
                        int lRow = dv.Find(lOrderId);
                        dv.Delete(dv.Find(lOrderId));
                        rows = null;
                    }
                }

                if (bDelete || delOrderIds.Count > 0)
                {
                    bDelete = false;
                    // SQL fragments passed to the service together with the ids to delete; the
                    // first two are left open after "OrderId = ", so the service is expected to
                    // complete them.
                    String[] sSetValues = { "Delete From ContainerDetail where (ContainerDetail.OrderId = ", "Delete From RFIDOrderLine where (RFIDOrderLine.OrderId = ", "Select * from RFIDOrderHeader where 0=1" };
                    bDelete = false;
                    // With no pending changes the service is never called, and only the backend
                    // warning can appear.
                    if (m_oOrder.GetDataSet().HasChanges())
                    {
                        // When an added order is pending, its order number is kept so the grid can
                        // be reloaded onto that order after the save.
                        if (this.m_oOrder.GetDataSet().HasChanges(DataRowState.Added))
                        {
                            m_oOrder.FindValue = this.m_oOrder.GetDataSet().GetChanges(DataRowState.Added).Tables[0].Rows[0]["OrderNumber"].ToString();
                        }

                        long[] deleteIdArray = new long[delOrderIds.Count];
                        for (int i = 0; i < delOrderIds.Count; i++)
                        {
                            deleteIdArray[i] = Convert.ToInt64(delOrderIds[i]);
                        }

                        // Sends the pending changes and the ids whose child rows are deleted in
                        // the same service call. AcceptChanges runs only after this returns, so a
                        // service exception leaves the changes pending.
                        this.m_oOrder.DataController.DeleteChildRowsAndUpdate(this.m_oOrder.GetDataSet().GetChanges(), deleteIdArray, sSetValues);
                        this.m_oOrder.GetDataSet().AcceptChanges();
                        if (backendFlag)
                        {
                            MessageBox.Show(I18N.getString("lblBackendRecs"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // FindValue is null unless an added order was pending, in which case the
                        // grid reloads onto that order; otherwise the next page is fetched in
                        // "Delete" mode.
                        if (this.m_oOrder.FindValue != null)
                        {
                            FindOrder(this.m_oOrder.FindValue);
                        }
                        else
                        {
                            this.m_oOrder.Action = "Delete";
                            this.m_oOrder.IsLastPage = false;
                            this.m_oOrder.GetNextPage();
                            DisplayOrderGrid();
                            this.DisableEnableButtons("Next", m_oOrder.GetDataSet());
                        }
                    }
                    else
                    {
                        if (backendFlag)
                        {
                            MessageBox.Show(I18N.getString("lblBackendRecs"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        return;
                    }
                }

                // The open order detail is closed after the delete because it may show an order
                // that no longer exists.
                if (this.m_oOrderDetail != null)
                {
                    this.m_oOrderDetail.Close();
                    this.m_oOrderDetail = null;
                }
            }
            catch (SoapException exp)
            {
                // A SOAP fault carries the service's own message in its Detail element, so that
                // text is shown instead of the exception message.
                MessageBox.Show(exp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            catch (WebException webex)
            {
                // A WebException means the service could not be reached, so the message includes
                // the configured service URL.
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            finally
            {
                // The parameters filled in for the duplicate check are cleared on every exit path,
                // including early returns and exceptions.
                this.m_oOrder.m_sParamNames = null;
                this.m_oOrder.m_sParamValues = null;
            }
        }
        
        /// <summary>
        /// Hides order grid
        /// </summary>
        public void HideOrderGrid()
        {
            this.pnlOrderPaging.Hide();
            this.dgOrders.Hide();
            this.splitter1.Hide();
            this.pnlDetails.Hide();
        }

        /// <summary>
        /// Creates the container details form inside the main panel
        /// </summary>
        public void ShowContainerDetails()
        {
            // Creates the container details form as an MDI child placed inside the main panel. No
            // reference is kept here, so m_oContainerDtl is not set by this method.
            ContainerDetails cForm = new ContainerDetails();
            // A child form placed in a panel: .NET drops the MDI parent when the form is re-parented,
            // Mono refuses it, so the form is only made a non-top-level control.
            cForm.TopLevel = false;
            cForm.Parent = this.pnlMain;
        }

        /// <summary>
        /// Sets tool bar buttons when the grid gets focus
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void dgOrders_Enter(object sender, EventArgs e)
        {
            // The selection color is restored from the grid's own color when focus returns; Leave
            // sets it to dark gray.
            if (dgOrders.TableStyles.Count > 0)
            {
                dgOrders.TableStyles[0].SelectionBackColor = dgOrders.SelectionBackColor; 
            }

            // Host type 10 turns off the order line toolbar button and menu item and turns on Sync
            // with Host; every other host type does the reverse.
            if (this.m_oOrder.m_iHostType == HostType.FullyHostDriven)
            {
                toolBar1.Buttons[8].Enabled = false;
                mnuActions.MenuItems[1].Enabled = false;
                toolBar1.Buttons[14].Enabled = true;
                mnuActions.MenuItems[5].Enabled = true; // Sync with Host
            }
            else
            {
                toolBar1.Buttons[8].Enabled = true;
                mnuActions.MenuItems[1].Enabled = true;
                toolBar1.Buttons[14].Enabled = false;
                mnuActions.MenuItems[5].Enabled = false; // Sync with Host
            }

            // Pallet actions are turned off while the order grid has focus.
            this.PalletButtons(false);
        }

        /// <summary>
        /// Toolbar button 12 and Actions menu item 4 are enabled or disabled together.
        /// </summary>
        public void PalletButtons(bool i_bStatus)
        {
            this.toolBar1.Buttons[12].Enabled = i_bStatus;
            this.mnuActions.MenuItems[4].Enabled = i_bStatus;
        }

        /// <summary>
        /// Uses the same button 12 and menu item 4 as PalletButtons.
        /// </summary>
        public void CaseButtons(bool i_bStatus)
        {
            this.toolBar1.Buttons[12].Enabled = i_bStatus;
            this.mnuActions.MenuItems[4].Enabled = i_bStatus;
        }

        /// <summary>
        /// Uses the same button 12 and menu item 4 as PalletButtons.
        /// </summary>
        public void EachButtons(bool i_bStatus)
        {
            this.toolBar1.Buttons[12].Enabled = i_bStatus;
            this.mnuActions.MenuItems[4].Enabled = i_bStatus;
        }

        /// <summary>
        /// With host type 10 the order line button and menu stay disabled even when true is passed.
        /// </summary>
        public void OrderLineButtons(bool i_bStatus)
        {
            this.toolBar1.Buttons[8].Enabled = i_bStatus;
            this.mnuActions.MenuItems[1].Enabled = i_bStatus;
            if (this.m_oOrder.m_iHostType == HostType.FullyHostDriven)
            {
                this.toolBar1.Buttons[8].Enabled = false;
                this.mnuActions.MenuItems[1].Enabled = false;
            }
        }

        /// <summary>
        /// Make tool bar buttons unavailable when the grid lost control.
        /// Wm app.refer enter and leave event to know.  
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void dgOrders_Leave(object sender, EventArgs e)
        {
            // This assumes the grid has at least one table style; Enter checks the count first,
            // but this handler does not.
            dgOrders.TableStyles[0].SelectionBackColor = Color.DarkGray;
            this.toolBar1.Buttons[8].Enabled = false;
            this.toolBar1.Buttons[14].Enabled = false; // Sync with Host
            this.mnuActions.MenuItems[1].Enabled = false;
            this.mnuActions.MenuItems[5].Enabled = false; // Sync with Host
        }

        /// <summary>
        /// Property to access pallet id
        /// </summary>
        public long PalletId
        {
            get
            {
                return m_lPalletId;
            }

            set
            {
                m_lPalletId = value;
            }
        }

        /// <summary>
        /// Property to access case id
        /// </summary>
        public long CaseId
        {
            get
            {
                return m_lCaseId;
            }

            set
            {
                m_lCaseId = value;
            }
        }

        /// <summary>
        /// Property to access Orderline id
        /// </summary>
        public long OrderlineId
        {
            get
            {
                return m_lOrderLineId;
            }

            set
            {
                m_lOrderLineId = value;
            }
        }

        /// <summary>
        /// Property to access order id
        /// </summary>
        public long OrderId
        {
            get
            {
                return m_lOrderId;
            }

            set
            {
                m_lOrderId = value;
            }
        }

        /// <summary>
        /// Property to access pack size
        /// </summary>
        public int PackSize
        {
            get
            {
                return m_iPackSize;
            }

            set
            {
                m_iPackSize = value;
            }
        }

        /// <summary>
        /// Property to hold boolean value of whether pallet level or not
        /// </summary>
        public bool PalletLevel
        {
            get
            {
                return m_bPalletLeve;
            }

            set
            {
                m_bPalletLeve = value;
            }
        }

        /// <summary>
        /// Property to know with which id to refresh the grid when delete is called
        /// </summary>
        public long ParentId
        {
            get
            {
                return m_lParentId;
            }

            set
            {
                m_lParentId = value;
            }
        }

        public PalletDetail PalletObject
        {
            get
            {
                return m_oPalletDetail;
            }

            set
            {
                m_oPalletDetail = value;
            }
        }

        public EachDetail EachObject
        {
            get
            {
                return m_oEachDetail;
            }

            set
            {
                m_oEachDetail = value;
            }
        }

        public CaseDetail CaseObject
        {
            get
            {
                return m_oCaseDetail;
            }

            set
            {
                m_oCaseDetail = value;
            }
        }

        /// <summary>
        /// Warns that records are deleted through the toolbar when Delete is pressed on a selected row.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">KeyEventArgs</param>
        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete on a selected row is consumed here so that records are removed only through
            // the toolbar path and its checks.
            if ((e.KeyCode == Keys.Delete) && this.dgOrders.IsSelected(this.dgOrders.CurrentRowIndex))
            {
                MessageBox.Show("Use The Toolbar to Delete Records");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Method to check of passed in string is int using Reg Exp
        /// </summary>
        /// <param name="i_sNumber">string input value to be checked</param>
        /// <returns>bool - represents whether value is int or not</returns>
        public bool IsNaturalNumber(string i_sNumber)
        {
            Regex r = null;
            try
            {
                // Matches any character that is not a digit, so the result is true only when the
                // string is made entirely of digits. An empty string has no match and returns
                // true. For example, "12a" returns false.
                r = new Regex("[^0-9]");
                return !r.IsMatch(i_sNumber);
            }
            catch
            {
                // Any exception from the regex, such as a null input, gives false instead of being
                // thrown.
                return false;
            }
            finally
            {
                r = null;
            }
        }

        /// <summary>
        /// Event fires when delete menu item is clicked.Passes control to
        /// detail menu
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void menuDelOrdrLn_Click(object sender, EventArgs e)
        {
            try
            {
                // Both branches delete order lines through the order detail, whether or not
                // container details are open.
                if (this.m_oContainerDtl != null)
                {
                    this.m_oOrderDetail.DeleteOrderLines();
                }
                else
                {
                    this.m_oOrderDetail.DeleteOrderLines();
                }
            }
            catch (SoapException exp)
            {
                MessageBox.Show(exp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            catch (WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
        }

        /// <summary>
        /// Event fires when delete menu item is clicked.Passes control to
        /// detail menu
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void menuDelPltDtl_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is deleted while container details are open.
                if (this.m_oContainerDtl != null)
                {
                }
                else
                {
                    this.m_oOrderDetail.DeletePallet();
                }
            }
            catch (SoapException exp)
            {
                MessageBox.Show(exp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            catch (WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
        }

        /// <summary>
        /// Event fires when delete menu item is clicked.Passes control to
        /// detail menu
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void menuDelCsDtl_Click(object sender, EventArgs e)
        {
            try
            {
                // When container details are open they handle the case delete; otherwise the order
                // detail does.
                if (this.m_oContainerDtl != null)
                {
                    this.m_oContainerDtl.DeleteCase();
                }
                else
                {
                    this.m_oOrderDetail.DeleteCase();
                }
            }
            catch (SoapException exp)
            {
                MessageBox.Show(exp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            catch (WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
        }

        /// <summary>
        /// Event fires when delete menu item is clicked.Passes control to
        /// detail menu
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void menuDelEcDtl_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.m_oContainerDtl != null)
                {
                    this.m_oContainerDtl.DeleteEach();
                }
                else
                {
                    this.m_oOrderDetail.DeleteEach();
                }
            }
            catch (SoapException exp)
            {
                MessageBox.Show(exp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            catch (WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
        }

        /// <summary>
        /// Event fires when Save menu is clicked. Last page
        /// of the order is shown where all validations are done
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuSaveOrder_Click(object sender, EventArgs e)
        {
            // Focus is moved off the grid to the toolbar first, so the grid ends any edit in
            // progress before validation runs.
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                // Saving goes ahead only when the data validates.
                if (this.ValidateData("Order"))
                {
                    this.GetLastPageAfterSave("Order");
                }
                else
                {
                    return;
                }
            }
            catch
            {
                throw;
            }
        }

        public void HideDetailContxtMnus()
        {
        }

        /// <summary>
        /// Event fires when Save menu is clicked. Last page
        /// of the order is shown where all validations are done
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuSaveOrderLine_Click(object sender, EventArgs e)
        {
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                if (this.ValidateData("OrderLine"))
                {
                    this.GetLastPageAfterSave("OrderLine");
                }
                else
                {
                    return;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when Save menu is clicked. Last page
        /// of the screen is shown where all validations are done
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuSavePallet_Click(object sender, EventArgs e)
        {
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                if (this.ValidateData("PalletDetail"))
                {
                    this.GetLastPageAfterSave("PalletDetail");
                }
                else
                {
                    return;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when Save menu is clicked. Last page
        /// of the screen is shown where all validations are done
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuSaveCase_Click(object sender, EventArgs e)
        {
             this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                if (this.ValidateData("CaseDetail"))
                {
                    this.GetLastPageAfterSave("CaseDetail");
                }
                else
                {
                    return;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when Save menu is clicked. Last page
        /// of the screen is shown where all validations are done
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuSaveEach_Click(object sender, EventArgs e)
        {
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                if (this.ValidateData("EachDetail"))
                {
                    this.GetLastPageAfterSave("EachDetail");
                }
                else
                {
                    return;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when New menu is clicked. Order
        /// screen is made possible for data entry
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuNewOrder_Click(object sender, EventArgs e)
        {
            // A new order cannot be started while container details are open.
            if (this.m_oContainerDtl != null)
            {
                return;
            }
            
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                if (this.m_oOrder != null)
                {
                    // The current orders are validated and saved before the last page is loaded
                    // and the grid shows the new entry row.
                    if (this.ValidateData("Order"))
                    {
                        this.m_oOrder.Save();
                    }
                    else
                    {
                        return;
                    }

                    this.m_oOrder.IsLastPage = false;
                    this.m_oOrder.GetlastPage();
                    this.DisplayOrderGrid();
                    this.DisableEnableButtons("Last", this.m_oOrder.GetDataSet());
                    if (this.m_oOrderDetail != null)
                    {
                        this.m_oOrderDetail.Close();
                    }

                    // Moves the cursor to row DataSetCount + 1, which is the grid's new entry row
                    // only if DataSetCount is the last index of the loaded page.
                    this.dgOrders.CurrentCell = new DataGridCell(this.m_oOrder.DataSetCount + 1, 0);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when new menu item is clicked.Passes control to other
        /// detail screen where the new menu is processed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuNewOrderLine_Click(object sender, EventArgs e)
        {
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                if (this.m_oOrderDetail != null)
                {
                    this.m_oOrderDetail.NewOrderLine();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when new menu item is clicked.Passes control to other
        /// detail screen where the new menu is processed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuNewPallet_Click(object sender, EventArgs e)
        {
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                if (this.m_oOrderDetail != null)
                {
                    this.m_oOrderDetail.NewPallet();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when new menu item is clicked.Passes control to other
        /// detail screen where the new menu is processed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuNewCase_Click(object sender, EventArgs e)
        {
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                // When no order detail is open, the container details handle the request; if that
                // is also null, this throws a NullReferenceException.
                if (this.m_oOrderDetail != null)
                {
                    this.m_oOrderDetail.NewCase();
                }
                else
                {
                    this.m_oContainerDtl.NewCase();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when new menu item is clicked.Passes control to other
        /// detail screen where the new menu is processed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuNewEach_Click(object sender, EventArgs e)
        {
            this.RemoveFocusFromGrid(this.toolBar1, "ToolBar");
            try
            {
                if (this.m_oOrderDetail != null)
                {
                    this.m_oOrderDetail.NewEach();
                }
                else
                {
                    this.m_oContainerDtl.NewEach();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Event fires when mouse up happens on the grid. Shows the next page
        /// i.e shows the lines for the cortesponding order
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">MouseEventArgs</param>
        private void dgOrders_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    DataGrid.HitTestInfo hInfo;
                    hInfo = this.dgOrders.HitTest(e.X, e.Y);
                    // Only a click on a row header opens the lines for the selected order; clicks
                    // on cells do nothing here.
                    if (hInfo.Type != DataGrid.HitTestType.RowHeader)
                    {
                        return;
                    }

                    this.ShowLinesForSelectedOrder();
                }
            }
            catch (SoapException exp)
            {
                MessageBox.Show(exp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            catch (WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
        }

        /// <summary>
        /// Called from child forms to enable or disable the validate button
        /// </summary>
        public void EnblDisblValdtBtn(bool i_bValue)
        {
            this.toolBar1.Buttons[12].Enabled = i_bValue;
        }

        /// <summary>
        /// This methos will return all records of order with sync key m_sOrder given as input.
        /// </summary>
        /// <param name="i_sSyncKey">Sync key of unsaved order</param>
        /// <returns>Dataset of all orders with same sync key</returns>
        public DataSet GetUnsavedSelectedOrdr(string i_sSyncKey)
        {
            try
            {
                DorraTixWebService.ListRequest oRequest;
                oRequest = new ListRequest();
                oRequest.m_sSelection = "RFIDOrderHeaderTO.Id";
                // The sync key is XML-escaped before it is put in the filter, so characters such
                // as < or & cannot break the filter.
                oRequest.m_sFilterXml = "<c><n>RFIDOrderHeaderTO.ExternalOrderKey</n><op>eq</op><v>" + SecurityElement.Escape(i_sSyncKey) + "</v></c>";
                return m_oDataController.GetData(oRequest);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method will get all order line record with given ordernumber and order id.
        /// </summary>
        /// <param name="i_sOrdrLineNum">Order line number for unsaved record.</param>
        /// <param name="i_lOrderid">Order id for unsaved record.</param>
        /// <returns>Dataset of all order lines with same order number</returns>
        public DataSet GetUnsavedSelectedOrdrLn(string i_sOrdrLineNum, long i_lOrderid)
        {
            try
            {
                DorraTixWebService.ListRequest oRequest;
                oRequest = new ListRequest();
                oRequest.m_sSelection = "RFIDOrderLineTO.Id,RFIDOrderLineTO.OrderID";
                // The line number is escaped, but the order id is a long and needs no escaping.
                oRequest.m_sFilterXml = "<l><op>and</op><c><n>RFIDOrderLineTO.OrderLineNumber</n><op>eq</op><v>" + SecurityElement.Escape(i_sOrdrLineNum) + "</v></c><c><n>RFIDOrderLineTO.OrderID</n><op>eq</op><v>" + i_lOrderid + "</v></c></l>";
                return m_oDataController.GetData(oRequest);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method will get all container detail records with given container id.
        /// </summary>
        /// <param name="i_sContainerId">Container id for unsaved record.</param>
        /// <returns>Dataset of all container detail with same container id</returns>
        public DataSet GetUnsavedSelectedCntnr(string i_sContainerId)
        {
            try
            {
                DorraTixWebService.ListRequest oRequest;
                oRequest = new ListRequest();
                oRequest.m_sSelection = "ContainerDetailTO.Id,ContainerDetailTO.OrderLineID,ContainerDetailTO.OrderID";
                oRequest.m_sFilterXml = "<c><n>ContainerDetailTO.ContainerID</n><op>eq</op><v>" + SecurityElement.Escape(i_sContainerId) + "</v></c>";
                return m_oDataController.GetData(oRequest);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns whether scroll bar in datagrid is visible or not
        /// </summary>
        /// <param name="aControl">Datagrid</param>
        /// <returns>bool-represents vertical scroll bar visisbility</returns>
        private bool IsScrollBarVisible(Control aControl)
        {
            foreach (Control c in aControl.Controls)
            {
                // Looks for the grid's vertical scroll bar among its child controls and returns
                // its Visible flag; returns false when there is none.
                if (c.GetType().Equals(typeof(VScrollBar)))
                { 
                return c.Visible;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Event fires when the New menu item on the context menu
        /// is clicked.Processes the new detail screen
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuItemNew_Click(object sender, EventArgs e)
        {
            // Builds a synthetic toolbar click whose ImageIndex selects the action in
            // toolBar1_ButtonClick, so the menu item runs the same code as the toolbar button. The
            // other context and main menu handlers use indexes 1 through 7 the same way.
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new ToolBarButton());
            arg.Button.ImageIndex = 0;
            this.toolBar1_ButtonClick(null, arg);
        }

        /// <summary>
        /// Event fires when the Save menu item on the context menu
        /// is clicked.Processes the Last page
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuItemSave_Click(object sender, EventArgs e)
        {
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new ToolBarButton());
            arg.Button.ImageIndex = 1;
            this.toolBar1_ButtonClick(null, arg);
        }

        /// <summary>
        /// Event fires when the Dedelete menu item on the context menu
        /// is clicked.Delete the pallet,case etc
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void mnuItemDel_Click(object sender, EventArgs e)
        {
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new ToolBarButton());
            arg.Button.ImageIndex = 2;
            this.toolBar1_ButtonClick(null, arg);
        }

        /// <summary>
        /// Explodes the order.
        /// </summary>
        /// <param name="sender">The object that raised this event.</param>
        /// <param name="e">The EventArgs for this event.</param>
        private void MainMnuExplode_Click(object sender, EventArgs e)
        {
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new ToolBarButton());
            arg.Button.ImageIndex = 3;
            this.toolBar1_ButtonClick(null, arg);
        }

        private void MainMnuComsn_Click(object sender, EventArgs e)
        {
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new ToolBarButton());
            arg.Button.ImageIndex = 4;
            this.toolBar1_ButtonClick(null, arg);
        }

        private void MainMnuPrint_Click(object sender, EventArgs e)
        {
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new ToolBarButton());
            arg.Button.ImageIndex = 5;
            this.toolBar1_ButtonClick(null, arg);
        }

        private void MainMnuValidate_Click(object sender, EventArgs e)
        {
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new ToolBarButton());
            arg.Button.ImageIndex = 6;
            this.toolBar1_ButtonClick(null, arg);
        }
        private void MainMnuSyncBck_Click(object sender, EventArgs e)
        {
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new ToolBarButton());
            arg.Button.ImageIndex = 7;
            this.toolBar1_ButtonClick(null, arg);
        }

        /// <summary>
        /// Finds the order based on the order number passed in as parameter
        /// </summary>
        /// <param name="i_sOrderNubmer">string Order number</param>
        private void FindOrder(string i_sOrderNubmer)
        {
            try
            {
                if (this.m_oOrder != null)
                {
                    // An empty text box reloads the grid without a find filter.
                    if (i_sOrderNubmer != "")
                    {
                        this.m_oOrder.FindField = "RFIDOrderHeaderTO.OrderNumber";
                        this.m_oOrder.FindValue = i_sOrderNubmer;
                        this.InitializeOrderGrid();
                        DisplayOrderGrid();
                        this.DisableEnableButtons("Next", m_oOrder.GetDataSet());
                    }
                    else
                    {
                        this.InitializeOrderGrid();
                        DisplayOrderGrid();
                    }
                }
            }
            catch (SoapException)
            {
                throw;
            }
            finally
            {
                // The find field and value are cleared even when a load fails, so later pages are
                // not filtered by a stale search.
                this.m_oOrder.FindField = null;
                this.m_oOrder.FindValue = null;
            }
        }

        /// <summary>
        /// Event fires when the Order is Found in the Text Box
        /// and the Find Button is Clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnFindOrdr_Click(object sender, EventArgs e)
        {
            try
            {
                this.FindOrder(this.txtFindOrdr.Text);
            }
            catch (SoapException exp)
            {
                MessageBox.Show(exp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            catch (WebException webex)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webex);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exp);
            }
            finally
            {
                this.m_oOrder.FindField = null;
                this.m_oOrder.FindValue = null;
            }
        }

        private void mnuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        public bool CheckForChanges()
        {
            if (this.m_oOrder != null)
            {
                 // Focus is taken off the grid first so a row still being edited is committed and
                 // counted as a change.
                 this.RemoveFocusFromGrid(null, "ToolBar");
                 if (this.m_oOrder.GetDataSet() != null)
                 {
                    if (this.m_oOrder.GetDataSet().HasChanges())
                    {
                        return true;
                    }
                 }
                 else
                 {
                     // A null order dataset returns false at once, without checking the detail
                     // screens.
                     return false;
                 }
            }

            // Only one detail screen is checked, the order detail when it exists, otherwise the
            // container details.
            if (this.m_oOrderDetail != null)
            {
                if (this.m_oOrderDetail.CheckDetailsForChanges(true))
                {
                    return true;
                }
            }
            else if (this.m_oContainerDtl != null)
            {
                if (this.m_oContainerDtl.CheckDetailsForChanges(true))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
