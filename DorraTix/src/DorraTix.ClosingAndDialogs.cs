/*
 * Handles the main form's closing, its menu and key events, and the switch of order lines when the
 * user picks another order. DorraTix_Closing asks about unsaved edits, then validates and saves
 * the order header and then the open order or container detail view. Any failure there sets
 * e.Cancel, so the form stays open. The settings menu runs that same closing handler on a fresh
 * CancelEventArgs and goes on only if nothing cancelled it. The handlers share the form's
 * m_oOrder, m_oOrderDetail, m_oContainerDtl and m_oOrderLine fields, and show and log web service
 * failures through the same message and ErrorLogger calls.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using DorraTix.DorraTixWebService;
namespace DorraTix
{
	/// <summary>
	/// Main form of the pallet builder.
	/// </summary>
	public partial class DorraTix : System.Windows.Forms.Form
	{
        #region Event Handling

        /// <summary>
        /// Form's clossing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DorraTix_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A SoapException or any other exception cancels the close, but a WebException does
            // not, so the form still closes when the web service cannot be reached.
            try
            {
                // Answering No returns at once, skipping every save, and the close goes ahead;
                // Cancel keeps the form open. Answering Yes, or having no changes detected, falls
                // through to the save steps below.
                if (CheckForChanges())
                {
                    DialogResult dlgSaveChanges = MessageBox.Show(I18N.getString("lblSaveChanges"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dlgSaveChanges == DialogResult.No)
                    {
                        return;
                    }
                    else if (dlgSaveChanges == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // The header is validated and saved before any detail; a failed validation cancels
                // the close and skips the detail saves.
                if (m_oOrder != null && m_oOrder.GetDataSet() != null)
                {
                    if (m_oOrder.Validate() == true)
                        m_oOrder.Save();
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Only one detail view is saved: the order detail when it exists, otherwise the
                // container detail.
                if (m_oOrderDetail != null)
                {
                    if (m_oOrderDetail.CheckDetailsForChanges(true))
                    {
                     
                        // A failed save cancels the close; the view's own SaveDetails(true) result
                        // decides this.
                        if (m_oOrderDetail.SaveDetails(true) == false)
                        {
                         
                            e.Cancel = true;
                        }

                    }

                    
                }
                else if (m_oContainerDtl != null)
                {
                    if (m_oContainerDtl.CheckDetailsForChanges(true))
                    {
                        if (m_oContainerDtl.SaveDetails(true) == false)
                        {
                            e.Cancel = true;
                        }
                    }
                }
                
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                // Shows the detail text carried by the SOAP fault rather than the exception
                // message.
                MessageBox.Show(exSoap.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exSoap);
                e.Cancel = true;
            }
            catch (System.Net.WebException exWeb)
            {
                // The message puts the service URL between two localized strings.
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exWeb);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
                e.Cancel = true;
            }
        }
        #endregion

        #region Public Methods

        #region Common functions

        /// <summary>
        /// Asks the web service for one page of ContainerDetailTO rows matching the filter XML in
        /// i_sWhereCondition, and returns true when the first returned table has at least one row.
        /// It returns false for a null DataSet or an empty table.
        /// </summary>
        public bool CheckSubDetails(long i_lId, string i_sWhereCondition)
        {
            DataSet ds = null;
            DorraTixWebService.ListRequest objListRequest = new ListRequest();
            objListRequest.m_sSelection = "ContainerDetailTO.*";
            objListRequest.m_sPageCount = "1";
            objListRequest.m_sFilterXml = i_sWhereCondition;
            ds = m_oDataController.GetData(objListRequest);

            if (ds != null && ds.Tables[0].Rows.Count != 0)
                return true;
            else
                return false;
        }

        #endregion

        #region ToolBar Button Actions

        /// <summary>
        /// Performs the undo action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuUndo_Click(object sender, System.EventArgs e)
        {
            // Builds a throwaway toolbar button with ImageIndex 9 and passes it with a null
            // sender, so the menu item runs the toolbar handler's action for that index.
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new System.Windows.Forms.ToolBarButton());
            arg.Button.ImageIndex = 9;
            toolBar1_ButtonClick(null, arg);
        }

        /// <summary>
        /// Performs the Import actions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuImportOrders_Click(object sender, System.EventArgs e)
        {
            // Same pattern as the undo item, but with ImageIndex 10.
            ToolBarButtonClickEventArgs arg = new ToolBarButtonClickEventArgs(new System.Windows.Forms.ToolBarButton());
            arg.Button.ImageIndex = 10;
            toolBar1_ButtonClick(null, arg);
        }

        #endregion

        #region Control Validation

        /// <summary>
        /// Allows the user to enter only the AlphaNumeric data
        /// </summary>
        /// <param name="e"></param>
        public bool  IsAlphaNumeric(string strToCheck)
        {
            Regex objAlphaNumericPattern = null;

            try
            {
                // The pattern matches any character that is not a space, letter or digit, so a
                // string passes only when it has no such character. For example, "AB 12" gives
                // true, "A-1" gives false, and "" gives true. A null string makes IsMatch throw
                // ArgumentNullException, which the catch rethrows unchanged.
                objAlphaNumericPattern = new Regex("[^ a-zA-Z0-9]");

                if (false == objAlphaNumericPattern.IsMatch(strToCheck))
                {
                   return true;
                }
                return false;
            }
            catch
            {
                throw;
            }
            finally
            {
                objAlphaNumericPattern = null;
            }

        }
        
		/// <summary>
		/// Backspace, arrows and Delete always pass; any other key is checked by the Keys value's
		/// enum name. For example, Keys.D5 becomes "D5" and passes, while Shift+A becomes "A,
		/// Shift", whose comma fails the check and the key is marked handled. The check goes
		/// through m_oOrderLine, so that field must be set whenever this handler can fire.
		/// </summary>
		private void AlpahNumericTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyData != Keys.Back && e.KeyData != Keys.Up && e.KeyData != Keys.Down&& 
                e.KeyData != Keys.Right && e.KeyData != Keys.Left && e.KeyData != Keys.Delete &&
                m_oOrderLine.ViewController.IsAlphaNumeric(((Enum)e.KeyData).ToString())== false)
			{
				e.Handled = true;
			}
		}
        /// <summary>
        /// This method handles the KeyPress event of the control and allows the user to use AlphaNumeric character
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled here stops the character from entering the box. Backspace (char 8)
			// is let through, and the regex already allows spaces.
			if (this.IsAlphaNumeric(e.KeyChar.ToString()) == false && e.KeyChar != Convert.ToChar(8))
			{
                e.Handled = true;
			}
		}
        /// <summary>
        /// This method handles the KeyPress event of the control and prevenrs the user from making any changes in it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisabledTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Swallows every character key. Delete and the arrow keys do not raise KeyPress, so
            // they are not blocked here.
            e.Handled = true;
        }
        #endregion

        #region All Containers dialog box

        /// <summary>
        /// Opens the all containers dialog and refreshes the current view
        /// </summary>
        private void mnuAllContainers_Click(object sender, System.EventArgs e)
        {
            ContainerView oContainerView;
            // The dialog is modal, and the view is refreshed only after it closes, so the main
            // form shows whatever the dialog changed.
            oContainerView = new ContainerView();
            oContainerView.StartPosition = FormStartPosition.CenterScreen;
            oContainerView.ShowDialog();
            oContainerView = null;
            RefreshCurrentView();
        }

        #endregion
    
		/// <summary>
		/// Displays the application details
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Opens the about dialog modally.
			AboutUs oAboutUsDialog = new AboutUs();
			oAboutUsDialog.ShowDialog();
		}
        /// <summary>
        /// Closes the form on the Escape key when it is shown modally
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DorraTix_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only a form shown with ShowDialog closes on Escape; Close raises the form's closing
            // events, including their save prompts.
            if (e.KeyCode == Keys.Escape && this.Modal == true)
                this.Close();

        }
        #region Process related code
        /// <summary>
        /// This method checks if another instance of the process is already running
        /// </summary>
        public static bool AppIsAlreadyRunning()
        {
            // Looks at other processes with the same name, skips this process by Id, and compares
            // full executable paths case-insensitively. The first match is brought to the
            // foreground and the method returns true; otherwise it returns false.
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                {
                    if (process.MainModule.FileName.ToLower().Equals(current.MainModule.FileName.ToLower()))
                    {
                        SetForegroundWindow(process.MainWindowHandle);
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion
 
        private void mnuitemRefresh_Click(object sender, System.EventArgs e)
        {
            RefreshCurrentView();
        }

		private void proc_Exited(object sender, System.EventArgs e)
		{
			// -1 marks that no validator process is currently tracked.
			m_iPalletValidatorProcessId = -1;
		}

        private void mnuPltBldrSettings_Click(object sender, System.EventArgs e)
        {

            try
            {
                //Close any open pages.
                System.ComponentModel.CancelEventArgs eClose = new CancelEventArgs();
                eClose.Cancel = false;
                this.DorraTix_Closing(this, eClose);
                if (eClose.Cancel == true)
                    return;

                if (m_oOrderDetail != null)
                {
                    //Firstly, reject changes made to the dataset
                    if (m_oOrderLine != null && m_oOrderLine.GetDataSet() != null)
                        m_oOrderLine.GetDataSet().RejectChanges();
                    // Discards edits still pending in the line, pallet, case and each datasets,
                    // for example after the user answered No, before the order detail window is
                    // closed.
                    if (m_oPalletDetail != null && m_oPalletDetail.GetDataSet() != null)
                        m_oPalletDetail.GetDataSet().RejectChanges();
                    if (m_oCaseDetail != null && m_oCaseDetail.GetDataSet() != null)
                        m_oCaseDetail.GetDataSet().RejectChanges();
                    if (m_oEachDetail != null && m_oEachDetail.GetDataSet() != null)
                        m_oEachDetail.GetDataSet().RejectChanges();

                    //Then, close the dialog.
                    m_oOrderDetail.Close();    
                }

                //Show the settings dialog.
                Settings objSettingsDialog = new Settings();
                // The dialog's m_lCurrentHostId is compared after it closes, and -1 is never
                // applied. For example, with host 3 active, a returned 5 sets m_lHostId to 5 and
                // reruns Form1_Load, while a returned 3 or -1 leaves the layout as it is.
                objSettingsDialog.ShowDialog();

                //Refresh the layout only if the HostId value has been changed.
                if (m_lHostId != objSettingsDialog.m_lCurrentHostId && objSettingsDialog.m_lCurrentHostId !=-1)
                {
                    m_lHostId = objSettingsDialog.m_lCurrentHostId;
                    this.Form1_Load(this, new System.EventArgs());
                }
            }
            catch (System.Web.Services.Protocols.SoapException exSoap)
            {
                MessageBox.Show(exSoap.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(exSoap);
            }
			catch (System.Net.WebException exWeb)
			{
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(exWeb);
			}
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
            
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            DisplayHelp();
        }
        #endregion
        private void dgOrders_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        #region Private methods

        private void ShowLinesForSelectedOrder()
        {
            try
            {

                // Acts only when the grid has a current row that is also selected.
                if (dgOrders.CurrentRowIndex >=0 && dgOrders.IsSelected(dgOrders.CurrentRowIndex) == true)
                {
                    // When the row index is within DataSetCount, the lines for that order are
                    // loaded. Otherwise, any open detail window is closed and focus returns to the
                    // orders grid.
                    if (dgOrders.CurrentRowIndex <= m_oOrder.DataSetCount)
                    {
                        if (m_oOrderDetail != null && (m_oOrderDetail.IsDisposed ==false))
                        {
                            // If the open detail already shows this order's Id, nothing is
                            // reloaded.
                            if (m_oOrderLine.OrderId == Convert.ToInt64(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["Id"]))
                            {
                                return;
                            }
                            if (m_oOrderDetail.CheckDetailsForChanges(true))
                            {
                                DialogResult dlgSaveChanges = MessageBox.Show(I18N.getString("lblSaveChanges"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                if (dlgSaveChanges == DialogResult.Yes)
                                {
                                    // The four sections are validated in this order, and && stops
                                    // at the first failure, which returns and keeps the current
                                    // detail. Only when all pass is GetLastPageAfterSave run for
                                    // each. Answering No skips this, and the edits are left behind
                                    // when a new OrderLine replaces the old one.
                                    if (this.ValidateData("OrderLine") && this.ValidateData("PalletDetail")
                                        && this.ValidateData("CaseDetail") && this.ValidateData("EachDetail")) 
                                    {
                                        GetLastPageAfterSave("OrderLine");
                                        GetLastPageAfterSave("PalletDetail");
                                        GetLastPageAfterSave("CaseDetail");
                                        GetLastPageAfterSave("EachDetail");
                                    }
                                    else 
                                        return;
                                }
                                else if (dlgSaveChanges == DialogResult.Cancel) 
                                    return;
                            }
                        }

                       

                        m_oOrderLine = new OrderLine();
                        // Reads the Id from the RFIDOrderHeader row at the grid's current row
                        // index, so it relies on grid rows lining up with table rows.
                        m_oOrderLine.OrderId = Convert.ToInt64(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["Id"]);
                        DisplayOrderLineGrid();
                        
                    }
                    else
                    {
                        if (m_oOrderDetail != null)
                        {
                            m_oOrderDetail.Close();
                            m_oOrderDetail = null;
                            dgOrders.Focus();
                        }
                        return;
                    }
                }

            }
            catch (System.Exception )
            {
                // Rethrows so the caller's handlers show and log the error.
                throw;
            }
        }
        /// <summary>
        /// Returns true when paging may go on. No disposes the detail window and clears the field,
        /// Cancel returns false, Yes returns the result of SaveDetails(true), and no detail window
        /// or no changes returns true.
        /// </summary>
        private bool CheckDetailsForChangesForPagination()
        {
            if (m_oOrderDetail != null)
            {
                if (m_oOrderDetail.CheckDetailsForChanges(true))
                {
                    DialogResult dlgSaveChanges = MessageBox.Show(I18N.getString("lblSaveChanges"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dlgSaveChanges == DialogResult.No)
                    {
                        m_oOrderDetail.Dispose();
                        m_oOrderDetail = null;
                        m_oOrderDetail = null;
                        
                        return true;
                    }
                    else if (dlgSaveChanges == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else if (dlgSaveChanges == DialogResult.Yes)
                    {
                        if (m_oOrderDetail.SaveDetails(true))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }

                }
            }
            return true;
        }
        #endregion

        #region Callbacks

         /// <summary>
         /// Matches any parameterless method that returns nothing.
         /// </summary>
         public delegate void GridDisplayMethod();

        #endregion

     
    }
}
