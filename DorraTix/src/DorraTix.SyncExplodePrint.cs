/*
 * Runs the order form's Sync, Explode and Print actions, the save-and-reload helpers, and the
 * order-grid double-click that opens an order's lines. Each action reads one selected row, through
 * GetNoOfRowsSelected for dgOrders or a detail form's GetSlctdRows for other grids. It rejects
 * unsaved rows or wrong statuses with a localized message, then calls the data controller or opens
 * a dialog (ExplodeOptions, Printers), refreshing the view on success. Explode and Print first
 * save pending edits through CheckAndSaveDetails. Ids stay at -1 when no row qualified, and each
 * action stops on that. Sync, Explode, Print and the double-click handler show and log SOAP
 * faults, web errors and other exceptions instead of rethrowing them.
 */
using System;


using System.Collections;

using System.Windows.Forms;

using System.Data;

using DorraTix.DorraTixWebService;





using System.Xml;


namespace DorraTix
{
	public partial class DorraTix : System.Windows.Forms.Form
	{
		#region Sync, Explode and Print
		/// <summary>
		/// Sends one whole order back to the host through the data controller. Only the dgOrders
		/// grid is handled; any other grid returns at once. The single selected row must already be
		/// saved and must have SyncWithHost set. Its status must be ClosedNotSynced, or Created on
		/// a non-RFID order; for example, a Created RFID order is refused with lblCannotSyncOrder.
		/// </summary>
		public void Sync(System.Windows.Forms.DataGrid i_oGrid, BaseType i_oBt)
		{
			long lId = -1, lOrderId = -1, lOrderLineId = -1, lBackendInstanceId = -1;
			try
			{
				if(i_oGrid.Name == "dgOrders")
				{
					// Only one row may be selected. Rows with a null Id are still returned, so the
					// RowState check below is what stops unsaved rows.
					ArrayList alSelectedrows = GetNoOfRowsSelected(false, false);
					if(alSelectedrows != null)
					{
						// An empty list means the multi-select warning was already shown, so this
						// returns without another message.
						if(alSelectedrows.Count > 0)
						{
							if(i_oBt.GetDataSet().Tables[0].Rows[Convert.ToInt32(alSelectedrows[0])].RowState  == DataRowState.Added)
							{
								MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
								return;
							}
							else
							{
								if(Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[Convert.ToInt32(alSelectedrows[0])]["OrderStatus"]) == OrdStatus.ClosedNotSynced 
									|| (Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[Convert.ToInt32(alSelectedrows[0])]["OrderStatus"]) == OrdStatus.Created && Convert.ToBoolean(i_oBt.GetDataSet().Tables[0].Rows[Convert.ToInt32(alSelectedrows[0])]["RFIDOrder"]) == false))
								{
									if(Convert.ToBoolean(i_oBt.GetDataSet().Tables[0].Rows[Convert.ToInt32(alSelectedrows[0])]["SyncWithHost"]))
									{
										lId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[Convert.ToInt32(alSelectedrows[0])]["Id"]);
										lBackendInstanceId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[Convert.ToInt32(alSelectedrows[0])]["BackendInstanceId"]);
									}
									else
									{
										MessageBox.Show(I18N.getString("lblCannotSyncOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
										return;
									}
								}
								else
								{
									MessageBox.Show(I18N.getString("lblCannotSyncOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
									return;
								}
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
					return;
				
				// lId stays -1 unless every check above passed; lOrderLineId is always sent
				// as -1, so the whole order is synced rather than one line.
				if(lId != -1)
				{
					string sStatusXml = null;
					sStatusXml = m_oDataController.SyncBack(lId, lOrderLineId, lBackendInstanceId);
					// The string SyncBack returns is used as a resource key for I18N.getString,
					// not shown as-is.
					MessageBox.Show(I18N.getString(sStatusXml), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Runs after every SyncBack call that returns, whatever status string came
					// back.
					RefreshCurrentView();
						
				}
			}
				#region Exception handling
			catch(System.Web.Services.Protocols.SoapException SoapExpObj)
			{
				// A SOAP fault carries its message in Detail; that inner text is shown unchanged
				// and the exception is logged.
				MessageBox.Show(SoapExpObj.Detail.InnerText , I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(SoapExpObj);
			}
			catch(System.Net.WebException WebExp)
			{
				// A connection failure names the service Url in the message so the unreachable
				// endpoint is visible.
				MessageBox.Show(string.Concat(I18N.getString("lblWSNotFound") , " ", m_oDataController.Url, " ", I18N.getString("lblWSNotFound1")), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(WebExp);
			}
			catch(System.Exception eObj)
			{
				MessageBox.Show(eObj.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(eObj);
			}
			#endregion
		}
		/// <summary>
		/// Parses a status XML whose root holds one element per container and returns the ids, as
		/// long, whose Status text is exactly "true". Children are read in document order, and the
		/// last RFIDContainerId seen is the one added, so Status must come after its id. An entry
		/// with Status before its id, or with no id, adds the previous entry's id, or 0 for the
		/// first entry. Example: entries (RFIDContainerId 7, Status true) and (RFIDContainerId 8,
		/// Status false) yield [7].
		/// </summary>
		private ArrayList GetSyncedContainers(string i_sStatusXml)
		{
			XmlElement	objRoot					=	null;
			XmlNodeList	objNodeList				=	null;
			int				loopval					=	0;
			int				count					=	0;
			ArrayList alSyncedContainers = new ArrayList();
			long lContainerTransID = 0;
			XmlDocument	objXmlDoc = new XmlDocument();
			// With no resolver set, DTDs or external entities referenced in the status text are
			// not fetched while loading.
			objXmlDoc.XmlResolver = null;
			// Malformed text throws XmlException to the caller; a root with no children yields an
			// empty list.
			objXmlDoc.LoadXml(i_sStatusXml);
			objRoot = objXmlDoc.DocumentElement;
			objNodeList = objRoot.ChildNodes;
			if(objNodeList.Count > 0)
			{
				XmlNodeList objNodeList1 = null;
				while(objNodeList.Count > loopval )
				{
					objNodeList1 = objNodeList.Item(loopval).ChildNodes;
					count = 0;
					if(objNodeList1.Count > 0)
					{
						while(objNodeList1.Count > count )
						{
							switch(objNodeList1.Item(count).Name)
							{
								case "RFIDContainerId":
									lContainerTransID = Convert.ToInt64(objNodeList1.Item(count).InnerText);
									break;
								case "Status": 
									// The comparison is case-sensitive, so "True" is not counted.
									if(objNodeList1.Item(count).InnerText.Equals("true"))
										alSyncedContainers.Add(lContainerTransID);
									break;
								case "Error":
									break;
								default:
									break;
							}
							count++;
						}
					}
					loopval++;
				}
			}
			return alSyncedContainers;
		}
		/// <summary>
		/// Returns the indexes of the selected dgOrders rows, checked against the first table of
		/// m_oOrder. If i_bMultipleAllowed is false, a second selected row shows lblSlctOneRec and
		/// returns an empty list; callers treat that differently from null, which means no row
		/// qualified. If i_bRaiseMessage is true, a selected row with a null Id shows
		/// lblUnsvdRecSlctd and is left out, but still counts toward the one-row limit; if it is
		/// false, such rows are included. Example: rows 2 and 5 are selected and multiple rows are
		/// not allowed. Row 2 is added, row 5 triggers the warning, and the result is empty.
		/// </summary>
		private ArrayList GetNoOfRowsSelected(bool i_bMultipleAllowed, bool i_bRaiseMessage)
		{
			try
			{
				if(dgOrders.CurrentRowIndex != m_oOrder.GetDataSet().Tables[0].Rows.Count)
					dgOrders.CurrentRowIndex = dgOrders.CurrentRowIndex;
				ArrayList alSelectedRows = new ArrayList();
				int iSelectedCount = 0;
				// The loop stops before the table's row count, so the grid's trailing new-row
				// position is never tested.
				for(int loopcout=0 ; loopcout < m_oOrder.GetDataSet().Tables[0].Rows.Count; loopcout++)
				{
					if(dgOrders.IsSelected(loopcout) == true)
					{
						if(iSelectedCount == 0 || i_bMultipleAllowed == true)
						{
							iSelectedCount++;
							if(! m_oOrder.GetDataSet().Tables[0].Rows[loopcout].IsNull("Id") )
								alSelectedRows.Add(loopcout);
							else if(i_bRaiseMessage)  //Order is a new record so can not be selected warning
							{
								MessageBox.Show(I18N.getString("lblUnsvdRecSlctd"),I18N.getString("lblDorraTix"),
									MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
								alSelectedRows.Add(loopcout);
						}
						else  //User is seclecting multiple rows when multiple rows not allowed
						{
							MessageBox.Show(I18N.getString("lblSlctOneRec"), 
								I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return new ArrayList();
						}
					}
				}
				if(alSelectedRows.Count > 0)
					return alSelectedRows;
				else
					return null;
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Opens the ExplodeOptions dialog for a whole order (dgOrders, OrderStatus Created) or a
		/// single line (dgOrderLine, LineStatus Created). A line not yet in the database is also
		/// accepted: its OrderLineNumber is kept, the details are saved, and its new ids are then
		/// found through GetUnsavedSelectedOrdrLn. Other grids select nothing and stop at the -1
		/// check, after the save step. Afterwards grid focus and selection are restored, and the
		/// view is refreshed only if the dialog reports Success.
		/// </summary>
		private void Explode(System.Windows.Forms.DataGrid i_oDg, BaseType i_oBt)
		{
			long lOrderId = -1, lOrderLineID = -1;
			ArrayList alSelectedrows = null;
			string sOrderLineNumber = null, sRefference = null, sBarCode = null, sItemCode = null, sXmlStr = null;
			Guid gInstanceId;
			bool bDirty = false;
			try
			{
				//grabbing selected rows for spl order grid
				if(i_oDg.Name == "dgOrders")
				{
					alSelectedrows = GetNoOfRowsSelected(false, false);
					if(alSelectedrows != null)
					{
						// An empty list, meaning the multi-select warning was already shown,
						// leaves lOrderId at -1. The method goes on to the save step and then
						// stops at the -1 check.
						if(alSelectedrows.Count > 0)
						{
							int selctrow = Convert.ToInt32(alSelectedrows[0]);
							if(i_oBt.GetDataSet().Tables[0].Rows[selctrow].RowState == DataRowState.Added)
							{
								MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
								return;
							}
							else
							{
								if(Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[ selctrow]["OrderStatus"]) == OrdStatus.Created)
									lOrderId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[ selctrow]["Id"]);
								else
								{
									MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
									return;
								}
							}
						}
					}
					else
					{
						MessageBox.Show(I18N.getString("lblSlctRecord"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
				//grabbing selected rows for order line grid
				if(i_oDg.Name != "dgOrders")
				{
					// Detail-grid selection goes through whichever detail form exists; the order
					// detail form is used when both exist.
					if(m_oOrderDetail != null)
						alSelectedrows = m_oOrderDetail.GetSlctdRows(false, false, i_oDg, i_oBt);
					else if(m_oContainerDtl != null)
						alSelectedrows = m_oContainerDtl.GetSlctdRows(false, false, i_oDg, i_oBt);
					if(i_oDg.Name == "dgOrderLine")
					{
						if(alSelectedrows != null)
						{
							if(alSelectedrows.Count > 0)
							{
								int selctrow = Convert.ToInt32(alSelectedrows[0]);
								// Added rows and rows whose Id is still DBNull have no database
								// ids yet. So only the line number is kept here, and the ids are
								// looked up after saving.
								if(i_oBt.GetDataSet().Tables[0].Rows[selctrow].RowState == DataRowState.Added || i_oBt.GetDataSet().Tables[0].Rows[selctrow]["Id"] == System.DBNull.Value)
								{
									sOrderLineNumber = i_oBt.GetDataSet().Tables[0].Rows[selctrow]["OrderLineNumber"].ToString();
									bDirty = true;
								}
								else
								{
									if(Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[selctrow]["LineStatus"]) == OrderLineStatus.Created)
									{
										lOrderId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[selctrow]["OrderId"]);
										lOrderLineID = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[selctrow]["Id"]);
									}
									else
									{
										MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
										return;
									}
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
				
				RemoveFocusFromGrid(toolBar1, "ToolBar");
				// A false result cancels the action before any ids are resolved or the dialog
				// opens.
				if(CheckAndSaveDetails() == false)
					return;
				if(bDirty)
				{
					DataSet dsOrderLn;
					// Looks up the saved line by its line number within i_oBt's OrderId, and the
					// first matching row supplies both ids. An empty result throws on Rows[0], and
					// the general handler reports it.
					dsOrderLn = GetUnsavedSelectedOrdrLn(sOrderLineNumber, i_oBt.OrderId);
					lOrderId = Convert.ToInt64(dsOrderLn.Tables[0].Rows[0]["OrderId"]);
					lOrderLineID = Convert.ToInt64(dsOrderLn.Tables[0].Rows[0]["Id"]);
				}
				// Both ids at -1 means no row qualified. An order-level explode passes OrderLineId
				// as -1.
				if(lOrderId == -1 && lOrderLineID == -1)
					return;
				// The dialog is kept in m_oExpldOptns so its Success flag can be read after it
				// closes.
				m_oExpldOptns = new ExplodeOptions();
				m_oExpldOptns.OrderId = lOrderId;
				m_oExpldOptns.OrderLineId = lOrderLineID;
				m_oExpldOptns.DataController = m_oDataController;
				m_oExpldOptns.ShowDialog();
				//post explode functionality
				i_oDg.Focus();
				i_oDg.TableStyles[0].SelectionBackColor = i_oDg.SelectionBackColor;
				i_oDg.Select(i_oDg.CurrentRowIndex);
				//if updated the line values , refresh the data grid
				if(m_oExpldOptns.Success )
					RefreshCurrentView();
			}
				#region Exception handling
			catch(System.Web.Services.Protocols.SoapException SoapExpObj)
			{
				MessageBox.Show(SoapExpObj.Detail.InnerText , I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(SoapExpObj);
			}
			catch(System.Net.WebException WebExp)
			{
				MessageBox.Show(string.Concat(I18N.getString("lblWSNotFound") , " ", m_oDataController.Url, " ", I18N.getString("lblWSNotFound1")), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(WebExp);
			}
			catch(System.Exception eObj)
			{
				MessageBox.Show(eObj.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(eObj);
			}
			#endregion
		}
		/// <summary>
		/// Saves every level that currently exists, in the order Order, OrderLine, PalletDetail,
		/// CaseDetail, EachDetail. For a level that added a record, NewRecordAdded and IsLastPage
		/// are cleared before reloading. The order level reruns FindOrder with its FindValue, and
		/// the other levels load their last page. Exceptions from Save or the reloads go to the
		/// caller.
		/// </summary>
		public void GetLastPageAfterSave()
		{
			try
			{
				if(m_oOrder != null)
				{
					m_oOrder.Save();
					if(m_oOrder.NewRecordAdded)
					{
						m_oOrder.IsLastPage = false;
						m_oOrder.NewRecordAdded = false;
						FindOrder(m_oOrder.FindValue);
					}
				}
				if(m_oOrderLine != null)
				{
					m_oOrderLine.Save();
					if(m_oOrderLine.NewRecordAdded)
					{
						m_oOrderLine.IsLastPage = false;
						m_oOrderLine.NewRecordAdded = false;
						m_oOrderLine.GetlastPage();
					}
				}
				if(m_oPalletDetail != null)
				{
					m_oPalletDetail.Save();
					if(m_oPalletDetail.NewRecordAdded)
					{
						m_oPalletDetail.IsLastPage = false;
						m_oPalletDetail.NewRecordAdded = false;
						m_oPalletDetail.GetlastPage();
					}
				}
				if(m_oCaseDetail != null)
				{
					m_oCaseDetail.Save();
					if(m_oCaseDetail.NewRecordAdded)
					{
						m_oCaseDetail.IsLastPage = false;
						m_oCaseDetail.NewRecordAdded = false;
						m_oCaseDetail.GetlastPage();
					}
				}
				if(m_oEachDetail != null)
				{
					m_oEachDetail.Save();
					if(m_oEachDetail.NewRecordAdded)
					{
						m_oEachDetail.IsLastPage = false;
						m_oEachDetail.NewRecordAdded = false;
						m_oEachDetail.GetlastPage();
					}
				}
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Single-level form of the method above, chosen by level name. An unknown name does
		/// nothing, and the result is always true. Unlike the form with no arguments, a
		/// PalletDetail that added a record also calls EnblDisblValdtBtn(true).
		/// </summary>
		public bool GetLastPageAfterSave(string i_sLevel)
		{
			switch(i_sLevel)
			{
				case "Order" :
					if(m_oOrder != null)
					{
						m_oOrder.Save();
						if(m_oOrder.NewRecordAdded)
						{
							m_oOrder.NewRecordAdded = false;
							m_oOrder.IsLastPage = false;
							FindOrder(m_oOrder.FindValue);
						}
					}
					break;
				case "OrderLine" :
					if(m_oOrderLine != null)
					{
						m_oOrderLine.Save();
						if(m_oOrderLine.NewRecordAdded)
						{
							m_oOrderLine.NewRecordAdded = false;
							m_oOrderLine.IsLastPage = false;
							m_oOrderLine.GetlastPage();
						}
					}
					break;
				case "PalletDetail" :
					if(m_oPalletDetail != null)
					{
						m_oPalletDetail.Save();
						if(m_oPalletDetail.NewRecordAdded)
						{
							m_oPalletDetail.NewRecordAdded = false;
							m_oPalletDetail.IsLastPage = false;
							m_oPalletDetail.GetlastPage();
							EnblDisblValdtBtn(true);
						}
					}
					break;
				case "CaseDetail" :
					if(m_oCaseDetail != null)
					{
						m_oCaseDetail.Save();
						if(m_oCaseDetail.NewRecordAdded)
						{
							m_oCaseDetail.NewRecordAdded = false;
							m_oCaseDetail.IsLastPage = false;
							m_oCaseDetail.GetlastPage();
						}
					}

					break;
				case "EachDetail" :
					if(m_oEachDetail != null)
					{
						m_oEachDetail.Save();
						if(m_oEachDetail.NewRecordAdded)
						{
							m_oEachDetail.NewRecordAdded = false;
							m_oEachDetail.IsLastPage = false;
							m_oEachDetail.GetlastPage();
						}
					}
					break;
				default :
					break;
			}
			return true;
		}

		/// <summary>
		/// Opens the Printers dialog for an order, an order line or a container row. An order needs
		/// status InProcess, RFIDOrder equal to 1, and no container detail still Created. A line
		/// needs LineStatus InProcess on an RFID order and no Created container details. A row from
		/// dgPallet, dgCase, dgEach or dgHdr needs status Commissioned or Printed. Detail grids are
		/// handled only while the form's RFIDOrder flag is set; otherwise they get lblNotRFIDOrder.
		/// </summary>
		public void Print(System.Windows.Forms.DataGrid i_oDg, BaseType i_oBT)
		{
			ArrayList alSelectedrows = null;
			long lOrderId = -1, lOrderLineID = -1, lContainerTransactionID = -1;

			try
			{
				//grabbing selected rows for spl order grid
				if(i_oDg.Name == "dgOrders")
				{
					alSelectedrows = GetNoOfRowsSelected(false, false);
					if(alSelectedrows != null)
					{
						if(alSelectedrows.Count > 0)
						{
							int selctrow = Convert.ToInt32(alSelectedrows[0]);
							if(i_oBT.GetDataSet().Tables[0].Rows[selctrow].RowState == DataRowState.Added)
							{
								MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
								return;
							}
							else
							{
								if(Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["OrderStatus"]) == OrdStatus.InProcess && Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["RFIDOrder"]) == 1)
								{
									lOrderId = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["Id"]);
									// The filter is an and-list of two conditions. For order 42 it
									// matches ContainerDetailTO rows with OrderID 42 and Status
									// Created, and any match blocks printing with
									// lblChldrnNotCmsnd.
									if(CheckSubDetails(lOrderId, "<l><op>and</op><c><n>ContainerDetailTO.OrderID</n><op>eq</op><v>" + lOrderId + "</v></c><c><n>ContainerDetailTO.Status</n><op>eq</op><v>" + ContainerDetailStatus.Created + "</v></c></l>") == true)
									{
										MessageBox.Show(I18N.getString("lblChldrnNotCmsnd"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
										return;  
									}
								}
								else
								{
									MessageBox.Show(I18N.getString("lblFailedReasons") + I18N.getString("lblChkStatusAndRFIDOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
									return;
								}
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
				// Order-grid selections pass through here unchanged either way, because none of
				// the name checks below match dgOrders. Only detail grids depend on this flag.
				if(RFIDOrder)
				{
					//grabbing selected rows for order line grid
					if(i_oDg.Name != "dgOrders")
					{
						if(m_oOrderDetail != null)
							alSelectedrows = m_oOrderDetail.GetSlctdRows(false, false, i_oDg, i_oBT);
						else if(m_oContainerDtl != null)
							alSelectedrows = m_oContainerDtl.GetSlctdRows(false, false, i_oDg, i_oBT);
					}
					if(i_oDg.Name == "dgOrderLine")
					{
						if(alSelectedrows != null)
						{
							if(alSelectedrows.Count > 0)
							{
								int selctrow = Convert.ToInt32(alSelectedrows[0]);
								if(i_oBT.GetDataSet().Tables[0].Rows[selctrow].RowState == DataRowState.Added)
								{
									MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
									return;
								}
								else
								{
									if(Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["LineStatus"]) == OrderLineStatus.InProcess && RFIDOrder)
									{
										lOrderId = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["OrderId"]);
										lOrderLineID = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["Id"]);
										// Same check as for orders, but filtered by OrderLineID,
										// so only containers under this line block printing.
										if(CheckSubDetails(lOrderLineID, "<l><op>and</op><c><n>ContainerDetailTO.OrderLineID</n><op>eq</op><v>" + lOrderLineID + "</v></c><c><n>ContainerDetailTO.Status</n><op>eq</op><v>" + ContainerDetailStatus.Created + "</v></c></l>") == true)
										{
											MessageBox.Show(I18N.getString("lblChldrnNotCmsnd"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
											return;  
										}
									}
									else
									{
										MessageBox.Show(I18N.getString("lblFailedReasons") + I18N.getString("lblChkStatusAndRFIDOrder"));
										return;
									}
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

					//container grid selected rows
					if(i_oDg.Name == "dgPallet" || i_oDg.Name == "dgCase"|| i_oDg.Name == "dgEach"|| i_oDg.Name == "dgHdr")
					{
						if(alSelectedrows != null)
						{
							if(alSelectedrows.Count > 0)
							{
								int selctrow = Convert.ToInt32(alSelectedrows[0]);
								if(i_oBT.GetDataSet().Tables[0].Rows[selctrow].RowState == DataRowState.Added)
								{
									MessageBox.Show(I18N.getString("lblChkStatus"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
									return;
								}
								else
								{
									// Commissioned and Printed containers both qualify, so a
									// container already printed can be printed again.
									if((Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["Status"]) == ContainerDetailStatus.Commissioned || Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["Status"]) == ContainerDetailStatus.Printed) && RFIDOrder)
									{
										lOrderId = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["OrderId"]);
										lOrderLineID = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["OrderLineId"]);
										// Container rows hold all three ids, so the dialog
										// receives the order, the line and the container.
										lContainerTransactionID = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[selctrow]["Id"]);
									}
									else
									{
										MessageBox.Show(I18N.getString("lblFailedReasons") + I18N.getString("lblChkStatusAndRFIDOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
										return;
									}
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
					if(i_oDg.Name != "dgOrders")
					{
						MessageBox.Show(I18N.getString("lblNotRFIDOrder"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
				RemoveFocusFromGrid(toolBar1, "ToolBar");
				if(CheckAndSaveDetails() == false)
					return;
				// All three ids at -1 means the grid's name matched none of the checks above.
				if(lOrderId == -1 && lOrderLineID == -1 && lContainerTransactionID == -1)
					return;
				Printers oPrinters = new Printers();
				// The dialog gets this form as its ViewController and shares the same data
				// controller.
				oPrinters.ViewController = this;
				oPrinters.DataController = m_oDataController;
				oPrinters.OrderId = lOrderId; 
				oPrinters.OrderLineId = lOrderLineID;
				oPrinters.ContainerId = lContainerTransactionID;
				oPrinters.StartPosition = FormStartPosition.CenterParent;
				oPrinters.ShowDialog();
				//post print functionality
				i_oDg.Focus();
				i_oDg.TableStyles[0].SelectionBackColor = i_oDg.SelectionBackColor;
				i_oDg.Select(i_oDg.CurrentRowIndex);
				//if updated the line values , refresh the data grid
				if(oPrinters.Success )
					RefreshCurrentView();			
			}
				#region Exception handling
			catch(System.Web.Services.Protocols.SoapException SoapExpObj)
			{
				MessageBox.Show(SoapExpObj.Detail.InnerText , I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(SoapExpObj);
			}
			catch(System.Net.WebException WebExp)
			{
				MessageBox.Show(string.Concat(I18N.getString("lblWSNotFound") , " ", m_oDataController.Url, " ", I18N.getString("lblWSNotFound1")), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(WebExp);
			}
			catch(System.Exception eObj)
			{
				MessageBox.Show(eObj.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(eObj);
			}
			#endregion
		}

		/// <summary>
		/// Runs the button1_Click_1 handler only while m_bMin is set; otherwise it does nothing.
		/// </summary>
		public void ExpandOrderGrid()
		{
			if(m_bMin)
				button1_Click_1(this, new System.EventArgs());
		}
		#endregion
		#region Event Handlers

		/// <summary>
		/// Opens the order lines for the row whose header was double-clicked at
		/// m_oClickCoordinates. The row must be selected and must not lie past DataSetCount;
		/// otherwise lblUnsvdRecSlctd is shown. If a detail form is already open for the same
		/// order, nothing happens. If it holds changes, the user can save them (Yes), drop them
		/// (No) or stay (Cancel). A new OrderLine for the clicked order's Id then replaces
		/// m_oOrderLine, and its grid is shown.
		/// </summary>
		private void dgOrders_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				DataGrid.HitTestInfo oHitTest = null;
				oHitTest = dgOrders.HitTest(m_oClickCoordinates);
				if(oHitTest.Type == DataGrid.HitTestType.RowHeader)
				{
					//Only row with data will allow movement to details
					if(dgOrders.CurrentRowIndex >= 0)
					{
						if(dgOrders.IsSelected(dgOrders.CurrentRowIndex) == true)
						{       //Current row has been selected 
							if(dgOrders.CurrentRowIndex <= m_oOrder.DataSetCount)
							{
								//swtching back to details if it is order line, details ,new count is greater than 1 
								if(m_oOrderDetail != null && ! m_oOrderDetail.IsDisposed)
								{
									// Compares against the clicked row of the RFIDOrderHeader
									// table, so opening the order already shown does nothing.
									if(m_oOrderLine.OrderId == Convert.ToInt64(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["Id"]))
										return;
									if(m_oOrderDetail.CheckDetailsForChanges(true))
									{
										
										DialogResult dResult = MessageBox.Show(I18N.getString("lblSaveChanges"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
										if(dResult == DialogResult.Yes)
										{
											// The && chain stops at the first level that fails
											// validation, so nothing is saved unless all four
											// levels pass. Each level is then saved in the same
											// order.
											if(ValidateData("OrderLine")
												&& ValidateData("PalletDetail")
												&& ValidateData("CaseDetail")
												&& ValidateData("EachDetail"))
											{
												GetLastPageAfterSave("OrderLine");
												GetLastPageAfterSave("PalletDetail");
												GetLastPageAfterSave("CaseDetail");
												GetLastPageAfterSave("EachDetail");
											}
											else
												return;
										}
										else if(dResult == DialogResult.Cancel)
											return;
									}
								}
								// After a No answer, the pending detail changes are not saved
								// before m_oOrderLine is replaced.
								m_oOrderLine = new OrderLine();
								m_oOrderLine.OrderId = Convert.ToInt64(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["Id"]);
								DisplayOrderLineGrid();
								// Same handler that ExpandOrderGrid calls, but run here without
								// checking m_bMin.
								button1_Click_1(this, new System.EventArgs());
							}
							else  //Message that they need to save changes first cuz it is a new row
							{
								MessageBox.Show(I18N.getString("lblUnsvdRecSlctd"),I18N.getString("lblDorraTix"),
									MessageBoxButtons.OK, MessageBoxIcon.Information);
								return;
							}
						}
					}
				}
				

			}
				#region Exception handling
			catch(System.Web.Services.Protocols.SoapException SoapExpObj)
			{
				MessageBox.Show(SoapExpObj.Detail.InnerText , I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(SoapExpObj);
			}
			catch(System.Net.WebException WebExp)
			{
				MessageBox.Show(string.Concat(I18N.getString("lblWSNotFound") , " ", m_oDataController.Url, " ", I18N.getString("lblWSNotFound1")), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(WebExp);
			}
			catch(System.Exception eObj)
			{
				MessageBox.Show(eObj.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLogger.LogException(eObj);
			}
			#endregion
		}
		#endregion
	}
}
