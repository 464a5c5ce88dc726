/*
 * Lays out and keeps two container detail grids, dgCase and dgEach, and also handles the form
 * closing and double-clicks on pallet rows. For each grid, binding a new data source rebuilds its
 * single table style, and the resize handler then stretches or shrinks the last column so the
 * columns fill the client width. When the cursor moves past the loaded page, the current-cell
 * handler trims a surplus row, validates and saves, and loads the last page. A pallet double-click
 * opens a modal dialog for that pallet's contents and refreshes the view when the dialog closes.
 * Errors in handlers are shown in a message box and logged, not rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Web.Services.Protocols;
using System.Net;

using DorraTix.DorraTixWebService;

namespace DorraTix
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
        #region Case Events
        #region  initializeColumnHeaders ()

        /// <summary>
        /// Replaces whatever styles dgCase holds with one style of six columns, in this order: Id,
        /// container id, tag, Quantity, ParentId and RecordStatus. The order matters because
        /// dgCase_Resize only resizes the last column, RecordStatus. The starting widths add up to
        /// 3×175 + 3×75 = 750 pixels.
        /// </summary>
        private void initializeCsDtlColumnHeaders()
		{
			
			try
			{
				//Dispaly the column headers depending on the state.
				if (dgCase.TableStyles.Count > 0)
					dgCase.TableStyles.Clear();

				DataGridTableStyle csDtlTableStyle = new DataGridTableStyle();
				csDtlTableStyle.HeaderBackColor = Color.FromKnownColor(KnownColor.Control);
				// Sorting is off, so the rows stay in the order they were loaded, and
				// CurrentRowIndex lines up with that load order.
				csDtlTableStyle.AllowSorting = false;
				csDtlTableStyle.GridLineColor = Color.DarkGray;
				// A DataGrid applies a table style only when its MappingName equals the bound
				// table's TableName. A table with any other name falls back to default columns.
				csDtlTableStyle.MappingName = "ContainerDetail";
								                              
				// The Id, container id, tag and status columns all send their edit box key presses
				// to DisabledTextBox_KeyPress.
				DataGridColumnStyle tbcsDtl = new DataGridColoredTextBoxColumn();
				tbcsDtl.HeaderText = I18N.getString("lblId");
				tbcsDtl.MappingName = "Id";
				tbcsDtl.Width = 175;
                tbcsDtl.NullText = "";
				((DataGridColoredTextBoxColumn)tbcsDtl).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				tbcsDtl.Alignment = HorizontalAlignment.Center;
				csDtlTableStyle.GridColumnStyles.Add(tbcsDtl);
				
				DataGridColumnStyle tbcsDtlContainerId = new DataGridColoredTextBoxColumn();
				tbcsDtlContainerId.HeaderText = I18N.getString("lblCONTAINERID"); 
				tbcsDtlContainerId.MappingName = "backendCONTAINERID";
				tbcsDtlContainerId.Width = 175;
                tbcsDtlContainerId.NullText = "";
				((DataGridColoredTextBoxColumn)tbcsDtlContainerId).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				tbcsDtlContainerId.Alignment = HorizontalAlignment.Left;
				csDtlTableStyle.GridColumnStyles.Add(tbcsDtlContainerId);

				DataGridColumnStyle tbcsDtlEPCContainerId = new DataGridColoredTextBoxColumn();
				tbcsDtlEPCContainerId.HeaderText = I18N.getString("lblEPCCONTAINERID");
				// The tag column is bound to the HUMANREADABLETAG field of the table.
				tbcsDtlEPCContainerId.MappingName = "HUMANREADABLETAG";
				tbcsDtlEPCContainerId.Width = 175;
                tbcsDtlEPCContainerId.NullText = "";
				((DataGridTextBoxColumn)tbcsDtlEPCContainerId).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
                tbcsDtlEPCContainerId.Alignment = HorizontalAlignment.Left;
				csDtlTableStyle.GridColumnStyles.Add(tbcsDtlEPCContainerId);

				DataGridColumnStyle tbcsDtlQuantity = null;
				// In the case grid, Quantity key presses go to FloatTextBox_KeyPress. The each
				// grid uses NumericTextBox_KeyPress for the same column.
				tbcsDtlQuantity = new StatusBasedClrdTxtBxClm();
				tbcsDtlQuantity.HeaderText = I18N.getString("lblQUANTITY");
				tbcsDtlQuantity.MappingName = "Quantity";
				tbcsDtlQuantity.NullText = "";
				tbcsDtlQuantity.Width = 75;
				tbcsDtlQuantity.Alignment = HorizontalAlignment.Center;
				((DataGridTextBoxColumn)tbcsDtlQuantity).TextBox.KeyPress +=new KeyPressEventHandler(FloatTextBox_KeyPress);
				csDtlTableStyle.GridColumnStyles.Add(tbcsDtlQuantity);

				DataGridColumnStyle tbcsDtlParentId = null;
				// ParentId's edit box takes its back colour from the grid's line colour. It gets
				// the ZoomTextBox key handlers and shares contextMenu1 with the ParentId column of
				// the each grid.
				tbcsDtlParentId = new ParentIdColumn();
				tbcsDtlParentId.HeaderText = I18N.getString("lblPARENTID");
				tbcsDtlParentId.MappingName = "ParentId";
				tbcsDtlParentId.NullText = "";
				tbcsDtlParentId.Width = 75;
				tbcsDtlParentId.Alignment = HorizontalAlignment.Center;
				((ParentIdColumn)tbcsDtlParentId).TextBox.BackColor = dgCase.GridLineColor;
				((ParentIdColumn)tbcsDtlParentId).TextBox.KeyPress +=new KeyPressEventHandler(ZoomTextBox_KeyPress);
				((ParentIdColumn)tbcsDtlParentId).TextBox.KeyDown +=new KeyEventHandler(ZoomTextBox_KeyDown);
				((ParentIdColumn)tbcsDtlParentId).TextBox.ContextMenu = contextMenu1;
				csDtlTableStyle.GridColumnStyles.Add(tbcsDtlParentId);

				DataGridColumnStyle tbcsDtlRecordStatus = new DataGridColoredTextBoxColumn();
				tbcsDtlRecordStatus.HeaderText = I18N.getString("lblSTATUS"); 
				tbcsDtlRecordStatus.MappingName = "RecordStatus";
				tbcsDtlRecordStatus.Width = 75;
				// When RecordStatus is null, the cell shows the localized lblNotSaved text. The
				// other columns show an empty string for null.
				tbcsDtlRecordStatus.NullText = I18N.getString("lblNotSaved"); 
				((DataGridColoredTextBoxColumn)tbcsDtlRecordStatus).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				tbcsDtlRecordStatus.Alignment = HorizontalAlignment.Left;
				csDtlTableStyle.GridColumnStyles.Add(tbcsDtlRecordStatus);

				// The style is added only after all six columns are in it, so the grid takes it up
				// with its full column set.
				dgCase.TableStyles.Add(csDtlTableStyle);
			}
			catch
			{
				// The exception goes on unchanged to dgCase_DataSourceChanged, which shows and
				// logs it.
				throw;
			}
		}
		
		 /// <summary>
		 /// Each time a non-null source is bound, the column styles are rebuilt and the last column
		 /// is refit to the grid's width.
		 /// </summary>
		 private void dgCase_DataSourceChanged(object sender, EventArgs e)
        {
			// Mono raises DataSourceChanged for an unbound grid too (on a binding context change);
			// the styles rebuilt then would raise it again without end.
			if (dgCase.DataSource == null)
				return;
			try
			{
				initializeCsDtlColumnHeaders();
				dgCase_Resize(this, new EventArgs());
			}
			catch ( SoapException excep )
			{
				// For a SOAP fault, the user sees the inner text of the fault's Detail element.
				MessageBox.Show( excep.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
			catch (WebException webException)
			{
				// The message puts the data controller's service Url between two localized pieces
				// of text.
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " +
					I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException (webException);
			}
			catch (Exception excep)
			{
				MessageBox.Show( excep.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
		}
		
		/// <summary>
		/// Adjusts the last column so the columns span the client area. Example: with columns
		/// totalling 750 and a client width of 900, newWidth = 75 + 900 − (750 + OFFSET_GRID) = 225
		/// − OFFSET_GRID.
		/// </summary>
		private void dgCase_Resize(object sender, EventArgs e)
		{
			
			try
			{
				if(dgCase != null)
				{
					int columnWidth;
					// A result of -1 means there is no style or no columns. In that case only the
					// repaint below runs.
					if((columnWidth = this.GetCsDtlGridColumnWidth()) != -1)
					{
						int totalWidth=dgCase.ClientSize.Width;
						int newWidth;
						// This point is reached only when GetCsDtlGridColumnWidth found a first
						// style with columns, so TableStyles[0] exists.
						if(dgCase.TableStyles[0].GridColumnStyles.Count>0)
						{
							newWidth = dgCase.TableStyles[0].GridColumnStyles[dgCase.TableStyles[0].GridColumnStyles.Count-1].Width+totalWidth-columnWidth;
							// If the last column would be narrower than 67, it keeps its width and
							// the method returns without repainting.
							if(newWidth < 67)
								return;
							// A visible vertical scrollbar takes up client width, so its system
							// width is taken off the new width.
							if(IsScrollBarVisible(dgCase))
								dgCase.TableStyles[0].GridColumnStyles[dgCase.TableStyles[0].GridColumnStyles.Count-1].Width =newWidth-SystemInformation.VerticalScrollBarWidth;
							else
								dgCase.TableStyles[0].GridColumnStyles[dgCase.TableStyles[0].GridColumnStyles.Count-1].Width =newWidth;
						}
					}
					// Repaints the grid and its child controls.
					dgCase.Invalidate(true);			
				}
			}
			catch ( SoapException excep )
			{
				MessageBox.Show( excep.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
			catch (WebException webException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " +
					I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch (Exception excep)
			{
				MessageBox.Show( excep.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
		}

		/// <summary>
		/// Adds up the widths of every column in the first table style and adds OFFSET_GRID. It
		/// returns -1 when there is no style or the style has no columns. With the initial six
		/// columns, the result is 750 + OFFSET_GRID.
		/// </summary>
		private int GetCsDtlGridColumnWidth()
		{
			try
			{
				if(dgCase.TableStyles.Count > 0)
				{
					if(dgCase.TableStyles[0].GridColumnStyles.Count == 0)
						return -1;
					else
					{
						int totalWidth=0;
						foreach(DataGridColumnStyle colStyle in dgCase.TableStyles[0].GridColumnStyles)
							totalWidth += colStyle.Width;
						return totalWidth+OFFSET_GRID;
					}
				}
				else
					return -1;				
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Acts only when the current row index exceeds both DataSetCount and m_iPageSize − 1.
		/// Example: with a page size of 10 and DataSetCount 9, moving to row 10 triggers this, but
		/// row 9 does not.
		/// </summary>
		private void dgCase_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				if( (dgCase.CurrentRowIndex > m_oCaseDetail.DataSetCount) &&
					(dgCase.CurrentRowIndex > (m_oCaseDetail.m_iPageSize - 1)) )
				{
					// This assumes the grid is bound to a DataView. The cast throws for any other
					// kind of source.
					DataView dv = (DataView)( dgCase.DataSource );
					if ( dv.Table.Rows.Count > m_oCaseDetail.m_iPageSize )
					{
						// The handler is detached while the surplus last row is deleted, so that
						// the current cell moving because of the deletion does not re-enter this
						// method.
						this.dgCase.CurrentCellChanged -= new EventHandler(this.dgCase_CurrentCellChanged);
						dv.Table.Rows[dv.Table.Rows.Count-1].Delete();
						this.dgCase.CurrentCellChanged += new EventHandler(this.dgCase_CurrentCellChanged);
					}

					// If "CaseDetail" validation fails, the method returns: nothing is saved, and
					// the page stays as it is.
					if ( m_oCaseDetail.ViewController.ValidateData ("CaseDetail") )
						m_oCaseDetail.Save();
					else
						return;

					m_oCaseDetail.Save(); 
					// The last-page flag is cleared before the last page is requested from
					// m_oCaseDetail.
					m_oCaseDetail.IsLastPage = false;
					m_oCaseDetail.GetlastPage();
					
					// The navigation buttons are set for the last position. The bound table is
					// then emptied and DataSetCount reset to -1.
					DisableEnableBtns("Case", "Last");
					((DataView)(dgCase.DataSource)).Table.Clear();
					m_oCaseDetail.DataSetCount = -1;
					// Null arguments are enough here, because the resize handler does not read its
					// sender or its event args.
					dgCase_Resize(null, null);
				}
			}
			catch ( SoapException excep )
			{
				MessageBox.Show( excep.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
			catch (WebException webException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " +
					I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch (Exception excep)
			{
				MessageBox.Show( excep.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
		}
		#endregion
		#endregion
		#region Each Events
		#region  initializeColumnHeaders ()
		/// <summary>
		/// Builds the same six-column "ContainerDetail" style as the case grid, but for dgEach. It
		/// differs only in the Quantity key handler and in taking ParentId's back colour from
		/// dgEach.
		/// </summary>
		private void initializeEachDtlColumnHeaders()
		{
			
			try
			{

				//Dispaly the column headers depending on the state.
				if (dgEach.TableStyles.Count > 0)
					dgEach.TableStyles.Clear();

				DataGridTableStyle eachDtlTableStyle = new DataGridTableStyle();
				eachDtlTableStyle.HeaderBackColor = Color.FromKnownColor(KnownColor.Control);
				eachDtlTableStyle.AllowSorting = false;
				eachDtlTableStyle.GridLineColor = Color.DarkGray;
				eachDtlTableStyle.MappingName = "ContainerDetail";
								                              
				DataGridColumnStyle tbeachDtl = new DataGridColoredTextBoxColumn();
				tbeachDtl.HeaderText = I18N.getString("lblId");
				tbeachDtl.MappingName = "Id";
				tbeachDtl.Width = 175;
                tbeachDtl.NullText = "";
				((DataGridColoredTextBoxColumn)tbeachDtl).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				tbeachDtl.Alignment = HorizontalAlignment.Center;
				eachDtlTableStyle.GridColumnStyles.Add(tbeachDtl);
				
				DataGridColumnStyle tbeachDtlContainerId = new DataGridColoredTextBoxColumn();
				tbeachDtlContainerId.HeaderText = I18N.getString("lblCONTAINERID"); 
				tbeachDtlContainerId.MappingName = "backendCONTAINERID";
				tbeachDtlContainerId.Width = 175;
                tbeachDtlContainerId.NullText = "";
				((DataGridColoredTextBoxColumn)tbeachDtlContainerId).TextBox.KeyPress += new KeyPressEventHandler(DisabledTextBox_KeyPress);
				tbeachDtlContainerId.Alignment = HorizontalAlignment.Left;
				eachDtlTableStyle.GridColumnStyles.Add(tbeachDtlContainerId);

				DataGridColumnStyle tbeachDtlEPCContainerId = new DataGridColoredTextBoxColumn();
				tbeachDtlEPCContainerId.HeaderText = I18N.getString("lblEPCCONTAINERID");
				tbeachDtlEPCContainerId.MappingName = "HUMANREADABLETAG";
				tbeachDtlEPCContainerId.Width = 175;
				((DataGridTextBoxColumn)tbeachDtlEPCContainerId).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				tbeachDtlEPCContainerId.NullText = "";
                tbeachDtlEPCContainerId.Alignment = HorizontalAlignment.Left;
				eachDtlTableStyle.GridColumnStyles.Add(tbeachDtlEPCContainerId);

				DataGridColumnStyle tbeachDtlQuantity = null;
				// The each grid routes Quantity key presses to NumericTextBox_KeyPress, where the
				// case grid uses FloatTextBox_KeyPress.
				tbeachDtlQuantity = new StatusBasedClrdTxtBxClm();
				tbeachDtlQuantity.HeaderText = I18N.getString("lblQUANTITY"); 
				tbeachDtlQuantity.MappingName = "Quantity";
				tbeachDtlQuantity.Width = 75;
				tbeachDtlQuantity.NullText = "";
				((DataGridTextBoxColumn)tbeachDtlQuantity).TextBox.KeyPress +=new KeyPressEventHandler(NumericTextBox_KeyPress);
				tbeachDtlQuantity.Alignment = HorizontalAlignment.Center;
				eachDtlTableStyle.GridColumnStyles.Add(tbeachDtlQuantity);

				DataGridColumnStyle tbeachDtlParentId = null;
				tbeachDtlParentId = new ParentIdColumn();
				tbeachDtlParentId.HeaderText = I18N.getString("lblPARENTID"); 
				tbeachDtlParentId.MappingName = "ParentId";
				tbeachDtlParentId.NullText = "";
				tbeachDtlParentId.Width = 75;
				tbeachDtlParentId.Alignment = HorizontalAlignment.Center;
				((ParentIdColumn)tbeachDtlParentId).TextBox.BackColor = dgEach.GridLineColor;
				((ParentIdColumn)tbeachDtlParentId).TextBox.KeyPress +=new KeyPressEventHandler(ZoomTextBox_KeyPress);
				((ParentIdColumn)tbeachDtlParentId).TextBox.KeyDown +=new KeyEventHandler(ZoomTextBox_KeyDown);
				((ParentIdColumn)tbeachDtlParentId).TextBox.ContextMenu = contextMenu1;
				eachDtlTableStyle.GridColumnStyles.Add(tbeachDtlParentId);

				DataGridColumnStyle tbeachDtlRecordStatus = new DataGridColoredTextBoxColumn();
				tbeachDtlRecordStatus.HeaderText = I18N.getString("lblSTATUS"); 
				tbeachDtlRecordStatus.MappingName = "RecordStatus";
				tbeachDtlRecordStatus.Width = 75;
				tbeachDtlRecordStatus.NullText = I18N.getString("lblNotSaved"); 
				((DataGridColoredTextBoxColumn)tbeachDtlRecordStatus).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				tbeachDtlRecordStatus.Alignment = HorizontalAlignment.Left;
				eachDtlTableStyle.GridColumnStyles.Add(tbeachDtlRecordStatus);

				dgEach.TableStyles.Add(eachDtlTableStyle);

			}
				
			catch
			{
				// Passes the exception on unchanged to dgEach_DataSourceChanged, which shows and
				// logs it.
				throw;
			}
		}
		#endregion
		
		/// <summary>
		/// Rebuilds dgEach's styles and refits its last column whenever a non-null source is bound.
		/// </summary>
		private void dgEach_DataSourceChanged(object sender, EventArgs e)
		{
			// Mono raises DataSourceChanged for an unbound grid too (on a binding context change);
			// the styles rebuilt then would raise it again without end.
			if (dgEach.DataSource == null)
				return;
			try
			{
				initializeEachDtlColumnHeaders();
				dgEach_Resize(this, new EventArgs());
			}
			catch ( SoapException excep )
			{
				MessageBox.Show( excep.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
			catch (WebException webException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " +
					I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch (Exception excep)
			{
				MessageBox.Show( excep.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
		}		
		
		/// <summary>
		/// Works the same way as dgCase_Resize, but for dgEach. The last column must keep at least
		/// 67 pixels, and the scrollbar width is subtracted when the scrollbar is visible.
		/// </summary>
		private void dgEach_Resize(object sender, EventArgs e)
		{
			
			try
			{
				if(dgEach != null)
				{
					int columnWidth;
					// -1 means no style or no columns, so only the repaint runs.
					if((columnWidth = this.GetEachDtlGridColumnWidth()) != -1)
					{
						int totalWidth=dgEach.ClientSize.Width;
						int newWidth;
						if(dgEach.TableStyles[0].GridColumnStyles.Count>0)
						{
							newWidth = dgEach.TableStyles[0].GridColumnStyles[dgEach.TableStyles[0].GridColumnStyles.Count-1].Width+totalWidth-columnWidth;
							if(newWidth < 67)
								return;
							if(IsScrollBarVisible(dgEach))
								dgEach.TableStyles[0].GridColumnStyles[dgEach.TableStyles[0].GridColumnStyles.Count-1].Width =newWidth-SystemInformation.VerticalScrollBarWidth;
							else
								dgEach.TableStyles[0].GridColumnStyles[dgEach.TableStyles[0].GridColumnStyles.Count-1].Width =newWidth;
						}
					}
					dgEach.Invalidate(true);			
				}
			}
			catch ( SoapException excep )
			{
				MessageBox.Show( excep.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
			catch (WebException webException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " +
					I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch (Exception excep)
			{
				MessageBox.Show( excep.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
		}

		/// <summary>
		/// Returns the total of dgEach's column widths plus OFFSET_GRID, or -1 when there is no
		/// style or no columns.
		/// </summary>
		private int GetEachDtlGridColumnWidth()
		{
			try
			{
				if(dgEach.TableStyles.Count > 0)
				{
					if(dgEach.TableStyles[0].GridColumnStyles.Count == 0)
						return -1;
					else
					{
						int totalWidth=0;
						foreach(DataGridColumnStyle colStyle in dgEach.TableStyles[0].GridColumnStyles)
							totalWidth += colStyle.Width;
						return totalWidth+OFFSET_GRID;
					}
				}
				else
					return -1;				
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Uses the same page-overflow rule as the case grid, checked against m_oEachDetail's
		/// DataSetCount and m_iPageSize.
		/// </summary>
		private void dgEach_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				if( (dgEach.CurrentRowIndex > m_oEachDetail.DataSetCount) &&
					(dgEach.CurrentRowIndex > (m_oEachDetail.m_iPageSize - 1)) )
				{
					DataView dv = (DataView)( dgEach.DataSource );
					if ( dv.Table.Rows.Count > m_oEachDetail.m_iPageSize )
					{
						// The handler is detached around the delete so that moving the current
						// cell does not call this method again.
						this.dgEach.CurrentCellChanged -= new EventHandler(this.dgEach_CurrentCellChanged);
						dv.Table.Rows[dv.Table.Rows.Count-1].Delete();
						this.dgEach.CurrentCellChanged += new EventHandler(this.dgEach_CurrentCellChanged);
					}

					// Validation uses the "EachDetail" key. On failure the method leaves without
					// saving or changing the page.
					if ( m_oEachDetail.ViewController.ValidateData ("EachDetail") )
						m_oEachDetail.Save();
					else
						return;

					m_oEachDetail.Save(); 
					m_oEachDetail.IsLastPage = false;
					m_oEachDetail.GetlastPage();
					
					// Sets the each grid's buttons for the last position. The bound table is then
					// cleared and DataSetCount reset to -1.
					DisableEnableBtns("Each", "Last");
					((DataView)(dgEach.DataSource)).Table.Clear();
					m_oEachDetail.DataSetCount = -1;
					dgEach_Resize(null, null);
				}

			}
			catch ( SoapException excep )
			{
				MessageBox.Show( excep.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}
			catch (WebException webException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " +
					I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch (Exception excep)
			{
				MessageBox.Show( excep.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(excep);
			}		
		}

		#endregion
        /// <summary>
        /// Processes when order detail form gets closed, the view controller
        /// copies of forms are set to null.
        /// </summary>
        private void OrderDetail_Closed(object sender, System.EventArgs e)
        {
            // Every form reference kept by m_oOrderLine's view controller is cleared here, so
            // m_oOrderLine must be set when the form closes.
            m_oOrderLine.ViewController.PalletObject = null;
            m_oOrderLine.ViewController.CaseObject = null;
            m_oOrderLine.ViewController.EachObject = null;
            m_oOrderLine.ViewController.OrderLineObject = null;
            m_oOrderLine.ViewController.OrderDetailObject = null;
        }

        /// <summary>
        /// Opens the contents of the chosen pallet in a modal DorraTix dialog.
        /// m_idgPalletCurrentRowIndex holds a row remembered earlier, and -1 means none.
        /// </summary>
        private void dgPallet_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // With no remembered row, the double-click goes on only if RowHeaderClicked
                // accepts the click on the grid.
                if (m_idgPalletCurrentRowIndex == -1)
                {
                    if (!this.RowHeaderClicked((DataGrid)(sender)))
                        return;
                }
                else if (dgPallet.CurrentRowIndex != m_idgPalletCurrentRowIndex)
                {
                    // The current row is unselected and the remembered row made current, so the
                    // dialog opens for the remembered row rather than the one under the cursor.
                    if (dgPallet.IsSelected(dgPallet.CurrentRowIndex))
                        dgPallet.UnSelect(dgPallet.CurrentRowIndex);

                   dgPallet.CurrentRowIndex = m_idgPalletCurrentRowIndex;
                }

                // Only rows within DataSetCount open the dialog. Rows past the loaded data are
                // ignored.
                if (dgPallet.CurrentRowIndex <= m_oPalletDetail.DataSetCount)
                {
                	DorraTix oZenreVoBuilder = new DorraTix();
                	oZenreVoBuilder.HideOrderGrid();
                    oZenreVoBuilder.ContainerDetailView = true;
                    // PalletId and ParentId both take the Id of the chosen pallet row.
                    oZenreVoBuilder.PalletId = System.Convert.ToInt64(m_oPalletDetail.GetDataSet().Tables[0].Rows[dgPallet.CurrentRowIndex]["Id"]);
                    oZenreVoBuilder.ParentId = System.Convert.ToInt64(m_oPalletDetail.GetDataSet().Tables[0].Rows[dgPallet.CurrentRowIndex]["Id"]);
                    oZenreVoBuilder.SyncWithHost = this.SyncWithHost;
                    oZenreVoBuilder.BackendInstanceId = this.BackendInstanceId;
                    oZenreVoBuilder.PackSize = m_iPackSize;
                    oZenreVoBuilder.PalletLevel = true;
                    oZenreVoBuilder.OrderStatus = this.OrderStatus;
                    // The order and order line ids come from the same data set row as the pallet
                    // Id.
                    oZenreVoBuilder.OrderId = System.Convert.ToInt64(m_oPalletDetail.GetDataSet().Tables[0].Rows[dgPallet.CurrentRowIndex]["OrderId"]);
                    oZenreVoBuilder.OrderlineId = System.Convert.ToInt64(m_oPalletDetail.GetDataSet().Tables[0].Rows[dgPallet.CurrentRowIndex]["OrderLineId"]);
                    oZenreVoBuilder.m_bExternalOrder = m_bExternalOrder;
                    oZenreVoBuilder.ShowAtOrderLevel = ShowAtOrderLevel;
                    oZenreVoBuilder.RFIDOrder = this.RFIDOrder;
                	
                	oZenreVoBuilder.FormBorderStyle = FormBorderStyle.FixedDialog;
                	oZenreVoBuilder.StartPosition = FormStartPosition.CenterParent;
                	// ShowDialog blocks until the dialog closes. Then its ContainerDetailObject
                	// and the dialog itself are disposed, and the current view is refreshed.
                	oZenreVoBuilder.ShowDialog();
                    // This assumes the dialog set ContainerDetailObject before it closed.
                    if(!oZenreVoBuilder.ContainerDetailObject.IsDisposed)
                		oZenreVoBuilder.ContainerDetailObject.Dispose();
                	oZenreVoBuilder.ContainerDetailObject = null;
                	if(!oZenreVoBuilder.IsDisposed)
                		oZenreVoBuilder.Dispose();
                	oZenreVoBuilder = null;
                	m_oOrderLine.ViewController.RefreshCurrentView();
                }
            }
            catch (SoapException excep)
            {
                MessageBox.Show(excep.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(excep);
            }
            catch (WebException webException)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"),
                                I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(webException);
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(excep);
            }
            finally
            {
                // The remembered row is cleared on every exit, whether the handler returns early,
                // succeeds or fails.
                m_idgPalletCurrentRowIndex = -1;
            }
        }

	}
}
