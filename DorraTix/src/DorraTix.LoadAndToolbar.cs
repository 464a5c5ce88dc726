/*
 * Sets up the main form and routes toolbar actions for orders and containers. Form1_Load gets the
 * host id from configuration or from a SetHost dialog, calls GetResources to load icons and
 * localized text, and creates the RenroRel web service proxy. It then either shows a paged order
 * grid or embeds a ContainerDetails form in pnlMain. Choosing an order embeds an OrderDetail form
 * in pnlDetails. toolBar1_ButtonClick works out which grid is active (the order grid, the detail
 * form's or the container form's) and dispatches on the clicked button's image index. All of these
 * share m_oOrder, m_oOrderDetail, m_oContainerDtl, m_oDataController and m_lHostId.
 */
using System; 
using System.IO; 
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Web.Services.Protocols;
using DorraTix.DorraTixWebService;

namespace DorraTix
{
	/// <summary>
	/// Summary description for DorraTix.
	/// This class acts as the main controller for the 
	/// RFID-Pallets application
	/// </summary>
	public partial class DorraTix : System.Windows.Forms.Form
	{
		/// <summary>
		/// Adds eleven images in a fixed order, so each position becomes an image index: new=0,
		/// save=1, delete=2, pallet-creation=3, commission=4, print=5, validate=6, SyncBack=7,
		/// help=8, undo=9, ImportOrders=10. Reordering these Add calls changes which action a
		/// button runs, because toolBar1_ButtonClick switches on ImageIndex. If a file is missing,
		/// Image.FromFile throws and the exception is rethrown. Form1_Load then shows the message
		/// and skips the rest of its setup, including creating the proxy.
		/// </summary>
		public void GetResources()
		{
			try
			{
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"new.gif"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"save.gif"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"delete.gif"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"pallet-creation.GIF"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"commission.GIF"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"print.gif"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"validate.GIF"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"SyncBack.GIF"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"help.gif"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"undo.GIF"));
				imageList1.Images.Add(Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"ImportOrders.GIF"));
				
				this.toolBar1.ImageList = imageList1; 
				// Button indexes skip 0, 5, 7, 11 and 13, which are separators; the
				// image index set here is what toolBar1_ButtonClick dispatches on.
				this.toolBar1.Buttons[1].ImageIndex=0;
				// For example, button 2 gets index 9 (undo.GIF), so clicking it runs Undo, and
				// button 6 gets index 10, so clicking it imports orders from the backend.
				this.toolBar1.Buttons[2].ImageIndex=9;
				this.toolBar1.Buttons[3].ImageIndex=1;
				this.toolBar1.Buttons[4].ImageIndex=2;
				this.toolBar1.Buttons[6].ImageIndex=10;
				this.toolBar1.Buttons[8].ImageIndex=3;
				this.toolBar1.Buttons[9].ImageIndex=4;
				this.toolBar1.Buttons[10].ImageIndex=5;
				this.toolBar1.Buttons[12].ImageIndex=6;
				this.toolBar1.Buttons[14].ImageIndex=7;
				this.toolBar1.Buttons[15].ImageIndex=8;

				// The page navigation buttons take their images straight from files instead of
				// from imageList1, so they play no part in the image-index dispatch.
				this.btnOrderFrst.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"First-en.GIF");
				this.btnOrderPrev.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"prev-en.GIF");
				this.btnOrderNext.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"next-en.GIF");
				this.btnOrderLast.Image = Image.FromFile(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"last-en.GIF");

				Icon = new Icon(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+ System.IO.Path.DirectorySeparatorChar +"RFID-16.ico");

				this.Text = I18N.getString("lblDorraTix"); 
				//MainMenu strings 
				this.mnuFile.Text = I18N.getString("lblFile");
				this.mnuItemNew.Text = I18N.getString("lblNew");
				this.mnuUndo.Text    = I18N.getString("lblUndo");
				this.mnuItemSave.Text = I18N.getString("lblSave"); 
				this.mnuItemDel.Text = I18N.getString("lblDelete");
				this.mnuItemExit.Text = I18N.getString("lblExit"); 
				this.mnuitemRefresh.Text = I18N.getString("lblRefresh");
				this.mnuImportOrders.Text = I18N.getString("lblImportOrders");
                
				this.mnuActions.Text = I18N.getString("lblAction");
				this.MainMnuExplode.Text = I18N.getString("lblExplode"); 
				this.MainMnuComsn.Text = I18N.getString("lblCommission");
				this.MainMnuPrint.Text = I18N.getString("lblPrint"); 
				this.MainMnuValidate.Text = I18N.getString("lblValidate"); 
				this.MainMnuSyncBck.Text = I18N.getString("lblSyncBack"); 
			
				this.mnuPltBldrSettings.Text = I18N.getString("lblSettings");

				this.mnuHelp.Text = I18N.getString("lblHelp");
				// The Help submenu items are addressed by position, so inserting an item ahead of
				// them would shift which item receives which label.
				this.mnuHelp.MenuItems[0].Text = I18N.getString("lblHelp");
				this.mnuHelp.MenuItems[1].Text = I18N.getString("lblAboutUs");
				
				//Other Controls
				this.btnFindOrdr.Text = I18N.getString("lblFind");
				this.lblFindOrdr.Text = I18N.getString("lblORDERNUMBER");

				// The tooltips follow the same button-to-action mapping as the image indexes
				// above; for example, button 2 shows the Undo text to match image 9.
				this.toolBar1.Buttons[1].ToolTipText = I18N.getString("lblNew");
                                this.toolBar1.Buttons[2].ToolTipText = I18N.getString("lblUndo");
				this.toolBar1.Buttons[3].ToolTipText = I18N.getString("lblSave");
				this.toolBar1.Buttons[4].ToolTipText = I18N.getString("lblDelete");
				this.toolBar1.Buttons[6].ToolTipText = I18N.getString("lblImportOrders");
				this.toolBar1.Buttons[8].ToolTipText = I18N.getString("lblExplode");
                this.toolBar1.Buttons[9].ToolTipText = I18N.getString("lblCommission");
				this.toolBar1.Buttons[10].ToolTipText = I18N.getString("lblPrint");
				this.toolBar1.Buttons[12].ToolTipText = I18N.getString("lblValidate");
				this.toolBar1.Buttons[14].ToolTipText = I18N.getString("lblSyncBack");
                this.toolBar1.Buttons[15].ToolTipText = I18N.getString("lblHelp");
                
				
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Initializes the form in a fixed order: host id, then resources, then the service proxy,
		/// then the view. In the order view, m_lHostId is filled from configuration only while it
		/// is still -1, so a value set earlier by a caller is kept. Any exception before the proxy
		/// exists skips everything after it; the general handler at the end shows the message.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			try
			{
				string sWSReadressedURL = null;
				sWSReadressedURL = System.Configuration.ConfigurationSettings.AppSettings["renrorel"];
				
				if(!ContainerDetailView)
				{
					// A missing or empty "backendinstanceid" opens the SetHost dialog modally,
					// with this form as its caller. A value that is not numeric makes
					// Convert.ToInt64 throw, and the general catch reports it.
					if( System.Configuration.ConfigurationSettings.AppSettings["backendinstanceid"]==null
						|| System.Configuration.ConfigurationSettings.AppSettings["backendinstanceid"]==string.Empty)
					{
						SetHost setHostForm = new SetHost();
						setHostForm.m_oCaller =this;
						setHostForm.ShowDialog(); 
					}
					else
					{
						if( m_lHostId == -1)
							m_lHostId = System.Convert.ToInt64(System.Configuration.ConfigurationSettings.AppSettings["backendinstanceid"]);
					}
				}
				GetResources();

				// The service URL is resolved twice: the proxy constructor reads the full-name app
				// setting, then a non-null "renrorel" setting overrides it.
				m_oDataController = new DorraTixWebService.RenroRel();

				sWSReadressedURL = System.Configuration.ConfigurationSettings.AppSettings["renrorel"];
				if (sWSReadressedURL != null) 
				{
					m_oDataController.Url = sWSReadressedURL;
				}
				
				if(!ContainerDetailView)
				{
					// The static host id on BaseType is assigned before the Order is created.
					// InitializeOrderGrid must run before DisplayOrderGrid, because it fetches the
					// first page that DisplayOrderGrid binds. Button 12 (validate, image 6) starts
					// out disabled.
					this.WindowState  = FormWindowState.Maximized;
					BaseType.m_lHostId = m_lHostId;
					m_oOrder = new Order();
					m_oOrder.DataController = m_oDataController;
					m_oOrder.ViewController = this;
                    InitializeOrderGrid();
					DisplayOrderGrid();
					this.splitter1.Left = pnlMain.Left;
					this.splitter1.Top = pnlMain.Bottom;
					toolBar1.Buttons[12].Enabled = false;
				}
				else
				{
					// In a containers-only view, the toolbar buttons for New, Undo, Save, Delete,
					// Import, Explode and SyncBack are disabled. So are the first four items of
					// the first menu and items 0, 1 and 5 of the second.
					if( m_bOnlyContainers )
					{
						this.toolBar1.Buttons[1].Enabled = false;
						this.toolBar1.Buttons[2].Enabled = false;
						this.toolBar1.Buttons[3].Enabled = false;
						this.toolBar1.Buttons[4].Enabled = false;
						this.toolBar1.Buttons[6].Enabled = false;
						this.toolBar1.Buttons[8].Enabled = false;
						this.toolBar1.Buttons[14].Enabled = false;
						
						this.mainMenu1.MenuItems[0].MenuItems[0].Enabled = false;
						this.mainMenu1.MenuItems[0].MenuItems[1].Enabled = false;
						this.mainMenu1.MenuItems[0].MenuItems[2].Enabled = false;
						this.mainMenu1.MenuItems[0].MenuItems[3].Enabled = false;
						this.mainMenu1.MenuItems[1].MenuItems[0].Enabled = false;
						this.mainMenu1.MenuItems[1].MenuItems[1].Enabled = false;
						this.mainMenu1.MenuItems[1].MenuItems[5].Enabled = false;
					}
					
					// This action item is disabled in every container view, whether or not the
					// view is limited to containers.
					this.mainMenu1.MenuItems[1].MenuItems[6].Enabled = false;

					// The embedded container form gets the proxy, this form as its view
					// controller, and the order context (pallet level, status, pack size,
					// order-level flag, external flag) before it is shown.
					ContainerDetails oContainerDetails = new ContainerDetails();
					m_oContainerDtl = oContainerDetails;
					m_oContainerDtl.ViewController = this;
					m_oContainerDtl.DataController = m_oDataController;
					oContainerDetails.PalletLevel = PalletLevel;
					m_oContainerDtl.OrderStatus=OrderStatus;
					m_oContainerDtl.ShowAtOrderLevel = ShowAtOrderLevel;
					oContainerDetails.PackSize = PackSize;
					m_oContainerDtl.m_bExternalOrder=m_bExternalOrder;
					// A child form placed in a panel: .NET drops the MDI parent when the form is re-parented,
					// Mono refuses it, so the form is only made a non-top-level control.
					oContainerDetails.TopLevel=false;
					// pnlMain takes the child's designed size before the child is docked to fill
					// it. The form's size is then derived from the same values: a child 400 high
					// with a 28-high toolbar gives a form height of 400 + 28 + 50 = 478.
					this.pnlMain.Width = oContainerDetails.Width ;
					this.pnlMain.Height = oContainerDetails.Height ;
					
					// Buttons 6, 8 and 14 are disabled in any container view, even when
					// m_bOnlyContainers is false.
					toolBar1.Buttons[6].Enabled = false;
					toolBar1.Buttons[8].Enabled = false;
					toolBar1.Buttons[14].Enabled = false;
					this.mnuActions.MenuItems[0].Enabled = false;
					this.mnuActions.MenuItems[1].Enabled = false;
					this.mnuActions.MenuItems[5].Enabled = false;
					this.mnuActions.MenuItems[7].Enabled = false;

					// The parent is assigned only after TopLevel is set to false, because WinForms
					// throws when a top-level form is added to a control.
					oContainerDetails.Parent = this.pnlMain;
					oContainerDetails.Dock = DockStyle.Fill;
					this.MaximizeBox =false;
					this.MinimizeBox = false;
					oContainerDetails.Show() ;
					this.Width = oContainerDetails.Width;
					this.Height = oContainerDetails.Height + toolBar1.Height + 50 ;
				}
			}
			catch(System.Web.Services.Protocols.SoapException oExp)
			{
				// A SOAP fault from the service is shown with the text of its detail element and
				// logged, and the form stays open.
				MessageBox.Show(oExp.Detail.InnerText,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				//write to log file
				ErrorLogger.LogException(oExp);
			}
			catch(System.Net.WebException oExp)
			{
				// The message includes the proxy's current Url, so the address taken from
				// configuration is visible. Application.Exit returns after closing the forms, so
				// the logging call below it still runs.
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1") + "\n" +
					I18N.getString("lblAppExit"),I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				Application.Exit();
				//write to log file
				ErrorLogger.LogException(oExp);
			}
			catch(Exception oExp)
			{
				MessageBox.Show(oExp.Message,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				//write to log file
				ErrorLogger.LogException(oExp);
			}
		}

		/// <summary>
		/// Repeats the order-view setup from Form1_Load for the given host id, replacing m_oOrder
		/// and reloading the first page. Passing true also closes the current OrderDetail form. Any
		/// exception is rethrown to the caller.
		/// </summary>
		private void DisplayOrder(bool i_bHideDetailGrid, long i_lHostId)
		{
			try
			{
				m_lHostId = i_lHostId;
				this.WindowState  = FormWindowState.Maximized;
				BaseType.m_lHostId = m_lHostId;
				m_oOrder = new Order();
				m_oOrder.DataController = m_oDataController;
				m_oOrder.ViewController = this;
				InitializeOrderGrid();
				DisplayOrderGrid();
				this.splitter1.Left = pnlMain.Left;
				this.splitter1.Top = pnlMain.Bottom;
				toolBar1.Buttons[12].Enabled = false;
				if( i_bHideDetailGrid )
					m_oOrderDetail.Close();
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// Moves focus off a grid. For "Button", sender must be a Button, because it is cast
		/// directly. For "ToolBar", focus goes to toolBar1 whatever sender is. Any other type
		/// string does nothing.
		/// </summary>
		public void RemoveFocusFromGrid(Object sender, string i_sObjectType)
		{
			try
			{
				switch(i_sObjectType)
				{
					case "Button" :
						((Button)sender).Focus();
						break;
					case "ToolBar" :
						if(sender == null)
							this.toolBar1.Focus();
						else
							this.toolBar1.Focus();
						break;
					default :
						break;
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Fetches the first page through m_oOrder and updates the navigation buttons for the
		/// "First" position. SOAP faults and general errors are shown and logged here. A
		/// WebException is rethrown so that Form1_Load reports the unreachable service and exits
		/// the application.
		/// </summary>
		private void InitializeOrderGrid()
		{
			try
			{
				m_oOrder.GetFirstPage();
				DisableEnableButtons("First", m_oOrder.GetDataSet());
			}
			catch(System.Web.Services.Protocols.SoapException oExp)
			{
				MessageBox.Show(oExp.Detail.InnerText,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				//write to log file
				ErrorLogger.LogException(oExp);
			}
			catch(System.Net.WebException)
			{
				throw;
			}
			catch(Exception oExp)
			{
				MessageBox.Show(oExp.Message,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				//write to log file
				ErrorLogger.LogException(oExp);
			}
		}
		/// <summary>
		/// Binds the first table's default view to dgOrders. A page with fewer header rows than
		/// m_iPageSize disables Last: with a page size of 20, a page of 12 rows is treated as the
		/// end. New rows are allowed only on the last page; on other pages columns 2, 4 and 5 are
		/// read-only. Deleting through the grid is always off.
		/// </summary>
		private void DisplayOrderGrid()
		{
			try
			{
	
				DataSet oOrderDS = null;
				oOrderDS = m_oOrder.GetDataSet();
				if(oOrderDS.Tables["RFIDOrderHeader"].Rows.Count < m_oOrder.m_iPageSize)
					btnOrderLast.Enabled = false;
				dgOrders.DataSource = oOrderDS.Tables[0].DefaultView;
				if(!m_oOrder.IsLastPage)
				{
					((DataView)dgOrders.DataSource).AllowNew = false;
					dgOrders.TableStyles[0].GridColumnStyles[2].ReadOnly =true;
					dgOrders.TableStyles[0].GridColumnStyles[4].ReadOnly =true;
					dgOrders.TableStyles[0].GridColumnStyles[5].ReadOnly =true;
				}
				else
					((DataView)dgOrders.DataSource).AllowNew = true;
				((DataView)dgOrders.DataSource).AllowDelete = false;
				// Host-driven types forbid adding rows even on the last page and enable import.
				// StandAlone disables import. Any other host type leaves the import controls as
				// they were.
				if(m_oOrder.m_iHostType == HostType.FullyHostDriven || m_oOrder.m_iHostType == HostType.PartialHostDriven)
				{
					((DataView)dgOrders.DataSource).AllowNew = false;
					toolBar1.Buttons[6].Enabled = true;
					mnuImportOrders.Enabled = true;
				}
				else if(m_oOrder.m_iHostType == HostType.StandAlone)
				{
					toolBar1.Buttons[6].Enabled = false;
					mnuImportOrders.Enabled = false;
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// The resize handler runs with null arguments even when binding fails, so column
				// layout is recalculated in every case.
				dgOrders_Resize(null,null);
			}
			
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void DisplayOrderLineGrid()
		{
            try
			{
				// Reuses the existing OrderDetail form unless it is null or disposed.
				// bNewOrderDetail records a fresh instance, so that parenting and docking happen
				// only once.
				bool bNewOrderDetail = false;
				if(  m_oOrderDetail != null)
				{
					if( m_oOrderDetail.IsDisposed)
					{
						m_oOrderDetail = null;
						m_oOrderDetail = new OrderDetail();
						bNewOrderDetail = true;
					}
				}
				else
				{
					m_oOrderDetail = new OrderDetail();
					bNewOrderDetail = true;
				}
					
				// OrderLineObject must be set first. The caption comes from the header row whose
				// Id equals m_oOrderLine.OrderId; if no row matches, indexing [0] throws and the
				// general catch reports it.
				m_oOrderDetail.Text = I18N.getString("lblOrder") + " " + I18N.getString("lblColon") + " " + m_oOrder.GetDataSet().Tables[0].Select("Id=" + m_oOrderLine.OrderId)[0]["OrderNumber"].ToString();
				
				// The header row is chosen by the grid's CurrentRowIndex. The backend flags on the
				// detail form change only when FromBackend is not null.
				if(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["FromBackend"] != System.DBNull.Value)			
				{
					if(m_oOrder.m_iHostType == HostType.FullyHostDriven)
					{
						m_oOrderDetail.m_bExternalOrder = true;
						m_oOrderDetail.m_bStandAlone    = false;
					}					
					else if(m_oOrder.m_iHostType == HostType.FullyHostDriven)
						m_oOrderDetail.m_bStandAlone    = false;
					else if(m_oOrder.m_iHostType == HostType.StandAlone)
						m_oOrderDetail.m_bStandAlone    = true;
				}					

				// Null columns fall back to defaults: OrderStatus becomes Created,
				// BackendInstanceId -1, and RFIDOrder and SyncWithHost false. Each value is stored
				// in this form's property and then passed on to the detail form.
				if(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["OrderStatus"] != System.DBNull.Value)
					OrderStatus = System.Convert.ToInt32(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["OrderStatus"]);
				else
					OrderStatus = OrdStatus.Created;

				// Status, controllers and the order-level flag are set before
				// InitializeOrderLineGrid loads the lines. BackendInstanceId, RFIDOrder and
				// SyncWithHost are assigned only after that call.
				m_oOrderDetail.ShowAtOrderLevel = true;
				m_oOrderDetail.DataController = m_oDataController;
				m_oOrderDetail.OrderStatus    = OrderStatus;
				m_oOrderDetail.ViewController = this;
				m_oOrderDetail.InitializeOrderLineGrid(m_oOrderLine);

				//Find out which backend instance is bound to the current order
				if(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["BackendInstanceId"] != System.DBNull.Value)
					BackendInstanceId = System.Convert.ToInt64(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["BackendInstanceId"]);
				else
					BackendInstanceId = -1;
				m_oOrderDetail.BackendInstanceId = BackendInstanceId; 


				//Find out whether the order is an RFID order
				if(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["RFIDOrder"] != System.DBNull.Value)
					RFIDOrder = System.Convert.ToBoolean(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["RFIDOrder"]);
				else
					RFIDOrder = false;

				m_oOrderDetail.RFIDOrder = RFIDOrder; 

				//Find out whether the order details have been synchronized with the host
				if(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["SyncWithHost"] != System.DBNull.Value)
					SyncWithHost = System.Convert.ToBoolean(m_oOrder.GetDataSet().Tables["RFIDOrderHeader"].Rows[dgOrders.CurrentRowIndex]["SyncWithHost"]);
				else
					SyncWithHost = false;

				m_oOrderDetail.SyncWithHost = SyncWithHost; 

				if( bNewOrderDetail)
				{
					// A child form placed in a panel: .NET drops the MDI parent when the form is re-parented,
					// Mono refuses it, so the form is only made a non-top-level control.
					m_oOrderDetail.TopLevel=false;
					m_oOrderDetail.Parent = this.pnlDetails ;
					m_oOrderDetail.Dock=DockStyle.Fill;				
				}
				m_oOrderDetail.Top = pnlDetails.Top ;
				m_oOrderDetail.Left = pnlDetails.Left;
				m_oOrderDetail.Show() ;  
				// Focus goes back to dgOrders, so the next toolbar click finds the order grid
				// through ContainsFocus and acts on orders.
				dgOrders.TableStyles[0].SelectionBackColor = dgOrders.SelectionBackColor;
				dgOrders.Focus();
			}
			catch(System.Web.Services.Protocols.SoapException oExp)
			{
				MessageBox.Show(oExp.Detail.InnerText,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				//write to log file
				ErrorLogger.LogException(oExp);
			}
			catch(System.Net.WebException oExp)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"),I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				//write to log file
				ErrorLogger.LogException(oExp);
			}
			catch(Exception oExp)
			{
				MessageBox.Show(oExp.Message,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				//write to log file
				ErrorLogger.LogException(oExp);
			}
		}

		private void selnorelDataViewControl1_DoubleClick(object sender, System.EventArgs e)
		{

		}
		
		/// <summary>
		/// DisplayOrderLineGrid reads OrderId from this value, so it must be assigned before that
		/// method runs.
		/// </summary>
		public OrderLine OrderLineObject
		{
			get
			{
				return m_oOrderLine;
			}
			set
			{
				m_oOrderLine = value;
			}
		}
		/// <summary>
		/// Looks for rfid.chm beside the executable. A missing file raises FileNotFoundException,
		/// which is shown as an information message rather than an error. The path is quoted for
		/// xdg-open because the argument string is split at spaces.
		/// </summary>
		public void DisplayHelp()
		{
			try
			{
				string strFileName;
				strFileName = System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "rfid.chm";
				if(!System.IO.File.Exists(strFileName))
					throw new System.IO.FileNotFoundException("Help file couldn't be found");
				// Mono's Process.Start does not hand a document to the desktop's opener (a file that is
				// not executable gives "Access denied"), so on Linux xdg-open is started with it.
				if(Environment.OSVersion.Platform == PlatformID.Unix)
					System.Diagnostics.Process.Start("xdg-open", "\"" + strFileName + "\"");
				else
					System.Diagnostics.Process.Start(strFileName);
				
			}
			catch(System.IO.FileNotFoundException oExp)
			{
				MessageBox.Show(oExp.Message,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				ErrorLogger.LogException(oExp);

			}
			catch(Exception oExp)
			{
				MessageBox.Show(oExp.Message,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				//write to log file
				ErrorLogger.LogException(oExp);
			}
		}
		/// <summary>
		/// Dispatches on the button's image index rather than its position. Help (8) is handled
		/// first and needs no grid. Otherwise the target is dgOrders if it holds focus; failing
		/// that, the OrderDetail form supplies its active grid; only when no detail form exists is
		/// the container form asked.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            
			if(e.Button.ImageIndex == 8 )
				DisplayHelp();
			else
			{
				DataGrid oGrid = null;
				BaseType oBaseObject = null;
                

				if(dgOrders.ContainsFocus)
				{
					oGrid = dgOrders;
					oBaseObject = m_oOrder;
				}
				else if(m_oOrderDetail != null)
					m_oOrderDetail.GetActiveGrid(ref oGrid, ref oBaseObject);
				else if(m_oContainerDtl != null)
					m_oContainerDtl.GetActiveGrid(ref oGrid, ref oBaseObject);
                

				// With no active grid, Import (10) continues with a null grid. New (0) falls back
				// to the order grid when an Order exists and m_bMin is false. Every other action
				// returns silently.
				if( oGrid == null)
				{
					//Make the menu work even though the order grid does not have focus
					if( e.Button.ImageIndex == 10 ) //Has Sync button been clicked?
					{
						//Go to the function but leave condition unchanged
					}
					else if( e.Button.ImageIndex == 0 )
					{
						if(e.Button.ImageIndex == 0 && m_oOrder != null && !m_bMin)
						{
							oGrid = dgOrders;
							oBaseObject = m_oOrder;
						}
						else
							return;
					}
					else if(oGrid == null && e.Button.ImageIndex != 10)
						return;
				}
                
                
				try
				{
      
					// Save, Explode, Commission, Print, Validate and Undo receive the grid and its
					// owning object; New and Delete receive only the grid. SyncBack (7) and Import
					// (10) first call CheckAndSaveDetails and stop when it returns false.
					switch(e.Button.ImageIndex)
					{
						case 0:
							New(oGrid,null);
							break;
						case 1:
							Save(oGrid,oBaseObject);
							break;
						case 2:
							Delete(oGrid,null); 
							break;
						case 3:
							Explode(oGrid,oBaseObject);
							break;

						case 4:
							Commission(oGrid,oBaseObject);
							break;

						case 5:
							Print(oGrid,oBaseObject);
							break;
						case 6:
							ValidatePallets(oGrid,oBaseObject);
							break;
						case 7:
							if(CheckAndSaveDetails())
								Sync(oGrid,oBaseObject);
							else
								return;
							break;
						case 8:
							break; 
						case 9:
							Undo(oGrid,oBaseObject);
							break;
						case 10:
							if(!CheckAndSaveDetails())
								return;
							GetOrdersFromBcknd();
							break;
					}
				}
				catch(System.Net.WebException oExp)
				{
					// Unlike at load time, an unreachable service here only shows the URL and logs
					// the error; the application keeps running.
					MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"),I18N.getString("lblDorraTix"),
						MessageBoxButtons.OK,MessageBoxIcon.Error);
					//write to log file
					ErrorLogger.LogException(oExp);
				}
				catch(Exception oExp)
				{
					// Other errors are shown to the user but not passed to ErrorLogger.
					MessageBox.Show(oExp.Message,I18N.getString("lblDorraTix"),
						MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}
	}
}
