/*
 * Handles the order-detail form's grid events and deletes pallet, case, each and order-line rows.
 * Focus handlers on the grids dim the selection colour and switch the view controller's button
 * sets. Double-clicking a case opens a modal container-detail dialog, and closing the form or
 * changing tabs first tries to save pending edits. Every Delete method runs the same sequence:
 * refuse closed orders, sort the selected rows into unsaved rows and deletable saved ids while
 * validating the unselected rows, confirm, remove the rows from the bound DataView, then send the
 * changes and deleted ids through the data controller and reload the page. Several KeyPress
 * handlers filter the characters typed into text boxes.
 */
using System;
using System.Drawing;
using System.Web.Services.Protocols;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
namespace DorraTix
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Opens the container-detail dialog for a double-clicked case row.
		/// m_idgCaseCurrentRowIndex holds a row remembered before the click, with -1 meaning none.
		/// When it is -1 the click must land on a row header, or nothing happens. The finally block
		/// resets it to -1 on every path, so each double-click needs a freshly recorded row.
		/// </summary>
		private void dgCase_DoubleClick(object sender, System.EventArgs e)
		{
			try 
			{
				if(m_idgCaseCurrentRowIndex == -1)
				{
					if(!RowHeaderClicked((DataGrid)sender))
					{
						return;
					}
				}
				else if(dgCase.CurrentRowIndex != m_idgCaseCurrentRowIndex)
				{
					// The double-click can move the current row, so this drops any selection it
					// added and returns to the remembered row. That way the dialog opens for the
					// case the user picked.
					if(dgCase.IsSelected(dgCase.CurrentRowIndex))
						dgCase.UnSelect(dgCase.CurrentRowIndex);
					dgCase.CurrentRowIndex = m_idgCaseCurrentRowIndex;
				}

				if(dgCase.CurrentRowIndex <= m_oCaseDetail.DataSetCount)
				{
                DorraTix oDorraTix = new DorraTix();
				oDorraTix.HideOrderGrid();
				oDorraTix.ContainerDetailView=true;    
             
				oDorraTix.PalletLevel = false;
				// The case row's Id is passed as both CaseId and ParentId; OrderId and OrderLineId
				// are read from the same DataSet row.
				oDorraTix.CaseId = Convert.ToInt64(m_oCaseDetail.GetDataSet().Tables[0].Rows[dgCase.CurrentRowIndex]["Id"]); 
				oDorraTix.ShowAtOrderLevel = this.ShowAtOrderLevel;
				oDorraTix.ParentId =  Convert.ToInt64(m_oCaseDetail.GetDataSet().Tables[0].Rows[dgCase.CurrentRowIndex]["Id"]);
				oDorraTix.SyncWithHost = this.SyncWithHost;
				oDorraTix.BackendInstanceId=this.BackendInstanceId;
				oDorraTix.OrderStatus=OrderStatus;
				oDorraTix.RFIDOrder=RFIDOrder;
						
				oDorraTix.OrderId = Convert.ToInt64(m_oCaseDetail.GetDataSet().Tables[0].Rows[dgCase.CurrentRowIndex]["OrderId"]);
				oDorraTix.OrderlineId = Convert.ToInt64(m_oCaseDetail.GetDataSet().Tables[0].Rows[dgCase.CurrentRowIndex]["OrderLineId"]);
				oDorraTix.m_bExternalOrder = m_bExternalOrder;
				oDorraTix.PackSize = m_iPackSize;

				oDorraTix.FormBorderStyle = FormBorderStyle.FixedDialog;
				oDorraTix.StartPosition = FormStartPosition.CenterParent;
				// ShowDialog blocks until the dialog closes. Only then are its container detail
				// object and the dialog disposed, and the order-line view refreshed so changes
				// made inside appear here.
				oDorraTix.ShowDialog();
				if(!oDorraTix.ContainerDetailObject.IsDisposed)
					oDorraTix.ContainerDetailObject.Dispose();
				oDorraTix.ContainerDetailObject = null;
				if(!oDorraTix.IsDisposed)
					oDorraTix.Dispose();
				oDorraTix = null;
				m_oOrderLine.ViewController.RefreshCurrentView();
				}
			}
			catch(SoapException oSoapExp)
			{
				// SOAP faults show the fault's detail text, network failures show the data
				// controller's URL, and other errors show their message. All three are logged and
				// not rethrown.
				MessageBox.Show(oSoapExp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				global::DorraTix.ErrorLogger.LogException(oSoapExp);
			}
			catch(System.Net.WebException oWebExp)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound")+ " " + 
					m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"),
					I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				global::DorraTix.ErrorLogger.LogException(oWebExp);
			}
			catch( Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				global::DorraTix.ErrorLogger.LogException(exp);
			}
			finally
			{
				m_idgCaseCurrentRowIndex = -1;
			}
		}


		/// <summary>
		/// While a grid is unfocused its selection is drawn in dark gray, and entering it restores
		/// the grid's own selection colour. Entering the order-line grid enables the order-line
		/// buttons and disables the pallet buttons.
		/// </summary>
		private void dgOrderLine_Enter(object sender, System.EventArgs e)
		{
			this.dgOrderLine.TableStyles[0].SelectionBackColor = this.dgOrderLine.SelectionBackColor;
			this.m_oOrderLine.ViewController.OrderLineButtons(true);
			this.m_oOrderLine.ViewController.PalletButtons(false);
		}

		private void dgOrderLine_Leave(object sender, System.EventArgs e)
		{
			this.dgOrderLine.TableStyles[0].SelectionBackColor = System.Drawing.Color.DarkGray;
			this.m_oOrderLine.ViewController.OrderLineButtons(false);
		}


		/// <summary>
		/// The pallet, case and each grids share one button set: entering any of them enables the
		/// pallet buttons and leaving any of them disables them.
		/// </summary>
		private void dgPallet_Enter(object sender, System.EventArgs e)
		{
			this.dgPallet.TableStyles[0].SelectionBackColor = this.dgPallet.SelectionBackColor;
			this.m_oOrderLine.ViewController.PalletButtons(true);
		}

		private void dgPallet_Leave(object sender, System.EventArgs e)
		{
			this.dgPallet.TableStyles[0].SelectionBackColor = System.Drawing.Color.DarkGray;			
			this.m_oOrderLine.ViewController.PalletButtons(false);
		}


		private void dgEach_Enter(object sender, System.EventArgs e)
		{
			this.dgEach.TableStyles[0].SelectionBackColor = this.dgEach.SelectionBackColor;
			this.m_oOrderLine.ViewController.PalletButtons(true);
		}

		private void dgEach_Leave(object sender, System.EventArgs e)
		{
			this.dgEach.TableStyles[0].SelectionBackColor = System.Drawing.Color.DarkGray;			
			this.m_oOrderLine.ViewController.PalletButtons(false);
		}


		private void dgCase_Enter(object sender, System.EventArgs e)
		{
			this.dgCase.TableStyles[0].SelectionBackColor = this.dgCase.SelectionBackColor;
			this.m_oOrderLine.ViewController.PalletButtons(true);
		}

		private void dgCase_Leave(object sender, System.EventArgs e)
		{
			this.dgCase.TableStyles[0].SelectionBackColor = System.Drawing.Color.DarkGray;			
			this.m_oOrderLine.ViewController.PalletButtons(false);
		}

		private void OrderDetail_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Moving focus to the Apply button raises Leave on the grid that had focus, so that
			// grid's buttons are switched off before the change check runs.
			btnApply.Focus();
			try
			{

                // If there are unsaved details, the answer decides: Yes saves and keeps the form
                // open when the save fails, Cancel keeps it open, and No closes without saving.
                if (CheckDetailsForChanges(true))
				{
				DialogResult dg = MessageBox.Show(I18N.getString("lblSaveChanges"),
					I18N.getString("lblDorraTix"), 
					MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);

                    if (dg == DialogResult.Yes)
                    {
                        if (!SaveDetails(true))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                        if (dg == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            return;
                        }
                }

				// Reached only when closing goes ahead. The order grid is expanded again and the
				// view controller's references to this form's detail objects are cleared.
				this.m_oOrderLine.ViewController.EnblDisblValdtBtn(false);
				this.ViewController.ExpandOrderGrid();
				this.ViewController.OrderLineObject = null;
				this.ViewController.PalletObject = null;
				this.ViewController.CaseObject = null;
				this.ViewController.EachObject = null;
				this.ViewController.OrderDetailObject = null;
			}
			catch(SoapException oSoapExp)
			{
				// SOAP faults and general errors set e.Cancel and keep the form open. A
				// WebException is reported and logged but leaves e.Cancel unchanged, so the form
				// still closes.
				MessageBox.Show(oSoapExp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				global::DorraTix.ErrorLogger.LogException(oSoapExp);
				e.Cancel = true;
			}
			catch(System.Net.WebException oWebExp)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound")+ " " + 
					m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"),
					I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				global::DorraTix.ErrorLogger.LogException(oWebExp);
			}
			catch( Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				e.Cancel = true;
				global::DorraTix.ErrorLogger.LogException(exp);
			}
		}


		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				bool blnSaved = true;
				// Each tab change first saves the detail being left. m_iPrevTabIndex is updated
				// before the result is checked, so it follows the new tab even when the save fails
				// and no grid is initialised.
				blnSaved = SaveDetail();

				m_iPrevTabIndex = tabControl1.SelectedIndex;
				if(!blnSaved)
					return;

				
				// Tab 0 loads the pallet grid, 1 the case grid and 2 the each grid. For the case
				// and each tabs, the validate button on the pallet detail's view controller is
				// then turned off.
				if(tabControl1.SelectedIndex ==0)
				{
					InitializePalletGrid();
				}
				else if(tabControl1.SelectedIndex == 1)
				{
					InitializeCaseGrid();
					if(m_oCaseDetail != null)
					m_oPalletDetail.ViewController.EnblDisblValdtBtn(false);
				}
				else if (tabControl1.SelectedIndex == 2)
				{
					InitializeEachGrid();
					if(m_oEachDetail != null)
						m_oPalletDetail.ViewController.EnblDisblValdtBtn(false);
				}
			}
			catch(SoapException oSoapExp)
			{
				MessageBox.Show(oSoapExp.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				global::DorraTix.ErrorLogger.LogException(oSoapExp);
			}
			catch(System.Net.WebException oWebExp)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound")+ " " + 
					m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"),
					I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				global::DorraTix.ErrorLogger.LogException(oWebExp);
			}
			catch( Exception exp)
			{
				System.Windows.Forms.MessageBox.Show(exp.Message, I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				global::DorraTix.ErrorLogger.LogException(exp);
			}
		}

		private void FloatTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled to true throws away the typed character. Digits, '.' and backspace
			// pass; the number and position of decimal points are not checked.
			if (!IsNaturalNumber(e.KeyChar.ToString()) && e.KeyChar != '.' && e.KeyChar != '\b')
				e.Handled = true;
		}

		private void NumericTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Digits and backspace only, checked one character at a time through IsNaturalNumber.
			if (!IsNaturalNumber(e.KeyChar.ToString()) && e.KeyChar != '\b')
				e.Handled = true;
		}

		// For QuantityTextBox
		private void QuantityTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!IsNaturalNumber(e.KeyChar.ToString()) && e.KeyChar != '\b')
				e.Handled = true;
		}

		// For Disabled TextBox
		private void DisabledTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every typed character is thrown away, so the box cannot be edited from the keyboard.
			e.Handled = true;
		}

		// For TextBox
		private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            // Only characters IsAlphaNumeric accepts, plus backspace, get through.
            if(!IsAlphaNumeric(e.KeyChar.ToString()) && e.KeyChar != '\b')
				e.Handled = true;
		}

		#region IsPalletDelete
		/// <summary>
		/// Deletes the selected pallet rows. Exceptions are rethrown to the caller. The finally
		/// block clears m_bQtyNotEqlsPackSize on every exit, including early returns, so the
		/// pack-size warning applies to this attempt only.
		/// </summary>
		public void DeletePallet()
		{
			try
			{
				if (this.dgPallet.CurrentRowIndex >= 0)
					this.dgPallet.CurrentRowIndex = this.dgPallet.CurrentRowIndex;

				// Re-reads the order status. A COMPLETED or FAILED order makes the grid read-only
				// and rejects every pending change in the pallet DataSet, not just the selection.
				int iOrderStatus = m_oPalletDetail.RefreshOrderStatus(m_oPalletDetail.OrderId);
				if (iOrderStatus == (int)Order.RFIDOrderStatus.COMPLETED || iOrderStatus == (int)Order.RFIDOrderStatus.FAILED)
				{
					MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.dgPallet.ReadOnly = true;
					m_oPalletDetail.GetDataSet().RejectChanges();
					return;
				}
				bool blnFromBackend = false;
				bool blnUnsavedSelected = false;
				long lPalletId;
				ArrayList alpalletsid = new ArrayList();
				ArrayList alpalletrow = new ArrayList();

				DataView dvPallet = (DataView) this.dgPallet.DataSource;
				
				// Rows with a null Id have never been saved, so their table index is collected for
				// local removal. A saved row is queued for server deletion only when FromBackend
				// is false and Status is NEW. Any other saved selection sets blnFromBackend, which
				// later shows the lblBackendRecs notice, and that row is kept. The loop passes
				// table row positions straight to IsSelected.
				for (int iRow = 0; iRow < dvPallet.Table.Rows.Count; iRow++)
				{
					if (this.dgPallet.IsSelected(iRow))
					{
						if (!dvPallet.Table.Rows[iRow].IsNull("Id"))
						{
							// As in DeleteCase, a row with a null FromBackend is neither queued nor
							// flagged.
							if (dvPallet.Table.Rows[iRow]["FromBackend"]!=System.DBNull.Value)
								if (!Convert.ToBoolean(dvPallet.Table.Rows[iRow]["FromBackend"]) && (System.Convert.ToInt32(dvPallet.Table.Rows[iRow]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW))
								{
									alpalletsid.Add(dvPallet.Table.Rows[iRow]["Id"]);
								}
								else
								{
									blnFromBackend = true;
								}
						}
						else
						{
							alpalletrow.Add(iRow);
							blnUnsavedSelected = true;
						}
					}
					else
					{
						// Every unselected row must pass Validate. One failure abandons the whole
						// delete before any prompt, with nothing removed.
						if(!m_oPalletDetail.Validate(dvPallet.Table.Rows[iRow]))
						{
							return;
						}
					}
				}

				// The prompt appears only when something deletable was found, and any answer but
				// Yes aborts. If only backend or non-NEW rows are selected, both lists stay empty,
				// so no prompt, deletion or notice follows.
				if (alpalletrow.Count > 0 || alpalletsid.Count > 0 )
				{
					DialogResult dglgrslt =
						MessageBox.Show(I18N.getString("lblDeletePallet"),
						I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					
					if (dglgrslt != DialogResult.Yes ) 
						return;
				
				}

				// Set elsewhere when a quantity differs from the pack size; answering No stops the
				// delete, and the finally block clears the flag either way.
				if (m_oPalletDetail.m_bQtyNotEqlsPackSize)
				{
					DialogResult dlgRslt = MessageBox.Show(I18N.getString("lblQtyNotEqualsPackSize")+I18N.getString("lblContinueAnyway"),
						I18N.getString("lblDorraTix"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

					if (dlgRslt == DialogResult.No)
						return;
				}

				dvPallet.AllowDelete=true;
				// Deleting an added row removes it from Rows, shifting later rows up by one.
				// Because indices were collected in ascending order, subtracting the deletions
				// made so far keeps each target. Example: unsaved rows at 3 and 5 — Rows[3] is
				// deleted, then old row 5 sits at 5 - 1 = 4.
				if(alpalletrow.Count > 0)
				{
					int iDeleteCount = 0;
					foreach(int iRow in alpalletrow)
					{
						//Fix for Issue 84426, New record gets deleted if all records in the DataGrid are Selected
						dvPallet.Table.Rows[iRow-iDeleteCount].Delete();
						iDeleteCount++;
					}
				}
				if(alpalletsid.Count > 0 )
				{
					foreach ( object iid in alpalletsid)
					{
						lPalletId = Convert.ToInt64(iid);
						// DataView.Find searches the Sort column, so Sort is set to Id before each
						// lookup and cleared afterwards. Saved rows are only marked Deleted here,
						// so they stay in the table for GetChanges to pick up.
						dvPallet.Sort = "Id";
						dvPallet.Delete(dvPallet.Find(lPalletId));
					}
					dvPallet.Sort = null;
				}

				if (blnUnsavedSelected || alpalletsid.Count > 0)
				{
					// These statements go with the ids to DeleteChildRowsAndUpdate. The pallet
					// list has an extra first statement that targets rows whose parent is a
					// containertype 10 child of the pallet, as well as direct children.
					string[] asChildDeleteQueries = new string[]{"Delete From ContainerDetail where ContainerDetail.ParentId in (select id from Containerdetail where containertype=10 and parentid=","Delete From ContainerDetail where (ContainerDetail.ParentId=","Select * from ContainerDetail where 0=1"};
					blnUnsavedSelected=false;
					// HasChanges is false when only unsaved rows were deleted, because removing an
					// added row leaves nothing to send. Example: one new, never-saved row selected
					// — it disappears locally, and the else branch returns with no server call or
					// reload.
					if(m_oPalletDetail.GetDataSet().HasChanges())
					{
						long[] deletedPalletIds = new long[alpalletsid.Count];
						for(int iIndex=0;iIndex<alpalletsid.Count;iIndex++)
						{
							deletedPalletIds[iIndex] = Convert.ToInt64(alpalletsid[iIndex]);
						}
						// The server update runs first, then AcceptChanges commits the deletions
						// locally so they are not sent again. If the update throws, AcceptChanges
						// is skipped and the changes stay pending when the exception reaches the
						// caller.
						m_oPalletDetail.DataController.DeleteChildRowsAndUpdate(m_oPalletDetail.GetDataSet().GetChanges(),deletedPalletIds,asChildDeleteQueries);
						m_oPalletDetail.Action = "Delete";

						m_oPalletDetail.GetDataSet().AcceptChanges();
						
						m_oPalletDetail.IsLastPage = false;
						if (blnFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"),I18N.getString("lblDorraTix"),
								MessageBoxButtons.OK,MessageBoxIcon.Information);

						// With IsLastPage cleared, the detail is reloaded through GetNextPage, the
						// grid is redisplayed and the paging buttons are updated.
						m_oPalletDetail.GetNextPage();
						DisplayPalletGrid();
						DisableEnableBtns("Pallet", "Next");

					}
					else
					{
						if (blnFromBackend)
						   MessageBox.Show(I18N.getString("lblBackendRecs"),I18N.getString("lblDorraTix"),
											MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
				}
			}
			catch 
			{
				throw;
			}
			finally
			{
				m_oPalletDetail.m_bQtyNotEqlsPackSize = false;
			}
		}

		/// <summary>
		/// Same flow as DeletePallet, applied to the case grid and m_oCaseDetail, with the
		/// lblDeleteCase prompt. The finally block clears the case detail's pack-size flag.
		/// </summary>
		public void DeleteCase()
		{
			try
			{
				if (this.dgCase.CurrentRowIndex >= 0)
					this.dgCase.CurrentRowIndex = this.dgCase.CurrentRowIndex;

				int iOrderStatus = m_oCaseDetail.RefreshOrderStatus(m_oCaseDetail.OrderId);
				if (iOrderStatus == (int)Order.RFIDOrderStatus.COMPLETED || iOrderStatus == (int)Order.RFIDOrderStatus.FAILED)
				{
					MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.dgCase.ReadOnly = true;
					m_oCaseDetail.GetDataSet().RejectChanges();
					return;
				}


				bool blnFromBackend = false;
				bool blnUnsavedSelected = false;
				long lCaseId;
				ArrayList alcaseid = new ArrayList();
				ArrayList alcaserow = new ArrayList();


				DataView dvCase = (DataView) this.dgCase.DataSource;
				
				for (int iRow = 0; iRow < dvCase.Table.Rows.Count; iRow++)
				{
					
					if (this.dgCase.IsSelected(iRow))
					{
						if (!dvCase.Table.Rows[iRow].IsNull("Id"))
						{
							// A saved row whose FromBackend is null is neither queued nor flagged,
							// so it is left out silently.
							if (dvCase.Table.Rows[iRow]["FromBackend"]!=System.DBNull.Value)
								if (!Convert.ToBoolean(dvCase.Table.Rows[iRow]["FromBackend"]) && (System.Convert.ToInt32(dvCase.Table.Rows[iRow]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW))
								{
									alcaseid.Add(dvCase.Table.Rows[iRow]["Id"]);
								}
								else
								{
									blnFromBackend = true;
								}
						}
						else
						{
							alcaserow.Add(iRow);
							blnUnsavedSelected = true;
						}
					}
					else
					{
						// One invalid unselected case row cancels the whole delete before the
						// prompt.
						if(!m_oCaseDetail.Validate(dvCase.Table.Rows[iRow]))
						{
							return;
						}
					}
					
				}


				if (alcaserow.Count > 0 || alcaseid.Count > 0 )
				{
					DialogResult dglgrslt =
						MessageBox.Show(I18N.getString("lblDeleteCase"),
						I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					
					if (dglgrslt != DialogResult.Yes ) 
						return;
				
				}

				if (m_oCaseDetail.m_bQtyNotEqlsPackSize)
				{
					DialogResult dlgRslt = MessageBox.Show(I18N.getString("lblQtyNotEqualsPackSize")+I18N.getString("lblContinueAnyway"),
					I18N.getString("lblDorraTix"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

					if (dlgRslt == DialogResult.No)
						return;
				}

				dvCase.AllowDelete=true;
				if(alcaserow.Count > 0)
				{
					int iDeleteCount = 0;
					foreach(int iRow in alcaserow)
					{
						//Fix for Issue 84426, New record gets deleted if all records in the DataGrid are Selected
						dvCase.Table.Rows[iRow-iDeleteCount].Delete();
						iDeleteCount++;						
					}
				}
				if(alcaseid.Count > 0 )
				{
					foreach ( object iid in alcaseid)
					{
						lCaseId = Convert.ToInt64(iid);
						dvCase.Sort = "Id";
						dvCase.Delete(dvCase.Find(lCaseId));
					}
					dvCase.Sort = null;
				}

				if (blnUnsavedSelected || alcaseid.Count > 0)
				{
					blnUnsavedSelected = false;
					// Only direct ContainerDetail children are targeted here, unlike the pallet's
					// three-statement list.
					string[] asChildDeleteQueries = new string[]{"Delete From ContainerDetail where (ContainerDetail.ParentId=","Select * from ContainerDetail where 0=1"};
					if (m_oCaseDetail.GetDataSet().HasChanges())
					{
						long[] deletedCaseIds = new long[alcaseid.Count];
						for(int iIndex=0;iIndex<alcaseid.Count;iIndex++)
						{
							deletedCaseIds[iIndex] = Convert.ToInt64(alcaseid[iIndex]);
						}
						// The order matters here too: server update, then AcceptChanges, then the
						// reload through GetNextPage with IsLastPage cleared.
						m_oCaseDetail.DataController.DeleteChildRowsAndUpdate(m_oCaseDetail.GetDataSet().GetChanges(),deletedCaseIds,asChildDeleteQueries);
						m_oCaseDetail.IsLastPage = false;

						m_oCaseDetail.GetDataSet().AcceptChanges();
						m_oCaseDetail.Action = "Delete";
						if (blnFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"),I18N.getString("lblDorraTix"),
								MessageBoxButtons.OK,MessageBoxIcon.Information);
						m_oCaseDetail.GetNextPage();
						DisplayCaseGrid();
						DisableEnableBtns("Case", "Next");

					}
					else
					{
						if (blnFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"),I18N.getString("lblDorraTix"),
								MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
				}
			}
			catch 
			{
				throw;
			}
			finally
			{
				m_oCaseDetail.m_bQtyNotEqlsPackSize = false;
			}
		}


		/// <summary>
		/// Same flow as DeletePallet, applied to the each grid and m_oEachDetail, with the
		/// lblDeleteEach prompt and the same two-statement child list as cases.
		/// </summary>
		public void DeleteEach()
		{
			try
			{
				if (this.dgEach.CurrentRowIndex >= 0)
					this.dgEach.CurrentRowIndex = this.dgEach.CurrentRowIndex;

				int iOrderStatus = m_oEachDetail.RefreshOrderStatus(m_oEachDetail.OrderId);
				if (iOrderStatus == (int)Order.RFIDOrderStatus.COMPLETED || iOrderStatus == (int)Order.RFIDOrderStatus.FAILED)
				{
					MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.dgEach.ReadOnly = true;
					m_oEachDetail.GetDataSet().RejectChanges();
					return;
				}


				bool blnFromBackend = false;
				bool blnUnsavedSelected = false;
				long lEachId;
				ArrayList aleachid = new ArrayList();
				ArrayList aleachrow = new ArrayList();


				DataView dvEach = (DataView) this.dgEach.DataSource;

				for (int iRow = 0; iRow < dvEach.Table.Rows.Count; iRow++)
				{
					if (this.dgEach.IsSelected(iRow))
					{
						if (!dvEach.Table.Rows[iRow].IsNull("Id"))
						{
							// As with cases, a saved row whose FromBackend is null is neither
							// queued nor flagged.
							if (dvEach.Table.Rows[iRow]["FromBackend"]!=System.DBNull.Value)
								if (!Convert.ToBoolean(dvEach.Table.Rows[iRow]["FromBackend"]) && (System.Convert.ToInt32(dvEach.Table.Rows[iRow]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW))
								{
									aleachid.Add(dvEach.Table.Rows[iRow]["Id"]);
								}
								else
								{
									blnFromBackend = true;
								}
						}
						else
						{
							aleachrow.Add(iRow);
							blnUnsavedSelected = true;
						}
					}
					else
					{
						if(!m_oEachDetail.Validate(dvEach.Table.Rows[iRow]))
						{
							return;
						}
					}
				}


				if (aleachrow.Count > 0 || aleachid.Count > 0 )
				{
					DialogResult dglgrslt =
						MessageBox.Show(I18N.getString("lblDeleteEach"),
						I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					
					if (dglgrslt != DialogResult.Yes ) 
						return;
				
				}

				if (m_oEachDetail.m_bQtyNotEqlsPackSize)
				{
					DialogResult dlgRslt = MessageBox.Show(I18N.getString("lblQtyNotEqualsPackSize")+I18N.getString("lblContinueAnyway"),
					I18N.getString("lblDorraTix"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

					if (dlgRslt == DialogResult.No)
						return;
				}


				dvEach.AllowDelete=true;
				if(aleachrow.Count > 0)
				{
					int iDeleteCount = 0;
					foreach(int iRow in aleachrow)
					{
						//Fix for Issue 84426, New record gets deleted if all records in the DataGrid are Selected
						dvEach.Table.Rows[iRow-iDeleteCount].Delete();
						iDeleteCount++;
					}
				}
				if(aleachid.Count > 0 )
				{
					foreach ( object iid in aleachid)
					{
						lEachId = Convert.ToInt64(iid);
						dvEach.Sort = "Id";
						dvEach.Delete(dvEach.Find(lEachId));
					}
					dvEach.Sort = null;
				}

				if (blnUnsavedSelected || aleachid.Count > 0)
				{
					blnUnsavedSelected = false;
					string[] asChildDeleteQueries = new string[]{"Delete From ContainerDetail where (ContainerDetail.ParentId=","Select * from ContainerDetail where 0=1"};
					if (m_oEachDetail.GetDataSet().HasChanges())
					{
						long[] deletedEachIds = new long[aleachid.Count];
						for(int iIndex=0;iIndex<aleachid.Count;iIndex++)
						{
							deletedEachIds[iIndex] = Convert.ToInt64(aleachid[iIndex]);
						}
						// The deleted ids are copied from the ArrayList into a long array before
						// the call; the array is empty when only unsaved rows were removed.
						m_oEachDetail.DataController.DeleteChildRowsAndUpdate(m_oEachDetail.GetDataSet().GetChanges(),deletedEachIds,asChildDeleteQueries);
						m_oEachDetail.Action = "Delete";

						m_oEachDetail.GetDataSet().AcceptChanges();
						
						m_oEachDetail.IsLastPage = false;
						if (blnFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"),I18N.getString("lblDorraTix"),
								MessageBoxButtons.OK,MessageBoxIcon.Information);

						m_oEachDetail.GetNextPage();
						DisplayEachGrid();
						DisableEnableBtns("Each", "Next");

					}
					else
					{
						if (blnFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"),I18N.getString("lblDorraTix"),
								MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
				}
			}
			catch 
			{
				throw;
			}
			finally
			{
				m_oEachDetail.m_bQtyNotEqlsPackSize = false;
			}
		}

		/// <summary>
		/// Deletes order lines through the same flow, with these differences: saved lines qualify
		/// by LineStatus equal to OrderLineStatus.NEW, a duplicate line-number check runs before a
		/// Yes/No prompt, and there is no pack-size warning. The finally block nulls m_sParamNames
		/// and m_sParamValues on every exit.
		/// </summary>
		public void DeleteOrderLines()
		{
			try
			{
				if (this.dgOrderLine.CurrentRowIndex >= 0)
					this.dgOrderLine.CurrentRowIndex = this.dgOrderLine.CurrentRowIndex;

				int iOrderStatus = m_oOrderLine.RefreshOrderStatus(m_oOrderLine.OrderId);
				if (iOrderStatus == (int)Order.RFIDOrderStatus.COMPLETED || iOrderStatus == (int)Order.RFIDOrderStatus.FAILED)
				{
					MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.dgOrderLine.ReadOnly = true;
					m_oOrderLine.GetDataSet().RejectChanges();
					return;
				}
				
				bool blnFromBackend = false;
				bool blnUnsavedSelected = false;
				long lOrderLnId;
				ArrayList alorderlnid = new ArrayList();
				ArrayList alorderlnrow = new ArrayList();
				
				DataView dvOrderLine = (DataView) this.dgOrderLine.DataSource;
				
				for (int iRow = 0; iRow < dvOrderLine.Table.Rows.Count; iRow++)
				{
					if (this.dgOrderLine.IsSelected(iRow))
					{
						//Fix for Issue 18615, DBNull check has been added
						if (!dvOrderLine.Table.Rows[iRow].IsNull("Id"))
						{
							//Fix for Issue 18615, DBNull check has been added
							if (dvOrderLine.Table.Rows[iRow]["FromBackend"]!=System.DBNull.Value)
								if (!Convert.ToBoolean(dvOrderLine.Table.Rows[iRow]["FromBackend"]) && (System.Convert.ToInt32(dvOrderLine.Table.Rows[iRow]["LineStatus"]) == (int)global::DorraTix.OrderLine.OrderLineStatus.NEW))
								{
									alorderlnid.Add(dvOrderLine.Table.Rows[iRow]["Id"]);
								}
								else
								{
									blnFromBackend = true;
								}
						}
						else
						{
							alorderlnrow.Add(iRow);
							blnUnsavedSelected = true;
						}
					}
					else
					{
						if(!m_oOrderLine.Validate(dvOrderLine.Table.Rows[iRow]))
						{
							return;
						}
					}
				}

				if (alorderlnrow.Count > 0 || alorderlnid.Count > 0 )
				{
					// CheckDuplicateOrderLnNum receives the order line's m_sParamNames and
					// m_sParamValues; a false result aborts before the prompt. Because the finally
					// block clears both, they must be set again before each call.
					if(!m_oOrderLine.CheckDuplicateOrderLnNum(m_oOrderLine.m_sParamNames, m_oOrderLine.m_sParamValues))
						return;

					DialogResult dglgrslt =
						MessageBox.Show(I18N.getString("lblDeleteOrdrLn"),
						I18N.getString("lblDorraTix"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

					
					if (dglgrslt != DialogResult.Yes ) 
						return;
				
				}

				dvOrderLine.AllowDelete=true;
				if(alorderlnrow.Count > 0)
				{
					int iDeleteCount = 0;
					foreach(int iRow in alorderlnrow)
					{
						//Fix for Issue 84426, New record gets deleted if all records in the DataGrid are Selected
						dvOrderLine.Table.Rows[iRow-iDeleteCount].Delete();
						iDeleteCount++;
					}
				}
				if(alorderlnid.Count > 0 )
				{
					foreach ( object iid in alorderlnid)
					{
						lOrderLnId = Convert.ToInt64(iid);
						dvOrderLine.Sort = "Id";
						dvOrderLine.Delete(dvOrderLine.Find(lOrderLnId));
					}
					dvOrderLine.Sort = null;
				}

				if (blnUnsavedSelected || alorderlnid.Count > 0)
				{
					blnUnsavedSelected = false;
					// Here child ContainerDetail rows are matched by OrderLineId, and the second
					// statement reads RFIDOrderLine rather than ContainerDetail.
					string[] asChildDeleteQueries = new string[]{"Delete From ContainerDetail where (ContainerDetail.OrderLineId = ","Select * from RFIDOrderLine where 0=1"};

					if (m_oOrderLine.GetDataSet().HasChanges())
					{
						long[] deletedOrderLineIds = new long[alorderlnid.Count ];
						for(int iIndex=0;iIndex<alorderlnid.Count;iIndex++)
						{
							deletedOrderLineIds[iIndex] = Convert.ToInt64(alorderlnid[iIndex]);
						}
						m_oOrderLine.DataController.DeleteChildRowsAndUpdate(m_oOrderLine.GetDataSet().GetChanges(),deletedOrderLineIds,asChildDeleteQueries);
						m_oOrderLine.IsLastPage = false;

						m_oOrderLine.GetDataSet().AcceptChanges();
						m_oOrderLine.Action = "Delete";
						if (blnFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"),
								I18N.getString("lblDorraTix"),
								MessageBoxButtons.OK,MessageBoxIcon.Information);
						m_oOrderLine.GetNextPage();
						DisplayOrderLineGrid();
						DisableEnableBtns("OrderLine", "Next");
						// When the form is not shown at order level, the pallet area is hidden
						// after the reload.
						if(!ShowAtOrderLevel)
							this.ShowHidePallet(false);

					}
					else
					{
						if (blnFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"),I18N.getString("lblDorraTix"),
								MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
				}
			}
			catch 
			{
				throw;
			}
			finally
			{
				m_oOrderLine.m_sParamNames	= null;
				m_oOrderLine.m_sParamValues = null;
			}
		}
		#endregion //DeleteButton Click	

	}
}
