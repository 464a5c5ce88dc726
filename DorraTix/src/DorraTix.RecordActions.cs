/*
 * Record actions for the order grids on the main form: undo, save, delete, new, refresh, order
 * import, pallet validation and commissioning. Save, Delete and New route each request by the
 * grid's Name to the matching menu click handler, and GetDisplayMethod maps the same names to a
 * display delegate. Commission and ValidatePallets read the first selected row, check its row
 * state and status, and then call CheckAndSaveDetails so pending edits are stored before the data
 * controller or a dialog acts on the collected ids. The methods share the fields m_oOrder,
 * m_oOrderDetail, m_oContainerDtl and m_oDataController and the RFIDOrder flag. Most public
 * actions catch SOAP, web and general exceptions, show a message box and log them, so their
 * callers see no exception.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;using System.Data;
using System.Diagnostics;
using System.Configuration;

using System.Resources;

namespace DorraTix
{
	public partial class DorraTix : System.Windows.Forms.Form
	{
        #region Public Functions

		/// <summary>
		/// Moves focus off the grid, then calls RejectChanges on the whole DataSet behind oBT.
		/// Every table returns to its last accepted state: added rows are dropped, modified rows
		/// get their original values back and deleted rows reappear.
		/// </summary>
		public void  Undo(DataGrid i_oDg, BaseType oBT)
		{
			try
			{
				RemoveFocusFromGrid(null,"ToolBar");
				oBT.GetDataSet().RejectChanges();

			}	
			catch(System.Web.Services.Protocols.SoapException SoapExcptn)
			{
				// For a SOAP fault, the text of the fault's Detail node from the server is shown
				// instead of the generic exception message.
				MessageBox.Show(SoapExcptn.Detail.InnerText,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(SoapExcptn);
			}
			catch(System.Net.WebException WebExcptn)
			{
				// A WebException means the service could not be reached, so the message is built
				// from two resource strings placed around the data controller's Url.
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " +  m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(WebExcptn);
			}
			catch(System.Exception Excptn)
			{
				MessageBox.Show(Excptn.Message,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(Excptn);
			}
		}

		/// <summary>
		/// Imports orders for the host in m_lHostId through the data controller. A host id of -1 is
		/// treated like an import that returned false, and both cases show the same "no orders
		/// imported" message. On success the order grid is rebuilt and redisplayed. The cursor is
		/// reset in every branch and again in finally, so it never stays as a wait cursor.
		/// </summary>
		public void GetOrdersFromBcknd()
		{			
			try
			{
				bool blnReturn =false;				

				if(m_lHostId != -1)
				{
					Cursor = Cursors.WaitCursor;
					// ImportOrders returns true only when orders were imported, and only that
					// result leads to InitializeOrderGrid and DisplayOrderGrid.
					blnReturn = m_oDataController.ImportOrders(m_lHostId);
					if(blnReturn == true)
					{
						Cursor = Cursors.Default;
						MessageBox.Show(I18N.getString("lblOrdersImported"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						InitializeOrderGrid();
						DisplayOrderGrid();
					}
					else
					{
						Cursor = Cursors.Default;
						MessageBox.Show(I18N.getString("lblNoOrdersImported"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				else
				{
					Cursor = Cursors.Default;
					MessageBox.Show(I18N.getString("lblNoOrdersImported"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}				
			}
		
			catch(System.Web.Services.Protocols.SoapException SoapExcptn)
			{
				MessageBox.Show(SoapExcptn.Detail.InnerText,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(SoapExcptn);
			}

			catch(System.Net.WebException WebExcptn)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " +  m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(WebExcptn);
			}

			catch(System.Exception Excptn)
			{
				MessageBox.Show(Excptn.Message,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(Excptn);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Starts the pallet validation program for one selected container row, but only when its
		/// Status is Commissioned or Printed, the order is an RFID order, pending edits save, and
		/// the data controller confirms all children are commissioned and writes the validation
		/// file. The check at the top uses the runtime type name of i_oBT. For any type other than
		/// PalletDetail, CaseDetail or EachDetail the method does nothing except set and reset the
		/// cursor.
		/// </summary>
		public void ValidatePallets(DataGrid i_oDg,BaseType i_oBT)
		{
			Cursor = Cursors.WaitCursor;
			Int64 lOrderId = -1;
			// Starts as an empty list. If both m_oOrderDetail and m_oContainerDtl are null it
			// stays empty, and the Count check later returns without a message.
			ArrayList arrRows = new ArrayList();
			try
			{
				if(i_oBT.GetType().Name == "PalletDetail" || i_oBT.GetType().Name == "CaseDetail" || i_oBT.GetType().Name == "EachDetail")
				{
					if(m_oOrderDetail != null)
						arrRows = m_oOrderDetail.GetSlctdRows(false,false,i_oDg,i_oBT);
					else if(m_oContainerDtl != null)
						arrRows = m_oContainerDtl.GetSlctdRows(false,false,i_oDg,i_oBT);
					// A null selection shows the "select a record" message. An empty list returns
					// silently.
					if(arrRows != null)
					{
						if(arrRows.Count  > 0)
						{
							// Only the first selected entry is used. It is converted to an int and
							// used as an index into the first table's Rows.
							int iRow = Convert.ToInt32(arrRows[0]);
							// A row with unsaved edits stops the action, so the status check below
							// never runs on values that have not been stored yet.
							if(i_oBT.GetDataSet().Tables[0].Rows[iRow].RowState == DataRowState.Modified)
							{
								MessageBox.Show(I18N.getString("lblChkStatus"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
								return;
							}

							// Both status failures and a non-RFID order show the same
							// lblChkRFIDOrder message. On success the row's own Id column is kept
							// in lOrderId, and later checks and calls use that value.
							if(Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[iRow]["Status"]) == ContainerDetailStatus.Commissioned || Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[iRow]["Status"]) == ContainerDetailStatus.Printed)
							{
								if(RFIDOrder)
									lOrderId = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[iRow]["Id"]);
								else
								{
									MessageBox.Show(I18N.getString("lblChkRFIDOrder"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
									return;
								}
							}
							else
							{
								MessageBox.Show(I18N.getString("lblChkRFIDOrder"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
								return;
							}							
						}
						else
							return;
					}
					else
					{
						MessageBox.Show(I18N.getString("lblSlctRecord"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
						
					// Stores pending order and detail edits first. If saving fails or validation
					// rejects them, the method returns here without launching anything.
					if(CheckAndSaveDetails())
					{
						if(lOrderId != -1)
						{
							if(m_oDataController.AllChildrenCommissioned(lOrderId))
							{
								string strFilePath = null;
								// A missing or empty validationfilepath setting becomes null, and
								// that null is passed to GenerateValidationFile.
								strFilePath = ConfigurationSettings.AppSettings["validationfilepath"];
								if(strFilePath == null || strFilePath == "")
									strFilePath = null;
								if(m_oDataController.GenerateValidationFile(lOrderId,false,strFilePath))
								{
									try
									{
										System.Diagnostics.Process proc = null;
										proc = new System.Diagnostics.Process();
										
										// The executable is named without a path, so Process.Start
										// resolves it the usual way from the working directory and
										// the search path.
										proc.StartInfo.FileName = "PalletBuilderApp.exe";
										// EnableRaisingEvents must be true before Start, or the
										// Exited event never fires and proc_Exited is not called.
										proc.EnableRaisingEvents = true;
										proc.Exited += new EventHandler(proc_Exited);
										proc.StartInfo.WindowStyle = ProcessWindowStyle.Maximized ;
										proc.StartInfo.Arguments = "";
										proc.Start();
										// The started process id is kept in
										// m_iPalletValidatorProcessId so other code on the form
										// can refer to the running validator.
										m_iPalletValidatorProcessId = proc.Id;
										
									}
									catch (System.InvalidOperationException)
									{
										// If Start throws InvalidOperationException, the stored id
										// is set to -1 and the exception is rethrown. The outer
										// general catch then shows it and logs it.
										m_iPalletValidatorProcessId = -1;
										throw;
									}
								}
								else
								{
									MessageBox.Show(I18N.getString("lblOpreationFailed"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
							}
							else
							{
								MessageBox.Show(I18N.getString("lblChldrnNotCmsnd"),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
							}
						}
						else
							return;
					}
					else
						return;
				}
			}		
			catch(System.Web.Services.Protocols.SoapException SoapExcptn)
			{
				MessageBox.Show(SoapExcptn.Detail.InnerText,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(SoapExcptn);
			}
			catch(System.Net.WebException WebExcptn)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " +  m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(WebExcptn);
			}

			catch(System.Exception Excptn)
			{
				MessageBox.Show(Excptn.Message,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(Excptn);
			}

			finally
			{
				Cursor = Cursors.Default;
			}
		}
		


		/// <summary>
		/// Returns true when there is nothing to store or everything stored. The order header is
		/// validated and saved before the details. If Validate returns false, the method returns
		/// false with no message of its own. With both m_oOrder and m_oOrderDetail null it returns
		/// true. Any exception is shown with its full ToString text and gives false, and it is not
		/// logged here.
		/// </summary>
		public bool CheckAndSaveDetails()
		{	
			
			try
			{
				RemoveFocusFromGrid(null,"ToolBar");
				if(m_oOrder != null)
				{
					if(m_oOrder.Validate())
					{
						m_oOrder.Save();
					}
					else
						return false;
				}					
				//Check for the changes in the order details.
				if(m_oOrderDetail != null)
				{
					// Details are saved only when CheckDetailsForChanges(true) reports changes.
					// Otherwise control falls through to return true.
					if(m_oOrderDetail.CheckDetailsForChanges(true))
					{
						if(m_oOrderDetail.SaveDetails(true))
							return true;
						else
							return false;
					}
				}
				return true;
			}
			catch(Exception Excptn)
			{
				MessageBox.Show(Excptn.ToString(),I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Calls the save menu handler for the grid named by oDg.Name. Unknown names do nothing and
		/// oBt is not read. The handlers receive null sender and event arguments.
		/// </summary>
		public void Save(DataGrid oDg, BaseType oBt)
		{
			try
			{
				switch(oDg.Name)
				{
					case "dgOrders":
						mnuSaveOrder_Click(null,null);
						break;
					case "dgOrderLine":
						mnuSaveOrderLine_Click(null,null);
						break;
					case "dgPallet":
						mnuSavePallet_Click(null,null);
						break;
					case "dgCase":
						mnuSaveCase_Click(null,null);
						break;
					case "dgEach":
						mnuSaveEach_Click(null,null);
						break;
				}
			}	
			catch(System.Web.Services.Protocols.SoapException SoapExcptn)
			{
				MessageBox.Show(SoapExcptn.Detail.InnerText,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(SoapExcptn);
			}
			catch(System.Net.WebException WebExcptn)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " +  m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(WebExcptn);
			}
			catch(System.Exception Excptn)
			{
				MessageBox.Show(Excptn.Message,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(Excptn);
			}
		}

		/// <summary>
		/// Reloads the order list by clearing IsLastPage, setting Action to "delete" and fetching
		/// the page again, then redisplays it. After that it refreshes the order detail view, or
		/// the container detail view if there is no order detail.
		/// </summary>
		public void RefreshCurrentView()
		{
			try
			{
				if(m_oOrder != null)
				{
					m_oOrder.IsLastPage = false;
					m_oOrder.Action = "delete";
					m_oOrder.GetNextPage();
					DisplayOrderGrid();
				}
				if(m_oOrderDetail != null)
					m_oOrderDetail.RefreshCurrentView(true);
				else if(m_oContainerDtl != null)
					m_oContainerDtl.RefreshCurrentView(true);
			}
			catch
			{
				// Rethrows unchanged, so failures reach the caller. Commission, for example,
				// handles them in its own catch blocks.
				throw;
			}
		}

		/// <summary>
		/// Calls the delete menu handler for the grid named by oDg.Name. Unknown names do nothing.
		/// </summary>
		public void Delete(DataGrid oDg, BaseType oBt)
		{
			try
			{
				switch(oDg.Name)
				{
					case "dgOrders":
						menuDelOrder_Click(null,null);
						break;
					case "dgOrderLine":
						menuDelOrdrLn_Click(null,null);
						break;
					case "dgPallet":
						menuDelPltDtl_Click(null,null);
						break;
					case "dgCase":
						menuDelCsDtl_Click(null,null);
						break;
					case "dgEach":
						menuDelEcDtl_Click(null,null);
						break;
				}
			}	
			catch(System.Web.Services.Protocols.SoapException SoapExcptn)
			{
				MessageBox.Show(SoapExcptn.Detail.InnerText,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(SoapExcptn);
			}
			catch(System.Net.WebException WebExcptn)
			{
				// When the WebException carries a response, its ResponseUri is shown; otherwise
				// the controller's Url is shown. The cast to object gives both branches of the
				// conditional a common type.
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " +  (WebExcptn.Response != null ? (object)WebExcptn.Response.ResponseUri : m_oDataController.Url) + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(WebExcptn);
			}

			catch(System.Exception Excptn)
			{
				MessageBox.Show(Excptn.Message,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(Excptn);
			}
		}

		/// <summary>
		/// Calls the new-record menu handler for the grid named by oDg.Name. Unknown names do
		/// nothing.
		/// </summary>
		public void New(DataGrid oDg, BaseType oBt)
		{
			try
			{
				switch(oDg.Name)
				{
					case "dgOrders":
						mnuNewOrder_Click(null,null);
						break;
					case "dgOrderLine":
						mnuNewOrderLine_Click(null,null);
						break;
					case "dgPallet":
						mnuNewPallet_Click(null,null);
						break;
					case "dgCase":
						mnuNewCase_Click(null,null);
						break;
					case "dgEach":
						mnuNewEach_Click(null,null);
						break;
				}
			}
			catch(System.Web.Services.Protocols.SoapException SoapExcptn)
			{
				MessageBox.Show(SoapExcptn.Detail.InnerText,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(SoapExcptn);
			}
			catch(System.Net.WebException WebExcptn)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " +  m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(WebExcptn);
			}

			catch(System.Exception Excptn)
			{
				MessageBox.Show(Excptn.Message,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(Excptn);
			}
		}

		/// <summary>
		/// Returns the delegate that redraws the grid for a level name, or null for an unknown
		/// name. The pallet, case and each levels also give null when m_oOrderDetail is null.
		/// </summary>
		public GridDisplayMethod GetDisplayMethod(string i_sLevel)
		{
			GridDisplayMethod oDisplayMethod = null;
			switch(i_sLevel)
			{
				case "dgOrders":
					oDisplayMethod = DisplayOrderGrid;
					break;
				case "dgOrderLine":
					oDisplayMethod = m_oOrderDetail.DisplayOrderLineGrid;
					break;
				case "dgPallet":
					if(m_oOrderDetail != null)
						oDisplayMethod = m_oOrderDetail.DisplayPalletGrid;
					break;
				case "dgCase":
					if(m_oOrderDetail != null)
						oDisplayMethod = m_oOrderDetail.DisplayCaseGrid;
					break;
				case "dgEach":
					if(m_oOrderDetail != null)
						oDisplayMethod = m_oOrderDetail.DisplayEachGrid;
					break;
			}
			return oDisplayMethod;
		}

		/// <summary>
		/// Collects up to three ids from the first selected row and opens the Commission dialog
		/// with them; -1 means an id is not set. An order row sets only the order id, an order line
		/// row sets the order and line ids, and a pallet, case, each or header row sets all three.
		/// If the grid name matches none of these, all ids stay -1. The method then saves pending
		/// edits and returns at the all -1 check without opening the dialog.
		/// </summary>
		public void Commission(DataGrid i_oDg,BaseType i_oBt)
		{
			            ArrayList arrSelRecords = null;
            long lOrderId = -1;
            long lOrderLineId = -1;
            long lContainerId = -1;
            try
            {
                if (i_oDg.Name == "dgOrders")
                {
                    // On the order grid the selection comes from GetNoOfRowsSelected, while the
                    // other grids ask the detail objects through GetSlctdRows.
                    arrSelRecords = GetNoOfRowsSelected(false, false);
                    if (arrSelRecords != null)
                    {
                        if (arrSelRecords.Count > 0)
                        {
                            int iRow = Convert.ToInt32(arrSelRecords[0]);
                            if (i_oBt.GetDataSet().Tables[0].Rows[iRow].RowState == DataRowState.Modified)
                            {
                                MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            // An order qualifies only if its status is neither InProgress nor
                            // Commissioned and its RFIDOrder column is non-zero. The form's
                            // RFIDOrder flag is not checked on this path.
                            if (Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iRow]["OrderStatus"]) != (int)clsBase.OrderStatus.InProgress &&
                                Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iRow]["OrderStatus"]) != (int)clsBase.OrderStatus.Commissioned &&
                                Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iRow]["RFIDOrder"]) != 0)
                            {
                                lOrderId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iRow]["Id"]);
                            }
                            else
                            {
                                MessageBox.Show(I18N.getString("lblFailedReasons") + I18N.getString("lblChkStatusAndRFIDOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                            return;
                    }
                    else
                    {
                        MessageBox.Show(I18N.getString("lblSlctRecord"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    // Below the order level, the form's RFIDOrder flag must be true. Otherwise
                    // lblNotRFIDOrder is shown and the method returns.
                    if (RFIDOrder)
                    {
                        if (i_oDg.Name != "dgOrders")
                        {
                            if (m_oOrderDetail != null)
                                arrSelRecords = m_oOrderDetail.GetSlctdRows(false, false, i_oDg, i_oBt);
                            else if (m_oContainerDtl != null)
                                arrSelRecords = m_oContainerDtl.GetSlctdRows(false, false, i_oDg, i_oBt);
                        }
                        if (i_oDg.Name == "dgOrderLine")
                        {
                            if (arrSelRecords != null)
                            {
                                if (arrSelRecords.Count > 0)
                                {
                                    int iRow = Convert.ToInt32(arrSelRecords[0]);
                                    if (i_oBt.GetDataSet().Tables[0].Rows[iRow].RowState == DataRowState.Modified)
                                    {
                                        MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                    // An order line qualifies unless its LineStatus is already
                                    // Commissioned.
                                    if (Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iRow]["LineStatus"]) != (int)clsBase.OrderLineStatus.Commissioned && RFIDOrder)
                                    {
                                        lOrderId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iRow]["OrderId"]);
                                        lOrderLineId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iRow]["Id"]);
                                    }
                                    else
                                    {
                                        MessageBox.Show(I18N.getString("lblFailedReasons") + I18N.getString("lblChkStatusAndRFIDOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                }
                                else
                                    return;
                            }
                            else
                            {
                                MessageBox.Show(I18N.getString("lblSlctRecord"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else if (i_oDg.Name == "dgPallet" || i_oDg.Name == "dgCase" || i_oDg.Name == "dgEach" || i_oDg.Name == "dgHdr")
                        {
                            if (arrSelRecords != null)
                            {
                                if (arrSelRecords.Count > 0)
                                {
                                    int iRow = Convert.ToInt32(arrSelRecords[0]);
                                    if (i_oBt.GetDataSet().Tables[0].Rows[iRow].RowState == DataRowState.Modified)
                                    {
                                        MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                    // A container row qualifies unless its Status is Verified or
                                    // Closed. Its OrderId and OrderLineId columns supply the
                                    // parent ids.
                                    if (Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iRow]["Status"]) != ContainerDetailStatus.Verified &&
                                        Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iRow]["Status"]) != ContainerDetailStatus.Closed && RFIDOrder)
                                    {
                                        lOrderId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iRow]["OrderId"]);
                                        lOrderLineId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iRow]["OrderLineId"]);
                                        lContainerId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iRow]["Id"]);
                                    }
                                    else
                                    {
                                        MessageBox.Show(I18N.getString("lblFailedReasons") + I18N.getString("lblChkStatusAndRFIDOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                }
                                else
                                    return;
                            }
                            else
                            {
                                MessageBox.Show(I18N.getString("lblSlctRecord"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (i_oDg.Name != "dgOrders")
                        {
                            MessageBox.Show(I18N.getString("lblNotRFIDOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                }

                
                
                RemoveFocusFromGrid(toolBar1, "ToolBar");
                // Pending edits must be stored before the dialog reads data by id. A failed save
                // ends the action.
                if (CheckAndSaveDetails() == false) return;

                if (lOrderId == -1 && lOrderLineId == -1 && lContainerId == -1)
                    return;
                

                // A new Commission dialog is created on each call. It gets this form as view
                // controller, the shared data controller and the collected ids, and is shown
                // modally.
                m_oCommission = new Commission();
                m_oCommission.ViewController = this;
                m_oCommission.DataController = m_oDataController;

                m_oCommission.OrderId = lOrderId;
                m_oCommission.OrderLineId = lOrderLineId;
                m_oCommission.ContainerId = lContainerId;

				m_oCommission.StartPosition = FormStartPosition.CenterScreen ;
                m_oCommission.ShowDialog();
                // After the dialog closes, focus goes back to the grid, the table style's
                // selection color is reset to the grid's own, and the current row is selected
                // again.
                i_oDg.Focus();
                i_oDg.TableStyles[0].SelectionBackColor = i_oDg.SelectionBackColor;
                i_oDg.Select(i_oDg.CurrentRowIndex);
                
				// The views are reloaded only when the dialog reports Success. A canceled or
				// failed run leaves the grids as they are.
				if(m_oCommission.Success)
					RefreshCurrentView();

            }
            catch (System.Web.Services.Protocols.SoapException SoapExcptn)
            {
                MessageBox.Show(SoapExcptn.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(SoapExcptn);
            }
            catch (System.Net.WebException WebExcptn)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(WebExcptn);
            }
            catch (System.Exception Excptn)
            {
                MessageBox.Show(Excptn.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(Excptn);
            }
         }
		#endregion
	}
}
