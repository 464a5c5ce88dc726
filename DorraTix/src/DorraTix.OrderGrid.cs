using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DorraTix.DorraTixWebService;

namespace DorraTix
{
	public partial class DorraTix : System.Windows.Forms.Form
	{
		/// <summary>
		/// An unknown level, or a null object for that level, counts as valid. Any exception is
		/// shown to the user and logged, and the method returns false.
		/// </summary>
		public bool ValidateData(string i_sLevel)
		{
			try
			{
				switch(i_sLevel) 
				{
					case "Order":
						// Focus is moved off the grid first so that a cell still being edited is
						// committed to the data set before validation.
						RemoveFocusFromGrid(this.toolBar1,"ToolBar");
						if ((m_oOrder != null)&&(!m_oOrder.Validate()))
							return false;
						break;
					case "OrderLine":
            if ((m_oOrderLine != null)&&(!m_oOrderLine.Validate()))
              return false;
            break;
					case "PalletDetail":
						if ((m_oPalletDetail != null)&&(!m_oPalletDetail.Validate()))
							return false;
						break;
					case "CaseDetail":
						if ((m_oCaseDetail!=null)&&(!m_oCaseDetail.Validate()))
							return false;
						break;
					case "EachDetail":
						if ((m_oEachDetail!=null)&&(!m_oEachDetail.Validate()))
							return false;
						break;
				}
				return true;
			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				// Detail.InnerText is used on the assumption that the service fills in the SOAP
				// fault detail.
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
				return false;
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);
				return false;
			}
		}
		/// <summary>
		/// Leaving the page requires that the details have no pending changes and the order
		/// validates. The current page is saved before the first page is loaded.
		/// </summary>
		private void btnOrderFrst_Click(object sender, System.EventArgs e)
		{
			RemoveFocusFromGrid(sender,"Button");
			try
			{
				//Check for changes in second level and throw a dialog
				if (!CheckDetailsForChangesForPagination())
					return;
				
				if (!this.m_oOrder.Validate())
					return;

				m_oOrder.Save();
				m_oOrder.GetFirstPage();
				DisplayOrderGrid();
				DisableEnableButtons("First",m_oOrder.GetDataSet());

				//If no rows in order, dispose order detail
				if (m_oOrderDetail != null)
					m_oOrderDetail.Dispose();

			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
				return;
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Information);
				ErrorLogger.LogException(ex);
				return;
			}
		}
		//************************************************************************************************
		//Method: InsertIdAfterSave
		//The inserts are called without an identity, so after the the insert, get the primary key from 
		//the created entity. The Save call is modified to reflect the primary key in the datasource
		//Parameters: the data controller on which to call the Save method
		//Returns: 
		//Exceptions: SoapException
		//			: WebException
		//			: Exception
		//************************************************************************************************
		private void InsertIdAfterSave(BaseType oBt)
		{
			try
			{
				string sOrdrLnNum;	
				string sExtOrderKey;
				Guid gID;
				DataSet oDs= null;
				string sNewId;
				long lNewId=-1;
				sOrdrLnNum = null;
				sExtOrderKey = null;
				// Only the first row of the table is read and updated, so this assumes a single
				// newly inserted row per call. An empty table leaves everything unchanged.
				if (oBt.GetDataSet().Tables[0].Rows.Count > 0)
				{
					if (oBt.GetType().Name == "Order")
					{
						// A fresh GUID is written into the row before the save so the inserted
						// record can be found again afterwards. The service-assigned Id is not
						// known on the client.
						gID = Guid.NewGuid();
						sNewId = gID.ToString();
						//set the new generated guid to the External Order key
						oBt.GetDataSet().Tables[0].Rows[0]["ExternalOrderKey"] = sNewId;
						//Save data
						oBt.Save();
						//Get the Inserted Order Row with the Identity. Set that in the Order datasource
						oDs = GetUnsavedSelectedOrdr(sNewId);
					}
					else if (oBt.GetType().Name == "OrderLine")
					{
						// The line number is read before Save, and the record is looked up by it
						// plus OrderId afterwards.
						sOrdrLnNum = oBt.GetDataSet().Tables[0].Rows[0]["OrderLineNumber"].ToString();
						oBt.Save();
						oDs = GetUnsavedSelectedOrdrLn(sOrdrLnNum, System.Convert.ToInt64(oBt.GetDataSet().Tables[0].Rows[0]["OrderId"]));
					}
					else if ((oBt.GetType().Name=="PalletDetail")||(oBt.GetType().Name=="CaseDetail")||(oBt.GetType().Name=="EachDetail"))
					{
						gID = Guid.NewGuid();
						sNewId = gID.ToString();
						//set the new generated guid to the container Id
						oBt.GetDataSet().Tables[0].Rows[0]["ContainerId"] = sNewId;

						//Save data
						oBt.Save();
						//Get the Inserted pallet Row with the Identity. Set that in the Order datasource, generate the last rowNumber
						oDs = GetUnsavedSelectedCntnr(sNewId);
					}
					// lNewId stays -1 when the lookup returns nothing or the type name matches no
					// branch. In that case the local Id is left untouched and changes are not
					// accepted.
					if ((oDs != null) && (oDs.Tables[0].Rows.Count>0))
						lNewId =  System.Convert.ToInt64(oDs.Tables[0].Rows[0]["Id"]);
					if (lNewId != -1)
					{
						oBt.GetDataSet().Tables[0].Rows[0]["Id"] = lNewId;
						// AcceptChanges marks the Id edit as unchanged, so a later Save does not
						// send it as a modification.
						oBt.GetDataSet().AcceptChanges();
					}
				}
			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);
			}
		}

		private void btnOrderPrev_Click(object sender, System.EventArgs e)
		{
			RemoveFocusFromGrid(sender,"Button");
			try
			{
				//Check for changes in second level and throw a dialog
				if (!CheckDetailsForChangesForPagination())
					return;
				//Validate the Order before paging backwards
				if (!this.m_oOrder.Validate())
					return;

				// DataSetCount is saved before Save and set back to -1 afterwards. In the other
				// page handlers no value is put back after Save.
				if (m_oOrder.DataSetCount == -1)
				{
					m_oOrder.Save();
					m_oOrder.DataSetCount = -1;
				}
				else
					m_oOrder.Save();
				m_oOrder.GetPrevPage();
				DisplayOrderGrid();
				DisableEnableButtons("Prev",null);
				//If no rows in order, dispose order detail
				if (m_oOrderDetail != null)
					m_oOrderDetail.Dispose();
			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
				return;
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);
				return;
			}
		}
		private void btnOrderNext_Click(object sender, System.EventArgs e)
		{
			RemoveFocusFromGrid(sender,"Button");
			try
			{
				//Check for changes in second level and throw a dialog
				if (!CheckDetailsForChangesForPagination())
					return;
				//Validate the Order before paging forwards
				if (!this.m_oOrder.Validate())
					return;

				m_oOrder.Save();
				//Get current page of order headers to determine whether to disable the page navigation links
				m_oOrder.GetNextPage();
				DisplayOrderGrid();
				DisableEnableButtons("Next",m_oOrder.GetDataSet());
				//If no rows in order, dispose order detail
				if (m_oOrderDetail != null)
					m_oOrderDetail.Dispose();
				// The grid is invalidated to repaint the rows of the newly loaded page.
				dgOrders.Invalidate(true);
			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
				return;
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);
				return;
			}
		}
		private void btnOrderLast_Click(object sender, System.EventArgs e)
		{
			RemoveFocusFromGrid(sender,"Button");
			try
			{
				//Check for changes in second level and throw a dialog
				if (!CheckDetailsForChangesForPagination())
					return;
				//Validate the Order before paging forwards
				if (!this.m_oOrder.Validate())
					return;

				m_oOrder.Save();
				m_oOrder.GetlastPage();
				DisplayOrderGrid();
				DisableEnableButtons("Last",null);

				//If no rows in order, dispose order detail
				if (m_oOrderDetail != null)
					m_oOrderDetail.Dispose();
			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
				return;
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);
				return;
			}
		}
		/// <summary>
		/// For "First" and "Next" the data set must be non-null, because its first table is read.
		/// "Prev" and "Last" never touch it and get null.
		/// </summary>
		private void DisableEnableButtons(string i_sPageAction, DataSet i_oDataSet)
		{
			switch(i_sPageAction)
			{
				case "First":
					btnOrderFrst.Enabled = false;
					btnOrderPrev.Enabled = false;
					//Check row count with pageSize to disable the Last Pagination
					if (i_oDataSet.Tables[0].Rows.Count<m_oOrder.m_iPageSize)
					{
						btnOrderNext.Enabled = false;
						btnOrderLast.Enabled = false;
					}
					else
					{
						btnOrderNext.Enabled = true;
						btnOrderLast.Enabled = true;
					}
					break;
				case "Prev":
					btnOrderNext.Enabled = true;
					btnOrderLast.Enabled = true;
					break;
				case "Next":
					btnOrderPrev.Enabled = true;
					btnOrderFrst.Enabled = true;
					//Check row count with pageSize to disable the Last Pagination
					if (i_oDataSet.Tables[0].Rows.Count<m_oOrder.m_iPageSize)
					{
						btnOrderNext.Enabled = false;
						btnOrderLast.Enabled = false;
					}
					else
					{
						btnOrderNext.Enabled = true;
						btnOrderLast.Enabled = true;
					}
					break;
				case "Last":
					btnOrderFrst.Enabled = true;
					btnOrderPrev.Enabled = true;
					btnOrderNext.Enabled = false;
					btnOrderLast.Enabled = false;
					break;
			}
		}
		private void dgOrders_Click(object sender, System.EventArgs e)
		{
			if (m_oOrderDetail != null)
			{
				// This dereferences m_oOrderLine and indexes the header rows by the grid's current
				// row. The pallet grid is refreshed only when the detail still belongs to the
				// clicked order.
				if (m_oOrderLine.OrderId == System.Convert.ToInt64(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[this.dgOrders.CurrentRowIndex]["Id"]))
				{
					m_oOrderDetail.ShowAtOrderLevel = true;
					m_oOrderDetail.InitializePalletGrid();
				}
			}
		}
		private void initializeOrderColumnHeaders()
		{
			if (dgOrders.TableStyles.Count > 0)
				dgOrders.TableStyles.Clear(); 
			DataGridTableStyle oTableStyle = new DataGridTableStyle();
			
			oTableStyle.HeaderBackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveBorder);
			oTableStyle.GridLineColor = System.Drawing.Color.DarkGray;
			oTableStyle.AllowSorting = false;
			
			oTableStyle.MappingName = "RFIDOrderHeader";

			// The column order is fixed: order number, date, status, commission eaches, sync,
			// RFID. Index 3 is referenced from dgOrders_CurrentCellChanged.
			DataGridColumnStyle orderNumberColumn = new DataGridPartialColoredTextBoxColumn();
			orderNumberColumn.HeaderText = I18N.getString("lblORDERNUMBER");
			orderNumberColumn.MappingName = "ORDERNUMBER";
			orderNumberColumn.Width = 175;
			orderNumberColumn.NullText = "";
			orderNumberColumn.Alignment = HorizontalAlignment.Left;
			((DataGridTextBoxColumn)orderNumberColumn).TextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
			((DataGridTextBoxColumn)orderNumberColumn).TextBox.MaxLength = OrderType.OrderNumberLength;
			oTableStyle.GridColumnStyles.Add(orderNumberColumn);

			DataGridColumnStyle orderDateColumn = new DataGridColoredTextBoxColumn();
			orderDateColumn.MappingName = "orderdate";
			orderDateColumn.HeaderText =  I18N.getString("lblORDERDATE");
			orderDateColumn.Width = 175;
			// The date is computed once when the styles are built, so a null date shows the date
			// the grid was last bound, not the current one.
			orderDateColumn.NullText = System.DateTime.Now.ToShortDateString();
			orderDateColumn.Alignment = HorizontalAlignment.Left;
			((DataGridColoredTextBoxColumn)orderDateColumn).TextBox.KeyPress += new KeyPressEventHandler(DisabledTextBox_KeyPress);
			oTableStyle.GridColumnStyles.Add(orderDateColumn);

			DataGridColumnStyle orderStatusColumn = new DataGridColoredTextBoxColumn();
			orderStatusColumn.HeaderText = I18N.getString("lblORDERSTATUS");
			orderStatusColumn.MappingName = "RecordSTATUS";
			orderStatusColumn.Width = 175;
			orderStatusColumn.NullText = I18N.getString("lblNotSaved");
			((DataGridColoredTextBoxColumn)orderStatusColumn).TextBox.KeyPress += new KeyPressEventHandler(DisabledTextBox_KeyPress);
			orderStatusColumn.Alignment = HorizontalAlignment.Left;
			oTableStyle.GridColumnStyles.Add(orderStatusColumn);

			DataGridColumnStyle commissionEachesColumn = new DataGridPartialColoredBoolColumn();
			commissionEachesColumn.HeaderText = I18N.getString("lblCOMMISSIONEACHES");
			commissionEachesColumn.MappingName = "COMMISSIONEACHES";
			commissionEachesColumn.Width = 125;
			commissionEachesColumn.Alignment = HorizontalAlignment.Center;
			((DataGridBoolColumn)commissionEachesColumn).AllowNull = false;
			oTableStyle.GridColumnStyles.Add(commissionEachesColumn);

			DataGridColumnStyle syncWithHostColumn = new DataGridColoredBoolColumn();
			syncWithHostColumn.HeaderText =  I18N.getString("lblSYNCWITHHOST");
			syncWithHostColumn.MappingName = "SYNCWITHHOST";
			((DataGridBoolColumn)syncWithHostColumn).AllowNull = true;
			syncWithHostColumn.ReadOnly = true;
			syncWithHostColumn.Width = 125;
			syncWithHostColumn.NullText = "";
			syncWithHostColumn.Alignment = HorizontalAlignment.Center;	
			oTableStyle.GridColumnStyles.Add(syncWithHostColumn);

			DataGridColumnStyle rfidOrderColumn = new DataGridColoredBoolColumn();
			rfidOrderColumn.HeaderText =  I18N.getString("lblRFIDORDER");
			rfidOrderColumn.MappingName = "RFIDORDER";
			rfidOrderColumn.ReadOnly = true;
			rfidOrderColumn.NullText = "";
			rfidOrderColumn.Alignment = HorizontalAlignment.Center;
			((DataGridBoolColumn)rfidOrderColumn).AllowNull = false;
			// No NullValue of false: Mono paints a value equal to NullValue as the grey null state,
			// and on this read-only, non-null column .NET never uses it.
			oTableStyle.GridColumnStyles.Add(rfidOrderColumn);

			dgOrders.TableStyles.Add(oTableStyle);
		}
		private void dgOrders_DataSourceChanged(object sender, System.EventArgs e)
		{
			// Mono raises DataSourceChanged for an unbound grid too (on a binding context change);
			// the styles rebuilt then would raise it again without end.
			if (dgOrders.DataSource == null)
				return;
			try
			{
				// The table styles are rebuilt on each data source change and then sized, since
				// the resize depends on the styles being present.
				initializeOrderColumnHeaders();

				//set the resize event for init
				this.dgOrders_Resize(this, new EventArgs());
			
			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
				return;
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);
				return;
			}
		}
		private void dgOrders_Resize(object sender, System.EventArgs e)
		{
			try
			{
				if (dgOrders != null)
				{
					long lColumnSize = 0;
					lColumnSize = GetGridColumnWidth();
					//Check if scrollbar is visible.
					if (lColumnSize != -1)
					{
						// The last column absorbs the width not used by the others. For example, a
						// client width of 900 with columns summing to 800 plus the offset widens
						// the last column by 100 less that offset.
						int iClientWidth = dgOrders.ClientSize.Width; 
						int clmnWidth;

						if (this.dgOrders.TableStyles[0].GridColumnStyles.Count >0) 
						{
							clmnWidth = this.dgOrders.TableStyles[0].GridColumnStyles[this.dgOrders.TableStyles[0].GridColumnStyles.Count-1].Width + iClientWidth - (int)lColumnSize;
							// Below 67 pixels the last column is not shrunk further, and the
							// method returns before the grid is invalidated.
							if (clmnWidth < 67 )
								return;
							// When a vertical scrollbar is shown, its width is taken from the last
							// column so no horizontal scrollbar appears.
							if (IsScrollBarVisible(dgOrders))
								this.dgOrders.TableStyles[0].GridColumnStyles[this.dgOrders.TableStyles[0].GridColumnStyles.Count-1].Width = clmnWidth - SystemInformation.VerticalScrollBarWidth;
							else
								this.dgOrders.TableStyles[0].GridColumnStyles[this.dgOrders.TableStyles[0].GridColumnStyles.Count-1].Width = clmnWidth;
						}
					}
					dgOrders.Invalidate(true);
				}
			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
				return;
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);
				return;
			}
		}
		/// <summary>
		/// Returns -1 when there are no styles or no columns, which callers treat as nothing to
		/// size. Otherwise it returns the summed widths plus OFFSET_GRID.
		/// </summary>
		private int GetGridColumnWidth()
		{
			int width = 0;
			if (dgOrders.TableStyles.Count <= 0)
				return -1;
			if (dgOrders.TableStyles[0].GridColumnStyles.Count <= 0)
				return -1;
			foreach (DataGridColumnStyle oDgc in dgOrders.TableStyles[0].GridColumnStyles)
				width = width + oDgc.Width;
			return width+OFFSET_GRID;

		}
		private void button1_Click_1(object sender, System.EventArgs e)
		{

		}

		private void dgOrders_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try
			{
				//Allow commiss eaches flag only on Maintenance Window.
				//Disable the commission eaches column based on current status of order
				if ((dgOrders.CurrentCell.RowNumber < m_oOrder.GetDataSet().Tables[0].Rows.Count)
					&&(m_oOrder.GetDataSet().Tables[0].Rows[dgOrders.CurrentCell.RowNumber].RowState != DataRowState.Deleted)
					&&(m_oOrder.GetDataSet().Tables[0].Rows[dgOrders.CurrentCell.RowNumber].RowState != DataRowState.Detached)
					&&(m_oOrder.GetDataSet().Tables[0].Rows[dgOrders.CurrentCell.RowNumber]["OrderStatus"] != System.DBNull.Value)
					&&(System.Convert.ToInt32(m_oOrder.GetDataSet().Tables[0].Rows[dgOrders.CurrentCell.RowNumber]["OrderStatus"])!=OrdStatus.Created))
				{
					// Column 3 is the commission-eaches bool column added in
					// initializeOrderColumnHeaders, so reordering those columns changes which one
					// is locked here. It stays editable only when the status is 5, null, or the
					// row is unusable.
					dgOrders.TableStyles[0].GridColumnStyles[3].ReadOnly  = true; 
				}
				else
				{
					dgOrders.TableStyles[0].GridColumnStyles[3].ReadOnly  = false; 
				}
					//If the current row selected goes beyond the pageSize, add a new orderRow to the end. We dont check for =, because it wont
					//go to that.
					DataView oDataView;
					// Fires only when the current row sits past both the loaded row count and the
					// last index of a full page, e.g. with a page size of 20, only from index 20
					// on. Reaching it means the user moved onto the grid's new-row slot below a
					// full page.
					if (dgOrders.CurrentRowIndex > m_oOrder.DataSetCount && dgOrders.CurrentRowIndex > (m_oOrder.m_iPageSize-1))
					{
						RemoveFocusFromGrid(this.toolBar1,"ToolBar");
						//set the action to Add to updade the right column
						oDataView = (DataView)dgOrders.DataSource;
						
						//if the row count is 1 more than pagesize, go up one row else data save wont happen
						if (oDataView.Table.Rows.Count>m_oOrder.m_iPageSize )
						{
							// The table already holds one row more than a page, so the cursor is
							// stepped back one row before saving. Otherwise the save will not pick
							// up the row being added.
							m_oOrder.Action = "Add";
							// The handler is detached while the row index is moved so that setting
							// CurrentRowIndex does not re-enter this method.
							dgOrders.CurrentCellChanged-=new EventHandler(dgOrders_CurrentCellChanged);
							dgOrders.CurrentRowIndex = dgOrders.CurrentRowIndex-1;
							dgOrders.CurrentCellChanged+=new EventHandler(dgOrders_CurrentCellChanged);
						}
						//only Order validation needed. Lines wont be added/updated here.
						if (ValidateData("Order"))
							m_oOrder.Save();
						else
							return;
						//Regardless of new rows or not go to last page to continue to add rows.
						m_oOrder.IsLastPage = false;
						// IsLastPage is cleared just before, so GetlastPage refetches, and the
						// user keeps adding rows on the last page whether or not new rows were
						// saved.
						m_oOrder.GetlastPage();
						((DataView)dgOrders.DataSource).Table.Clear();
						// Setting DataSetCount to -1 makes the row index test above pass from the
						// next full page on, once the table has been cleared and reloaded.
						m_oOrder.DataSetCount = -1;
						dgOrders_Resize(null,null);
						//Make sure next is disabled always.
						DisableEnableButtons("Last",null);
					}
			}
			catch (System.Web.Services.Protocols.SoapException oSoapException)
			{
				MessageBox.Show(oSoapException.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oSoapException);
				return;
			}
			catch (System.Net.WebException oWebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " +I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(oWebException);
				return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(ex);
				return;
			}
		}
	}
}
