using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorraTix
{
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		#region InitializeComponent
		/// <summary>
		/// Builds the layout; panels dock Top, so later-added controls sit above earlier ones.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrderDetail));
			this.panel1 = new System.Windows.Forms.Panel();
			this.dgOrderLine = new System.Windows.Forms.DataGrid();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuCompany = new System.Windows.Forms.MenuItem();
			this.mnuPalletZoom = new System.Windows.Forms.MenuItem();
			this.mnuCaseZoom = new System.Windows.Forms.MenuItem();
			this.panel6 = new System.Windows.Forms.Panel();
			this.btnOrdrLnPrev = new System.Windows.Forms.Button();
			this.btnOrdrLnFrst = new System.Windows.Forms.Button();
			this.btnOrdrLnLast = new System.Windows.Forms.Button();
			this.btnOrdrLnNext = new System.Windows.Forms.Button();
			this.grpBox = new System.Windows.Forms.GroupBox();
			this.chkRFIDOrder = new System.Windows.Forms.CheckBox();
			this.chkSyncWithHost = new System.Windows.Forms.CheckBox();
			this.chkComEaches = new System.Windows.Forms.CheckBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.txtOrderNo = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblOrder = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPallets = new System.Windows.Forms.TabPage();
			this.dgPallet = new System.Windows.Forms.DataGrid();
			this.panel7 = new System.Windows.Forms.Panel();
			this.btnDtlPltPrev = new System.Windows.Forms.Button();
			this.btnDtlPltFrst = new System.Windows.Forms.Button();
			this.btnDtlPltLast = new System.Windows.Forms.Button();
			this.btnDtlPltNext = new System.Windows.Forms.Button();
			this.tabCases = new System.Windows.Forms.TabPage();
			this.dgCase = new System.Windows.Forms.DataGrid();
			this.panel8 = new System.Windows.Forms.Panel();
			this.btnDtlCasePrv = new System.Windows.Forms.Button();
			this.btnDtlCaseFrst = new System.Windows.Forms.Button();
			this.btnDtlCaseLast = new System.Windows.Forms.Button();
			this.btnDtlCaseNxt = new System.Windows.Forms.Button();
			this.tabEaches = new System.Windows.Forms.TabPage();
			this.dgEach = new System.Windows.Forms.DataGrid();
			this.panel9 = new System.Windows.Forms.Panel();
			this.btnDtlEachPrev = new System.Windows.Forms.Button();
			this.btnDtlEachFrst = new System.Windows.Forms.Button();
			this.btnDtlEachLast = new System.Windows.Forms.Button();
			this.btnDtlEachNext = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.cmbLevel = new System.Windows.Forms.ComboBox();
			this.btnApply = new System.Windows.Forms.Button();
			this.cmbStatus = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgOrderLine)).BeginInit();
			this.panel6.SuspendLayout();
			this.grpBox.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPallets.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgPallet)).BeginInit();
			this.panel7.SuspendLayout();
			this.tabCases.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCase)).BeginInit();
			this.panel8.SuspendLayout();
			this.tabEaches.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgEach)).BeginInit();
			this.panel9.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dgOrderLine);
			this.panel1.Controls.Add(this.panel6);
			this.panel1.Controls.Add(this.grpBox);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(2, 2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(852, 214);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			this.panel1.LocationChanged += new System.EventHandler(this.panel1_LocationChanged);
			// 
			// dgOrderLine
			// 
			this.dgOrderLine.AllowSorting = false;
			this.dgOrderLine.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgOrderLine.CaptionVisible = false;
			this.dgOrderLine.ContextMenu = this.contextMenu1;
			this.dgOrderLine.DataMember = "";
			this.dgOrderLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgOrderLine.GridLineColor = System.Drawing.SystemColors.ControlLight;
			this.dgOrderLine.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgOrderLine.Location = new System.Drawing.Point(0, 48);
			this.dgOrderLine.Name = "dgOrderLine";
			this.dgOrderLine.Size = new System.Drawing.Size(852, 160);
			this.dgOrderLine.TabIndex = 2;
			this.dgOrderLine.Resize += new System.EventHandler(this.dgOrderLine_Resize);
			this.dgOrderLine.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgOrderLine_MouseDown);
			this.dgOrderLine.Click += new System.EventHandler(this.dgOrderLine_Click);
			this.dgOrderLine.DataSourceChanged += new System.EventHandler(this.dgOrderLine_DataSourceChanged);
			this.dgOrderLine.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgOrderLine_MouseUp);
			this.dgOrderLine.CurrentCellChanged += new System.EventHandler(this.dgOrderLine_CurrentCellChanged);
			this.dgOrderLine.Leave += new System.EventHandler(this.dgOrderLine_Leave);
			this.dgOrderLine.Enter += new System.EventHandler(this.dgOrderLine_Enter);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.mnuCompany,
																						 this.mnuPalletZoom,
																						 this.mnuCaseZoom});
			this.contextMenu1.Popup += new System.EventHandler(this.ContextMenu_Popup);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.menuItem1.Text = "Products";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// mnuCompany
			// 
			this.mnuCompany.Index = 1;
			this.mnuCompany.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnuCompany.Text = "Companies";
			this.mnuCompany.Click += new System.EventHandler(this.mnuCompany_Click);
			// 
			// mnuPalletZoom
			// 
			this.mnuPalletZoom.Index = 2;
			this.mnuPalletZoom.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.mnuPalletZoom.Text = "Pallet";
			this.mnuPalletZoom.Click += new System.EventHandler(this.mnuPalletZoom_Click);
			// 
			// mnuCaseZoom
			// 
			this.mnuCaseZoom.Index = 3;
			this.mnuCaseZoom.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
			this.mnuCaseZoom.Text = "Case";
			this.mnuCaseZoom.Click += new System.EventHandler(this.mnuCaseZoom_Click);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.btnOrdrLnPrev);
			this.panel6.Controls.Add(this.btnOrdrLnFrst);
			this.panel6.Controls.Add(this.btnOrdrLnLast);
			this.panel6.Controls.Add(this.btnOrdrLnNext);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(0, 16);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(852, 32);
			this.panel6.TabIndex = 1;
			// 
			// btnOrdrLnPrev
			// 
			this.btnOrdrLnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOrdrLnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOrdrLnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnOrdrLnPrev.Image")));
			this.btnOrdrLnPrev.Location = new System.Drawing.Point(783, 8);
			this.btnOrdrLnPrev.Name = "btnOrdrLnPrev";
			this.btnOrdrLnPrev.Size = new System.Drawing.Size(16, 16);
			this.btnOrdrLnPrev.TabIndex = 15;
			this.btnOrdrLnPrev.Click += new System.EventHandler(this.btnOrdrLnPrev_Click);
			// 
			// btnOrdrLnFrst
			// 
			this.btnOrdrLnFrst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOrdrLnFrst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOrdrLnFrst.Location = new System.Drawing.Point(764, 8);
			this.btnOrdrLnFrst.Name = "btnOrdrLnFrst";
			this.btnOrdrLnFrst.Size = new System.Drawing.Size(16, 16);
			this.btnOrdrLnFrst.TabIndex = 14;
			this.btnOrdrLnFrst.Click += new System.EventHandler(this.btnOrdrLnFrst_Click);
			// 
			// btnOrdrLnLast
			// 
			this.btnOrdrLnLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOrdrLnLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOrdrLnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnOrdrLnLast.Image")));
			this.btnOrdrLnLast.Location = new System.Drawing.Point(824, 8);
			this.btnOrdrLnLast.Name = "btnOrdrLnLast";
			this.btnOrdrLnLast.Size = new System.Drawing.Size(16, 16);
			this.btnOrdrLnLast.TabIndex = 13;
			this.btnOrdrLnLast.Click += new System.EventHandler(this.btnOrdrLnLast_Click);
			// 
			// btnOrdrLnNext
			// 
			this.btnOrdrLnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOrdrLnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOrdrLnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnOrdrLnNext.Image")));
			this.btnOrdrLnNext.Location = new System.Drawing.Point(805, 8);
			this.btnOrdrLnNext.Name = "btnOrdrLnNext";
			this.btnOrdrLnNext.Size = new System.Drawing.Size(16, 16);
			this.btnOrdrLnNext.TabIndex = 12;
			this.btnOrdrLnNext.Click += new System.EventHandler(this.btnOrdrLnNext_Click);
			// 
			// grpBox
			// 
			this.grpBox.Controls.Add(this.chkRFIDOrder);
			this.grpBox.Controls.Add(this.chkSyncWithHost);
			this.grpBox.Controls.Add(this.chkComEaches);
			this.grpBox.Controls.Add(this.dateTimePicker1);
			this.grpBox.Controls.Add(this.txtStatus);
			this.grpBox.Controls.Add(this.txtOrderNo);
			this.grpBox.Controls.Add(this.label5);
			this.grpBox.Controls.Add(this.label3);
			this.grpBox.Controls.Add(this.lblOrder);
			this.grpBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpBox.Location = new System.Drawing.Point(0, 0);
			this.grpBox.Name = "grpBox";
			this.grpBox.Size = new System.Drawing.Size(852, 16);
			this.grpBox.TabIndex = 0;
			this.grpBox.TabStop = false;
			// 
			// chkRFIDOrder
			// 
			this.chkRFIDOrder.Enabled = false;
			this.chkRFIDOrder.Location = new System.Drawing.Point(392, 88);
			this.chkRFIDOrder.Name = "chkRFIDOrder";
			this.chkRFIDOrder.Size = new System.Drawing.Size(176, 24);
			this.chkRFIDOrder.TabIndex = 15;
			this.chkRFIDOrder.Text = "RFID Order";
			// 
			// chkSyncWithHost
			// 
			this.chkSyncWithHost.Enabled = false;
			this.chkSyncWithHost.Location = new System.Drawing.Point(392, 56);
			this.chkSyncWithHost.Name = "chkSyncWithHost";
			this.chkSyncWithHost.Size = new System.Drawing.Size(176, 24);
			this.chkSyncWithHost.TabIndex = 14;
			this.chkSyncWithHost.Text = "Sync With Host";
			// 
			// chkComEaches
			// 
			this.chkComEaches.Location = new System.Drawing.Point(392, 24);
			this.chkComEaches.Name = "chkComEaches";
			this.chkComEaches.Size = new System.Drawing.Size(176, 24);
			this.chkComEaches.TabIndex = 12;
			this.chkComEaches.Text = "Commission Eaches";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Enabled = false;
			this.dateTimePicker1.Location = new System.Drawing.Point(128, 56);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.TabIndex = 8;
			// 
			// txtStatus
			// 
			this.txtStatus.Enabled = false;
			this.txtStatus.Location = new System.Drawing.Point(128, 88);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.Size = new System.Drawing.Size(160, 20);
			this.txtStatus.TabIndex = 7;
			this.txtStatus.Text = "";
			// 
			// txtOrderNo
			// 
			this.txtOrderNo.Enabled = false;
			this.txtOrderNo.Location = new System.Drawing.Point(128, 23);
			this.txtOrderNo.Name = "txtOrderNo";
			this.txtOrderNo.Size = new System.Drawing.Size(160, 20);
			this.txtOrderNo.TabIndex = 4;
			this.txtOrderNo.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 88);
			this.label5.Name = "label5";
			this.label5.TabIndex = 3;
			this.label5.Text = "Status";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(17, 56);
			this.label3.Name = "label3";
			this.label3.TabIndex = 1;
			this.label3.Text = "Date";
			// 
			// lblOrder
			// 
			this.lblOrder.Location = new System.Drawing.Point(16, 24);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Size = new System.Drawing.Size(104, 23);
			this.lblOrder.TabIndex = 0;
			this.lblOrder.Text = "Order";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(2, 216);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(852, 256);
			this.panel2.TabIndex = 1;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(852, 328);
			this.panel3.TabIndex = 0;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.tabControl1);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 40);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(852, 512);
			this.panel5.TabIndex = 1;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPallets);
			this.tabControl1.Controls.Add(this.tabCases);
			this.tabControl1.Controls.Add(this.tabEaches);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(852, 248);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPallets
			// 
			this.tabPallets.Controls.Add(this.dgPallet);
			this.tabPallets.Controls.Add(this.panel7);
			this.tabPallets.Location = new System.Drawing.Point(4, 22);
			this.tabPallets.Name = "tabPallets";
			this.tabPallets.Size = new System.Drawing.Size(844, 222);
			this.tabPallets.TabIndex = 0;
			this.tabPallets.Text = "Pallets";
			// 
			// dgPallet
			// 
			this.dgPallet.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgPallet.CaptionVisible = false;
			this.dgPallet.DataMember = "";
			this.dgPallet.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgPallet.GridLineColor = System.Drawing.SystemColors.ControlLight;
			this.dgPallet.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgPallet.Location = new System.Drawing.Point(0, 32);
			this.dgPallet.Name = "dgPallet";
			this.dgPallet.Size = new System.Drawing.Size(844, 158);
			this.dgPallet.TabIndex = 4;
			this.dgPallet.Resize += new System.EventHandler(this.dgPallet_Resize);
			this.dgPallet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgPallet_MouseDown);
			this.dgPallet.DataSourceChanged += new System.EventHandler(this.dgPallet_DataSourceChanged);
			this.dgPallet.DoubleClick += new System.EventHandler(this.dgPallet_DoubleClick);
			this.dgPallet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgPallet_MouseUp);
			this.dgPallet.CurrentCellChanged += new System.EventHandler(this.dgPallet_CurrentCellChanged);
			this.dgPallet.Leave += new System.EventHandler(this.dgPallet_Leave);
			this.dgPallet.Enter += new System.EventHandler(this.dgPallet_Enter);
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.btnDtlPltPrev);
			this.panel7.Controls.Add(this.btnDtlPltFrst);
			this.panel7.Controls.Add(this.btnDtlPltLast);
			this.panel7.Controls.Add(this.btnDtlPltNext);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(844, 32);
			this.panel7.TabIndex = 3;
			// 
			// btnDtlPltPrev
			// 
			this.btnDtlPltPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlPltPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlPltPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlPltPrev.Image")));
			this.btnDtlPltPrev.Location = new System.Drawing.Point(774, 8);
			this.btnDtlPltPrev.Name = "btnDtlPltPrev";
			this.btnDtlPltPrev.Size = new System.Drawing.Size(16, 16);
			this.btnDtlPltPrev.TabIndex = 15;
			this.btnDtlPltPrev.Click += new System.EventHandler(this.btnDtlPltPrev_Click);
			// 
			// btnDtlPltFrst
			// 
			this.btnDtlPltFrst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlPltFrst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlPltFrst.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlPltFrst.Image")));
			this.btnDtlPltFrst.Location = new System.Drawing.Point(755, 8);
			this.btnDtlPltFrst.Name = "btnDtlPltFrst";
			this.btnDtlPltFrst.Size = new System.Drawing.Size(16, 16);
			this.btnDtlPltFrst.TabIndex = 14;
			this.btnDtlPltFrst.Click += new System.EventHandler(this.btnDtlPltFrst_Click);
			// 
			// btnDtlPltLast
			// 
			this.btnDtlPltLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlPltLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlPltLast.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlPltLast.Image")));
			this.btnDtlPltLast.Location = new System.Drawing.Point(816, 8);
			this.btnDtlPltLast.Name = "btnDtlPltLast";
			this.btnDtlPltLast.Size = new System.Drawing.Size(16, 16);
			this.btnDtlPltLast.TabIndex = 13;
			this.btnDtlPltLast.Click += new System.EventHandler(this.btnDtlPltLast_Click);
			// 
			// btnDtlPltNext
			// 
			this.btnDtlPltNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlPltNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlPltNext.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlPltNext.Image")));
			this.btnDtlPltNext.Location = new System.Drawing.Point(797, 8);
			this.btnDtlPltNext.Name = "btnDtlPltNext";
			this.btnDtlPltNext.Size = new System.Drawing.Size(16, 16);
			this.btnDtlPltNext.TabIndex = 12;
			this.btnDtlPltNext.Click += new System.EventHandler(this.btnDtlPltNext_Click);
			// 
			// tabCases
			// 
			this.tabCases.Controls.Add(this.dgCase);
			this.tabCases.Controls.Add(this.panel8);
			this.tabCases.Location = new System.Drawing.Point(4, 22);
			this.tabCases.Name = "tabCases";
			this.tabCases.Size = new System.Drawing.Size(860, 222);
			this.tabCases.TabIndex = 1;
			this.tabCases.Text = "Cases";
			this.tabCases.Click += new System.EventHandler(this.tabCases_Click);
			// 
			// dgCase
			// 
			this.dgCase.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgCase.CaptionVisible = false;
			this.dgCase.ContextMenu = this.contextMenu1;
			this.dgCase.DataMember = "";
			this.dgCase.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgCase.GridLineColor = System.Drawing.SystemColors.ControlLight;
			this.dgCase.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCase.Location = new System.Drawing.Point(0, 32);
			this.dgCase.Name = "dgCase";
			this.dgCase.Size = new System.Drawing.Size(860, 160);
			this.dgCase.TabIndex = 4;
			this.dgCase.Resize += new System.EventHandler(this.dgCase_Resize);
			this.dgCase.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgCase_MouseDown);
			this.dgCase.DataSourceChanged += new System.EventHandler(this.dgCase_DataSourceChanged);
			this.dgCase.DoubleClick += new System.EventHandler(this.dgCase_DoubleClick);
			this.dgCase.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgCase_MouseUp);
			this.dgCase.CurrentCellChanged += new System.EventHandler(this.dgCase_CurrentCellChanged);
			this.dgCase.Leave += new System.EventHandler(this.dgCase_Leave);
			this.dgCase.Enter += new System.EventHandler(this.dgCase_Enter);
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.btnDtlCasePrv);
			this.panel8.Controls.Add(this.btnDtlCaseFrst);
			this.panel8.Controls.Add(this.btnDtlCaseLast);
			this.panel8.Controls.Add(this.btnDtlCaseNxt);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel8.Location = new System.Drawing.Point(0, 0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(860, 32);
			this.panel8.TabIndex = 3;
			// 
			// btnDtlCasePrv
			// 
			this.btnDtlCasePrv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlCasePrv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlCasePrv.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlCasePrv.Image")));
			this.btnDtlCasePrv.Location = new System.Drawing.Point(790, 8);
			this.btnDtlCasePrv.Name = "btnDtlCasePrv";
			this.btnDtlCasePrv.Size = new System.Drawing.Size(16, 16);
			this.btnDtlCasePrv.TabIndex = 15;
			this.btnDtlCasePrv.Click += new System.EventHandler(this.btnDtlCasePrv_Click);
			// 
			// btnDtlCaseFrst
			// 
			this.btnDtlCaseFrst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlCaseFrst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlCaseFrst.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlCaseFrst.Image")));
			this.btnDtlCaseFrst.Location = new System.Drawing.Point(771, 8);
			this.btnDtlCaseFrst.Name = "btnDtlCaseFrst";
			this.btnDtlCaseFrst.Size = new System.Drawing.Size(16, 16);
			this.btnDtlCaseFrst.TabIndex = 14;
			this.btnDtlCaseFrst.Click += new System.EventHandler(this.btnDtlCaseFrst_Click);
			// 
			// btnDtlCaseLast
			// 
			this.btnDtlCaseLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlCaseLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlCaseLast.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlCaseLast.Image")));
			this.btnDtlCaseLast.Location = new System.Drawing.Point(832, 8);
			this.btnDtlCaseLast.Name = "btnDtlCaseLast";
			this.btnDtlCaseLast.Size = new System.Drawing.Size(16, 16);
			this.btnDtlCaseLast.TabIndex = 13;
			this.btnDtlCaseLast.Click += new System.EventHandler(this.btnDtlCaseLast_Click);
			// 
			// btnDtlCaseNxt
			// 
			this.btnDtlCaseNxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlCaseNxt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlCaseNxt.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlCaseNxt.Image")));
			this.btnDtlCaseNxt.Location = new System.Drawing.Point(813, 8);
			this.btnDtlCaseNxt.Name = "btnDtlCaseNxt";
			this.btnDtlCaseNxt.Size = new System.Drawing.Size(16, 16);
			this.btnDtlCaseNxt.TabIndex = 12;
			this.btnDtlCaseNxt.Click += new System.EventHandler(this.btnDtlCaseNxt_Click);
			// 
			// tabEaches
			// 
			this.tabEaches.Controls.Add(this.dgEach);
			this.tabEaches.Controls.Add(this.panel9);
			this.tabEaches.Location = new System.Drawing.Point(4, 22);
			this.tabEaches.Name = "tabEaches";
			this.tabEaches.Size = new System.Drawing.Size(860, 222);
			this.tabEaches.TabIndex = 2;
			this.tabEaches.Text = "Eaches";
			this.tabEaches.Click += new System.EventHandler(this.tabEaches_Click);
			// 
			// dgEach
			// 
			this.dgEach.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgEach.CaptionVisible = false;
			this.dgEach.ContextMenu = this.contextMenu1;
			this.dgEach.DataMember = "";
			this.dgEach.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgEach.GridLineColor = System.Drawing.SystemColors.ControlLight;
			this.dgEach.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgEach.Location = new System.Drawing.Point(0, 32);
			this.dgEach.Name = "dgEach";
			this.dgEach.Size = new System.Drawing.Size(860, 160);
			this.dgEach.TabIndex = 4;
			this.dgEach.Resize += new System.EventHandler(this.dgEach_Resize);
			this.dgEach.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgEach_MouseDown);
			this.dgEach.DataSourceChanged += new System.EventHandler(this.dgEach_DataSourceChanged);
			this.dgEach.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgEach_MouseUp);
			this.dgEach.CurrentCellChanged += new System.EventHandler(this.dgEach_CurrentCellChanged);
			this.dgEach.Leave += new System.EventHandler(this.dgEach_Leave);
			this.dgEach.Enter += new System.EventHandler(this.dgEach_Enter);
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.btnDtlEachPrev);
			this.panel9.Controls.Add(this.btnDtlEachFrst);
			this.panel9.Controls.Add(this.btnDtlEachLast);
			this.panel9.Controls.Add(this.btnDtlEachNext);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(0, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(860, 32);
			this.panel9.TabIndex = 3;
			// 
			// btnDtlEachPrev
			// 
			this.btnDtlEachPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlEachPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlEachPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlEachPrev.Image")));
			this.btnDtlEachPrev.Location = new System.Drawing.Point(790, 8);
			this.btnDtlEachPrev.Name = "btnDtlEachPrev";
			this.btnDtlEachPrev.Size = new System.Drawing.Size(16, 16);
			this.btnDtlEachPrev.TabIndex = 15;
			this.btnDtlEachPrev.Click += new System.EventHandler(this.btnDtlEachPrev_Click);
			// 
			// btnDtlEachFrst
			// 
			this.btnDtlEachFrst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlEachFrst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlEachFrst.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlEachFrst.Image")));
			this.btnDtlEachFrst.Location = new System.Drawing.Point(771, 8);
			this.btnDtlEachFrst.Name = "btnDtlEachFrst";
			this.btnDtlEachFrst.Size = new System.Drawing.Size(16, 16);
			this.btnDtlEachFrst.TabIndex = 14;
			this.btnDtlEachFrst.Click += new System.EventHandler(this.btnDtlEachFrst_Click);
			// 
			// btnDtlEachLast
			// 
			this.btnDtlEachLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlEachLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlEachLast.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlEachLast.Image")));
			this.btnDtlEachLast.Location = new System.Drawing.Point(832, 8);
			this.btnDtlEachLast.Name = "btnDtlEachLast";
			this.btnDtlEachLast.Size = new System.Drawing.Size(16, 16);
			this.btnDtlEachLast.TabIndex = 13;
			this.btnDtlEachLast.Click += new System.EventHandler(this.btnDtlEachLast_Click);
			// 
			// btnDtlEachNext
			// 
			this.btnDtlEachNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDtlEachNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDtlEachNext.Image = ((System.Drawing.Image)(resources.GetObject("btnDtlEachNext.Image")));
			this.btnDtlEachNext.Location = new System.Drawing.Point(813, 8);
			this.btnDtlEachNext.Name = "btnDtlEachNext";
			this.btnDtlEachNext.Size = new System.Drawing.Size(16, 16);
			this.btnDtlEachNext.TabIndex = 12;
			this.btnDtlEachNext.Click += new System.EventHandler(this.btnDtlEachNext_Click);
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.cmbLevel);
			this.panel4.Controls.Add(this.btnApply);
			this.panel4.Controls.Add(this.cmbStatus);
			this.panel4.Controls.Add(this.label1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(852, 40);
			this.panel4.TabIndex = 0;
			this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
			// 
			// cmbLevel
			// 
			this.cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLevel.Location = new System.Drawing.Point(88, 9);
			this.cmbLevel.Name = "cmbLevel";
			this.cmbLevel.Size = new System.Drawing.Size(136, 21);
			this.cmbLevel.TabIndex = 4;
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(416, 9);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(96, 23);
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// cmbStatus
			// 
			this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStatus.Location = new System.Drawing.Point(240, 9);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new System.Drawing.Size(168, 21);
			this.cmbStatus.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Filter By :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OrderDetail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(856, 470);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.DockPadding.All = 2;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "OrderDetail";
			this.ShowInTaskbar = false;
			this.Text = "Order Detail";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OrderDetail_Closing);
			this.Load += new System.EventHandler(this.OrderDetail_Load);
			this.Closed += new System.EventHandler(this.OrderDetail_Closed);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgOrderLine)).EndInit();
			this.panel6.ResumeLayout(false);
			this.grpBox.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPallets.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgPallet)).EndInit();
			this.panel7.ResumeLayout(false);
			this.tabCases.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCase)).EndInit();
			this.panel8.ResumeLayout(false);
			this.tabEaches.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgEach)).EndInit();
			this.panel9.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
