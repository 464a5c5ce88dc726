using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;                      // For DataSet
using System.Configuration;             // For app.config loading

namespace DorraTix
{
    #region DorraTix class
    public partial class DorraTix : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DorraTix));
            this.toolBar1 = new FocuslessToolBar();
            this.Sep1 = new System.Windows.Forms.ToolBarButton();
            this.btnNew = new System.Windows.Forms.ToolBarButton();
            this.btnUndo = new System.Windows.Forms.ToolBarButton();
            this.btnSave = new System.Windows.Forms.ToolBarButton();
            this.btnDelete = new System.Windows.Forms.ToolBarButton();
            this.Sep2 = new System.Windows.Forms.ToolBarButton();
            this.btnGetOrders = new System.Windows.Forms.ToolBarButton();
            this.Sep5 = new System.Windows.Forms.ToolBarButton();
            this.btnExplode = new System.Windows.Forms.ToolBarButton();
            this.btnCommission = new System.Windows.Forms.ToolBarButton();
            this.btnPrint = new System.Windows.Forms.ToolBarButton();
            this.Sep3 = new System.Windows.Forms.ToolBarButton();
            this.btnValidate = new System.Windows.Forms.ToolBarButton();
            this.sep4 = new System.Windows.Forms.ToolBarButton();
            this.btnSync = new System.Windows.Forms.ToolBarButton();
            this.btnHelp = new System.Windows.Forms.ToolBarButton();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuByOrder = new System.Windows.Forms.MenuItem();
            this.menuByOrderLine = new System.Windows.Forms.MenuItem();
            this.menuByPallet = new System.Windows.Forms.MenuItem();
            this.menuByCase = new System.Windows.Forms.MenuItem();
            this.menuByEach = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuNew = new System.Windows.Forms.ContextMenu();
            this.mnuNewOrder = new System.Windows.Forms.MenuItem();
            this.mnuNewOrderLine = new System.Windows.Forms.MenuItem();
            this.mnuNewPallet = new System.Windows.Forms.MenuItem();
            this.mnuNewCase = new System.Windows.Forms.MenuItem();
            this.mnuNewEach = new System.Windows.Forms.MenuItem();
            this.contextMenuSave = new System.Windows.Forms.ContextMenu();
            this.mnuSaveAll = new System.Windows.Forms.MenuItem();
            this.mnuSaveOrder = new System.Windows.Forms.MenuItem();
            this.mnuSaveOrderLine = new System.Windows.Forms.MenuItem();
            this.mnuSavePallet = new System.Windows.Forms.MenuItem();
            this.mnuSaveCase = new System.Windows.Forms.MenuItem();
            this.mnuSaveEach = new System.Windows.Forms.MenuItem();
            this.contextMenu2 = new System.Windows.Forms.ContextMenu();
            this.menuDelOrder = new System.Windows.Forms.MenuItem();
            this.menuDelOrdrLn = new System.Windows.Forms.MenuItem();
            this.menuDelPltDtl = new System.Windows.Forms.MenuItem();
            this.menuDelCsDtl = new System.Windows.Forms.MenuItem();
            this.menuDelEcDtl = new System.Windows.Forms.MenuItem();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuItemNew = new System.Windows.Forms.MenuItem();
            this.mnuUndo = new System.Windows.Forms.MenuItem();
            this.mnuItemSave = new System.Windows.Forms.MenuItem();
            this.mnuItemDel = new System.Windows.Forms.MenuItem();
            this.mnuitemRefresh = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuItemExit = new System.Windows.Forms.MenuItem();
            this.mnuActions = new System.Windows.Forms.MenuItem();
            this.mnuImportOrders = new System.Windows.Forms.MenuItem();
            this.MainMnuExplode = new System.Windows.Forms.MenuItem();
            this.MainMnuComsn = new System.Windows.Forms.MenuItem();
            this.MainMnuPrint = new System.Windows.Forms.MenuItem();
            this.MainMnuValidate = new System.Windows.Forms.MenuItem();
            this.MainMnuSyncBck = new System.Windows.Forms.MenuItem();
            this.mnuAllContainers = new System.Windows.Forms.MenuItem();
            this.mnuPltBldrSettings = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ExpColBtnImages = new System.Windows.Forms.ImageList(this.components);
            this.pnlOrderPaging = new System.Windows.Forms.Panel();
            this.txtFindOrdr = new System.Windows.Forms.TextBox();
            this.lblFindOrdr = new System.Windows.Forms.Label();
            this.btnFindOrdr = new System.Windows.Forms.Button();
            this.dgOrders = new System.Windows.Forms.DataGrid();
            this.btnOrderPrev = new System.Windows.Forms.Button();
            this.btnOrderFrst = new System.Windows.Forms.Button();
            this.btnOrderLast = new System.Windows.Forms.Button();
            this.btnOrderNext = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            this.pnlOrderPaging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					this.Sep1,
																					this.btnNew,
																					this.btnUndo,
																					this.btnSave,
																					this.btnDelete,
																					this.Sep2,
																					this.btnGetOrders,
																					this.Sep5,
																					this.btnExplode,
																					this.btnCommission,
																					this.btnPrint,
																					this.Sep3,
																					this.btnValidate,
																					this.sep4,
																					this.btnSync,
																					this.btnHelp});
            this.toolBar1.ContextMenu = this.contextMenu1;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(614, 28);
            this.toolBar1.TabIndex = 1;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // Sep1
            // 
            this.Sep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.Sep1.Visible = false;
            // 
            // btnNew
            // 
            this.btnNew.ImageIndex = 0;
            this.btnNew.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            this.btnNew.ToolTipText = "New Record";
            // 
            // btnSave
            // 
            this.btnSave.ImageIndex = 1;
            this.btnSave.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            this.btnSave.ToolTipText = "Save Records";
            // 
            // btnDelete
            // 
            this.btnDelete.ImageIndex = 2;
            this.btnDelete.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            this.btnDelete.ToolTipText = "Delete Records";
            // 
            // Sep2
            // 
            this.Sep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // Sep5
            // 
            this.Sep5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnExplode
            // 
            this.btnExplode.ImageIndex = 3;
            this.btnExplode.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            this.btnExplode.ToolTipText = "Explode";
            // 
            // btnCommission
            // 
            this.btnCommission.ImageIndex = 4;
            this.btnCommission.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            // 
            // btnPrint
            // 
            this.btnPrint.ImageIndex = 5;
            this.btnPrint.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            this.btnPrint.ToolTipText = "Prints RFID Labels";
            // 
            // Sep3
            // 
            this.Sep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnValidate
            // 
            this.btnValidate.ImageIndex = 6;
            this.btnValidate.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            this.btnValidate.ToolTipText = "Validate";
            // 
            // sep4
            // 
            this.sep4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnSync
            // 
            this.btnSync.ImageIndex = 7;
            this.btnSync.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            this.btnSync.ToolTipText = "Sync Back";
            // 
            // btnHelp
            // 
            this.btnHelp.ImageIndex = 8;
            this.btnHelp.Style = System.Windows.Forms.ToolBarButtonStyle.PushButton;
            this.btnHelp.ToolTipText = "Help";
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuByOrder,
																						 this.menuByOrderLine,
																						 this.menuByPallet,
																						 this.menuByCase,
																						 this.menuByEach});
            // 
            // menuByOrder
            // 
            this.menuByOrder.Index = 0;
            this.menuByOrder.Text = "Order";
            // 
            // menuByOrderLine
            // 
            this.menuByOrderLine.Index = 1;
            this.menuByOrderLine.Text = "Order Line";
            // 
            // menuByPallet
            // 
            this.menuByPallet.Index = 2;
            this.menuByPallet.Text = "Pallet";
            // 
            // menuByCase
            // 
            this.menuByCase.Index = 3;
            this.menuByCase.Text = "Case";
            // 
            // menuByEach
            // 
            this.menuByEach.Index = 4;
            this.menuByEach.Text = "Each";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuNew
            // 
            this.contextMenuNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.mnuNewOrder,
																							this.mnuNewOrderLine,
																							this.mnuNewPallet,
																							this.mnuNewCase,
																							this.mnuNewEach});
            // 
            // mnuNewOrder
            // 
            this.mnuNewOrder.Index = 0;
            this.mnuNewOrder.Text = "Order";
            // 
            // mnuNewOrderLine
            // 
            this.mnuNewOrderLine.Index = 1;
            this.mnuNewOrderLine.Text = "Order Line";
            // 
            // mnuNewPallet
            // 
            this.mnuNewPallet.Index = 2;
            this.mnuNewPallet.Text = "Pallet";
            // 
            // mnuNewCase
            // 
            this.mnuNewCase.Index = 3;
            this.mnuNewCase.Text = "Case";
            // 
            // mnuNewEach
            // 
            this.mnuNewEach.Index = 4;
            this.mnuNewEach.Text = "Each";
            // 
            // contextMenuSave
            // 
            this.contextMenuSave.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                             this.mnuSaveAll,
                                                                                             this.mnuSaveOrder,
                                                                                             this.mnuSaveOrderLine,
                                                                                             this.mnuSavePallet,
                                                                                             this.mnuSaveCase,
                                                                                             this.mnuSaveEach});
            // 
            // mnuSaveAll
            // 
            this.mnuSaveAll.Index = 0;
            this.mnuSaveAll.Text = "All";
            // 
            // mnuSaveOrder
            // 
            this.mnuSaveOrder.Index = 1;
            this.mnuSaveOrder.Text = "Order(s)";
            // 
            // mnuSaveOrderLine
            // 
            this.mnuSaveOrderLine.Index = 2;
            this.mnuSaveOrderLine.Text = "Order Line(s)";
            // 
            // mnuSavePallet
            // 
            this.mnuSavePallet.Index = 3;
            this.mnuSavePallet.Text = "Pallet(s)";
            // 
            // mnuSaveCase
            // 
            this.mnuSaveCase.Index = 4;
            this.mnuSaveCase.Text = "Case(s)";
            // 
            // mnuSaveEach
            // 
            this.mnuSaveEach.Index = 5;
            this.mnuSaveEach.Text = "Each(s)";
            // 
            // contextMenu2
            // 
            this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuDelOrder,
																						 this.menuDelOrdrLn,
																						 this.menuDelPltDtl,
																						 this.menuDelCsDtl,
																						 this.menuDelEcDtl});
            // 
            // menuDelOrder
            // 
            this.menuDelOrder.Index = 0;
            this.menuDelOrder.Text = "Order";
            this.menuDelOrder.Click += new System.EventHandler(this.menuDelOrder_Click);
            // 
            // menuDelOrdrLn
            // 
            this.menuDelOrdrLn.Index = 1;
            this.menuDelOrdrLn.Text = "Order Line";
            // 
            // menuDelPltDtl
            // 
            this.menuDelPltDtl.Index = 2;
            this.menuDelPltDtl.Text = "Pallet";
            // 
            // menuDelCsDtl
            // 
            this.menuDelCsDtl.Index = 3;
            this.menuDelCsDtl.Text = "Case";
            this.menuDelCsDtl.Click += new System.EventHandler(this.menuDelCsDtl_Click);
            // 
            // menuDelEcDtl
            // 
            this.menuDelEcDtl.Index = 4;
            this.menuDelEcDtl.Text = "Each";
            this.menuDelEcDtl.Click += new System.EventHandler(this.menuDelEcDtl_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuFile,
																					   this.mnuActions,
																					   this.mnuHelp,
																					   this.menuItem1,
																					   this.menuItem5});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuItemNew,
																					this.mnuUndo,
																					this.mnuItemSave,
																					this.mnuItemDel,
																					this.mnuitemRefresh,
																					this.menuItem7,
																					this.mnuItemExit});
            this.mnuFile.ShowShortcut = false;
            this.mnuFile.Text = "&File";
            // 
            // mnuItemNew
            // 
            this.mnuItemNew.Index = 0;
            this.mnuItemNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.mnuItemNew.Text = "&New";
            this.mnuItemNew.Click += new System.EventHandler(this.mnuItemNew_Click);
            // 
            // mnuUndo
            // 
            this.mnuUndo.Index = 1;
            this.mnuUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
            this.mnuUndo.Text = "Undo";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuItemSave
            // 
            this.mnuItemSave.Index = 2;
            this.mnuItemSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.mnuItemSave.Text = "&Save";
            this.mnuItemSave.Click += new System.EventHandler(this.mnuItemSave_Click);
            // 
            // mnuItemDel
            // 
            this.mnuItemDel.Index = 3;
            this.mnuItemDel.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.mnuItemDel.Text = "&Delete";
            this.mnuItemDel.Click += new System.EventHandler(this.mnuItemDel_Click);
            // 
            // mnuitemRefresh
            // 
            this.mnuitemRefresh.Index = 4;
            this.mnuitemRefresh.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.mnuitemRefresh.Text = "Refr";
            this.mnuitemRefresh.Click += new System.EventHandler(this.mnuitemRefresh_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 5;
            this.menuItem7.Text = "-";
            // 
            // mnuItemExit
            // 
            this.mnuItemExit.Index = 6;
            this.mnuItemExit.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            this.mnuItemExit.Text = "Exit";
            this.mnuItemExit.Click += new System.EventHandler(this.mnuItemExit_Click);
            // 
            // mnuActions
            // 
            this.mnuActions.Index = 1;
            this.mnuActions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuImportOrders,
																						this.MainMnuExplode,
																						this.MainMnuComsn,
																						this.MainMnuPrint,
																						this.MainMnuValidate,
																						this.MainMnuSyncBck,
																						this.mnuAllContainers,
																						this.mnuPltBldrSettings});
            this.mnuActions.Text = "&Actions";
            // 
            // mnuImportOrders
            // 
            this.mnuImportOrders.Index = 0;
            this.mnuImportOrders.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            this.mnuImportOrders.Text = "Load";
            this.mnuImportOrders.Click += new System.EventHandler(this.mnuImportOrders_Click);
            // 
            // MainMnuExplode
            // 
            this.MainMnuExplode.Index = 1;
            this.MainMnuExplode.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            this.MainMnuExplode.Text = "Expld";
            this.MainMnuExplode.Click += new System.EventHandler(this.MainMnuExplode_Click);
            // 
            // MainMnuComsn
            // 
            this.MainMnuComsn.Index = 2;
            this.MainMnuComsn.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            this.MainMnuComsn.Text = "Commit";
            this.MainMnuComsn.Click += new System.EventHandler(this.MainMnuComsn_Click);
            // 
            // MainMnuPrint
            // 
            this.MainMnuPrint.Index = 3;
            this.MainMnuPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.MainMnuPrint.Text = "Print";
            this.MainMnuPrint.Click += new System.EventHandler(this.MainMnuPrint_Click);
            // 
            // MainMnuValidate
            // 
            this.MainMnuValidate.Index = 4;
            this.MainMnuValidate.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.MainMnuValidate.Text = "Validate";
            this.MainMnuValidate.Click += new System.EventHandler(this.MainMnuValidate_Click);
            // 
            // MainMnuSyncBck
            // 
            this.MainMnuSyncBck.Index = 5;
            this.MainMnuSyncBck.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.MainMnuSyncBck.Text = "Upload";
            this.MainMnuSyncBck.Click += new System.EventHandler(this.MainMnuSyncBck_Click);
            // 
            // mnuAllContainers
            // 
            this.mnuAllContainers.Index = 6;
            this.mnuAllContainers.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.mnuAllContainers.Text = "All Containers";
            this.mnuAllContainers.Click += new System.EventHandler(this.mnuAllContainers_Click);
            // 
            // mnuPltBldrSettings
            // 
            this.mnuPltBldrSettings.Index = 7;
            this.mnuPltBldrSettings.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
            this.mnuPltBldrSettings.Text = "Stngs";
            this.mnuPltBldrSettings.Click += new System.EventHandler(this.mnuPltBldrSettings_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 2;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuItem2,
																					this.menuItem3});
            this.mnuHelp.Text = "&Help";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "Help";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "abt us";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.Text = "";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 4;
            this.menuItem5.Text = "";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.pnlDetails,
                                                                                  this.splitter1,
                                                                                  this.dgOrders,
                                                                                  this.pnlOrderPaging});
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 28);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(614, 400);
            this.pnlMain.TabIndex = 14;
            // 
            // ExpColBtnImages
            // 
            this.ExpColBtnImages.ImageSize = new System.Drawing.Size(16, 16);
            this.ExpColBtnImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ExpColBtnImages.ImageStream")));
            this.ExpColBtnImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlOrderPaging
            // 
            this.pnlOrderPaging.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                         this.txtFindOrdr,
                                                                                         this.lblFindOrdr,
                                                                                         this.btnFindOrdr,
                                                                                         this.btnOrderPrev,
                                                                                         this.btnOrderFrst,
                                                                                         this.btnOrderLast,
                                                                                         this.btnOrderNext});
            this.pnlOrderPaging.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOrderPaging.Location = new System.Drawing.Point(0, 0);
            this.pnlOrderPaging.Name = "pnlOrderPaging";
            this.pnlOrderPaging.Size = new System.Drawing.Size(614, 40);
            this.pnlOrderPaging.TabIndex = 0;
            // 
            // txtFindOrdr
            // 
            this.txtFindOrdr.Location = new System.Drawing.Point(120, 8);
            this.txtFindOrdr.Name = "txtFindOrdr";
            this.txtFindOrdr.Size = new System.Drawing.Size(136, 20);
            this.txtFindOrdr.TabIndex = 33;
            this.txtFindOrdr.Text = "";
            // 
            // lblFindOrdr
            // 
            this.lblFindOrdr.Location = new System.Drawing.Point(8, 8);
            this.lblFindOrdr.Name = "lblFindOrdr";
            this.lblFindOrdr.Size = new System.Drawing.Size(100, 19);
            this.lblFindOrdr.TabIndex = 32;
            this.lblFindOrdr.Text = "Order Number :";
            this.lblFindOrdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFindOrdr
            // 
            this.btnFindOrdr.Location = new System.Drawing.Point(264, 8);
            this.btnFindOrdr.Name = "btnFindOrdr";
            this.btnFindOrdr.Size = new System.Drawing.Size(64, 22);
            this.btnFindOrdr.TabIndex = 31;
            this.btnFindOrdr.Click += new System.EventHandler(this.btnFindOrdr_Click);
            // 
            // dgOrders
            // 
            this.dgOrders.AllowSorting = false;
            this.dgOrders.AlternatingBackColor = System.Drawing.SystemColors.Control;
            this.dgOrders.BackColor = System.Drawing.SystemColors.Control;
            this.dgOrders.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgOrders.CaptionVisible = false;
            this.dgOrders.DataMember = "";
            this.dgOrders.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgOrders.GridLineColor = System.Drawing.SystemColors.ControlLight;
            this.dgOrders.HeaderBackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.dgOrders.HeaderForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.dgOrders.Location = new System.Drawing.Point(0, 40);
            this.dgOrders.Name = "dgOrders";
            this.dgOrders.ParentRowsBackColor = System.Drawing.SystemColors.GrayText;
            this.dgOrders.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.dgOrders.SelectionForeColor = System.Drawing.SystemColors.GrayText;
            this.dgOrders.Size = new System.Drawing.Size(614, 184);
            this.dgOrders.TabIndex = 30;
            this.dgOrders.Resize += new System.EventHandler(this.dgOrders_Resize);
            this.dgOrders.DataSourceChanged += new System.EventHandler(this.dgOrders_DataSourceChanged);
            this.dgOrders.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgOrders_MouseUp);
            this.dgOrders.CurrentCellChanged += new System.EventHandler(this.dgOrders_CurrentCellChanged);
            this.dgOrders.Leave += new System.EventHandler(this.dgOrders_Leave);
            this.dgOrders.Enter += new System.EventHandler(this.dgOrders_Enter);
            // 
            // btnOrderPrev
            // 
            this.btnOrderPrev.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOrderPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderPrev.Location = new System.Drawing.Point(542, 8);
            this.btnOrderPrev.Name = "btnOrderPrev";
            this.btnOrderPrev.Size = new System.Drawing.Size(16, 16);
            this.btnOrderPrev.TabIndex = 29;
            this.btnOrderPrev.Click += new System.EventHandler(this.btnOrderPrev_Click);
            // 
            // btnOrderFrst
            // 
            this.btnOrderFrst.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOrderFrst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderFrst.Location = new System.Drawing.Point(523, 8);
            this.btnOrderFrst.Name = "btnOrderFrst";
            this.btnOrderFrst.Size = new System.Drawing.Size(16, 16);
            this.btnOrderFrst.TabIndex = 28;
            this.btnOrderFrst.Click += new System.EventHandler(this.btnOrderFrst_Click);
            // 
            // btnOrderLast
            // 
            this.btnOrderLast.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOrderLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderLast.Location = new System.Drawing.Point(584, 8);
            this.btnOrderLast.Name = "btnOrderLast";
            this.btnOrderLast.Size = new System.Drawing.Size(16, 16);
            this.btnOrderLast.TabIndex = 27;
            this.btnOrderLast.Click += new System.EventHandler(this.btnOrderLast_Click);
            // 
            // btnOrderNext
            // 
            this.btnOrderNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOrderNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOrderNext.Location = new System.Drawing.Point(565, 8);
            this.btnOrderNext.Name = "btnOrderNext";
            this.btnOrderNext.Size = new System.Drawing.Size(16, 16);
            this.btnOrderNext.TabIndex = 26;
            this.btnOrderNext.Click += new System.EventHandler(this.btnOrderNext_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 224);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(614, 8);
            this.splitter1.TabIndex = 31;
            this.splitter1.TabStop = false;
            // 
            // pnlDetails
            //
            this.pnlDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(0, 232);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(614, 168);
            this.pnlDetails.TabIndex = 32;

            // 
            // DorraTix
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(614, 428);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolBar1);
            this.Menu = this.mainMenu1;
            this.Name = "DorraTix";
            this.Text = "S";
            this.IsMdiContainer = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DorraTix_Closing);
            this.pnlMain.ResumeLayout(false);
            this.pnlOrderPaging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The toolbar acts on the grid that has the focus. Mono's ToolBar takes the focus when
        /// clicked, .NET's native one leaves it where it is; Focus() still moves it here.
        /// </summary>
        private class FocuslessToolBar : System.Windows.Forms.ToolBar
        {
            public FocuslessToolBar()
            {
                SetStyle(ControlStyles.Selectable, false);
            }
        }
        #endregion

        #region private functions

        /// <summary>
        /// WinForms controls and the clipboard need a single-threaded apartment on the UI thread,
        /// so Main keeps this attribute.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Only one instance opens a form; a second launch exits without showing one.
            if (AppIsAlreadyRunning())
            {
                Application.Exit();
            }
            else
            {
                // Mono answers an exception that escapes an event handler by closing every window,
                // where .NET shows it and goes on: it is shown and logged as the code's own catch
                // blocks do, and the program goes on.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                Application.Run(new DorraTix());
            }
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            ErrorLogger.LogException(e.Exception);
        }
        #endregion
    }
    #endregion
}
