/*
 * Shows containers in three tabbed levels (pallets, cases and eaches), loads each level one page
 * at a time through a shared web-service proxy, and lets the user page through them, search by
 * order number, open a detail dialog and run the commission, print and validate actions on a
 * selected row. On load it reads the icons and localized captions, creates the proxy, points it at
 * the configured URL and loads the first pallet page. Selecting a tab rebuilds that level's
 * AllContainers and fetches its first page again. Each Display method binds the level's first
 * table to its grid, and the DataSourceChanged handler then rebuilds the column styles and
 * stretches the last column. Toolbar buttons and Action menu items share one dispatcher keyed by
 * ImageIndex. Most event handlers catch SOAP faults, network errors and other exceptions, then
 * show and log them, while the helper methods rethrow so that their callers report the error.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace DorraTix
{
	public partial class ContainerView : System.Windows.Forms.Form
    {
        #region Attributes

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnPalletLast1;

        /// <summary>
        /// Owner of components such as imageList1 that are created with it, so the Dispose override
        /// below releases them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Paging state and current page for the Pallets tab. InitializePallet replaces it with a
        /// new instance on load, on every switch back to the tab and on the First button.
        /// </summary>
        private AllContainers m_oPallet = null;
        /// <summary>
        /// Stays null until InitializeCase runs, which happens when the Cases tab is selected or
        /// its First button is clicked. RefreshCurrentView and the case paging handlers use it
        /// without a null check.
        /// </summary>
        private AllContainers m_oCase = null;
        /// <summary>
        /// Stays null until InitializeEach runs from the Eaches tab or its First button, in the
        /// same way as the case level.
        /// </summary>
        private AllContainers m_oEach = null;
        /// <summary>
        /// Web-service proxy passed to each AllContainers level and to the Commission and Printers
        /// dialogs. The network error messages read its Url, so they name the address actually in
        /// use.
        /// </summary>
        private DorraTixWebService.RenroRel m_oDataController = null;

        /// <summary>
        /// Where the last mouse press landed on the pallet or case grid, in that grid's
        /// coordinates. It is kept because DoubleClick passes plain EventArgs with no position, and
        /// RowHeaderClicked needs one for its hit test.
        /// </summary>
        private Point m_oClickPoint;
        
        /// <summary>
        /// Holds the most recent Commission dialog. Each Commission call replaces it with a new
        /// instance, and Success is read from it after the dialog closes.
        /// </summary>
        private Commission m_oCommission =null;

        /// <summary>
        /// Pixels added to the summed column widths before the last column is sized to fill the
        /// grid.
        /// </summary>
        private int OFFSET_GRID = 39;
        /// <summary>
        /// Index 0 is the Action menu (Commission, Print, Validate, Exit, in that order) and index
        /// 1 is Help. GetResources and the tab handler reach items only by these positions, so
        /// reordering the designer items changes which caption or enable flag each one gets.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        /// <summary>
        /// Empty after InitializeComponent. GetResources fills it from files in the order that the
        /// toolbar ImageIndex values and the action dispatch depend on.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton btnCommission;
        private System.Windows.Forms.ToolBarButton btnPrint;
        private System.Windows.Forms.ToolBarButton btnValidate;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton btnHelp;
        private System.Windows.Forms.Panel pnlToolBar;
        /// <summary>
        /// Buttons are Commission, Print, Validate, a separator and Help. GetResources and the tab
        /// handler address them as Buttons[0] to Buttons[4].
        /// </summary>
        private System.Windows.Forms.ToolBar CntVwToolBar;
        private System.Windows.Forms.ToolBarButton btnComm;
        private System.Windows.Forms.ToolBarButton btnPrnt;
        private System.Windows.Forms.ToolBarButton btnVldt;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton btnHlp;
        /// <summary>
        /// Tabs 0, 1 and 2 are Pallets, Cases and Eaches. GetActiveGrid, RefreshCurrentView, the
        /// tab handler and the order search all switch on SelectedIndex with this same mapping.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlCntVw;
        private System.Windows.Forms.TabPage tabPallets;
        private System.Windows.Forms.Panel pnlPalletGrid;
        private System.Windows.Forms.DataGrid dgPallet;
        private System.Windows.Forms.Panel pnlPalletButtons;
        private System.Windows.Forms.Button btnPalletLast;
        private System.Windows.Forms.Button btnPalletNext;
        private System.Windows.Forms.Button btnPalletPrev;
        private System.Windows.Forms.Button btnPalletFirst;
        private System.Windows.Forms.TabPage tabCases;
        private System.Windows.Forms.Panel pnlCaseGrid;
        private System.Windows.Forms.DataGrid dgCase;
        private System.Windows.Forms.Panel pnlCaseButtons;
        private System.Windows.Forms.Button btnCaseLast;
        private System.Windows.Forms.Button btnCaseNext;
        private System.Windows.Forms.Button btnCaseFirst;
        private System.Windows.Forms.TabPage tabEaches;
        private System.Windows.Forms.Panel pnlEachGrid;
        private System.Windows.Forms.DataGrid dgEach;
        private System.Windows.Forms.Panel pnlEachButtons;
        private System.Windows.Forms.Button btnEachLast;
        private System.Windows.Forms.Button btnEachNext;
        private System.Windows.Forms.Button btnEachPrev;
        private System.Windows.Forms.Button btnEachFirst;
        private System.Windows.Forms.Button btnCasePrev;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        /// <summary>
        /// Holds the order number for the search. An empty box makes the Find button reload the
        /// first page of the current level without a filter.
        /// </summary>
        private System.Windows.Forms.TextBox txtFindOrdr;
        private System.Windows.Forms.Label lblFindOrdr;
        private System.Windows.Forms.Button btnFindOrdr;

        private EachDetail m_oEachDetail = null;



        #endregion
        #region Properties

        /// <summary>
        /// A proxy set here before the form loads is replaced, because ContainerView_Load always
        /// creates a new one.
        /// </summary>
        public DorraTixWebService.RenroRel DataController
        {
            get
            {
                return m_oDataController;
            }
            set
            {
                m_oDataController = value;
            }
        }

        #endregion

        #region Constructor 

		/// <summary>
		/// Only builds the controls. No data is fetched and no resources are read until the Load
		/// event runs ContainerView_Load.
		/// </summary>
		public ContainerView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose. During finalization the base
			// class alone runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( ContainerView ) );
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabControlCntVw = new System.Windows.Forms.TabControl();
            this.tabPallets = new System.Windows.Forms.TabPage();
            this.pnlPalletGrid = new System.Windows.Forms.Panel();
            this.dgPallet = new System.Windows.Forms.DataGrid();
            this.pnlPalletButtons = new System.Windows.Forms.Panel();
            this.btnPalletLast = new System.Windows.Forms.Button();
            this.btnPalletNext = new System.Windows.Forms.Button();
            this.btnPalletPrev = new System.Windows.Forms.Button();
            this.btnPalletFirst = new System.Windows.Forms.Button();
            this.tabCases = new System.Windows.Forms.TabPage();
            this.pnlCaseGrid = new System.Windows.Forms.Panel();
            this.dgCase = new System.Windows.Forms.DataGrid();
            this.pnlCaseButtons = new System.Windows.Forms.Panel();
            this.btnCaseLast = new System.Windows.Forms.Button();
            this.btnCaseNext = new System.Windows.Forms.Button();
            this.btnCasePrev = new System.Windows.Forms.Button();
            this.btnCaseFirst = new System.Windows.Forms.Button();
            this.tabEaches = new System.Windows.Forms.TabPage();
            this.pnlEachGrid = new System.Windows.Forms.Panel();
            this.dgEach = new System.Windows.Forms.DataGrid();
            this.pnlEachButtons = new System.Windows.Forms.Panel();
            this.btnEachLast = new System.Windows.Forms.Button();
            this.btnEachNext = new System.Windows.Forms.Button();
            this.btnEachPrev = new System.Windows.Forms.Button();
            this.btnEachFirst = new System.Windows.Forms.Button();
            this.pnlToolBar = new System.Windows.Forms.Panel();
            this.txtFindOrdr = new System.Windows.Forms.TextBox();
            this.lblFindOrdr = new System.Windows.Forms.Label();
            this.btnFindOrdr = new System.Windows.Forms.Button();
            this.CntVwToolBar = new System.Windows.Forms.ToolBar();
            this.btnComm = new System.Windows.Forms.ToolBarButton();
            this.btnPrnt = new System.Windows.Forms.ToolBarButton();
            this.btnVldt = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.btnHlp = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList( this.components );
            this.btnPalletLast1 = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.btnCommission = new System.Windows.Forms.ToolBarButton();
            this.btnPrint = new System.Windows.Forms.ToolBarButton();
            this.btnValidate = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.btnHelp = new System.Windows.Forms.ToolBarButton();
            this.pnlMain.SuspendLayout();
            this.tabControlCntVw.SuspendLayout();
            this.tabPallets.SuspendLayout();
            this.pnlPalletGrid.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgPallet ) ).BeginInit();
            this.pnlPalletButtons.SuspendLayout();
            this.tabCases.SuspendLayout();
            this.pnlCaseGrid.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgCase ) ).BeginInit();
            this.pnlCaseButtons.SuspendLayout();
            this.tabEaches.SuspendLayout();
            this.pnlEachGrid.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dgEach ) ).BeginInit();
            this.pnlEachButtons.SuspendLayout();
            this.pnlToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMain.Controls.Add( this.tabControlCntVw );
            this.pnlMain.Controls.Add( this.pnlToolBar );
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point( 0, 0 );
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size( 912, 393 );
            this.pnlMain.TabIndex = 0;
            // 
            // tabControlCntVw
            // 
            this.tabControlCntVw.Controls.Add( this.tabPallets );
            this.tabControlCntVw.Controls.Add( this.tabCases );
            this.tabControlCntVw.Controls.Add( this.tabEaches );
            this.tabControlCntVw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlCntVw.Location = new System.Drawing.Point( 0, 72 );
            this.tabControlCntVw.Name = "tabControlCntVw";
            this.tabControlCntVw.SelectedIndex = 0;
            this.tabControlCntVw.Size = new System.Drawing.Size( 908, 317 );
            this.tabControlCntVw.TabIndex = 2;
            this.tabControlCntVw.SelectedIndexChanged += new System.EventHandler( this.tabControlCntVw_SelectedIndexChanged );
            // 
            // tabPallets
            // 
            this.tabPallets.Controls.Add( this.pnlPalletGrid );
            this.tabPallets.Controls.Add( this.pnlPalletButtons );
            this.tabPallets.Location = new System.Drawing.Point( 4, 22 );
            this.tabPallets.Name = "tabPallets";
            this.tabPallets.Size = new System.Drawing.Size( 900, 291 );
            this.tabPallets.TabIndex = 0;
            this.tabPallets.Text = "Pallets";
            // 
            // pnlPalletGrid
            // 
            this.pnlPalletGrid.Controls.Add( this.dgPallet );
            this.pnlPalletGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPalletGrid.Location = new System.Drawing.Point( 0, 40 );
            this.pnlPalletGrid.Name = "pnlPalletGrid";
            this.pnlPalletGrid.Size = new System.Drawing.Size( 900, 251 );
            this.pnlPalletGrid.TabIndex = 1;
            // 
            // dgPallet
            // 
            this.dgPallet.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgPallet.CaptionVisible = false;
            this.dgPallet.DataMember = "";
            this.dgPallet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPallet.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPallet.Location = new System.Drawing.Point( 0, 0 );
            this.dgPallet.Name = "dgPallet";
            this.dgPallet.ReadOnly = true;
            this.dgPallet.Size = new System.Drawing.Size( 900, 251 );
            this.dgPallet.TabIndex = 0;
            this.dgPallet.Resize += new System.EventHandler( this.datagrid_Resize );
            this.dgPallet.MouseDown += new System.Windows.Forms.MouseEventHandler( this.datagrid_MouseDown );
            this.dgPallet.DataSourceChanged += new System.EventHandler( this.datagrid_DataSourceChanged );
            this.dgPallet.DoubleClick += new System.EventHandler( this.datagrid_DoubleClick );
            // 
            // pnlPalletButtons
            // 
            this.pnlPalletButtons.Controls.Add( this.btnPalletLast );
            this.pnlPalletButtons.Controls.Add( this.btnPalletNext );
            this.pnlPalletButtons.Controls.Add( this.btnPalletPrev );
            this.pnlPalletButtons.Controls.Add( this.btnPalletFirst );
            this.pnlPalletButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPalletButtons.Location = new System.Drawing.Point( 0, 0 );
            this.pnlPalletButtons.Name = "pnlPalletButtons";
            this.pnlPalletButtons.Size = new System.Drawing.Size( 900, 40 );
            this.pnlPalletButtons.TabIndex = 0;
            // 
            // btnPalletLast
            // 
            this.btnPalletLast.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnPalletLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPalletLast.Image = ( (System.Drawing.Image)( resources.GetObject( "btnPalletLast.Image" ) ) );
            this.btnPalletLast.Location = new System.Drawing.Point( 868, 8 );
            this.btnPalletLast.Name = "btnPalletLast";
            this.btnPalletLast.Size = new System.Drawing.Size( 16, 16 );
            this.btnPalletLast.TabIndex = 3;
            this.btnPalletLast.Click += new System.EventHandler( this.btnPalletLast_Click );
            // 
            // btnPalletNext
            // 
            this.btnPalletNext.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnPalletNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPalletNext.Image = ( (System.Drawing.Image)( resources.GetObject( "btnPalletNext.Image" ) ) );
            this.btnPalletNext.Location = new System.Drawing.Point( 851, 8 );
            this.btnPalletNext.Name = "btnPalletNext";
            this.btnPalletNext.Size = new System.Drawing.Size( 16, 16 );
            this.btnPalletNext.TabIndex = 2;
            this.btnPalletNext.Click += new System.EventHandler( this.btnPalletNext_Click );
            // 
            // btnPalletPrev
            // 
            this.btnPalletPrev.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnPalletPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPalletPrev.Image = ( (System.Drawing.Image)( resources.GetObject( "btnPalletPrev.Image" ) ) );
            this.btnPalletPrev.Location = new System.Drawing.Point( 830, 8 );
            this.btnPalletPrev.Name = "btnPalletPrev";
            this.btnPalletPrev.Size = new System.Drawing.Size( 16, 16 );
            this.btnPalletPrev.TabIndex = 1;
            this.btnPalletPrev.Click += new System.EventHandler( this.btnPalletPrev_Click );
            // 
            // btnPalletFirst
            // 
            this.btnPalletFirst.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnPalletFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPalletFirst.Image = ( (System.Drawing.Image)( resources.GetObject( "btnPalletFirst.Image" ) ) );
            this.btnPalletFirst.Location = new System.Drawing.Point( 813, 8 );
            this.btnPalletFirst.Name = "btnPalletFirst";
            this.btnPalletFirst.Size = new System.Drawing.Size( 16, 16 );
            this.btnPalletFirst.TabIndex = 0;
            this.btnPalletFirst.Click += new System.EventHandler( this.btnPalletFirst_Click );
            // 
            // tabCases
            // 
            this.tabCases.Controls.Add( this.pnlCaseGrid );
            this.tabCases.Controls.Add( this.pnlCaseButtons );
            this.tabCases.Location = new System.Drawing.Point( 4, 22 );
            this.tabCases.Name = "tabCases";
            this.tabCases.Size = new System.Drawing.Size( 900, 291 );
            this.tabCases.TabIndex = 1;
            this.tabCases.Text = "Cases";
            this.tabCases.Visible = false;
            // 
            // pnlCaseGrid
            // 
            this.pnlCaseGrid.Controls.Add( this.dgCase );
            this.pnlCaseGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCaseGrid.Location = new System.Drawing.Point( 0, 48 );
            this.pnlCaseGrid.Name = "pnlCaseGrid";
            this.pnlCaseGrid.Size = new System.Drawing.Size( 900, 243 );
            this.pnlCaseGrid.TabIndex = 1;
            // 
            // dgCase
            // 
            this.dgCase.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgCase.CaptionVisible = false;
            this.dgCase.DataMember = "";
            this.dgCase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgCase.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCase.Location = new System.Drawing.Point( 0, 0 );
            this.dgCase.Name = "dgCase";
            this.dgCase.ReadOnly = true;
            this.dgCase.Size = new System.Drawing.Size( 900, 243 );
            this.dgCase.TabIndex = 0;
            this.dgCase.Resize += new System.EventHandler( this.datagrid_Resize );
            this.dgCase.MouseDown += new System.Windows.Forms.MouseEventHandler( this.datagrid_MouseDown );
            this.dgCase.DataSourceChanged += new System.EventHandler( this.datagrid_DataSourceChanged );
            this.dgCase.DoubleClick += new System.EventHandler( this.datagrid_DoubleClick );
            // 
            // pnlCaseButtons
            // 
            this.pnlCaseButtons.Controls.Add( this.btnCaseLast );
            this.pnlCaseButtons.Controls.Add( this.btnCaseNext );
            this.pnlCaseButtons.Controls.Add( this.btnCasePrev );
            this.pnlCaseButtons.Controls.Add( this.btnCaseFirst );
            this.pnlCaseButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCaseButtons.Location = new System.Drawing.Point( 0, 0 );
            this.pnlCaseButtons.Name = "pnlCaseButtons";
            this.pnlCaseButtons.Size = new System.Drawing.Size( 900, 48 );
            this.pnlCaseButtons.TabIndex = 0;
            // 
            // btnCaseLast
            // 
            this.btnCaseLast.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnCaseLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCaseLast.Image = ( (System.Drawing.Image)( resources.GetObject( "btnCaseLast.Image" ) ) );
            this.btnCaseLast.Location = new System.Drawing.Point( 871, 16 );
            this.btnCaseLast.Name = "btnCaseLast";
            this.btnCaseLast.Size = new System.Drawing.Size( 16, 16 );
            this.btnCaseLast.TabIndex = 7;
            this.btnCaseLast.Click += new System.EventHandler( this.btnCaseLast_Click );
            // 
            // btnCaseNext
            // 
            this.btnCaseNext.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnCaseNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCaseNext.Image = ( (System.Drawing.Image)( resources.GetObject( "btnCaseNext.Image" ) ) );
            this.btnCaseNext.Location = new System.Drawing.Point( 854, 16 );
            this.btnCaseNext.Name = "btnCaseNext";
            this.btnCaseNext.Size = new System.Drawing.Size( 16, 16 );
            this.btnCaseNext.TabIndex = 6;
            this.btnCaseNext.Click += new System.EventHandler( this.btnCaseNext_Click );
            // 
            // btnCasePrev
            // 
            this.btnCasePrev.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnCasePrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCasePrev.Image = ( (System.Drawing.Image)( resources.GetObject( "btnCasePrev.Image" ) ) );
            this.btnCasePrev.Location = new System.Drawing.Point( 833, 16 );
            this.btnCasePrev.Name = "btnCasePrev";
            this.btnCasePrev.Size = new System.Drawing.Size( 16, 16 );
            this.btnCasePrev.TabIndex = 5;
            this.btnCasePrev.Click += new System.EventHandler( this.btnCasePrev_Click );
            // 
            // btnCaseFirst
            // 
            this.btnCaseFirst.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnCaseFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCaseFirst.Image = ( (System.Drawing.Image)( resources.GetObject( "btnCaseFirst.Image" ) ) );
            this.btnCaseFirst.Location = new System.Drawing.Point( 816, 16 );
            this.btnCaseFirst.Name = "btnCaseFirst";
            this.btnCaseFirst.Size = new System.Drawing.Size( 16, 16 );
            this.btnCaseFirst.TabIndex = 4;
            this.btnCaseFirst.Click += new System.EventHandler( this.btnCaseFirst_Click );
            // 
            // tabEaches
            // 
            this.tabEaches.Controls.Add( this.pnlEachGrid );
            this.tabEaches.Controls.Add( this.pnlEachButtons );
            this.tabEaches.Location = new System.Drawing.Point( 4, 22 );
            this.tabEaches.Name = "tabEaches";
            this.tabEaches.Size = new System.Drawing.Size( 900, 291 );
            this.tabEaches.TabIndex = 2;
            this.tabEaches.Text = "Eaches";
            this.tabEaches.Visible = false;
            // 
            // pnlEachGrid
            // 
            this.pnlEachGrid.Controls.Add( this.dgEach );
            this.pnlEachGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEachGrid.Location = new System.Drawing.Point( 0, 48 );
            this.pnlEachGrid.Name = "pnlEachGrid";
            this.pnlEachGrid.Size = new System.Drawing.Size( 900, 243 );
            this.pnlEachGrid.TabIndex = 1;
            // 
            // dgEach
            // 
            this.dgEach.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgEach.CaptionVisible = false;
            this.dgEach.DataMember = "";
            this.dgEach.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgEach.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgEach.Location = new System.Drawing.Point( 0, 0 );
            this.dgEach.Name = "dgEach";
            this.dgEach.ReadOnly = true;
            this.dgEach.Size = new System.Drawing.Size( 900, 243 );
            this.dgEach.TabIndex = 0;
            this.dgEach.Resize += new System.EventHandler( this.datagrid_Resize );
            this.dgEach.DataSourceChanged += new System.EventHandler( this.datagrid_DataSourceChanged );
            // 
            // pnlEachButtons
            // 
            this.pnlEachButtons.Controls.Add( this.btnEachLast );
            this.pnlEachButtons.Controls.Add( this.btnEachNext );
            this.pnlEachButtons.Controls.Add( this.btnEachPrev );
            this.pnlEachButtons.Controls.Add( this.btnEachFirst );
            this.pnlEachButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEachButtons.Location = new System.Drawing.Point( 0, 0 );
            this.pnlEachButtons.Name = "pnlEachButtons";
            this.pnlEachButtons.Size = new System.Drawing.Size( 900, 48 );
            this.pnlEachButtons.TabIndex = 0;
            // 
            // btnEachLast
            // 
            this.btnEachLast.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnEachLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEachLast.Image = ( (System.Drawing.Image)( resources.GetObject( "btnEachLast.Image" ) ) );
            this.btnEachLast.Location = new System.Drawing.Point( 869, 16 );
            this.btnEachLast.Name = "btnEachLast";
            this.btnEachLast.Size = new System.Drawing.Size( 16, 16 );
            this.btnEachLast.TabIndex = 11;
            this.btnEachLast.Click += new System.EventHandler( this.btnEachLast_Click );
            // 
            // btnEachNext
            // 
            this.btnEachNext.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnEachNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEachNext.Image = ( (System.Drawing.Image)( resources.GetObject( "btnEachNext.Image" ) ) );
            this.btnEachNext.Location = new System.Drawing.Point( 851, 16 );
            this.btnEachNext.Name = "btnEachNext";
            this.btnEachNext.Size = new System.Drawing.Size( 16, 16 );
            this.btnEachNext.TabIndex = 10;
            this.btnEachNext.Click += new System.EventHandler( this.btnEachNext_Click );
            // 
            // btnEachPrev
            // 
            this.btnEachPrev.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnEachPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEachPrev.Image = ( (System.Drawing.Image)( resources.GetObject( "btnEachPrev.Image" ) ) );
            this.btnEachPrev.Location = new System.Drawing.Point( 830, 16 );
            this.btnEachPrev.Name = "btnEachPrev";
            this.btnEachPrev.Size = new System.Drawing.Size( 16, 16 );
            this.btnEachPrev.TabIndex = 9;
            this.btnEachPrev.Click += new System.EventHandler( this.btnEachPrev_Click );
            // 
            // btnEachFirst
            // 
            this.btnEachFirst.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnEachFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEachFirst.Image = ( (System.Drawing.Image)( resources.GetObject( "btnEachFirst.Image" ) ) );
            this.btnEachFirst.Location = new System.Drawing.Point( 812, 16 );
            this.btnEachFirst.Name = "btnEachFirst";
            this.btnEachFirst.Size = new System.Drawing.Size( 16, 16 );
            this.btnEachFirst.TabIndex = 8;
            this.btnEachFirst.Click += new System.EventHandler( this.btnEachFirst_Click );
            // 
            // pnlToolBar
            // 
            this.pnlToolBar.Controls.Add( this.txtFindOrdr );
            this.pnlToolBar.Controls.Add( this.lblFindOrdr );
            this.pnlToolBar.Controls.Add( this.btnFindOrdr );
            this.pnlToolBar.Controls.Add( this.CntVwToolBar );
            this.pnlToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolBar.Location = new System.Drawing.Point( 0, 0 );
            this.pnlToolBar.Name = "pnlToolBar";
            this.pnlToolBar.Size = new System.Drawing.Size( 908, 72 );
            this.pnlToolBar.TabIndex = 0;
            // 
            // txtFindOrdr
            // 
            this.txtFindOrdr.Location = new System.Drawing.Point( 120, 40 );
            this.txtFindOrdr.Name = "txtFindOrdr";
            this.txtFindOrdr.Size = new System.Drawing.Size( 136, 20 );
            this.txtFindOrdr.TabIndex = 28;
            this.txtFindOrdr.Text = "";
            // 
            // lblFindOrdr
            // 
            this.lblFindOrdr.Location = new System.Drawing.Point( 8, 40 );
            this.lblFindOrdr.Name = "lblFindOrdr";
            this.lblFindOrdr.Size = new System.Drawing.Size( 100, 19 );
            this.lblFindOrdr.TabIndex = 27;
            this.lblFindOrdr.Text = "Order Number :";
            this.lblFindOrdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFindOrdr
            // 
            this.btnFindOrdr.Location = new System.Drawing.Point( 264, 40 );
            this.btnFindOrdr.Name = "btnFindOrdr";
            this.btnFindOrdr.Size = new System.Drawing.Size( 64, 22 );
            this.btnFindOrdr.TabIndex = 26;
            this.btnFindOrdr.Click += new System.EventHandler( this.btnFindOrdr_Click );
            // 
            // CntVwToolBar
            // 
            this.CntVwToolBar.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[] {
                                                    this.btnComm,
                                                    this.btnPrnt,
                                                    this.btnVldt,
                                                    this.toolBarButton5,
                                                    this.btnHlp} );
            this.CntVwToolBar.DropDownArrows = true;
            this.CntVwToolBar.Location = new System.Drawing.Point( 0, 0 );
            this.CntVwToolBar.Name = "CntVwToolBar";
            this.CntVwToolBar.ShowToolTips = true;
            this.CntVwToolBar.Size = new System.Drawing.Size( 908, 28 );
            this.CntVwToolBar.TabIndex = 5;
            this.CntVwToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( this.CntVwToolBar_ButtonClick );
            // 
            // btnComm
            // 
            this.btnComm.ImageIndex = 0;
            // 
            // btnPrnt
            // 
            this.btnPrnt.ImageIndex = 1;
            // 
            // btnVldt
            // 
            this.btnVldt.ImageIndex = 2;
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.ImageIndex = 3;
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnHlp
            // 
            this.btnHlp.ImageIndex = 3;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size( 16, 16 );
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnPalletLast1
            // 
            this.btnPalletLast1.Location = new System.Drawing.Point( 800, 8 );
            this.btnPalletLast1.Name = "btnPalletLast1";
            this.btnPalletLast1.TabIndex = 0;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
                                                   this.menuItem1,
                                                   this.menuItem7} );
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
                                                   this.menuItem2,
                                                   this.menuItem3,
                                                   this.menuItem4,
                                                   this.menuItem5} );
            this.menuItem1.Text = "act";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            this.menuItem2.Text = "com";
            this.menuItem2.Click += new System.EventHandler( this.menuItem2_Click );
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.menuItem3.Text = "prt";
            this.menuItem3.Click += new System.EventHandler( this.menuItem3_Click );
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.menuItem4.Text = "vld";
            this.menuItem4.Click += new System.EventHandler( this.menuItem4_Click );
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 3;
            this.menuItem5.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            this.menuItem5.Text = "ext";
            this.menuItem5.Click += new System.EventHandler( this.menuItem5_Click );
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 1;
            this.menuItem7.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
                                                   this.menuItem8,
                                                   this.menuItem9} );
            this.menuItem7.Text = "Hlp";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 0;
            this.menuItem8.Text = "Hlp";
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 1;
            this.menuItem9.Text = "Abt Us";
            // 
            // btnCommission
            // 
            this.btnCommission.ImageIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.ImageIndex = 1;
            // 
            // btnValidate
            // 
            this.btnValidate.ImageIndex = 2;
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.ImageIndex = 3;
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnHelp
            // 
            this.btnHelp.ImageIndex = 3;
            // 
            // ContainerView
            // 
            this.AcceptButton = this.btnFindOrdr;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.ClientSize = new System.Drawing.Size( 912, 393 );
            this.Controls.Add( this.pnlMain );
            this.Menu = this.mainMenu1;
            this.Name = "ContainerView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ContainerView";
            this.Load += new System.EventHandler( this.ContainerView_Load );
            this.pnlMain.ResumeLayout( false );
            this.tabControlCntVw.ResumeLayout( false );
            this.tabPallets.ResumeLayout( false );
            this.pnlPalletGrid.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.dgPallet ) ).EndInit();
            this.pnlPalletButtons.ResumeLayout( false );
            this.tabCases.ResumeLayout( false );
            this.pnlCaseGrid.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.dgCase ) ).EndInit();
            this.pnlCaseButtons.ResumeLayout( false );
            this.tabEaches.ResumeLayout( false );
            this.pnlEachGrid.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.dgEach ) ).EndInit();
            this.pnlEachButtons.ResumeLayout( false );
            this.pnlToolBar.ResumeLayout( false );
            this.ResumeLayout( false );

        }
		#endregion
        #endregion

        #region Form Load

        /// <summary>
        /// Runs when the form is first shown. InitializePallet catches and reports its own errors,
        /// so the catch blocks here mainly see failures from GetResources or from creating the
        /// proxy. The form stays open even when nothing could be loaded.
        /// </summary>
        private void ContainerView_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Resources load before the proxy is created. If loading fails, m_oDataController
                // stays null, no pallets are fetched, and only the general catch below reports it.
                GetResources();

                //create the data controller and set the URL for the webservice
                m_oDataController = new DorraTixWebService.RenroRel();
                // When the key is absent, the proxy keeps the URL it was generated with.
                string sWebServiceURL = System.Configuration.ConfigurationSettings.AppSettings["renrorel"];
                if (sWebServiceURL != null)
                    m_oDataController.Url = sWebServiceURL;
                

                //intialize the pallet
                InitializePallet();
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                // Shows the fault detail sent by the service. Network failures are reported
                // separately below, together with the service URL.
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                // The message names the URL in use, either the configured one or the proxy's
                // default.
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
		}

        #endregion

        #region First Initialization of the various Levels.

        public void InitializePallet()
        {
            try
            {
                // A new AllContainers replaces the old one, so paging restarts at the first page.
                // Errors are shown and logged here and never reach the caller.
                m_oPallet = new AllContainers((int)CONTAINERTYPE.PALLET);
                // The level object works through the same proxy as the form, and it gets the proxy
                // before any page is requested from it.
                m_oPallet.DataController = m_oDataController;
                m_oPallet.GetFirstPage();

                // Binding comes after the fetch, so the grid shows the page just loaded. Binding
                // also raises DataSourceChanged, which rebuilds the column styles.
                DisplayPallet();
                // The buttons are set after binding because DisableEnableButtons reads the new
                // page's row count and compares it with the page size.
                DisableEnableBtns("Pallet", "First");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                // Shows the inner text of the fault's detail element rather than the exception's
                // Message, the same as every SOAP catch in this form.
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Does not fetch. It binds whatever page m_oPallet currently holds, so callers first call
        /// GetFirstPage, GetNextPage, GetPrevPage or GetlastPage.
        /// </summary>
        public void DisplayPallet()
        {
            try
            {
                DataSet ds = m_oPallet.GetDataSet();
                // Mono enters edit on a row that is not there when a read-only grid is empty and its view offers new rows.
                ds.Tables[0].DefaultView.AllowNew = false;
                // Assigning DataSource raises DataSourceChanged, which rebuilds the column styles
                // and resizes the last column.
                dgPallet.DataSource = ds.Tables[0].DefaultView;
            }
            catch
            {
                // Rethrows with the original stack, so the caller's handlers show and log the
                // error.
                throw;
            }
        }

        /// <summary>
        /// Follows the same steps as InitializePallet for the case level, but constructs
        /// AllContainers with the literal 10 where the pallet level passes the PALLET enum value.
        /// </summary>
        public void InitializeCase()
        {
            try
            {
                m_oCase = new AllContainers(10);
                m_oCase.DataController = m_oDataController;
                m_oCase.GetFirstPage();

                // Binds the page just fetched. The DataSourceChanged handler then styles dgCase,
                // because the Cases tab is the selected one when this runs.
                DisplayCase();
                DisableEnableBtns("Case", "First");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Binds the case page already held by m_oCase without fetching. Errors go back to the
        /// caller, which shows and logs them.
        /// </summary>
        public void DisplayCase()
        {
            try
            {
                DataSet ds = m_oCase.GetDataSet();
                // Mono: as in DisplayPallet.
                ds.Tables[0].DefaultView.AllowNew = false;
                // Raises DataSourceChanged in the same way as dgPallet, so the case grid gets the
                // same nine styled columns and a fitted last column.
                dgCase.DataSource = ds.Tables[0].DefaultView;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same steps again for the each level, with the literal 15 passed to AllContainers. The
        /// each grid has no double-click or mouse handler, so this level offers no detail dialog.
        /// </summary>
        public void InitializeEach()
        {
            try
            {
                m_oEach = new AllContainers(15);
                m_oEach.DataController = m_oDataController;
                m_oEach.GetFirstPage();

                DisplayEach();
                DisableEnableBtns("Each", "First");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
            
        }

        /// <summary>
        /// Binds the each page held by m_oEach to dgEach and rethrows any failure to the caller.
        /// </summary>
        public void DisplayEach()
        {
            try
            {
                DataSet ds = m_oEach.GetDataSet();
                // Mono: as in DisplayPallet.
                ds.Tables[0].DefaultView.AllowNew = false;
                // dgEach is wired to DataSourceChanged and Resize, so this binding also rebuilds
                // its styles and fits its last column.
                dgEach.DataSource = ds.Tables[0].DefaultView;
            }
            catch
            {
                throw;
            }
        }

        #endregion
        
        #region Level specific actions like commission
        /// <summary>
        /// Tab index 0, 1 and 2 map to pallets, cases and eaches. Any other index leaves both
        /// references as they were passed in.
        /// </summary>
        public void GetActiveGrid(ref DataGrid i_oGrid, ref BaseType i_oObject)
        {
            try
            {
                switch (this.tabControlCntVw.SelectedIndex)
                {
                    case 0: i_oGrid = this.dgPallet;
                        i_oObject = m_oPallet;
                        break;
                    case 1: i_oGrid = this.dgCase;
                        i_oObject = m_oCase;
                        break;
                    case 2: i_oGrid = this.dgEach;
                        i_oObject = m_oEach;
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        #region Event handlers for the Level specific actions.

        /// <summary>
        /// Entry point for toolbar clicks and, through menuItem2 to menuItem4, for the Action menu.
        /// It resolves the selected tab's grid and level object and passes both to the chosen
        /// action.
        /// </summary>
        private void CntVwToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            DataGrid dgCntVw = null;
            BaseType btListing = null;

            try
            {
                // Both references start as null and are filled from SelectedIndex, so the action
                // runs against whichever level is visible at the moment of the click.
                GetActiveGrid(ref dgCntVw, ref btListing);
                // The action is chosen by the button's ImageIndex, not by which button was
                // clicked. GetResources gives the Commission, Print and Validate buttons indexes
                // 0, 1 and 2, and gives Help 3, which matches no case here and does nothing. The
                // menu items fake a button with the same index, so reordering the image list
                // changes what every button and menu item does.
                switch (e.Button.ImageIndex)
                {
                    case 0:	//Commision
                        this.Commission(dgCntVw, btListing);
                        break;
                    case 1:	//Print
                        this.Print(dgCntVw, btListing);
                        break;
                    case 2:
                        this.Validate(dgCntVw, btListing);
                        break;
                }
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Takes the first selected row of the active level, checks that it may be commissioned,
        /// and opens the Commission dialog with that row's container, order and order line ids.
        /// </summary>
        public void Commission(DataGrid i_oDg, BaseType i_oBt)
        {
            // -1 marks that no row has been accepted yet. The check on lId after the selection
            // block returns early when it is still -1.
            ArrayList alSelectedRows = null;
            long lId = -1;
            long lOrderId = -1;
            long lOrderLineId = -1;


            try
            {
                // Both flags false: a second selected row is refused with a message, and rows with
                // a null Id are returned like any other row instead of being skipped.
                alSelectedRows = GetSlctdRows(false, false, i_oDg, i_oBt);
                // An empty list means GetSlctdRows already showed the "one record only" message,
                // so only null gets the "select a record" prompt.
                if ((alSelectedRows != null) && (alSelectedRows.Count > 0))
                {
                    // The list holds boxed row positions in Tables[0], so each field below is read
                    // from that same position of the level's current data set.
                    int iCurrentRow = Convert.ToInt32(alSelectedRows[0]);
                    // Commission needs an RFID order (RFIDOrder 1) whose Status is neither 20 nor
                    // 25. Only the first selected row is used. When the check fails, lId stays -1
                    // and the method returns after the message.
                    if (Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iCurrentRow]["Status"]) != ContainerDetailStatus.Verified
                        && Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iCurrentRow]["Status"]) != ContainerDetailStatus.Closed
                        && Convert.ToInt32(i_oBt.GetDataSet().Tables[0].Rows[iCurrentRow]["RFIDOrder"]) == 1)
                    {
                        // The row's Id, OrderId and OrderLineId become the dialog's ContainerId,
                        // OrderId and OrderLineId further down.
                        lId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iCurrentRow]["Id"]);
                        lOrderId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iCurrentRow]["OrderId"]);
                        lOrderLineId = Convert.ToInt64(i_oBt.GetDataSet().Tables[0].Rows[iCurrentRow]["OrderLineId"]);
                    }
                    else
                        MessageBox.Show(I18N.getString("lblFailedReasons") + I18N.getString("lblChkStatusAndRFIDOrder"));
                }
                else
                {
                    if ((alSelectedRows) == null)
                        MessageBox.Show(I18N.getString("lblSlctRecord"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (lId == -1)
                    return;


                // A new dialog is built for every commission, so no value from an earlier run
                // carries over into this one.
                m_oCommission = new Commission();
                // The dialog gets the shared proxy, so it talks to the same service URL as this
                // form.
                m_oCommission.DataController = m_oDataController;
                m_oCommission.OrderId = lOrderId;
                m_oCommission.OrderLineId = lOrderLineId;
                m_oCommission.ContainerId = lId;
                m_oCommission.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

                // m_oCommission keeps the dialog after it closes, and Success is read from it.
                m_oCommission.ShowDialog();
                // The view is reloaded only when the dialog reports success, so a cancelled dialog
                // leaves the current page as shown.
                if (m_oCommission.Success == true)
                    RefreshCurrentView();
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }
        
        /// <summary>
        /// Reloads the page of the selected level after an action or the detail dialog has changed
        /// data. Each level is first reset with IsLastPage false and Action "delete" before
        /// GetNextPage is called.
        /// </summary>
        public void RefreshCurrentView()
        {
            try
            {
                // Only the selected tab's level is reloaded; the other levels keep the page they
                // last loaded.
                switch (this.tabControlCntVw.SelectedIndex)
                {
                    case 0:
                        {
                            // Reset so that the pallet is refreshed properly after deletion
                            // of the contained children.
                            m_oPallet.IsLastPage = false;
                            m_oPallet.Action = "delete";
                            // The paging buttons are not updated here, so they keep the state left
                            // by the last paging action on this level.
                            m_oPallet.GetNextPage();
                            this.DisplayPallet();
                            break;
                        }
                    case 1:
                        {
                            // Same reset as for pallets, applied to the case paging.
                            m_oCase.IsLastPage = false;
                            m_oCase.Action = "delete";
                            m_oCase.GetNextPage();
                            this.DisplayCase();
                            break;
                        }
                    case 2:
                        {
                            // Same reset as for pallets, applied to the each paging.
                            m_oEach.IsLastPage = false;
                            m_oEach.Action = "delete";
                            m_oEach.GetNextPage();
                            this.DisplayEach();
                            break;
                        }

                }
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Follows the same selection and status check pattern as Commission, but opens the
        /// Printers dialog for the selected container and reloads the page only when that dialog
        /// reports success.
        /// </summary>
        public void Print(DataGrid i_oDg, BaseType i_oBT)
        {
            ArrayList alSelectedRows = null;
            long lId = -1;
            long lOrderId = -1;
            long lOrderLineId = -1;

            try
            {

                // As in Commission, one row at most, and unsaved rows are not filtered out with a
                // message.
                alSelectedRows = GetSlctdRows(false, false, i_oDg, i_oBT);
                if ((alSelectedRows != null) && (alSelectedRows.Count > 0))
                {
                    int iCurrentRow = Convert.ToInt32(alSelectedRows[0]);
                    // Print accepts only RFID orders whose Status is 10 or 15, the same rule that
                    // gates Validate.
                    if ((Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["Status"]) == ContainerDetailStatus.Commissioned
                        || Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["Status"]) == ContainerDetailStatus.Printed)
                        && (Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["RFIDOrder"]) == 1))
                    {
                        lId = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["Id"]);
                        lOrderId = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["OrderId"]);
                        lOrderLineId = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["OrderLineId"]);

                    }
                    else
                        MessageBox.Show(I18N.getString("lblFailedReasons") + I18N.getString("lblChkStatusAndRFIDOrder"));
                }
                else
                {
                    if ((alSelectedRows) == null)
                        MessageBox.Show(I18N.getString("lblSlctRecord"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (lId == -1)
                    return;

                // Printers receives the same three ids and the shared proxy as the Commission
                // dialog does, and it is shown modally.
                Printers objPrint = new Printers();
                objPrint.DataController = m_oDataController;
                objPrint.OrderId = lOrderId;
                objPrint.OrderLineId = lOrderLineId;
                objPrint.ContainerId = lId;
                objPrint.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                objPrint.ShowDialog();
                // A cancelled or failed print leaves the grid as it was. Only a reported success
                // triggers RefreshCurrentView.
                if (objPrint.Success == true)
                    RefreshCurrentView();
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Checks the selected container, asks the service whether all of its children are
        /// commissioned, has the service write a validation file and then starts the external
        /// checking tool. No page reload follows.
        /// </summary>
        public void Validate(DataGrid i_oDg, BaseType i_oBT)
        {
            // -1 until a row passes the status and RFIDOrder check. Only the Id is needed here,
            // not the order ids.
            long lContainerId = -1;
            ArrayList alSelectedRows = null;
            try
            {
                // Same selection rules as Commission and Print: one row at most, and unsaved rows
                // are returned.
                alSelectedRows = GetSlctdRows(false, false, i_oDg, i_oBT);
                if ((alSelectedRows != null) && (alSelectedRows.Count > 0))
                {
                    int iCurrentRow = Convert.ToInt32(alSelectedRows[0]);
                    // Uses the same status and RFIDOrder gate as Print, but reports a failure with
                    // the lblChkRFIDOrder text alone in an information box.
                    if ((Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["Status"]) == ContainerDetailStatus.Commissioned
                        || Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["Status"]) == ContainerDetailStatus.Printed)
                        && (Convert.ToInt32(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["RFIDOrder"]) == 1))
                    {
                        lContainerId = Convert.ToInt64(i_oBT.GetDataSet().Tables[0].Rows[iCurrentRow]["Id"]);
                    }
                    else
                    {
                        MessageBox.Show(I18N.getString("lblChkRFIDOrder"),
                            I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Here a failed check returns at once, while Commission and Print fall
                        // through and return on lId still being -1.
                        return;
                    }
                }
                else
                {
                    if ((alSelectedRows) == null)
                        MessageBox.Show(I18N.getString("lblSlctRecord"), 
                            I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Reached only with an id read from a row that passed the gate, since both failing
                // paths above return first.
                if (lContainerId != -1)
                {
                    // The validation file is requested only when the service reports every child
                    // of the container commissioned. Otherwise the user is told and nothing is
                    // written.
                    if (this.m_oDataController.AllChildrenCommissioned(lContainerId))
                    {

                        string strValidationFilePath = null;

                        strValidationFilePath = System.Configuration.ConfigurationSettings.AppSettings["validationfilepath"];
                        // An empty setting is treated like a missing one, and null is passed so
                        // GenerateValidationFile gets no path from the configuration.
                        if ((strValidationFilePath == null) || (strValidationFilePath == ""))
                            strValidationFilePath = null;

                        // The container id, the false flag and the path (or null) are passed to
                        // the service unchanged. The tool is started only when the call returns
                        // true, and a false result gets the lblOpreationFailed message.
                        if (m_oDataController.GenerateValidationFile(lContainerId, false, strValidationFilePath))
                        {
                            //we need to launch the container iteem validator app only after the validation file is created succesfully
                            Process prc = new Process();
                            // The checking tool is started by bare file name, so it is not looked
                            // up under Application.StartupPath. This form does not wait for it to
                            // exit.
                            prc.StartInfo.FileName = "PalletBuilderApp.exe";
                            // The tool opens maximized. No arguments are given, so nothing about
                            // the selected container reaches it on its command line.
                            prc.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                            prc.StartInfo.Arguments = "";
                            // If the executable cannot be started, the exception from Start lands
                            // in the general catch below and is shown and logged like any other
                            // error.
                            prc.Start();


                        }
                        else
                            MessageBox.Show(I18N.getString("lblOpreationFailed"),
                                I18N.getString("lblDorraTix"), MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                    }
                    else
                        MessageBox.Show(I18N.getString("lblChldrnNotCmsnd"),
                            I18N.getString("lblDorraTix"), MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                }
                else
                    return;

            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
                                    
        }
        #endregion


        /// <summary>
        /// Returns the selected row indexes. It returns null when no row is selected. It returns an
        /// empty list when more than one row is selected while i_bMultipleAllowed is false, after
        /// telling the user. Callers rely on that difference: null gets a "select a record" prompt,
        /// and the empty list gets none because a message was already shown.
        /// </summary>
        public ArrayList GetSlctdRows(bool i_bMultipleAllowed, bool i_bRaiseMessage,
            DataGrid i_oDG, BaseType i_oBT)
        {
            // Row positions are added in Tables[0] order, so with multiple selection allowed the
            // list is ascending.
            ArrayList alSlctd = new ArrayList();
            // Counts the selected rows accepted so far. When multiple rows are not allowed, the
            // second selected row seen ends the scan.
            int iSlctd = 0;
            i_oDG.CurrentRowIndex = i_oDG.CurrentRowIndex;
            try
            {
                // Indexes are positions in Tables[0], and callers use them to read that table
                // directly. This holds only while the grid shows the view in table order, which is
                // why InitializeGridColumnHeaders turns sorting off.
                for (int i = 0; i < i_oBT.GetDataSet().Tables[0].Rows.Count; i++)
                {
                    if (i_oDG.IsSelected(i))
                    {
                        // Worked case: rows 2 and 5 are selected and multiple rows are not
                        // allowed. Row 2 is taken and iSlctd becomes 1. At row 5 the test fails,
                        // the one-record message is shown and an empty list is returned, so row 2
                        // is discarded as well.
                        if ((iSlctd == 0) || (i_bMultipleAllowed))
                        {
                            iSlctd++;
                            // A row with a null Id has not been saved. With i_bRaiseMessage the
                            // user is told and the row is skipped, but it still counts toward the
                            // single-selection limit. Without it, the row is returned like any
                            // other.
                            if (!i_oBT.GetDataSet().Tables[0].Rows[i]["Id"].Equals(System.DBNull.Value))
                                alSlctd.Add(i);
                            else
                            {
                                if (i_bRaiseMessage)
                                {
                                    MessageBox.Show(I18N.getString("lblUnsvdRecSlctd"), I18N.getString("lblDorraTix"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    alSlctd.Add(i);
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(I18N.getString("lblSlctOneRec"),
                                I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returns at once, so rows after the second selected one are never
                            // examined.
                            return new ArrayList();
                        }
                    }
                }
                // An empty list becomes null here. This also happens when the only selected rows
                // were unsaved ones skipped with a message.
                if (alSlctd.Count > 0)
                    return alSlctd;
                else
                    return null;
            }
            catch
            {
                throw;
            }
        }







        #endregion

        #region Methods that are used for buttons

        /// <summary>
        /// i_oButton must hold First, Prev, Next and Last in that order. A page with fewer rows
        /// than m_iPageSize is taken as the last page, so Next and Last are disabled. With a page
        /// size of 10 and 7 rows they are off; with exactly 10 rows they stay on.
        /// </summary>
        public void DisableEnableButtons(Button[] i_oButton, string i_sPageAction, BaseType i_oObject)
        {
            try
            {
                switch (i_sPageAction)
                {
                    // On the first page there is nothing before it, so First and Prev are turned
                    // off without reading any data.
                    case "First": i_oButton[0].Enabled = false;
                        i_oButton[1].Enabled = false;
                        if (i_oObject.GetDataSet().Tables[0].Rows.Count < i_oObject.m_iPageSize)
                        {
                            i_oButton[2].Enabled = false;
                            i_oButton[3].Enabled = false;
                        }
                        else
                        {
                            i_oButton[2].Enabled = true;
                            i_oButton[3].Enabled = true;
                        }
                        break;
                    // Moving back only re-enables Next and Last; First and Prev keep whatever
                    // state they had.
                    case "Prev": i_oButton[2].Enabled = true;
                        i_oButton[3].Enabled = true;
                        break;
                    // After moving forward there is at least one earlier page, so First and Prev
                    // are turned on before the row count decides Next and Last.
                    case "Next": i_oButton[1].Enabled = true;
                        i_oButton[0].Enabled = true;
                        if (i_oObject.GetDataSet().Tables[0].Rows.Count < i_oObject.m_iPageSize)
                        {
                            i_oButton[2].Enabled = false;
                            i_oButton[3].Enabled = false;
                        }
                        else
                        {
                            i_oButton[2].Enabled = true;
                            i_oButton[3].Enabled = true;
                        }
                        break;
                    // The last page disables Next and Last whatever its row count.
                    case "Last": i_oButton[0].Enabled = true;
                        // Unlike First and Next, this branch never reads the data set, so it also
                        // works when the last page is empty.
                        i_oButton[1].Enabled = true;
                        i_oButton[2].Enabled = false;
                        i_oButton[3].Enabled = false;
                        break;
                }
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Resolves a level name to its four paging buttons, in First, Prev, Next and Last order,
        /// and to its AllContainers, then hands both to DisableEnableButtons with the page action.
        /// </summary>
        public void DisableEnableBtns(string i_sLevelName, string i_sPageAction)
        {
            try
            {
                // Filled in the order DisableEnableButtons expects: index 0 First, 1 Prev, 2 Next,
                // 3 Last.
                Button[] btn = new Button[4];
                BaseType oObject = null;

                // The level name is compared in lower case, so "Pallet" and "pallet" both match.
                // Any other name leaves the array and oObject null, and DisableEnableButtons then
                // throws.
                switch (i_sLevelName.ToLower())
                {
                    case "pallet": btn[0] = btnPalletFirst;
                        btn[1] = btnPalletPrev;
                        btn[2] = btnPalletNext;
                        btn[3] = btnPalletLast;
                        oObject = m_oPallet;
                        break;
                    case "case": btn[0] = btnCaseFirst;
                        btn[1] = btnCasePrev;
                        btn[2] = btnCaseNext;
                        btn[3] = btnCaseLast;
                        oObject = m_oCase;
                        break;
                    case "each": btn[0] = btnEachFirst;
                        btn[1] = btnEachPrev;
                        btn[2] = btnEachNext;
                        btn[3] = btnEachLast;
                        oObject = m_oEach;
                        break;
                }
                // For "case" or "each" before their level has been initialized, oObject is null,
                // and the First and Next actions then fail when they read its data set.
                DisableEnableButtons(btn, i_sPageAction, oObject);
            }
            catch
            {
                throw;
            }
        }
        
        #endregion

        #region event handlers for the paging_buttons

        /// <summary>
        /// Runs whenever the user picks a tab. Each switch enables or disables the Validate menu
        /// item and then reloads that level from its first page.
        /// </summary>
        private void tabControlCntVw_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Every tab switch builds a fresh AllContainers for that level and fetches its
                // first page again, so the paging position is lost. Case and each data exist only
                // after their tab has been selected once.
                switch (this.tabControlCntVw.SelectedIndex)
                {
                    // Switching to Pallets or Cases re-enables the Validate menu item that the
                    // Eaches tab turns off.
                    case 0: CntVwToolBar.Buttons[2].Enabled = true;
                        mainMenu1.MenuItems[0].MenuItems[2].Enabled = true;
                        this.InitializePallet();
                        break;
                    case 1: CntVwToolBar.Buttons[2].Enabled = true;
                        mainMenu1.MenuItems[0].MenuItems[2].Enabled = true;
                        this.InitializeCase();
                        break;
                    case 2: CntVwToolBar.Buttons[2].Enabled = true;
                        // On the Eaches tab the Validate menu item is disabled, and its Ctrl+L
                        // shortcut with it, while the toolbar Validate button stays enabled.
                        mainMenu1.MenuItems[0].MenuItems[2].Enabled = false;
                        this.InitializeEach();
                        break;
                }
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                // InitializePallet, InitializeCase and InitializeEach catch and report their own
                // errors, so failures from the reload itself rarely arrive in these catch blocks.
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        #region PalletPaginCtrls

        /// <summary>
        /// First rebuilds the pallet AllContainers instead of paging back, so any position or find
        /// settings held by the old instance are dropped.
        /// </summary>
        private void btnPalletFirst_Click(object sender, System.EventArgs e)
        {
            try
            {
                InitializePallet();
                // InitializePallet already applies the "First" button rules when it succeeds. This
                // call applies them again after it returns.
                DisableEnableBtns("Pallet", "First");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                // InitializePallet handles its own errors, so what reaches here comes from
                // DisableEnableBtns.
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Moves the pallet level back one page, rebinds the grid and re-enables Next and Last.
        /// </summary>
        private void btnPalletPrev_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The level object changes its position first. The grid shows the new page only
                // after DisplayPallet rebinds it.
                m_oPallet.GetPrevPage();
                DisplayPallet();
                // The "Prev" rules read no data, so First and Prev stay enabled even when this
                // step reaches the first page.
                DisableEnableBtns("Pallet", "Prev");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Moves the pallet level forward one page. The "Next" rules then turn Next and Last off
        /// when the page holds fewer rows than m_iPageSize.
        /// </summary>
        private void btnPalletNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Fetches the next page into m_oPallet. DisplayPallet then binds it, and its row
                // count drives the button rules.
                m_oPallet.GetNextPage();
                DisplayPallet();
                // Worked case: with m_iPageSize 10, a next page of 4 rows leaves First and Prev on
                // and turns Next and Last off.
                DisableEnableBtns("Pallet", "Next");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Jumps the pallet level to its last page and then applies the "Last" rules, which turn
        /// Next and Last off without checking the row count.
        /// </summary>
        private void btnPalletLast_Click(object sender, System.EventArgs e)
        {
            try
            {
                // GetlastPage fetches the final page into m_oPallet before the grid is rebound.
                m_oPallet.GetlastPage();
                DisplayPallet();
                // After this, First and Prev are enabled and Next and Last are disabled.
                DisableEnableBtns("Pallet", "Last");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }
        #endregion
        #region CaseBtnEvents

        /// <summary>
        /// Rebuilds the case level from its first page in the same way as the pallet First button.
        /// The button rules end up applied both inside InitializeCase and here.
        /// </summary>
        private void btnCaseFirst_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InitializeCase();
                DisableEnableBtns("Case", "First");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Case counterpart of the pallet Prev button: steps m_oCase back, rebinds dgCase and
        /// re-enables Next and Last only.
        /// </summary>
        private void btnCasePrev_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_oCase.GetPrevPage();
                this.DisplayCase();
                DisableEnableBtns("Case", "Prev");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Case counterpart of the pallet Next button. The row count of the new case page decides
        /// whether Next and Last remain enabled.
        /// </summary>
        private void btnCaseNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_oCase.GetNextPage();
                this.DisplayCase();
                DisableEnableBtns("Case", "Next");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Case counterpart of the pallet Last button: fetches the final case page and disables
        /// Next and Last.
        /// </summary>
        private void btnCaseLast_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_oCase.GetlastPage();
                this.DisplayCase();
                DisableEnableBtns("Case", "Last");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        #endregion
        #region PagingBtns for Eaches

        /// <summary>
        /// Rebuilds the each level from its first page through InitializeEach and then reapplies
        /// the "First" button rules.
        /// </summary>
        private void btnEachFirst_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InitializeEach();
                DisableEnableBtns("Each", "First");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Steps m_oEach back one page and rebinds dgEach. As with the other levels, only Next and
        /// Last are touched.
        /// </summary>
        private void btnEachPrev_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_oEach.GetPrevPage();
                this.DisplayEach();
                DisableEnableBtns("Each", "Prev");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Steps m_oEach forward. The page size check then decides the state of Next and Last.
        /// </summary>
        private void btnEachNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_oEach.GetNextPage();
                this.DisplayEach();
                DisableEnableBtns("Each", "Next");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }

        }

        /// <summary>
        /// Fetches the last each page and turns Next and Last off.
        /// </summary>
        private void btnEachLast_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_oEach.GetlastPage();
                this.DisplayEach();
                DisableEnableBtns("Each", "Last");
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }
        #endregion
        #endregion

        #region Multilingual
        // Centralized way of Loading Resource images
        public void GetResources()
        {
            // Any failure here is rethrown to the Load handler. Because the icons load first, a
            // missing icon file also stops the menus, tabs and buttons from getting their
            // localized captions.
            try
            {

                // The order images are added fixes the ImageIndex values set below. Image.FromFile
                // throws when a file under RFID-Icons is missing.
                this.imageList1.Images.Add(System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "commission.GIF"));
                this.imageList1.Images.Add(System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "print.gif"));
                this.imageList1.Images.Add(System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "validate.GIF"));
                this.imageList1.Images.Add(System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "help.gif"));
                // Once the list is assigned, the toolbar draws each button from the image at its
                // ImageIndex.
                this.CntVwToolBar.ImageList = this.imageList1;
                // These indexes are also the action codes read in CntVwToolBar_ButtonClick, so
                // they must stay 0, 1 and 2 for Commission, Print and Validate. Buttons[3] is the
                // separator, so the Help button is Buttons[4].
                CntVwToolBar.Buttons[0].ImageIndex = 0;
                CntVwToolBar.Buttons[1].ImageIndex = 1;
                CntVwToolBar.Buttons[2].ImageIndex = 2;
                CntVwToolBar.Buttons[4].ImageIndex = 3;
                // The same four arrow files serve all three levels. Each Image.FromFile call loads
                // its own copy of the image.
                this.btnPalletFirst.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "First-en.GIF");
                this.btnPalletPrev.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "prev-en.GIF");
                this.btnPalletNext.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "next-en.GIF");
                this.btnPalletLast.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "last-en.GIF");
                this.btnCaseFirst.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "First-en.GIF");
                this.btnCasePrev.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "prev-en.GIF");
                this.btnCaseNext.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "next-en.GIF");
                this.btnCaseLast.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "last-en.GIF");
                this.btnEachFirst.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "First-en.GIF");
                this.btnEachPrev.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "prev-en.GIF");
                this.btnEachNext.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "next-en.GIF");
                this.btnEachLast.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "last-en.GIF");
                // The form icon comes from an .ico file in the same RFID-Icons folder under the
                // startup path.
                this.Icon = new System.Drawing.Icon(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "RFID-16.ico");

                // Menu, tab and tooltip captions are set by position, so they only fit while the
                // designer keeps items in the order listed on mainMenu1 and CntVwToolBar.
                this.mainMenu1.MenuItems[1].Text = I18N.getString("lblHelp");
                this.mainMenu1.MenuItems[1].MenuItems[0].Text = I18N.getString("lblHelp");
                this.mainMenu1.MenuItems[1].MenuItems[1].Text = I18N.getString("lblAboutUs");

                this.Text = I18N.getString("lblContainerView");
                this.mainMenu1.MenuItems[0].MenuItems[3].Text = I18N.getString("lblExit");
                this.mainMenu1.MenuItems[0].Text = I18N.getString("lblAction");
                this.mainMenu1.MenuItems[0].MenuItems[0].Text = I18N.getString("lblCommission");
                this.mainMenu1.MenuItems[0].MenuItems[1].Text = I18N.getString("lblPrint");
                this.mainMenu1.MenuItems[0].MenuItems[2].Text = I18N.getString("lblValidate");

                this.btnFindOrdr.Text = I18N.getString("lblFind");
                this.lblFindOrdr.Text = I18N.getString("lblORDERNUMBER");

                CntVwToolBar.Buttons[0].ToolTipText = I18N.getString("lblCommission");
                CntVwToolBar.Buttons[1].ToolTipText = I18N.getString("lblPrint");
                CntVwToolBar.Buttons[2].ToolTipText = I18N.getString("lblValidate");
                CntVwToolBar.Buttons[4].ToolTipText = I18N.getString("lblHelp");

                // The Pallets and Cases captions join two resource strings, while Eaches uses a
                // single key of its own.
                this.tabControlCntVw.TabPages[0].Text = I18N.getString("lblPallet") + I18N.getString("lblS");
                this.tabControlCntVw.TabPages[1].Text = I18N.getString("lblCase") + I18N.getString("lblS");
                this.tabControlCntVw.TabPages[2].Text = I18N.getString("lblEaches");
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Change grid headers to be dynamic
        /// <summary>
        /// Builds one table style for the selected tab's grid with nine columns, each with a
        /// localized header, a fixed width, an alignment and empty null text except for the status
        /// column. The fixed widths add up to 875 pixels before datagrid_Resize adjusts the last
        /// one.
        /// </summary>
        public void InitializeGridColumnHeaders()
        {
            try
            {
                DataGrid dgCurrent = null;
                BaseType oBT = null;
                GetActiveGrid(ref dgCurrent, ref oBT);
                // Existing styles are removed first because the grid does not accept two table
                // styles with the same mapping name.
                if (dgCurrent.TableStyles.Count > 0)
                    dgCurrent.TableStyles.Clear();

                DataGridTableStyle ts = new DataGridTableStyle();

                ts.HeaderBackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveBorder);
                // Sorting stays off so grid row numbers keep matching Tables[0] row positions,
                // which GetSlctdRows and the action methods rely on.
                ts.AllowSorting = false;
                ts.GridLineColor = System.Drawing.Color.DarkGray;
                // The style applies only when this name matches the name of the table behind the
                // bound view. Otherwise the grid shows its default columns.
                ts.MappingName = "ContainerDetail";
                // Every column except the last uses DataGridPartialColoredTextBoxColumn. The
                // status column uses DataGridColoredTextBoxColumn instead.
                DataGridTextBoxColumn orderNumberColumn = new DataGridPartialColoredTextBoxColumn();
                orderNumberColumn.HeaderText = I18N.getString("lblORDERNUMBER");
                orderNumberColumn.MappingName = "ORDERNUMBER";
                orderNumberColumn.Width = 125;
                orderNumberColumn.NullText = "";
                orderNumberColumn.Alignment = HorizontalAlignment.Left;
                ts.GridColumnStyles.Add(orderNumberColumn);

                DataGridTextBoxColumn orderLineNumberColumn = new DataGridPartialColoredTextBoxColumn();
                orderLineNumberColumn.HeaderText = I18N.getString("lblORDERLINENUMBER");
                orderLineNumberColumn.MappingName = "ORDERLINENUMBER";
                orderLineNumberColumn.Width = 75;
                orderLineNumberColumn.NullText = "";
                orderLineNumberColumn.Alignment = HorizontalAlignment.Left;
                ts.GridColumnStyles.Add(orderLineNumberColumn);

                DataGridTextBoxColumn idColumn = new DataGridPartialColoredTextBoxColumn();
                idColumn.HeaderText = I18N.getString("lblId");
                // This column shows the Id value that GetSlctdRows tests for DBNull to tell
                // unsaved rows apart.
                idColumn.MappingName = "Id";
                idColumn.Width = 75;
                idColumn.NullText = "";
                idColumn.Alignment = HorizontalAlignment.Right;
                ts.GridColumnStyles.Add(idColumn);

                DataGridTextBoxColumn containerIdColumn = new DataGridPartialColoredTextBoxColumn();
                containerIdColumn.HeaderText = I18N.getString("lblCONTAINERID");
                // The container-id header shows the BackendContainerId column, and the EPC header
                // that follows shows HumanReadableTag.
                containerIdColumn.MappingName = "BackendContainerId";
                containerIdColumn.Width = 125;
                containerIdColumn.NullText = "";
                containerIdColumn.Alignment = HorizontalAlignment.Left;
                ts.GridColumnStyles.Add(containerIdColumn);

                DataGridTextBoxColumn epcContainerIdColumn = new DataGridPartialColoredTextBoxColumn();
                epcContainerIdColumn.HeaderText = I18N.getString("lblEPCCONTAINERID");
                epcContainerIdColumn.MappingName = "HumanReadableTag";
                epcContainerIdColumn.Width = 125;
                epcContainerIdColumn.NullText = "";
                epcContainerIdColumn.Alignment = HorizontalAlignment.Left;
                ts.GridColumnStyles.Add(epcContainerIdColumn);


                DataGridTextBoxColumn quantityColumn = new DataGridPartialColoredTextBoxColumn();
                quantityColumn.HeaderText = I18N.getString("lblQUANTITY");
                quantityColumn.MappingName = "Quantity";
                quantityColumn.Width = 75;
                quantityColumn.NullText = "";
                quantityColumn.Alignment = HorizontalAlignment.Right;
                ts.GridColumnStyles.Add(quantityColumn);

                // From here on, the variables are typed as DataGridColumnStyle. The objects are
                // the same colored column classes and get the same settings.
                DataGridColumnStyle companyNameColumn = new DataGridPartialColoredTextBoxColumn();
                companyNameColumn.HeaderText = I18N.getString("lblCOMPANYNAME");
                companyNameColumn.MappingName = "COMPANYName";
                companyNameColumn.Width = 100;
                companyNameColumn.NullText = "";
                companyNameColumn.Alignment = HorizontalAlignment.Left;
                ts.GridColumnStyles.Add(companyNameColumn);

                DataGridColumnStyle productNameColumn = new DataGridPartialColoredTextBoxColumn();
                productNameColumn.HeaderText = I18N.getString("lblPRODUCTNAME");
                productNameColumn.MappingName = "PRODUCTname";
                productNameColumn.NullText = "";
                productNameColumn.Width = 100;
                productNameColumn.Alignment = HorizontalAlignment.Left;
                ts.GridColumnStyles.Add(productNameColumn);

                // This is the last column, the one datagrid_Resize stretches or shrinks to fill
                // the grid.
                DataGridColumnStyle lineStatusColumn = new DataGridColoredTextBoxColumn();
                lineStatusColumn.HeaderText = I18N.getString("lblLINESTATUS");
                lineStatusColumn.Width = 75;
                lineStatusColumn.MappingName = "RecordSTATUS";
                // A null status shows the lblNotSaved text instead of a blank cell.
                lineStatusColumn.NullText = I18N.getString("lblNotSaved");
                lineStatusColumn.Alignment = HorizontalAlignment.Left;
                ts.GridColumnStyles.Add(lineStatusColumn);

                // The style is added only after all nine columns are in place.
                // datagrid_DataSourceChanged then calls datagrid_Resize to fit the last column to
                // the grid.
                dgCurrent.TableStyles.Add(ts);
            }
            catch
            {
                throw;
            }

        }
        #endregion

        #region Events

        private void datagrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any mouse button records the point, so the last press before a double-click decides
            // whether RowHeaderClicked reports a row header.
            m_oClickPoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Styles go to the active tab's grid while the resize uses the sender. These are the same
        /// grid because data is only loaded into the selected tab's grid.
        /// </summary>
        private void datagrid_DataSourceChanged(object sender, System.EventArgs e)
        {
            try
            {
                InitializeGridColumnHeaders();
                datagrid_Resize(sender, e);
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Runs when a grid changes size and, directly, right after datagrid_DataSourceChanged has
        /// rebuilt the styles. In both cases it refits the last column and repaints the grid.
        /// </summary>
        private void datagrid_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // All three grids are wired to this handler, and the direct call passes the grid
                // from DataSourceChanged, so the sender is a DataGrid.
                DataGrid dg = (DataGrid)sender;
                if (dg != null)
                {
                    int iGridColumnsWidth;
                    // When the grid has no style or no columns yet, no width changes and only the
                    // repaint below runs.
                    if ((iGridColumnsWidth = GetGridColumnWidth(dg)) != -1)
                    {
                        int iCurrentDGWidth = dg.ClientSize.Width;


                        int iWidth;
                        // TableStyles[0] exists here, because GetGridColumnWidth returns -1 when
                        // there is none.
                        if (dg.TableStyles[0].GridColumnStyles.Count > 0)
                        {
                            // The last column takes up the difference between the client width and
                            // the column total. With these widths the columns sum to 875, and 875
                            // plus 39 is 914. In a 900-pixel client area the last column goes from
                            // 75 to 61. The next resize then finds the totals equal and leaves the
                            // width unchanged.
                            iWidth = dg.TableStyles[0].GridColumnStyles[dg.TableStyles[0].GridColumnStyles.Count - 1].Width + iCurrentDGWidth - iGridColumnsWidth;
                            // A wider client area grows the last column instead. At 1000 pixels it
                            // goes from 75 to 75 + 1000 - 914 = 161.
                            dg.TableStyles[0].GridColumnStyles[dg.TableStyles[0].GridColumnStyles.Count - 1].Width = iWidth;
                        }
                    }
                    // Passing true repaints the grid's child controls too, so the new column width
                    // shows at once.
                    dg.Invalidate(true);
                }
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        /// <summary>
        /// Returns the summed column widths of the first table style plus OFFSET_GRID, or -1 when
        /// no style or no columns exist.
        /// </summary>
        private int GetGridColumnWidth(DataGrid i_oGrid)
        {
            try
            {
                // -1 tells datagrid_Resize that no styled columns exist yet, so no width is
                // changed.
                if (i_oGrid.TableStyles.Count <= 0)
                    return -1;

                if (i_oGrid.TableStyles[0].GridColumnStyles.Count == 0)
                    return -1;

                // Adds every styled column, the last one included, so the total reflects the width
                // already given to the last column.
                int iWidth = 0;
                foreach (DataGridColumnStyle column in i_oGrid.TableStyles[0].GridColumnStyles)
                    iWidth += column.Width;

                return iWidth + OFFSET_GRID;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reports whether the stored press position falls on a row header. Cells, column headers,
        /// captions and empty space all give false.
        /// </summary>
        public bool RowHeaderClicked(DataGrid i_oGrid)
        {
            // Hit-tests the stored m_oClickPoint rather than the current cursor position.
            System.Windows.Forms.DataGrid.HitTestInfo oHitTest = i_oGrid.HitTest(this.m_oClickPoint);
            // Only the RowHeader hit type counts. Other hit types, such as cells or column
            // headers, return false.
            if (oHitTest.Type != DataGrid.HitTestType.RowHeader)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Wired to the pallet and case grids only; the each grid has no double-click handler.
        /// </summary>
        private void datagrid_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                DataGrid dgCurrent = null;
                BaseType oBT = null;
                // Only the visible tab's grid can be double-clicked, so the grid from
                // GetActiveGrid is the one that raised the event.
                GetActiveGrid(ref dgCurrent, ref oBT);

                // Double clicks inside cells are ignored; only the row header opens the detail
                // dialog.
                if (!RowHeaderClicked((DataGrid)sender))
                    return;

                // The row is used only when CurrentRowIndex is no greater than the level's
                // DataSetCount.
                if (dgCurrent.CurrentRowIndex <= oBT.DataSetCount)
                {

                    // Opens DorraTix as a modal detail view limited to containers, with its order
                    // grid hidden and its display set to order level.
                    DorraTix zenreVo = new DorraTix();
                    zenreVo.HideOrderGrid();
                    zenreVo.ContainerDetailView = true;
                    zenreVo.m_bOnlyContainers = true;
                    // RFIDOrder goes through Convert.ToBoolean here, while Commission, Print and
                    // Validate compare its integer value with 1.
                    zenreVo.RFIDOrder = Convert.ToBoolean(oBT.GetDataSet().Tables[0].Rows[dgCurrent.CurrentRowIndex]["RFIDOrder"]);

                    // The pallet level is decided by the grid's Name, so renaming dgPallet changes
                    // this.
                    if (dgCurrent.Name == "dgPallet")
                        zenreVo.PalletLevel = true;
                    else
                        zenreVo.PalletLevel = false;

                    // CaseId and ParentId both get the selected row's Id.
                    zenreVo.CaseId = Convert.ToInt64(oBT.GetDataSet().Tables[0].Rows[dgCurrent.CurrentRowIndex]["Id"]);
                    zenreVo.ShowAtOrderLevel = true;
                    zenreVo.ParentId = Convert.ToInt64(oBT.GetDataSet().Tables[0].Rows[dgCurrent.CurrentRowIndex]["Id"]);

                    zenreVo.FormBorderStyle = FormBorderStyle.FixedDialog;
                    zenreVo.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    // Blocks until the detail form closes. The detail object and the form are
                    // disposed only after that, and then the current page is reloaded.
                    zenreVo.ShowDialog();

                    //release the containerdetail
                    if (!(zenreVo.ContainerDetailObject.IsDisposed))
                        zenreVo.ContainerDetailObject.Dispose();
                    zenreVo.ContainerDetailObject = null;

                    //release the orderpackview
                    if (!(zenreVo.IsDisposed))
                        zenreVo.Dispose();
                    zenreVo = null;

                    // The view is reloaded after every detail dialog, not only when something
                    // changed.
                    RefreshCurrentView();
                }
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
        }

        #endregion

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            // Reuses the toolbar dispatch by building a throwaway button whose ImageIndex carries
            // the action code, 0 for Commission. The sender is passed as null because the toolbar
            // handler never reads it.
            ToolBarButtonClickEventArgs e1 = new ToolBarButtonClickEventArgs(new ToolBarButton());
            e1.Button.ImageIndex = 0;
            CntVwToolBar_ButtonClick(null, e1);
        }

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            // Action code 1 routes to Print through the toolbar handler.
            ToolBarButtonClickEventArgs e1 = new ToolBarButtonClickEventArgs(new ToolBarButton());
            e1.Button.ImageIndex = 1;
            CntVwToolBar_ButtonClick(null, e1);
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            // Action code 2 routes to Validate through the toolbar handler.
            ToolBarButtonClickEventArgs e1 = new ToolBarButtonClickEventArgs(new ToolBarButton());
            e1.Button.ImageIndex = 2;
            CntVwToolBar_ButtonClick(null, e1);
        }

        /// <summary>
        /// Exit, also reached with Ctrl+Q, closes only this form.
        /// </summary>
        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void menuItem6_Click(object sender, System.EventArgs e)
        {

        }
        #region FindOrderNum
        /// <summary>
        /// This also runs when Enter is pressed, because the button is the form's AcceptButton.
        /// </summary>
        private void btnFindOrdr_Click(object sender, System.EventArgs e)
        {
            string sPageAction = null;
            string sLevelName = null;
            DataGrid dgCurrent = null;
            BaseType oBT = null;
            try
            {
                // Searches the selected level's existing AllContainers rather than a new one, so
                // the find values are set on the object already bound to the grid.
                GetActiveGrid(ref dgCurrent, ref oBT);
                if (txtFindOrdr.Text != "")
                {
                    // The field name and the trimmed text are handed to the level object as they
                    // are. The finally block clears both after the first page is fetched.
                    oBT.FindField = "RFIDOrderHeaderTO.OrderNumber";
                    // The search term is trimmed, and the filter applies only to the GetFirstPage
                    // call below.
                    oBT.FindValue = txtFindOrdr.Text.Trim();
                    // After a search the buttons follow the "Next" rules. First and Prev are
                    // enabled, and Next and Last depend on the row count.
                    sPageAction = "Next";
                }
                else
                {					
                    // An empty box reloads the first page with no filter and applies the buttons'
                    // first-page rules.
                    sPageAction = "First";
                }
                // Runs in both branches, so Find with an empty box works like First but keeps the
                // existing level object.
                oBT.GetFirstPage();
                // Only the selected level's grid is rebound, and the level name chosen here picks
                // which four buttons DisableEnableBtns updates.
                switch (this.tabControlCntVw.SelectedIndex)
                {
                    case 0: DisplayPallet();
                        sLevelName = "Pallet";
                        break;
                    case 1: DisplayCase();
                        sLevelName = "Case";
                        break;
                    case 2: DisplayEach();
                        sLevelName = "Each";
                        break;
                }
                // Worked case: a pallet search that returns 3 rows with m_iPageSize 10 enables
                // First and Prev and disables Next and Last. An empty search on the same 10-row
                // page disables First and Prev and enables Next and Last.
                DisableEnableBtns(sLevelName, sPageAction);
            }
            catch (System.Web.Services.Protocols.SoapException sex)
            {
                MessageBox.Show(sex.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(sex);
            }
            catch (System.Net.WebException wex)
            {
                string sErrMsg = I18N.getString("lblWSNotFound") + " "
                    + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1");
                MessageBox.Show(sErrMsg, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(wex);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                //log the error
                ErrorLogger.LogException(ex);
            }
            finally
            {
                // The filter is cleared after every search, whether or not it succeeded, so later
                // paging on this level runs unfiltered.
                oBT.FindField = null;
                oBT.FindValue = null;
            }
        }
        #endregion
    }
}
