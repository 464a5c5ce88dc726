/*
 * Shows a container's contents as up to three stacked, paged grids: a header grid (a pallet, or a
 * case when PalletLevel is false), a cases grid and an eaches grid. The caller sets PalletLevel,
 * PackSize, OrderStatus, ShowAtOrderLevel, ViewController and DataController before the form
 * loads. Load then creates a PalletDetail, CaseDetail and EachDetail object, copies the order,
 * line and parent ids from the view controller into them, fetches their first pages and binds each
 * page's first table through a DataView. Binding a grid raises its DataSourceChanged handler,
 * which rebuilds the column styles and stretches the last column to fill the grid. The paging
 * buttons and the public New, Delete, Save and Refresh methods validate and save through the
 * detail objects before they move, then rebind the grids and reset the button states.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;

namespace DorraTix
{
	public partial class ContainerDetails : System.Windows.Forms.Form
	{
		/// <summary>
		/// Docked at the top with no child controls, this 24-pixel strip only pushes the header
		/// panel down.
		/// </summary>
		private System.Windows.Forms.Panel PnlShowAll;
		private System.Windows.Forms.Panel pnlHdr;
		private System.Windows.Forms.Button btnHdrPrev;
		private System.Windows.Forms.Button btnHdrFirst;
		private System.Windows.Forms.Button btnHdrLast;
		private System.Windows.Forms.Button btnHdrNext;
		/// <summary>
		/// Header grid. At pallet level it shows the pallet page; otherwise DisplayCaseGrid binds
		/// the case page here and hides pnlCases.
		/// </summary>
		private System.Windows.Forms.DataGrid dgHdr;
		private System.Windows.Forms.Panel pnlCases;
		private System.Windows.Forms.Button btnCasePrev;
		private System.Windows.Forms.Button btnCaseFirst;
		private System.Windows.Forms.Button btnCaseLast;
		private System.Windows.Forms.Button btnCaseNext;
		private System.Windows.Forms.DataGrid dgEach;
		private System.Windows.Forms.Button btnEachPrev;
		private System.Windows.Forms.Button btnEachFirst;
		private System.Windows.Forms.Button btnEachLast;
		private System.Windows.Forms.Button btnEachNext;
		private System.Windows.Forms.Label lblHdr;
		private System.Windows.Forms.Label lblCase;
		private System.Windows.Forms.Label lblEach;
		
		/// <summary>
		/// Copied into each detail object's m_iPackSize when the grids are initialized, so it must
		/// be set before Load; the backing field starts at -1.
		/// </summary>
		public int PackSize
		{
			set{m_iPackSize = value;}
			get{return m_iPackSize;}
		}
		
		/// <summary>
		/// Compared with OrdStatus.Closed and OrdStatus.ClosedNotSynced in DisplayCaseGrid and
		/// DisplayEachGrid; either value makes those grids read-only. Defaults to 0.
		/// </summary>
		public int OrderStatus
		{
			set{m_iOrderStatus = value;}
			get{return m_iOrderStatus;}
		}
		
		public long BackendInstanceId
		{
			set{m_lBackendInstId = value;}
			get{return m_lBackendInstId;}
		}
		
		public bool SyncWithHost
		{
			set{m_bSyncWithHost = value;}
			get{return m_bSyncWithHost;}
		}
		
		//Hide Properties from IDE help Intellisense
		#region IDE_HIDE
		public DorraTix ViewController
		{
			// Supplies the order, order-line, parent, pallet and case ids copied into the detail
			// objects, and receives those objects through its PalletObject, CaseObject and
			// EachObject properties. It must be set before Load, since Load sets its Text.
			set{m_oViewController = value;}
			get{return m_oViewController;}
		}
		public DorraTixWebService.RenroRel DataController
		{
			// Handed to every detail object and to the zoom's PalletDetail; its Url goes into the
			// message shown for a WebException.
			set{m_oDataController = value;}
			get{return m_oDataController;}
		}	
		#endregion		

		/// <summary>
		/// When true, the case and each grids are read-only, new rows are not offered, and the
		/// context menu items stay disabled.
		/// </summary>
		public bool ShowAtOrderLevel
		{
			set{m_bShwAtOrdrLvl = value;}
			get{return m_bShwAtOrdrLvl;}
		}
		
		private int m_iOrderStatus = 0;
		private long m_lBackendInstId;
		private bool m_bSyncWithHost;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Chooses the layout: true shows pallet, cases and eaches; false shows the case in the
		/// header grid and the eaches below it.
		/// </summary>
		private bool m_bPltLevel = false;
		private PalletDetail m_oPltDtl = null;
		private CaseDetail m_oCsDtl = null;
		private EachDetail m_oEchDtl = null;
		/// <summary>
		/// Views over the first table of each detail object's current page, replaced on every
		/// Display call.
		/// </summary>
		private			DataView m_oHdrView = null;
		private			DataView m_oCaseView = null;
		private			DataView m_oEachView = null;	
		/// <summary>
		/// Last mouse-down point in the case or each grid, in that grid's client coordinates.
		/// RowHeaderClicked and contextMenu1_Popup hit-test against it, so it reflects whichever of
		/// the two grids was clicked last.
		/// </summary>
		private System.Drawing.Point m_oClickPt;
		private System.Windows.Forms.DataGrid dgCase;
		private System.Windows.Forms.Panel pnlEaches;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuPalletZoom;
		private System.Windows.Forms.MenuItem mnuCaseZoom;
		private Boolean m_bShwAtOrdrLvl = false;
		private DorraTix m_oViewController = null;
		private DorraTixWebService.RenroRel m_oDataController = null;
		/// <summary>
		/// Public so the view controller can copy it; when true, the case and each views never
		/// allow new rows.
		/// </summary>
		public bool m_bExternalOrder = false;
		private int m_iPackSize = -1;
		/// <summary>
		/// Set by ZoomTextBox_KeyDown from the Control modifier and read by ZoomTextBox_KeyPress to
		/// decide whether a character is suppressed.
		/// </summary>
		private bool m_bCtrlKeyPressed = false;		
		/// <summary>
		/// Fixed 39-pixel allowance added to the summed column widths in the Get...GridColumnWidth
		/// methods. The resize handlers size the last column so that this total equals the grid's
		/// client width.
		/// </summary>
		private int OFFSET_GRID = 39;
		

		
		/// <summary>
		/// Only builds the controls; data loading waits for the Load event, so the properties can
		/// be set between construction and showing.
		/// </summary>
		public ContainerDetails()
		{
			InitializeComponent();
		}

		public Boolean PalletLevel
		{
			set{m_bPltLevel = value;}
			get{return m_bPltLevel;}
		}

		public PalletDetail ContainerDetailPallet
		{
			// Exposes the detail objects that InitializePalletGrid, InitializeCaseGrid and
			// InitializeEachGrid create; ContainerDetail_Closing sets all three back to null.
			set{m_oPltDtl = value;} 
			get{return m_oPltDtl;}
		}	

		public CaseDetail ContainerDetailCase
		{
			set{m_oCsDtl = value;}
			get{return m_oCsDtl;}
		}	

		public EachDetail ContainerDetailEach
		{
			set{m_oEchDtl = value;}
			get{return m_oEchDtl;}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's components container is released here; the detail objects are
			// dropped in ContainerDetail_Closing instead.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContainerDetails));
			this.PnlShowAll = new System.Windows.Forms.Panel();
			this.pnlHdr = new System.Windows.Forms.Panel();
			this.lblHdr = new System.Windows.Forms.Label();
			this.dgHdr = new System.Windows.Forms.DataGrid();
			this.btnHdrPrev = new System.Windows.Forms.Button();
			this.btnHdrFirst = new System.Windows.Forms.Button();
			this.btnHdrLast = new System.Windows.Forms.Button();
			this.btnHdrNext = new System.Windows.Forms.Button();
			this.pnlCases = new System.Windows.Forms.Panel();
			this.lblCase = new System.Windows.Forms.Label();
			this.dgCase = new System.Windows.Forms.DataGrid();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuPalletZoom = new System.Windows.Forms.MenuItem();
			this.mnuCaseZoom = new System.Windows.Forms.MenuItem();
			this.btnCasePrev = new System.Windows.Forms.Button();
			this.btnCaseFirst = new System.Windows.Forms.Button();
			this.btnCaseLast = new System.Windows.Forms.Button();
			this.btnCaseNext = new System.Windows.Forms.Button();
			this.pnlEaches = new System.Windows.Forms.Panel();
			this.lblEach = new System.Windows.Forms.Label();
			this.dgEach = new System.Windows.Forms.DataGrid();
			this.btnEachPrev = new System.Windows.Forms.Button();
			this.btnEachFirst = new System.Windows.Forms.Button();
			this.btnEachLast = new System.Windows.Forms.Button();
			this.btnEachNext = new System.Windows.Forms.Button();
			this.pnlHdr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgHdr)).BeginInit();
			this.pnlCases.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCase)).BeginInit();
			this.pnlEaches.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgEach)).BeginInit();
			this.SuspendLayout();
			// 
			// PnlShowAll
			// 
			this.PnlShowAll.Dock = System.Windows.Forms.DockStyle.Top;
			this.PnlShowAll.Location = new System.Drawing.Point(0, 0);
			this.PnlShowAll.Name = "PnlShowAll";
			this.PnlShowAll.Size = new System.Drawing.Size(488, 24);
			this.PnlShowAll.TabIndex = 0;
			// 
			// pnlHdr
			// 
			this.pnlHdr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlHdr.Controls.Add(this.lblHdr);
			this.pnlHdr.Controls.Add(this.dgHdr);
			this.pnlHdr.Controls.Add(this.btnHdrPrev);
			this.pnlHdr.Controls.Add(this.btnHdrFirst);
			this.pnlHdr.Controls.Add(this.btnHdrLast);
			this.pnlHdr.Controls.Add(this.btnHdrNext);
			this.pnlHdr.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHdr.Location = new System.Drawing.Point(0, 24);
			this.pnlHdr.Name = "pnlHdr";
			this.pnlHdr.Size = new System.Drawing.Size(488, 58);
			this.pnlHdr.TabIndex = 1;
			// 
			// lblHdr
			// 
			this.lblHdr.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHdr.Location = new System.Drawing.Point(0, 3);
			this.lblHdr.Name = "lblHdr";
			this.lblHdr.Size = new System.Drawing.Size(168, 15);
			this.lblHdr.TabIndex = 27;
			// 
			// dgHdr
			// 
			this.dgHdr.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.dgHdr.CaptionVisible = false;
			this.dgHdr.DataMember = "";
			this.dgHdr.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgHdr.Location = new System.Drawing.Point(0, 20);
			this.dgHdr.Name = "dgHdr";
			this.dgHdr.Size = new System.Drawing.Size(488, 79);
			this.dgHdr.TabIndex = 26;
			this.dgHdr.Resize += new System.EventHandler(this.dgHdr_Resize);
			this.dgHdr.Click += new System.EventHandler(this.dgHdr_Click);
			this.dgHdr.DataSourceChanged += new System.EventHandler(this.dgHdr_DataSourceChanged);
			this.dgHdr.Leave += new System.EventHandler(this.dgHdr_Leave);
			this.dgHdr.Enter += new System.EventHandler(this.dgHdr_Enter);
			// 
			// btnHdrPrev
			// 
			this.btnHdrPrev.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnHdrPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHdrPrev.Image = ((System.Drawing.Image) (resources.GetObject("btnHdrPrev.Image")));
			this.btnHdrPrev.Location = new System.Drawing.Point(422, 0);
			this.btnHdrPrev.Name = "btnHdrPrev";
			this.btnHdrPrev.Size = new System.Drawing.Size(16, 16);
			this.btnHdrPrev.TabIndex = 25;
			this.btnHdrPrev.Visible = false;
			// 
			// btnHdrFirst
			// 
			this.btnHdrFirst.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnHdrFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHdrFirst.Image = ((System.Drawing.Image) (resources.GetObject("btnHdrFirst.Image")));
			this.btnHdrFirst.Location = new System.Drawing.Point(398, 0);
			this.btnHdrFirst.Name = "btnHdrFirst";
			this.btnHdrFirst.Size = new System.Drawing.Size(16, 16);
			this.btnHdrFirst.TabIndex = 24;
			this.btnHdrFirst.Visible = false;
			// 
			// btnHdrLast
			// 
			this.btnHdrLast.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnHdrLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHdrLast.Image = ((System.Drawing.Image) (resources.GetObject("btnHdrLast.Image")));
			this.btnHdrLast.Location = new System.Drawing.Point(470, 0);
			this.btnHdrLast.Name = "btnHdrLast";
			this.btnHdrLast.Size = new System.Drawing.Size(16, 16);
			this.btnHdrLast.TabIndex = 23;
			this.btnHdrLast.Visible = false;
			// 
			// btnHdrNext
			// 
			this.btnHdrNext.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnHdrNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHdrNext.Image = ((System.Drawing.Image) (resources.GetObject("btnHdrNext.Image")));
			this.btnHdrNext.Location = new System.Drawing.Point(446, 0);
			this.btnHdrNext.Name = "btnHdrNext";
			this.btnHdrNext.Size = new System.Drawing.Size(16, 16);
			this.btnHdrNext.TabIndex = 22;
			this.btnHdrNext.Visible = false;
			// 
			// pnlCases
			// 
			this.pnlCases.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlCases.Controls.Add(this.lblCase);
			this.pnlCases.Controls.Add(this.dgCase);
			this.pnlCases.Controls.Add(this.btnCasePrev);
			this.pnlCases.Controls.Add(this.btnCaseFirst);
			this.pnlCases.Controls.Add(this.btnCaseLast);
			this.pnlCases.Controls.Add(this.btnCaseNext);
			this.pnlCases.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCases.Location = new System.Drawing.Point(0, 82);
			this.pnlCases.Name = "pnlCases";
			this.pnlCases.Size = new System.Drawing.Size(488, 194);
			this.pnlCases.TabIndex = 2;
			// 
			// lblCase
			// 
			this.lblCase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCase.Location = new System.Drawing.Point(4, 8);
			this.lblCase.Name = "lblCase";
			this.lblCase.Size = new System.Drawing.Size(168, 17);
			this.lblCase.TabIndex = 28;
			this.lblCase.Text = "Cases";
			// 
			// dgCase
			// 
			this.dgCase.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.dgCase.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgCase.CaptionVisible = false;
			this.dgCase.ContextMenu = this.contextMenu1;
			this.dgCase.DataMember = "";
			this.dgCase.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCase.Location = new System.Drawing.Point(0, 25);
			this.dgCase.Name = "dgCase";
			this.dgCase.Size = new System.Drawing.Size(486, 166);
			this.dgCase.TabIndex = 26;
			this.dgCase.Resize += new System.EventHandler(this.dgCase_Resize);
			this.dgCase.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgCase_MouseDown);
			this.dgCase.DataSourceChanged += new System.EventHandler(this.dgCase_DataSourceChanged);
			this.dgCase.DoubleClick += new System.EventHandler(this.dgCase_DoubleClick);
			this.dgCase.CurrentCellChanged += new System.EventHandler(this.dgCase_CurrentCellChanged);
			this.dgCase.Leave += new System.EventHandler(this.dgCase_Leave);
			this.dgCase.Enter += new System.EventHandler(this.dgCase_Enter);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuPalletZoom,
																						 this.mnuCaseZoom});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// mnuPalletZoom
			// 
			this.mnuPalletZoom.Index = 0;
			this.mnuPalletZoom.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.mnuPalletZoom.Text = "Pallet";
			this.mnuPalletZoom.Click += new System.EventHandler(this.mnuPalletZoom_Click);
			// 
			// mnuCaseZoom
			// 
			this.mnuCaseZoom.Index = 1;
			this.mnuCaseZoom.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
			this.mnuCaseZoom.Text = "Case";
			this.mnuCaseZoom.Click += new System.EventHandler(this.mnuCaseZoom_Click);
			// 
			// btnCasePrev
			// 
			this.btnCasePrev.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCasePrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCasePrev.Location = new System.Drawing.Point(416, 5);
			this.btnCasePrev.Name = "btnCasePrev";
			this.btnCasePrev.Size = new System.Drawing.Size(16, 16);
			this.btnCasePrev.TabIndex = 25;
			this.btnCasePrev.Click += new System.EventHandler(this.btnCasePrev_Click);
			// 
			// btnCaseFirst
			// 
			this.btnCaseFirst.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCaseFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCaseFirst.Location = new System.Drawing.Point(397, 5);
			this.btnCaseFirst.Name = "btnCaseFirst";
			this.btnCaseFirst.Size = new System.Drawing.Size(16, 16);
			this.btnCaseFirst.TabIndex = 24;
			this.btnCaseFirst.Click += new System.EventHandler(this.btnCaseFirst_Click);
			// 
			// btnCaseLast
			// 
			this.btnCaseLast.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCaseLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCaseLast.Location = new System.Drawing.Point(457, 5);
			this.btnCaseLast.Name = "btnCaseLast";
			this.btnCaseLast.Size = new System.Drawing.Size(16, 16);
			this.btnCaseLast.TabIndex = 23;
			this.btnCaseLast.Click += new System.EventHandler(this.btnCaseLast_Click);
			// 
			// btnCaseNext
			// 
			this.btnCaseNext.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCaseNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCaseNext.Location = new System.Drawing.Point(438, 5);
			this.btnCaseNext.Name = "btnCaseNext";
			this.btnCaseNext.Size = new System.Drawing.Size(16, 16);
			this.btnCaseNext.TabIndex = 22;
			this.btnCaseNext.Click += new System.EventHandler(this.btnCaseNext_Click);
			// 
			// pnlEaches
			// 
			this.pnlEaches.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlEaches.Controls.Add(this.lblEach);
			this.pnlEaches.Controls.Add(this.dgEach);
			this.pnlEaches.Controls.Add(this.btnEachPrev);
			this.pnlEaches.Controls.Add(this.btnEachFirst);
			this.pnlEaches.Controls.Add(this.btnEachLast);
			this.pnlEaches.Controls.Add(this.btnEachNext);
			this.pnlEaches.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlEaches.Location = new System.Drawing.Point(0, 276);
			this.pnlEaches.Name = "pnlEaches";
			this.pnlEaches.Size = new System.Drawing.Size(488, 194);
			this.pnlEaches.TabIndex = 3;
			// 
			// lblEach
			// 
			this.lblEach.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEach.Location = new System.Drawing.Point(4, 3);
			this.lblEach.Name = "lblEach";
			this.lblEach.Size = new System.Drawing.Size(168, 17);
			this.lblEach.TabIndex = 28;
			this.lblEach.Text = "Eaches";
			// 
			// dgEach
			// 
			this.dgEach.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.dgEach.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgEach.CaptionVisible = false;
			this.dgEach.ContextMenu = this.contextMenu1;
			this.dgEach.DataMember = "";
			this.dgEach.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgEach.Location = new System.Drawing.Point(0, 22);
			this.dgEach.Name = "dgEach";
			this.dgEach.Size = new System.Drawing.Size(486, 166);
			this.dgEach.TabIndex = 26;
			this.dgEach.Resize += new System.EventHandler(this.dgEach_Resize);
			this.dgEach.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgEach_MouseDown);
			this.dgEach.DataSourceChanged += new System.EventHandler(this.dgEach_DataSourceChanged);
			this.dgEach.CurrentCellChanged += new System.EventHandler(this.dgEach_CurrentCellChanged);
			this.dgEach.Leave += new System.EventHandler(this.dgEach_Leave);
			this.dgEach.Enter += new System.EventHandler(this.dgEach_Enter);
			// 
			// btnEachPrev
			// 
			this.btnEachPrev.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnEachPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEachPrev.Location = new System.Drawing.Point(416, 3);
			this.btnEachPrev.Name = "btnEachPrev";
			this.btnEachPrev.Size = new System.Drawing.Size(16, 16);
			this.btnEachPrev.TabIndex = 25;
			this.btnEachPrev.Click += new System.EventHandler(this.btnEachPrev_Click);
			// 
			// btnEachFirst
			// 
			this.btnEachFirst.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnEachFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEachFirst.Location = new System.Drawing.Point(397, 3);
			this.btnEachFirst.Name = "btnEachFirst";
			this.btnEachFirst.Size = new System.Drawing.Size(16, 16);
			this.btnEachFirst.TabIndex = 24;
			this.btnEachFirst.Click += new System.EventHandler(this.btnEachFirst_Click);
			// 
			// btnEachLast
			// 
			this.btnEachLast.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnEachLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEachLast.Location = new System.Drawing.Point(457, 3);
			this.btnEachLast.Name = "btnEachLast";
			this.btnEachLast.Size = new System.Drawing.Size(16, 16);
			this.btnEachLast.TabIndex = 23;
			this.btnEachLast.Click += new System.EventHandler(this.btnEachLast_Click);
			// 
			// btnEachNext
			// 
			this.btnEachNext.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnEachNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEachNext.Location = new System.Drawing.Point(438, 3);
			this.btnEachNext.Name = "btnEachNext";
			this.btnEachNext.Size = new System.Drawing.Size(16, 16);
			this.btnEachNext.TabIndex = 22;
			this.btnEachNext.Click += new System.EventHandler(this.btnEachNext_Click);
			// 
			// ContainerDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(488, 472);
			this.ControlBox = false;
			this.Controls.Add(this.pnlEaches);
			this.Controls.Add(this.pnlCases);
			this.Controls.Add(this.pnlHdr);
			this.Controls.Add(this.PnlShowAll);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ContainerDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ContainerDetails";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ContainerDetail_Closing);
			this.Load += new System.EventHandler(this.ContainerDetail_Load);
			this.Closed += new System.EventHandler(this.ContainerDetail_Closed);
			this.pnlHdr.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgHdr)).EndInit();
			this.pnlCases.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCase)).EndInit();
			this.pnlEaches.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgEach)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Loads the navigation images and the form icon from the RFID-Icons folder beside the
		/// executable, and replaces label and menu texts with I18N strings. Any failure, such as a
		/// missing file, is rethrown. Load calls this first inside its try, so such a failure ends
		/// Load before any grid is filled.
		/// </summary>
		public void GetResources()
		{
			try
			{
				btnCaseFirst.Image=System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"First-en.GIF");
				btnCasePrev.Image=System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"prev-en.GIF");
				btnCaseNext.Image=System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"next-en.GIF");
				btnCaseLast.Image=System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"last-en.GIF");
				
				btnEachFirst.Image=System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"First-en.GIF");
				btnEachPrev.Image=System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"prev-en.GIF");
				btnEachNext.Image=System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"next-en.GIF");
				btnEachLast.Image=System.Drawing.Image.FromFile(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"last-en.GIF");

				this.Icon=new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath+System.IO.Path.DirectorySeparatorChar+"RFID-Icons"+System.IO.Path.DirectorySeparatorChar+"RFID-16.ico");

				// The case label and both menu texts are built by appending the lblS string to a
				// base key; lblEach uses a single key.
				lblCase.Text = I18N.getString("lblCase")+I18N.getString("lblS");
				lblEach.Text = I18N.getString("lblEaches");
				// MenuItems[0] is mnuPalletZoom and MenuItems[1] is mnuCaseZoom, following the
				// order in InitializeComponent.
				contextMenu1.MenuItems[0].Text = I18N.getString("lblPallet")+I18N.getString("lblS");
				contextMenu1.MenuItems[1].Text = I18N.getString("lblCase")+I18N.getString("lblS");

			}	
			catch
			{
				throw;
			}
			
		}

		/// <summary>
		/// Builds and binds the grids in a fixed order. Each Initialize call creates a detail
		/// object and fetches its first page, and the Display call that follows reads that object,
		/// so the two calls in a pair cannot be swapped. The pallet pair runs first, and only at
		/// pallet level.
		/// </summary>
		private void ContainerDetail_Load(object sender, System.EventArgs e)
		{
			try
			{
				//Localize text of buttons
				GetResources();

				
				if(PalletLevel)
				{
					// Sets the view controller's caption, not this form's.
					ViewController.Text = I18N.getString("lblCssAndEchs");
					InitializePalletGrid();
					DisplayPalletGrid();
					InitializeCaseGrid();
					DisplayCaseGrid();
					InitializeEachGrid();
					DisplayEachGrid();
				}
				else
				{
					ViewController.Text = I18N.getString("lblEaches");
					// At case level DisplayCaseGrid binds the case page to the header grid and
					// hides pnlCases; DisplayEachGrid then moves the eaches grid up into the freed
					// space.
					InitializeCaseGrid();
					DisplayCaseGrid();
					InitializeEachGrid();
					DisplayEachGrid();			
				}
			}
			catch(SoapException SWE)
			{
				// The Initialize methods catch their own errors, so these handlers mostly see
				// failures from GetResources and from the Display calls.
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// Creates the pallet detail and registers it with the view controller as PalletObject. It
		/// copies the parent, order and order-line ids and the pack size, marks the detail
		/// SinglePallet and fetches the first page. Errors are shown and logged here instead of
		/// being passed on, so Load still goes on to DisplayPalletGrid after a failure.
		/// </summary>
		private void InitializePalletGrid()
		{
			try
			{
				m_oPltDtl = new PalletDetail();
				m_oPltDtl.ViewController = this.ViewController;
				m_oPltDtl.DataController = this.DataController;
				ViewController.PalletObject = m_oPltDtl;

				m_oPltDtl.PalletId = m_oPltDtl.ViewController.ParentId;
				m_oPltDtl.OrderId = m_oPltDtl.ViewController.OrderId;
				m_oPltDtl.m_iPackSize = PackSize;
				m_oPltDtl.OrderLineId = m_oPltDtl.ViewController.OrderlineId;
				m_oPltDtl.SinglePallet = true;
				m_oPltDtl.GetFirstPage();
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// Binds the first table of the pallet page to the header grid through a view that permits
		/// no new, edited or deleted rows. The header label says pallet when a pallet detail exists
		/// and case otherwise.
		/// </summary>
		private void DisplayPalletGrid()
		{
			try
			{
				DataSet oDataSet=null;

				oDataSet = m_oPltDtl.GetDataSet();
				if(m_oPltDtl!=null)
				{
					m_oHdrView = m_oPltDtl.GetDataSet().Tables[0].DefaultView;
					lblHdr.Text = I18N.getString("lblPallet");
				}
				else
				{
					m_oHdrView = m_oCsDtl.GetDataSet().Tables[0].DefaultView;
					lblHdr.Text = I18N.getString("lblCase");

				}
				m_oHdrView.AllowNew = false;	
				m_oHdrView.AllowEdit = false;	
				m_oHdrView.AllowDelete = false;	

				// Setting DataSource raises dgHdr_DataSourceChanged, which rebuilds the column
				// styles and refits the last column.
				dgHdr.DataSource = m_oHdrView;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Header paging. At pallet level it moves the pallet detail; otherwise it moves the case
		/// detail. It then rebinds the grid. Unlike the case and each buttons, this path neither
		/// validates nor saves before it moves.
		/// </summary>
		private void btnHdrFrst_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(PalletLevel)
				{
					m_oPltDtl.GetFirstPage();		
					DisplayPalletGrid();
				}
				else
				{
					m_oCsDtl.GetFirstPage();		
					DisplayCaseGrid();
				}
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// Same branch as the first-page handler, fetching the previous page instead.
		/// </summary>
		private void btnHdrPrev_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(PalletLevel)
				{
					m_oPltDtl.GetPrevPage();		
					DisplayPalletGrid();
				}
				else
				{
					m_oCsDtl.GetPrevPage();		
					DisplayCaseGrid();
				}
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void btnHdrNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(PalletLevel)
				{
					m_oPltDtl.GetNextPage();		
					DisplayPalletGrid();
				}
				else
				{
					m_oCsDtl.GetNextPage();		
					DisplayCaseGrid();
				}
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void btnHdrLast_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(PalletLevel)
				{
					m_oPltDtl.GetlastPage();		
					DisplayPalletGrid();
				}
				else
				{
					m_oCsDtl.GetlastPage();		
					DisplayCaseGrid();
				}
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// Runs whenever dgHdr.DataSource is set, so every header rebind rebuilds the style before
		/// the last column is refit.
		/// </summary>
		private void dgHdr_DataSourceChanged(object sender, System.EventArgs e)
		{
			try
			{
				initializedgHdrColumnHeaders();
				dgHdr_Resize(this, new System.EventArgs());	
			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// Replaces any existing table style with a new one whose text cells ignore typing. At case
		/// level a ParentId column is inserted before the status column, so the header then has six
		/// columns instead of five.
		/// </summary>
		private void initializedgHdrColumnHeaders()
		{
			try
			{
				if(dgHdr.TableStyles.Count>0)
					dgHdr.TableStyles.Clear();
				DataGridTableStyle oTableStyle = new DataGridTableStyle();
		
				oTableStyle.HeaderBackColor=System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveBorder);
				oTableStyle.AllowSorting = false; 
				oTableStyle.GridLineColor = Color.LightGray;

	 
				// The style applies only when the bound table is named ContainerDetail; the other
				// two grids use the same mapping name.
				oTableStyle.MappingName = "ContainerDetail"; 
			
				// Every header text box swallows key presses through DisabledTextBox_KeyPress, so
				// cell text cannot change even where the column is not marked ReadOnly.
				DataGridColumnStyle IdColumn = new DataGridColoredTextBoxColumn(); 
				IdColumn.HeaderText = I18N.getString("lblId"); 
				IdColumn.MappingName = "Id";
				IdColumn.Width = 75; 
				IdColumn.NullText = "";
				((DataGridColoredTextBoxColumn)IdColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				IdColumn.Alignment = HorizontalAlignment.Right;
				oTableStyle.GridColumnStyles.Add(IdColumn); 

				DataGridColumnStyle BackendContainerIdColumn = new DataGridColoredTextBoxColumn(); 
				BackendContainerIdColumn.HeaderText = I18N.getString("lblCONTAINERID"); 
				BackendContainerIdColumn.MappingName = "BACKENDContainerId";
				BackendContainerIdColumn.NullText = "";
				BackendContainerIdColumn.Width = 125; 
				((DataGridColoredTextBoxColumn)BackendContainerIdColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				BackendContainerIdColumn.Alignment = HorizontalAlignment.Left;
				oTableStyle.GridColumnStyles.Add(BackendContainerIdColumn);

				DataGridColumnStyle HumanReadableTagNumColumn = new DataGridColoredTextBoxColumn(); 
				HumanReadableTagNumColumn.HeaderText = I18N.getString("lblEPCCONTAINERID"); 
				HumanReadableTagNumColumn.MappingName = "HumanReadableTag"; 
				HumanReadableTagNumColumn.Width = 125; 
				HumanReadableTagNumColumn.NullText = "";
				((DataGridColoredTextBoxColumn)HumanReadableTagNumColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				HumanReadableTagNumColumn.Alignment = HorizontalAlignment.Left;
				oTableStyle.GridColumnStyles.Add(HumanReadableTagNumColumn); 

				DataGridColumnStyle QtyColumn = new DataGridColoredTextBoxColumn(); 
				QtyColumn.HeaderText = I18N.getString("lblQUANTITY"); 
				QtyColumn.MappingName = "Quantity"; 
				QtyColumn.Width = 75; 
				((DataGridColoredTextBoxColumn)QtyColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				QtyColumn.Alignment = HorizontalAlignment.Right;
				oTableStyle.GridColumnStyles.Add(QtyColumn); 

				// This ParentId column gets TextBox_KeyDown, a disabled text box and the shared
				// context menu.
				if(!PalletLevel)
				{
					ParentIdColumn PrtIdColumn = new ParentIdColumn(); 
					PrtIdColumn.HeaderText = I18N.getString("lblPARENTID"); 
					PrtIdColumn.MappingName = "ParentId";
					PrtIdColumn.NullText = "";
					PrtIdColumn.Width = 75;						
					PrtIdColumn.TextBox.KeyDown +=new KeyEventHandler(TextBox_KeyDown);				
					PrtIdColumn.TextBox.Enabled = false;
					PrtIdColumn.TextBox.ContextMenu = contextMenu1;
					PrtIdColumn.Alignment = HorizontalAlignment.Right;
					oTableStyle.GridColumnStyles.Add(PrtIdColumn);										
				}

				DataGridColumnStyle StsColumn = new DataGridColoredTextBoxColumn(); 
				StsColumn.HeaderText = I18N.getString("lblSTATUS"); 
				StsColumn.MappingName = "RecordStatus"; 
				StsColumn.Width = 75; 
				StsColumn.ReadOnly = true;
				((DataGridColoredTextBoxColumn)StsColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				StsColumn.Alignment = HorizontalAlignment.Left;
				oTableStyle.GridColumnStyles.Add(StsColumn);

				dgHdr.TableStyles.Add(oTableStyle);

			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Widens or narrows only the last column so that the summed column widths plus OFFSET_GRID
		/// match the client width. Example: columns of 75, 125, 125, 75 and 75 total 475, plus 39
		/// gives 514. With a client width of 500, the last column becomes 75 + 500 - 514 = 61.
		/// After one run the total equals the client width, so a repeat call leaves the width as it
		/// is.
		/// </summary>
		private void dgHdr_Resize(object sender, System.EventArgs e)
		{
			try 
			{	
				if(	dgHdr != null )
				{	
					int iGridWidth;					
					int iClientWidth;					
					int iLastColumnWidth;
					// A result of -1 means there is no style or no columns yet, which happens if
					// Resize fires before the first bind; then only the repaint runs.
					if( -1 != (iGridWidth=GetHdrGridColumnWidth()) )
					{
						iClientWidth = dgHdr.ClientSize.Width;	
						if(dgHdr.TableStyles[0].GridColumnStyles.Count > 0)
						{			
							iLastColumnWidth = dgHdr.TableStyles[0].GridColumnStyles[dgHdr.TableStyles[0].GridColumnStyles.Count-1].Width 
								+ iClientWidth - iGridWidth;
							dgHdr.TableStyles[0].GridColumnStyles[dgHdr.TableStyles[0].GridColumnStyles.Count-1].Width = iLastColumnWidth;
						}
					}
					dgHdr.Invalidate( true );
				}	
			}
			catch
			{
				throw;
			}

		}	

		/// <summary>
		/// Sums the widths of the first table style's columns and adds OFFSET_GRID; returns -1 when
		/// there is no table style or it has no columns.
		/// </summary>
		private int GetHdrGridColumnWidth()
		{
			try
			{
				int iGridColumnWidth;
				if(dgHdr.TableStyles.Count <= 0)
					return -1;								
				if(dgHdr.TableStyles[0].GridColumnStyles.Count == 0)
					return -1;
				iGridColumnWidth = 0;		
				foreach(DataGridColumnStyle dtgColStl in dgHdr.TableStyles[0].GridColumnStyles)
				{
					iGridColumnWidth += dtgColStl.Width;
				}
				iGridColumnWidth += OFFSET_GRID;
				return iGridColumnWidth;
			}
			catch
			{
				throw;
			}
		}
		#region Cases

		/// <summary>
		/// Each case navigation button follows the same order. It pulls focus off the grid so a
		/// pending edit reaches the row, validates the page and stops if it is invalid, saves,
		/// fetches the new page, rebinds, then resets the buttons for the action taken. In this
		/// handler and in Next and Last, the focus call sits outside the try, so its exceptions
		/// skip these message boxes.
		/// </summary>
		private void btnCaseFirst_Click(object sender, System.EventArgs e)
		{
			m_oCsDtl.ViewController.RemoveFocusFromGrid(sender, "Button");
			try
			{
				if(!m_oCsDtl.Validate())
					return;
				m_oCsDtl.Save();
				m_oCsDtl.GetFirstPage();		
				DisplayCaseGrid();	
				DisableEnableBtns("Case", "First");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// DisplayCaseGrid and dgCase_CurrentCellChanged can leave DataSetCount at -1 after the
		/// table is cleared. That marker is restored after Save, so GetPrevPage still sees -1
		/// whatever Save leaves in the field.
		/// </summary>
		private void btnCasePrev_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oCsDtl.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oCsDtl.Validate())
					return;
				if(m_oCsDtl.DataSetCount == -1)
				{
					m_oCsDtl.Save();
					m_oCsDtl.DataSetCount = -1;
				}
				else
					m_oCsDtl.Save();
				m_oCsDtl.GetPrevPage();		
				DisplayCaseGrid();
				DisableEnableBtns("Case", "Prev");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void btnCaseNext_Click(object sender, System.EventArgs e)
		{
			m_oCsDtl.ViewController.RemoveFocusFromGrid(sender, "Button");
			try
			{
				if(!m_oCsDtl.Validate())
					return;
				m_oCsDtl.Save();
				m_oCsDtl.GetNextPage();		
				DisplayCaseGrid();
				DisableEnableBtns("Case", "Next");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void btnCaseLast_Click(object sender, System.EventArgs e)
		{
			m_oCsDtl.ViewController.RemoveFocusFromGrid(sender, "Button");
			try
			{
				if(!m_oCsDtl.Validate())
					return;
				m_oCsDtl.Save();
				m_oCsDtl.GetlastPage();		
				DisplayCaseGrid();
				DisableEnableBtns("Case", "Last");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// Creates the case detail and registers it with the view controller as CaseObject. It
		/// copies the order, order-line and parent ids and the pack size, and flags the detail
		/// SingleCase at case level. It then fetches the first page and sets the case buttons from
		/// it, before any grid is bound.
		/// </summary>
		private void InitializeCaseGrid()
		{
			try
			{
				m_oCsDtl = new CaseDetail();
				m_oCsDtl.ViewController = this.ViewController;
				m_oCsDtl.DataController = this.DataController;
				m_oCsDtl.ViewController.CaseObject = m_oCsDtl;

				m_oCsDtl.OrderId = m_oCsDtl.ViewController.OrderId;
				m_oCsDtl.OrderLineId = m_oCsDtl.ViewController.OrderlineId;
				m_oCsDtl.ParentId = m_oCsDtl.ViewController.ParentId;
				m_oCsDtl.m_iPackSize = PackSize;
				if(!PalletLevel)
					m_oCsDtl.SingleCase = true;
				m_oCsDtl.GetFirstPage();		
				DisableEnableBtns("Case", "First");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// Binds the case page in one of two layouts. At case level the page goes to the header
		/// grid as a fully read-only view, and pnlCases is hidden with pnlEaches moved to its
		/// location. At pallet level the page goes to dgCase. That grid is read-only when shown at
		/// order level, when the order status is Closed or ClosedNotSynced, or when the case
		/// detail's OrderLineId is -1.
		/// </summary>
		private void DisplayCaseGrid()
		{
			DataSet oDataSet=null;
			oDataSet = m_oCsDtl.GetDataSet();
			try
			{
				if(!PalletLevel)
				{
					lblHdr.Text = "Case";
					m_oHdrView = oDataSet.Tables[0].DefaultView;
					m_oHdrView.AllowNew = false;
					dgHdr.DataSource = m_oHdrView ;
					m_oHdrView.AllowNew = false;	
					m_oHdrView.AllowEdit = false;	
					m_oHdrView.AllowDelete = false;	
					pnlCases.Visible=false;
					pnlEaches.Location=pnlCases.Location;
				}
				else
				{				
					m_oCaseView = oDataSet.Tables[0].DefaultView;
					if(ShowAtOrderLevel || 
						OrderStatus == OrdStatus.ClosedNotSynced || 
						OrderStatus == OrdStatus.Closed || 
						m_oCsDtl.OrderLineId == -1)
					{
						dgCase.ReadOnly = true;
					}
					else
					{
						dgCase.ReadOnly=false;
						// Refits the columns before binding; DataSourceChanged refits them again
						// once the new style exists.
						dgCase_Resize(null, null);
					}
					// Mono: bound once ReadOnly is set, as in OrderDetail.DisplayPalletGrid.
					dgCase.DataSource = m_oCaseView ;
					// A new-row line is offered only on the last page, for an order not marked
					// external, in an editable grid. Example: on page 2 of 3, AllowNew stays false
					// even when the grid is editable, so rows can be added only at the end.
					if(m_oCsDtl.IsLastPage && !m_bExternalOrder && !dgCase.ReadOnly)
						((DataView)dgCase.DataSource).AllowNew = true;	
					else
						((DataView)dgCase.DataSource).AllowNew = false;	
					((DataView)dgCase.DataSource).AllowDelete = false;
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Errors here are shown and logged instead of rethrown, so a failure does not propagate
		/// out of the DataSource assignment in DisplayCaseGrid.
		/// </summary>
		private void dgCase_DataSourceChanged(object sender, System.EventArgs e)
		{
			try
			{
				initializedgCaseColumnHeaders();
				dgCase_Resize(this, new System.EventArgs());	
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}

		}

		/// <summary>
		/// Builds the case grid's style. The Id, container id and tag text boxes swallow every key.
		/// Quantity accepts digits, backspace and '.' only. ParentId accepts characters only while
		/// Ctrl is held, and carries the zoom menu. The status column shows lblNotSaved for null
		/// values. Column order matters: contextMenu1_Popup and mnuPalletZoom_Click treat column 4
		/// as ParentId, and NewCase puts the cursor in column 3, Quantity.
		/// </summary>
		private void initializedgCaseColumnHeaders()
		{
			try
			{
				if(dgCase.TableStyles.Count>0)
					dgCase.TableStyles.Clear();
				DataGridTableStyle oTableStyle = new DataGridTableStyle();
		
				oTableStyle.HeaderBackColor=System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveBorder);
				oTableStyle.AllowSorting = false; 
				oTableStyle.GridLineColor = Color.DarkGray;

	 
				oTableStyle.MappingName = "ContainerDetail"; 
			
				DataGridColumnStyle IdColumn = new DataGridColoredTextBoxColumn(); 
				IdColumn.HeaderText = I18N.getString("lblId"); 
				IdColumn.MappingName = "Id";
				IdColumn.Width = 75; 
				IdColumn.NullText = "";
				((DataGridColoredTextBoxColumn)IdColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				IdColumn.Alignment = HorizontalAlignment.Right;
				oTableStyle.GridColumnStyles.Add(IdColumn); 

				DataGridColumnStyle BackendContainerIdColumn = new DataGridColoredTextBoxColumn(); 
				BackendContainerIdColumn.NullText = "";
				BackendContainerIdColumn.HeaderText = I18N.getString("lblCONTAINERID"); 
				BackendContainerIdColumn.MappingName = "BACKENDCONTAINERID";
				BackendContainerIdColumn.Width = 125; 
				((DataGridColoredTextBoxColumn)BackendContainerIdColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				BackendContainerIdColumn.Alignment = HorizontalAlignment.Left;
				oTableStyle.GridColumnStyles.Add(BackendContainerIdColumn);

				DataGridColumnStyle HumanReadableTagNumColumn = new DataGridColoredTextBoxColumn(); 
				HumanReadableTagNumColumn.HeaderText = I18N.getString("lblEPCCONTAINERID"); 
				HumanReadableTagNumColumn.MappingName = "HUMANREADABLETAG"; 
				HumanReadableTagNumColumn.Width = 125; 
				HumanReadableTagNumColumn.NullText = "";
				((DataGridColoredTextBoxColumn)HumanReadableTagNumColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				HumanReadableTagNumColumn.Alignment = HorizontalAlignment.Left;
				oTableStyle.GridColumnStyles.Add(HumanReadableTagNumColumn); 

				DataGridColumnStyle QtyColumn = new StatusBasedClrdTxtBxClm(); 
				QtyColumn.HeaderText = I18N.getString("lblQUANTITY"); 
				QtyColumn.MappingName = "Quantity"; 
				QtyColumn.NullText = "";
				QtyColumn.Width = 75; 
				QtyColumn.Alignment = HorizontalAlignment.Right;
				((DataGridTextBoxColumn)QtyColumn).TextBox.KeyPress +=new KeyPressEventHandler(FloatTextBox_KeyPress);
				oTableStyle.GridColumnStyles.Add(QtyColumn); 

				ParentIdColumn PrtIdColumn = new ParentIdColumn(); 
				PrtIdColumn.HeaderText = I18N.getString("lblPARENTID"); 
				PrtIdColumn.MappingName = "ParentId";
				PrtIdColumn.NullText = "";
				PrtIdColumn.Width = 75;
				PrtIdColumn.TextBox.BackColor = dgCase.GridLineColor;						
				PrtIdColumn.TextBox.KeyPress +=new KeyPressEventHandler(ZoomTextBox_KeyPress);
				PrtIdColumn.TextBox.KeyDown +=new KeyEventHandler(ZoomTextBox_KeyDown);				
				PrtIdColumn.TextBox.ContextMenu = contextMenu1;
				PrtIdColumn.Alignment = HorizontalAlignment.Right;
				oTableStyle.GridColumnStyles.Add(PrtIdColumn);										


				DataGridColumnStyle StsColumn = new DataGridColoredTextBoxColumn(); 
				StsColumn.HeaderText = I18N.getString("lblSTATUS"); 
				StsColumn.MappingName = "RecordStatus"; 
				StsColumn.Width = 75; 
				StsColumn.NullText = I18N.getString("lblNotSaved");
				StsColumn.Alignment = HorizontalAlignment.Left;
				((DataGridColoredTextBoxColumn)StsColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				oTableStyle.GridColumnStyles.Add(StsColumn);
 
				dgCase.TableStyles.Add(oTableStyle);

			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same fitting as dgHdr_Resize, but when the grid's vertical scroll bar is showing, its
		/// width is also taken from the last column. The total then settles at the client width
		/// minus the bar width, and the next call computes the same width again, so repeated
		/// resizes are stable.
		/// </summary>
		private void dgCase_Resize(object sender, System.EventArgs e)
		{
			try 
			{	
				if(	dgCase != null )
				{	
					int iGridWidth;					
					int iClientWidth;					
					int iLastColumnWidth;
					if( -1 != (iGridWidth=GetCaseGridColumnWidth()) )
					{
						iClientWidth = dgCase.ClientSize.Width;	
						if(dgCase.TableStyles[0].GridColumnStyles.Count > 0)
						{			
							iLastColumnWidth = dgCase.TableStyles[0].GridColumnStyles[dgCase.TableStyles[0].GridColumnStyles.Count-1].Width 
								+ iClientWidth - iGridWidth;
							if(IsScrollBarVisible(dgCase))
								dgCase.TableStyles[0].GridColumnStyles[dgCase.TableStyles[0].GridColumnStyles.Count-1].Width = iLastColumnWidth-SystemInformation.VerticalScrollBarWidth;
							else
								dgCase.TableStyles[0].GridColumnStyles[dgCase.TableStyles[0].GridColumnStyles.Count-1].Width = iLastColumnWidth;
						}
					}
					dgCase.Invalidate( true );
				}	
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}	

		/// <summary>
		/// Same computation as GetHdrGridColumnWidth, over dgCase's first table style.
		/// </summary>
		private int GetCaseGridColumnWidth()
		{
			try
			{
				int iGridColumnWidth;
				if(dgCase.TableStyles.Count <= 0)
					return -1;								
				if(dgCase.TableStyles[0].GridColumnStyles.Count == 0)
					return -1;
				iGridColumnWidth = 0;		
				foreach(DataGridColumnStyle dtgColStl in dgCase.TableStyles[0].GridColumnStyles)
				{
					iGridColumnWidth += dtgColStl.Width;
				}
				iGridColumnWidth += OFFSET_GRID;
				return iGridColumnWidth;
			}
			catch
			{
				throw;
			}

		}
		#endregion		

		#region Eaches

		/// <summary>
		/// Eaches navigation mirrors the case buttons: focus off the grid, validate, save, fetch,
		/// rebind, reset the buttons. Here the focus call is inside the try in all four handlers.
		/// </summary>
		private void btnEachFirst_Click(object sender, System.EventArgs e)
		{
			//Remove focus from the grid
			try
			{
				m_oEchDtl.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oEchDtl.Validate())
					return;
				m_oEchDtl.Save();
				m_oEchDtl.GetFirstPage();		
				DisplayEachGrid();	
				DisableEnableBtns("Each", "First");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// Keeps DataSetCount at -1 across Save, as btnCasePrev_Click does for cases.
		/// </summary>
		private void btnEachPrev_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oEchDtl.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oEchDtl.Validate())
					return;
				if(m_oEchDtl.DataSetCount == -1)
				{
					m_oEchDtl.Save();
					m_oEchDtl.DataSetCount = -1;
				}
				else
					m_oEchDtl.Save();
				m_oEchDtl.GetPrevPage();		
				DisplayEachGrid();
				DisableEnableBtns("Each", "Prev");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void btnEachNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oEchDtl.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oEchDtl.Validate())
					return;
				m_oEchDtl.Save();
				m_oEchDtl.GetNextPage();		
				DisplayEachGrid();
				DisableEnableBtns("Each", "Next");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void btnEachLast_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_oEchDtl.ViewController.RemoveFocusFromGrid(sender, "Button");
				if(!m_oEchDtl.Validate())
					return;
				m_oEchDtl.Save();
				m_oEchDtl.GetlastPage();		
				DisplayEachGrid();
				DisableEnableBtns("Each", "Last");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		/// <summary>
		/// Creates the each detail, registers it as the view controller's EachObject and fetches
		/// its first page. The ParentId copied from the view controller is then replaced: at pallet
		/// level by PalletId, otherwise by CaseId. The eaches fetched are therefore those of that
		/// pallet or case.
		/// </summary>
		private void InitializeEachGrid()
		{
			try
			{
				m_oEchDtl = new EachDetail();
				m_oEchDtl.ViewController = this.ViewController;
				m_oEchDtl.DataController = this.DataController;
				m_oEchDtl.ViewController.EachObject = m_oEchDtl;
				m_oEchDtl.OrderId = m_oEchDtl.ViewController.OrderId;
				m_oEchDtl.OrderLineId = m_oEchDtl.ViewController.OrderlineId;
				m_oEchDtl.ParentId = m_oEchDtl.ViewController.ParentId;
				m_oEchDtl.m_iPackSize = PackSize;
				if(PalletLevel)
					m_oEchDtl.ParentId = m_oEchDtl.ViewController.PalletId;
				else
					m_oEchDtl.ParentId = m_oEchDtl.ViewController.CaseId;

				m_oEchDtl.GetFirstPage();		
				DisableEnableBtns("Each", "First");
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void DisplayEachGrid()
		{
			try
			{
				DataSet oDataSet=null;
				oDataSet = m_oEchDtl.GetDataSet();
				m_oEachView = oDataSet.Tables[0].DefaultView;
				// At case level the case grid is hidden, and the eaches grid and panel grow by the
				// cases panel height to take its space, once: a later call finds the eaches grid
				// already in the case grid's place.
				if(!PalletLevel && dgEach.Location != dgCase.Location)				
				{					
					dgCase.Visible=false;					
					dgEach.Height = dgEach.Height + pnlCases.Height; 					
					pnlEaches.Height = pnlEaches.Height + pnlCases.Height;
					dgEach.Location = dgCase.Location;
				}

				if(ShowAtOrderLevel||
					OrderStatus == OrdStatus.ClosedNotSynced || 
					OrderStatus == OrdStatus.Closed || 
					m_oEchDtl.OrderLineId == -1)
				{
					dgEach.ReadOnly = true;
				}
				else
				{
					dgEach.ReadOnly=false;				
					dgEach_Resize(null, null);
				}
				// Mono: bound once ReadOnly is set, as in OrderDetail.DisplayPalletGrid.
				dgEach.DataSource = m_oEachView ;
				// Example: last page, an order that is not external and an editable grid give
				// AllowNew true; if any one of these fails, AllowNew is false. Deletion through
				// the grid is always off, and DeleteEach enables it only for its own deletes.
				if(m_oEchDtl.IsLastPage && !m_bExternalOrder && !dgEach.ReadOnly)
					((DataView)dgEach.DataSource).AllowNew = true;	
				else
					((DataView)dgEach.DataSource).AllowNew = false;	
				((DataView)dgEach.DataSource).AllowDelete = false;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Rebuilds the each style and refits on every rebind; errors are shown and logged rather
		/// than rethrown out of the DataSource setter.
		/// </summary>
		private void dgEach_DataSourceChanged(object sender, System.EventArgs e)
		{
			try
			{
				initializedgEachColumnHeaders();
				dgEach_Resize(this, new System.EventArgs());	
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}

		}

		/// <summary>
		/// Uses the same column set as the case grid, except that the tag column is marked ReadOnly
		/// and the ParentId column is added only at pallet level. At case level the columns are Id,
		/// container id, tag, Quantity and status.
		/// </summary>
		private void initializedgEachColumnHeaders()
		{
			try
			{
				if(dgEach.TableStyles.Count>0)
					dgEach.TableStyles.Clear();
				DataGridTableStyle oTableStyle = new DataGridTableStyle();
		
				oTableStyle.HeaderBackColor=System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveBorder);
				oTableStyle.AllowSorting = false; 
				oTableStyle.GridLineColor = Color.DarkGray;
				
				oTableStyle.MappingName = "ContainerDetail"; 
			
				DataGridColumnStyle IdColumn = new DataGridColoredTextBoxColumn(); 
				IdColumn.HeaderText = I18N.getString("lblId"); 
				IdColumn.MappingName = "Id";
				IdColumn.Width = 75; 
				IdColumn.NullText = "";
				((DataGridColoredTextBoxColumn)IdColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				IdColumn.Alignment = HorizontalAlignment.Right;
				oTableStyle.GridColumnStyles.Add(IdColumn); 

				DataGridColumnStyle BackendContainerIdColumn = new DataGridColoredTextBoxColumn(); 
				BackendContainerIdColumn.HeaderText = I18N.getString("lblCONTAINERID"); 
				BackendContainerIdColumn.NullText = "";
				BackendContainerIdColumn.MappingName = "BACKENDContainerId";
				BackendContainerIdColumn.Width = 125; 
				BackendContainerIdColumn.Alignment = HorizontalAlignment.Left;
				((DataGridColoredTextBoxColumn)BackendContainerIdColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				oTableStyle.GridColumnStyles.Add(BackendContainerIdColumn);

				DataGridColumnStyle HumanReadableTagNumColumn = new DataGridColoredTextBoxColumn(); 
				HumanReadableTagNumColumn.HeaderText = I18N.getString("lblEPCCONTAINERID"); 
				HumanReadableTagNumColumn.MappingName = "HUMANREADABLETAG"; 
				HumanReadableTagNumColumn.Width = 125; 
				HumanReadableTagNumColumn.ReadOnly = true;
				HumanReadableTagNumColumn.NullText = "";
				((DataGridColoredTextBoxColumn)HumanReadableTagNumColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				HumanReadableTagNumColumn.Alignment = HorizontalAlignment.Left;
				oTableStyle.GridColumnStyles.Add(HumanReadableTagNumColumn); 

				DataGridColumnStyle QtyColumn = new StatusBasedClrdTxtBxClm(); 
				QtyColumn.HeaderText = I18N.getString("lblQUANTITY"); 
				QtyColumn.MappingName = "Quantity"; 
				QtyColumn.NullText = "";
				QtyColumn.Width = 75; 
				((DataGridTextBoxColumn)QtyColumn).TextBox.KeyPress +=new KeyPressEventHandler(FloatTextBox_KeyPress);
				QtyColumn.Alignment = HorizontalAlignment.Right;
				oTableStyle.GridColumnStyles.Add(QtyColumn); 

				if(PalletLevel)
				{
					// This is a StatusBasedClrdTxtBxClm rather than the ParentIdColumn used in the
					// case grid, with the same Ctrl-only key filter, background and zoom menu.
					DataGridColumnStyle PrtIdColumn = new StatusBasedClrdTxtBxClm(); 
					PrtIdColumn.HeaderText = I18N.getString("lblPARENTID"); 
					PrtIdColumn.MappingName = "ParentId";
					PrtIdColumn.NullText = "";
					PrtIdColumn.Width = 75;						
					((StatusBasedClrdTxtBxClm)PrtIdColumn).TextBox.BackColor = dgEach.GridLineColor;
					((StatusBasedClrdTxtBxClm)PrtIdColumn).TextBox.KeyPress +=new KeyPressEventHandler(ZoomTextBox_KeyPress);
					((StatusBasedClrdTxtBxClm)PrtIdColumn).TextBox.KeyDown +=new KeyEventHandler(ZoomTextBox_KeyDown);				
					((DataGridTextBoxColumn)PrtIdColumn).TextBox.ContextMenu = contextMenu1;
					PrtIdColumn.Alignment = HorizontalAlignment.Right;
					oTableStyle.GridColumnStyles.Add(PrtIdColumn);										
				}

				DataGridColumnStyle StsColumn = new DataGridColoredTextBoxColumn(); 
				StsColumn.HeaderText = I18N.getString("lblSTATUS"); 
				StsColumn.MappingName = "RecordStatus"; 
				StsColumn.Width = 75; 
				StsColumn.NullText = I18N.getString("lblNotSaved");
				((DataGridColoredTextBoxColumn)StsColumn).TextBox.KeyPress +=new KeyPressEventHandler(DisabledTextBox_KeyPress);
				StsColumn.Alignment = HorizontalAlignment.Left;
				oTableStyle.GridColumnStyles.Add(StsColumn);
 
				dgEach.TableStyles.Add(oTableStyle);

			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same scroll-bar-aware fitting as dgCase_Resize, applied to dgEach.
		/// </summary>
		private void dgEach_Resize(object sender, System.EventArgs e)
		{
			try 
			{	
				if(	dgEach != null )
				{	
					int iGridWidth;					
					int iClientWidth;					
					int iLastColumnWidth;

					if( -1 != (iGridWidth=GetEachGridColumnWidth()) )
					{
						iClientWidth = dgEach.ClientSize.Width;	
						if(dgEach.TableStyles[0].GridColumnStyles.Count > 0)
						{			
							iLastColumnWidth = dgEach.TableStyles[0].GridColumnStyles[dgEach.TableStyles[0].GridColumnStyles.Count-1].Width 
								+ iClientWidth - iGridWidth;
							if(IsScrollBarVisible(dgEach))								
								dgEach.TableStyles[0].GridColumnStyles[dgEach.TableStyles[0].GridColumnStyles.Count-1].Width = iLastColumnWidth-SystemInformation.VerticalScrollBarWidth;								
							else
								dgEach.TableStyles[0].GridColumnStyles[dgEach.TableStyles[0].GridColumnStyles.Count-1].Width = iLastColumnWidth;
						}
					}
					dgEach.Invalidate( true );
				}	
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}	

		private int GetEachGridColumnWidth()
		{
			try
			{
				int iGridColumnWidth;
				if(dgEach.TableStyles.Count <= 0)
					return -1;								
				if(dgEach.TableStyles[0].GridColumnStyles.Count == 0)
					return -1;
				iGridColumnWidth = 0;	
				
				foreach(DataGridColumnStyle dtgColStl in dgEach.TableStyles[0].GridColumnStyles)
				{
					iGridColumnWidth += dtgColStl.Width;
				}
				iGridColumnWidth += OFFSET_GRID;
				return iGridColumnWidth;
			}
			catch
			{
				throw;
			}

		}
		#endregion

		/// <summary>
		/// Hit-tests the last recorded mouse-down point against the given grid and returns true
		/// only when it lands on a row header.
		/// </summary>
		public bool RowHeaderClicked(DataGrid i_oGrid)
		{
			DataGrid.HitTestInfo oHti;
			oHti=i_oGrid.HitTest(m_oClickPt);
			if (oHti.Type != DataGrid.HitTestType.RowHeader)
				return false;
			else
				return true;	
		}

		/// <summary>
		/// Double-clicking a case row header opens a modal view of that case, then reloads the case
		/// and each grids after it closes. A double-click elsewhere in the grid does nothing.
		/// </summary>
		private void dgCase_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if(!RowHeaderClicked((DataGrid)sender))
					return;
				if(dgCase.CurrentRowIndex<=m_oCsDtl.DataSetCount)
				{
					// A second DorraTix window opens modally on the chosen case, carrying this
					// window's order settings. The case Id is used as both CaseId and ParentId.
					DorraTix oDorraTix = new DorraTix();
					oDorraTix.HideOrderGrid();
					oDorraTix.ContainerDetailView = true;
					oDorraTix.PalletLevel = false;
					// The Id is read from the dataset row at the grid's current index, which
					// equates grid rows with table rows; sorting is switched off in the grid's
					// style.
					oDorraTix.CaseId = Convert.ToInt64(m_oCsDtl.GetDataSet().Tables[0].Rows[dgCase.CurrentRowIndex]["Id"]);
					oDorraTix.PackSize = m_oCsDtl.m_iPackSize;
					oDorraTix.ParentId = Convert.ToInt64(m_oCsDtl.GetDataSet().Tables[0].Rows[dgCase.CurrentRowIndex]["Id"]);
					oDorraTix.SyncWithHost = ViewController.SyncWithHost;
					oDorraTix.RFIDOrder = ViewController.RFIDOrder;
					oDorraTix.BackendInstanceId = ViewController.BackendInstanceId;
					oDorraTix.ShowAtOrderLevel = ViewController.ShowAtOrderLevel;
					oDorraTix.m_bExternalOrder = ViewController.m_bExternalOrder;
					oDorraTix.FormBorderStyle = FormBorderStyle.FixedDialog;
					oDorraTix.StartPosition = FormStartPosition.CenterParent;
					oDorraTix.ShowDialog();
					// After the dialog returns, the nested window's container-detail form is
					// disposed if needed and both references are dropped.
					if(!oDorraTix.ContainerDetailObject.IsDisposed)
						oDorraTix.ContainerDetailObject.Dispose();
					oDorraTix.ContainerDetailObject = null;
					oDorraTix = null;
					// Passing false refetches the case and each pages but not the header.
					RefreshCurrentView(false);
				}
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void ContainerDetail_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Drops the three detail objects when the form closes; any later call that reads them
		/// through this form meets null.
		/// </summary>
		private void ContainerDetail_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			m_oCsDtl = null;
			m_oEchDtl = null;
			m_oPltDtl = null;
		}

		/// <summary>
		/// Deletes the selected each rows of the current page in stages. It rechecks the order
		/// status and refuses on a closed order, then splits the selection into blank rows to drop
		/// and saved rows that may be deleted, and requires every unselected row to validate. After
		/// the user confirms, it deletes locally, sends the changes and Id list to the data
		/// controller, and reloads. Nothing is removed before both prompts are passed, and the
		/// finally block clears m_bQtyNotEqlsPackSize on every exit.
		/// </summary>
		public void DeleteEach()
		{
			bool bRecordFromBackend=false;
			bool bBlankRows=false;
			try
			{
				if(dgEach.CurrentRowIndex >= 0)
					dgEach.CurrentRowIndex = dgEach.CurrentRowIndex;	
				// The status is fetched again instead of read from OrderStatus. On Closed or
				// ClosedNotSynced, the grid turns read-only and every pending edit on the page is
				// rejected.
				int iOrderStsRet = m_oEchDtl.RefreshOrderStatus(m_oEchDtl.OrderId);				
				if(iOrderStsRet==OrdStatus.ClosedNotSynced || iOrderStsRet==OrdStatus.Closed)
				{
					MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					dgEach.ReadOnly = true;
					m_oEchDtl.GetDataSet().RejectChanges();
					return;
				}
				System.Collections.ArrayList dlId=new System.Collections.ArrayList();
				System.Collections.ArrayList blkId=new System.Collections.ArrayList();
				DataView  dvEach =(DataView)dgEach.DataSource;
				// Table row i is paired with grid row i through IsSelected, which relies on the
				// view showing rows in table order.
				for (int i=0;i<dvEach.Table.Rows.Count;i++)
				{				
					if (dgEach.IsSelected(i))
					{
						// A selected row with an Id is queued only when FromBackend is false and
						// Status is NEW. Otherwise bRecordFromBackend is set, so a notice follows
						// later. A row whose FromBackend is null is neither queued nor flagged. A
						// selected row with a null Id counts as blank, and its index is kept.
						if(!dvEach.Table.Rows[i].IsNull("Id"))
						{
							if(dvEach.Table.Rows[i]["FromBackend"] != System.DBNull.Value)
							{
								if(!Convert.ToBoolean(dvEach.Table.Rows[i]["FromBackend"]) && Convert.ToInt32(dvEach.Table.Rows[i]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW)
								{	
									dlId.Add(dvEach.Table.Rows[i]["Id"]);
								}
								else
								{
									bRecordFromBackend = true;
								}
							}
						}
						else
						{
							blkId.Add(i);
							bBlankRows=true;
						}
					}
					else
					{
						// Every unselected row must validate; the first failure returns at once,
						// before any prompt or deletion.
						if(m_oEchDtl.Validate(dvEach.Table.Rows[i]))
						{
							continue;
						}
						else
							return;
					}				
				}
				// Yes continues; No and Cancel both return with the page untouched.
				if(blkId.Count > 0 || dlId.Count > 0)
				{
					DialogResult oDlgRst;
					oDlgRst = MessageBox.Show(I18N.getString("lblDeleteEach"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if(oDlgRst != DialogResult.Yes)
						return;
				}
				// A second, Yes/No prompt appears when m_bQtyNotEqlsPackSize is set; No stops
				// here, still before any row is deleted.
				if(m_oEchDtl.m_bQtyNotEqlsPackSize)
				{
					DialogResult oDlgRst;
					oDlgRst = MessageBox.Show(I18N.getString("lblQtyNotEqualsPackSize") + I18N.getString("lblContinueAnyway"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if(oDlgRst == DialogResult.No)
						return;
				}
				// DisplayEachGrid leaves AllowDelete false; it is opened here so the view deletion
				// below is permitted.
				dvEach.AllowDelete = true;
								
				// Each earlier deletion is subtracted from the stored index. Example: with blank
				// rows at 2 and 5, Rows[2] goes first, and the second is then looked up at 5 - 1 =
				// 4, which relies on the table having shifted down by one.
				int iNumBlankRowsDeleted=0;
				IEnumerator enBlk = blkId.GetEnumerator();
				if(blkId.Count>0)
				{
					while(enBlk.MoveNext())
					{
						Int32 intBlkRec = Convert.ToInt32(enBlk.Current);				
						intBlkRec = intBlkRec - iNumBlankRowsDeleted;
						dvEach.Table.Rows[intBlkRec].Delete();
						iNumBlankRowsDeleted++;
					}
				}
				IEnumerator en = dlId.GetEnumerator();
				if(dlId.Count>0)
				{
					while(en.MoveNext())
					{
						Int64 lRec = Convert.ToInt64(en.Current);
				
						//Delete row based on id;
						DataRow[] cusRecs;
						// Sorting the view on Id lets Find locate a row by its key, and the view
						// row at that index is deleted. Sort is cleared once all queued Ids are
						// done.
						cusRecs = dvEach.Table.Select("Id = "+lRec.ToString());											
						dvEach.Sort = "Id";
						int i = dvEach.Find(lRec);
						dvEach.Delete(dvEach.Find(lRec));
					}
					dvEach.Sort = null;
				}
				// The data controller is called only if the dataset really has changes. The strsql
				// fragments, the change set and the Id array all go to DeleteChildRowsAndUpdate.
				if(bBlankRows || dlId.Count>0)
				{
					string[] strsql={"Delete From ContainerDetail where (ContainerDetail.ParentId=",
										"Select * from ContainerDetail where 0=1"};
					bBlankRows=false;
					if(m_oEchDtl.GetDataSet().HasChanges())
					{
						long[] loDel=new Int64[dlId.Count];
						for (int i=0;i<dlId.Count;i++)
							loDel[i]=Convert.ToInt64(dlId[i]);
						m_oEchDtl.DataController.DeleteChildRowsAndUpdate(m_oEchDtl.GetDataSet().GetChanges(),loDel, strsql);
						// After the call, Action is set, the local changes are accepted and
						// IsLastPage is cleared. The next page is then fetched and bound, and the
						// buttons are set as for Next.
						m_oEchDtl.Action="Delete";
						m_oEchDtl.GetDataSet().AcceptChanges();
						m_oEchDtl.IsLastPage = false;	
						if(bRecordFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						m_oEchDtl.GetNextPage();
						DisplayEachGrid();
						DisableEnableBtns("Each", "Next");		
					}
					else
					{
						// With no dataset changes, only the backend notice, if any, is shown.
						if(bRecordFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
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
				m_oEchDtl.m_bQtyNotEqlsPackSize = false;
			}
		}

		/// <summary>
		/// Same stages as DeleteEach, for the case grid. After the data controller call there is
		/// one extra step: UpdateQuantity on the case detail's ParentId with iQty, which stays 0
		/// throughout.
		/// </summary>
		public void DeleteCase()
		{
			int iQty = 0;
			bool bRecordFromBackend=false;
			bool bBlankRows=false;
			try
			{
				if(dgCase.CurrentRowIndex >= 0)
					dgCase.CurrentRowIndex = dgCase.CurrentRowIndex;	
				int iOrderStsRet = m_oCsDtl.RefreshOrderStatus(m_oCsDtl.OrderId);				
				if(iOrderStsRet==OrdStatus.ClosedNotSynced || iOrderStsRet==OrdStatus.Closed)
				{
					MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					dgCase.ReadOnly = true;
					m_oCsDtl.GetDataSet().RejectChanges();
					return;
				}
				System.Collections.ArrayList dlId=new System.Collections.ArrayList();
				System.Collections.ArrayList blkId=new System.Collections.ArrayList();
				DataView  dvCase =(DataView)dgCase.DataSource;
				for (int i=0;i<dvCase.Table.Rows.Count;i++)
				{				
					if (dgCase.IsSelected(i))
					{
						if(!dvCase.Table.Rows[i].IsNull("Id"))
						{
							if(dvCase.Table.Rows[i]["FromBackend"] != System.DBNull.Value)
							{
								if(!Convert.ToBoolean(dvCase.Table.Rows[i]["FromBackend"]) && Convert.ToInt32(dvCase.Table.Rows[i]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW)
								{	
									dlId.Add(dvCase.Table.Rows[i]["Id"]);
								}
								else
									bRecordFromBackend = true;
							}
						}
						else
						{
							blkId.Add(i);
							bBlankRows=true;
						}
					}
					else
					{
						if(m_oCsDtl.Validate(dvCase.Table.Rows[i]))
						{
							continue;
						}
						else
							return;
					}				
				}
				// As in DeleteEach, the user confirms before any row is touched, so Cancel and No
				// both leave the page as it was.
				if(blkId.Count>0 || dlId.Count>0)
				{
					DialogResult oDlgRst;
					oDlgRst = MessageBox.Show(I18N.getString("lblDeleteCase"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if(oDlgRst != DialogResult.Yes)
						return;
				}
				if(m_oCsDtl.m_bQtyNotEqlsPackSize)
				{
					DialogResult oDlgRst;
					oDlgRst = MessageBox.Show(I18N.getString("lblQtyNotEqualsPackSize") + I18N.getString("lblContinueAnyway"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if(oDlgRst == DialogResult.No)
						return;
				}
				dvCase.AllowDelete = true;
								
				int iNumBlankRowsDeleted=0;
				IEnumerator enBlk = blkId.GetEnumerator();
				if(blkId.Count>0)
				{
					while(enBlk.MoveNext())
					{
						Int32 intBlkRec = Convert.ToInt32(enBlk.Current);				
						intBlkRec = intBlkRec - iNumBlankRowsDeleted;
						dvCase.Table.Rows[intBlkRec].Delete();
						iNumBlankRowsDeleted++;
					}
				}
				
				IEnumerator en = dlId.GetEnumerator();
				if(dlId.Count>0)
				{
					while(en.MoveNext())
					{
						Int64 lRec = Convert.ToInt64(en.Current);
				
						//Delete row based on id;
						DataRow[] cusRecs;
						cusRecs = dvCase.Table.Select("Id = "+lRec.ToString());											
						dvCase.Sort = "Id";
						int i = dvCase.Find(lRec);
						dvCase.Delete(dvCase.Find(lRec));
					}
					dvCase.Sort = null;
				}
				//Only if there is any change start the delete
				if(bBlankRows || dlId.Count>0)
				{
					
					string[] strsql={"Delete From ContainerDetail where (ContainerDetail.ParentId=",
										"Select * from ContainerDetail where 0=1"};
					bBlankRows = false;
					if(m_oCsDtl.GetDataSet().HasChanges())
					{
						long[] loDel=new Int64[dlId.Count];
						for (int i=0;i<dlId.Count;i++)
							loDel[i]=Convert.ToInt64(dlId[i]);
						m_oCsDtl.DataController.DeleteChildRowsAndUpdate(m_oCsDtl.GetDataSet().GetChanges(), loDel, strsql);						
						m_oCsDtl.Action="Delete";
						m_oCsDtl.UpdateQuantity(m_oCsDtl.ParentId, iQty, "CaseDetail");
						m_oCsDtl.IsLastPage = false;	
						m_oCsDtl.GetDataSet().AcceptChanges();
						if(bRecordFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						m_oCsDtl.GetNextPage();
						DisplayCaseGrid();
						DisableEnableBtns("Case", "Next");		
					}
					else
					{
						if(bRecordFromBackend)
							MessageBox.Show(I18N.getString("lblBackendRecs"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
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
				m_oCsDtl.m_bQtyNotEqlsPackSize = false;
			}

		}

		/// <summary>
		/// Saves the case page if the view controller validates it, then jumps to the last page so
		/// the new-row line is reachable. It rebinds and sets the buttons as for Last, then puts
		/// the cursor at row DataSetCount+1, column 3, Quantity. With no case detail it does
		/// nothing; a failed validation returns without moving.
		/// </summary>
		public void NewCase()
		{
			//check validations
			try
			{
				if(m_oCsDtl != null)
				{
					if(m_oCsDtl.ViewController.ValidateData("CaseDetail"))
						m_oCsDtl.Save();
					else
						return; 
					// IsLastPage is cleared before GetlastPage, matching the step used before
					// GetNextPage after saves and deletes.
					m_oCsDtl.IsLastPage = false;
					m_oCsDtl.GetlastPage();
					DisplayCaseGrid();
					DisableEnableBtns("Case", "Last");
					dgCase.CurrentCell = new DataGridCell(m_oCsDtl.DataSetCount+1, 3);
				}
			}
			catch
			{
				throw;
			}
		}
	
		/// <summary>
		/// Same as NewCase for the each grid; column 3 is Quantity there as well.
		/// </summary>
		public void NewEach()
		{
			try
			{
				if(m_oEchDtl != null)
				{
					if(m_oEchDtl.ViewController.ValidateData("EachDetail"))
						m_oEchDtl.Save();
					else
						return; 
					m_oEchDtl.IsLastPage = false;
					m_oEchDtl.GetlastPage();
					DisplayEachGrid();
					DisableEnableBtns("Each", "Last");
					dgEach.CurrentCell = new DataGridCell(m_oEchDtl.DataSetCount+1, 3);

				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Fires on every cell move but acts only on the last page, when the current row index
		/// exceeds both DataSetCount and m_iPageSize-1. Example: with a page size of 10 and
		/// DataSetCount below 10, moving to row 10 triggers it. The page is then saved and reloaded
		/// as the last page, and the bound table is cleared with DataSetCount set to -1.
		/// </summary>
		private void dgCase_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try
			{	
				//Open a new row
				if(m_oCsDtl.IsLastPage && (dgCase.CurrentRowIndex >m_oCsDtl.DataSetCount && dgCase.CurrentRowIndex > (m_oCsDtl.m_iPageSize-1)))
				{
					DataView dvCase = (DataView) dgCase.DataSource;
					if(dvCase.Table.Rows.Count > m_oCsDtl.m_iPageSize)
					{
						// The handler is detached while the extra last row is deleted, because
						// that deletion can move the current cell and re-enter this method.
						// Removing through a new delegate works because delegates to the same
						// method and target compare equal.
						this.dgCase.CurrentCellChanged -= new System.EventHandler(this.dgCase_CurrentCellChanged);
						dvCase.Table.Rows[dvCase.Table.Rows.Count-1].Delete();
						this.dgCase.CurrentCellChanged += new System.EventHandler(this.dgCase_CurrentCellChanged);
					}		
					if(m_oCsDtl.ViewController.ValidateData("CaseDetail"))
						m_oCsDtl.Save();
					else
						return; 
					m_oCsDtl.Save();
					m_oCsDtl.IsLastPage = false;	
					m_oCsDtl.GetlastPage();
					DisableEnableBtns("Case", "Last");
					((DataView)dgCase.DataSource).Table.Clear();	
					m_oCsDtl.DataSetCount = -1;	
					dgCase_Resize(null, null);
				}
			}	
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}

		}
		
		/// <summary>
		/// Same last-page, new-row handling as dgCase_CurrentCellChanged, applied to the eaches
		/// grid.
		/// </summary>
		private void dgEach_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try
			{
				//Open a new row
				if(m_oEchDtl.IsLastPage && (dgEach.CurrentRowIndex > m_oEchDtl.DataSetCount && dgEach.CurrentRowIndex > (m_oEchDtl.m_iPageSize-1)))
				{
					DataView dvEach = (DataView) dgEach.DataSource;
					if(dvEach.Table.Rows.Count > m_oEchDtl.m_iPageSize)
					{
						this.dgEach.CurrentCellChanged -= new System.EventHandler(this.dgEach_CurrentCellChanged);
						dvEach.Table.Rows[dvEach.Table.Rows.Count-1].Delete();
						this.dgEach.CurrentCellChanged += new System.EventHandler(this.dgEach_CurrentCellChanged);
					}		
					if(m_oEchDtl.ViewController.ValidateData("EachDetail"))
						m_oEchDtl.Save();
					else
						return; 
					m_oEchDtl.Save();
					m_oEchDtl.IsLastPage = false;	
					m_oEchDtl.GetlastPage();
					DisableEnableBtns("Each", "Last");
					((DataView)dgEach.DataSource).Table.Clear();	
					m_oEchDtl.DataSetCount = -1;	
					dgEach_Resize(null, null);
				}
			}	
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}
		/// <summary>
		/// Maps a level name, compared in lower case, to its four buttons in First, Prev, Next,
		/// Last order and to its detail object, then hands them on. The page action, by contrast,
		/// must match exactly.
		/// </summary>
		public void DisableEnableBtns(string i_sLevelName, string i_sPageAction)
		{

			try
			{//Case sensitive so change to lowercase before switch
				Button[] oBtn = new Button[4];
				BaseType oObj = null;
				switch(i_sLevelName.ToLower())
				{
					case "case":
						oBtn[0] = btnCaseFirst;
						oBtn[1] = btnCasePrev;
						oBtn[2] = btnCaseNext;
						oBtn[3] = btnCaseLast;
						oObj = m_oCsDtl;
						break;
					case "each":
						oBtn[0] = btnEachFirst;
						oBtn[1] = btnEachPrev;
						oBtn[2] = btnEachNext;
						oBtn[3] = btnEachLast;
						oObj = m_oEchDtl;
						break;
				}
				DisableEnableButtons(oBtn, i_sPageAction, oObj);
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// Sets the enabled states from the page action. First disables First and Prev; Last
		/// enables those two and disables Next and Last; Prev only enables Next and Last; Next
		/// enables First and Prev. For First and Next, the Next and Last buttons are enabled only
		/// when the page holds at least m_iPageSize rows. Example: with a page size of 10, a page
		/// of 7 rows disables them and exactly 10 enables them. Any other action string changes
		/// nothing.
		/// </summary>
		public void DisableEnableButtons(Button[] i_oButton, string i_sPageAction, BaseType i_oObject)
		{
			try
			{
				switch(i_sPageAction)
				{
					case "First":
						i_oButton[0].Enabled = false;
						i_oButton[1].Enabled = false;
						//If we have less records than the page size then disable
						//The next and last buttons
						if(i_oObject.GetDataSet().Tables[0].Rows.Count<i_oObject.m_iPageSize)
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
					case "Prev":
						i_oButton[2].Enabled = true;
						i_oButton[3].Enabled = true;
						break;
					case "Next":
						i_oButton[1].Enabled = true;
						i_oButton[0].Enabled = true;
						//If we have less records than the page size then disable
						//The next and last buttons
						if(i_oObject.GetDataSet().Tables[0].Rows.Count<i_oObject.m_iPageSize)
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
					case "Last":
						i_oButton[0].Enabled = true;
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
		/// Reports, through the two ref parameters, which grid holds the focus and the detail
		/// object behind it. The header grid maps to the pallet detail if one exists, else to the
		/// case detail; with no grid focused, both come back null.
		/// </summary>
		public void GetActiveGrid(ref DataGrid i_oActiveGrid, ref BaseType oType)
		{
			try
			{
				if(dgHdr.ContainsFocus)
				{
					i_oActiveGrid = dgHdr;
					if(m_oPltDtl!=null)
					{
						oType =	m_oPltDtl;
					}
					else
					{
						oType =	m_oCsDtl;
					}
				}
				else if(dgCase.ContainsFocus)
				{
					i_oActiveGrid = dgCase;	
					oType =	m_oCsDtl;				
				}
				else if(dgEach.ContainsFocus)
				{
					i_oActiveGrid = dgEach;
					oType =	m_oEchDtl;
				}
				else
				{
					i_oActiveGrid = null;
					oType =	null;
				}
			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// Collects the table indexes of the selected rows on the current page. A selected row with
		/// a null Id is added only when i_bRaiseMessage is false; otherwise a message is shown and
		/// the row is skipped. With i_bMultipleAllowed false, a second selection shows a message
		/// and returns an empty list. Example: rows 1 and 3 selected with multiples off give that
		/// empty list. When nothing was collected, the result is null.
		/// </summary>
		public ArrayList GetSlctdRows(bool i_bMultipleAllowed, bool i_bRaiseMessage, DataGrid i_oDG, BaseType i_oBT)
		{
			try
			{
				ArrayList alRowIdx=new ArrayList();
				int icnt = 0;
				//Added for slight variation b/w currentrowindex and databased row count
				if(i_oDG.CurrentRowIndex != i_oBT.GetDataSet().Tables[0].Rows.Count)
					i_oDG.CurrentRowIndex = i_oDG.CurrentRowIndex;	
				for (int i=0;i<i_oBT.GetDataSet().Tables[0].Rows.Count;i++)
				{				
					if (i_oDG.IsSelected(i))
					{
						if(icnt==0 || i_bMultipleAllowed)
						{
							icnt++;
							if(!i_oBT.GetDataSet().Tables[0].Rows[i].IsNull("Id"))
							{
								alRowIdx.Add(i);
							}
							else
							{
								if(i_bRaiseMessage)
									MessageBox.Show(I18N.getString("lblUnsvdRecSlctd"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
								else
									alRowIdx.Add(i);
							}
						}
						else
						{
							MessageBox.Show(I18N.getString("lblSlctOneRec"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return new ArrayList();														
						}
					}
				}
				if(alRowIdx.Count>0)
					return alRowIdx;
				else
					return null;
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// On entry the style's selection colour is restored from the grid's own
		/// SelectionBackColor, and on leave it turns DarkGray, so only the focused grid shows its
		/// normal selection. Entering the case or header grid calls PalletButtons(true); entering
		/// the each grid calls PalletButtons(false).
		/// </summary>
		private void dgCase_Enter(object sender, System.EventArgs e)
		{
			dgCase.TableStyles[0].SelectionBackColor = dgCase.SelectionBackColor;
			ViewController.PalletButtons(true);
		}

		private void dgCase_Leave(object sender, System.EventArgs e)
		{
			dgCase.TableStyles[0].SelectionBackColor = System.Drawing.Color.DarkGray;
		}
		
		private void dgEach_Enter(object sender, System.EventArgs e)
		{
			dgEach.TableStyles[0].SelectionBackColor = dgEach.SelectionBackColor;
			ViewController.PalletButtons(false);
		}

		private void dgEach_Leave(object sender, System.EventArgs e)
		{
			dgEach.TableStyles[0].SelectionBackColor = System.Drawing.Color.DarkGray;
		}

		private void dgHdr_Leave(object sender, System.EventArgs e)
		{
			dgHdr.TableStyles[0].SelectionBackColor = System.Drawing.Color.DarkGray;
		}

		private void dgHdr_Enter(object sender, System.EventArgs e)
		{
			dgHdr.TableStyles[0].SelectionBackColor = dgHdr.SelectionBackColor;
			ViewController.PalletButtons(true);		
		}

		/// <summary>
		/// Lets through digits, backspace and '.', and suppresses every other character by marking
		/// it handled; a second '.' is not blocked here.
		/// </summary>
		private void FloatTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!IsNaturalNumber(e.KeyChar.ToString()) && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
				e.Handled = true;
		}

		/// <summary>
		/// Marks the key as handled unless it is Back, an arrow, Delete, or a key whose Keys name
		/// passes the view controller's IsNaturalNumber check.
		/// </summary>
		private void TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData != Keys.Back && e.KeyData != Keys.Up && e.KeyData != Keys.Down && e.KeyData != Keys.Right && e.KeyData != Keys.Left && e.KeyData != Keys.Delete && !ViewController.IsNaturalNumber(e.KeyData.ToString()))
			{
				e.Handled = true;
			}		
		}

		/// <summary>
		/// Refetches pages with the same steps each time: Action set to delete, IsLastPage cleared,
		/// GetNextPage, rebind. The header is refreshed only when i_bHdr is true, through the
		/// pallet detail if present and otherwise the case detail. The case and each grids are
		/// refreshed whenever their detail objects exist.
		/// </summary>
		public void RefreshCurrentView(bool i_bHdr)
		{
			try
			{
				if(i_bHdr)
				{
					if(m_oPltDtl!=null)
					{
						m_oPltDtl.Action="delete";
						m_oPltDtl.IsLastPage = false;	
						m_oPltDtl.GetNextPage();
						DisplayPalletGrid();
					}
					else
					{
						m_oCsDtl.Action="delete";
						m_oCsDtl.IsLastPage = false;	
						m_oCsDtl.GetNextPage();
						DisplayCaseGrid();
					}

				}				
				if(m_oCsDtl != null)
				{
					m_oCsDtl.Action="delete";
					m_oCsDtl.IsLastPage = false;	
					m_oCsDtl.GetNextPage();
					DisplayCaseGrid();
				}
				if(m_oEchDtl != null)
				{
					m_oEchDtl.Action="delete";
					m_oEchDtl.IsLastPage = false;	
					m_oEchDtl.GetNextPage();
					DisplayEachGrid();
				}
			}
			catch
			{
				throw;
			}
		}
		
		public bool CheckDetailsForChanges(bool i_bHdr)
		{
			//Removes focus from grid and sets it to the toolbar to 
			//commit any changes. This was occuring when a user typed in data for a grid and 
			//clicked the new or delete btn 
			ViewController.RemoveFocusFromGrid(null,"ToolBar");
			// Checks the levels in order and returns at the first one with pending changes: pallet
			// (only when i_bHdr is true and a pallet detail exists), then case, then each. The
			// case and each detail objects are read without a null check, so both must exist.
			if(i_bHdr && m_oPltDtl!=null)//If Header is Pallet and is not null
			{
				if(m_oPltDtl.GetDataSet() != null && m_oPltDtl.GetDataSet().HasChanges())
					return true;
			}
			if(m_oCsDtl.GetDataSet() != null && m_oCsDtl.GetDataSet().HasChanges())
				return true;
			if(m_oEchDtl.GetDataSet() != null && m_oEchDtl.GetDataSet().HasChanges())
				return true;
			return false;
		}

		/// <summary>
		/// Clicking the header enables the view controller's validate button only when the header
		/// shows a pallet.
		/// </summary>
		private void dgHdr_Click(object sender, System.EventArgs e)
		{
			if(m_oPltDtl != null)
				ViewController.EnblDisblValdtBtn(true);
			else
				ViewController.EnblDisblValdtBtn(false);
		}

		/// <summary>
		/// Validates and saves each existing level in the order pallet, case, each. It returns
		/// false at the first failed validation or on any error, and levels saved before that point
		/// stay saved. Errors are shown and logged here rather than rethrown.
		/// </summary>
		public bool SaveDetails(bool i_bHdr)
		{
			try
			{
				ViewController.RemoveFocusFromGrid(null,"ToolBar");
				if(m_oPltDtl != null)
				{
					if(m_oPltDtl.ViewController.ValidateData("PalletDetail"))
						m_oPltDtl.Save();
					else
						return false;
				}
				if(m_oCsDtl != null)
				{
					if(m_oCsDtl.ViewController.ValidateData("CaseDetail"))
						m_oCsDtl.Save();
					else
						return false;
				}
				if(m_oEchDtl != null)
				{
					if(m_oEchDtl.ViewController.ValidateData("EachDetail"))
						m_oEchDtl.Save();
					else
						return false;
				}
				return true;
			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
				return false;
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
				return false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
				return false;
			}
		}

		/// <summary>
		/// Decides, from the last mouse-down point, which zoom items the shared menu shows. A point
		/// outside a data cell hides both items. Otherwise both stay disabled when the page is
		/// empty, when shown at order level, on the new-row line, or when the row's Status is set
		/// and not NEW. In the case grid, column 4 (ParentId) enables only the Pallet item; in the
		/// each grid, column 4 enables both. The finally block then hides the Case item on every
		/// path.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			try
			{
				if(dgCase.ContainsFocus)
				{					
					DataGrid.HitTestInfo oHti;
					oHti = dgCase.HitTest(m_oClickPt);
					if(oHti.Row==-1 || oHti.Type!=DataGrid.HitTestType.Cell)
					{
						contextMenu1.MenuItems[0].Visible=false;
						contextMenu1.MenuItems[1].Visible=false;
						return;
					}
					else
					{
						contextMenu1.MenuItems[0].Visible=true;	
						contextMenu1.MenuItems[1].Visible=true;
					}
					//Added check to see if the textbox needs to be repositioned.
					//This was happening when the user clicked on the Save or Delete btns
					//Before leaving the grid.
					ViewController.RemoveFocusFromGrid(null,"ToolBar");
					//If the number of rows are 0 then do not show the context menu
					if(m_oCsDtl.GetDataSet().Tables[0].Rows.Count==0 || ShowAtOrderLevel)
					{
						contextMenu1.MenuItems[0].Enabled=false;	
						contextMenu1.MenuItems[1].Enabled=false;							
						return;
					}	
					// Focus and the current cell move to the clicked cell, so mnuPalletZoom_Click,
					// which reads CurrentCell, acts on that row.
					dgCase.Focus();
					dgCase.CurrentCell=new DataGridCell(oHti.Row,oHti.Column);
					// A row index equal to the row count is the new-row line below the data, which
					// has nothing to zoom.
					if(oHti.Row == m_oCsDtl.GetDataSet().Tables[0].Rows.Count)
					{
						contextMenu1.MenuItems[0].Enabled=false;	
						contextMenu1.MenuItems[1].Enabled=false;							
						return;
					}
					//If status of the current row is greater than In process then 
					//disable Zooming
					if(m_oCsDtl.GetDataSet().Tables[0].Rows[oHti.Row]["Status"] != System.DBNull.Value)
					{
						if(Convert.ToInt32(m_oCsDtl.GetDataSet().Tables[0].Rows[oHti.Row]["Status"]) != (int)global::DorraTix.Container.ContainerStatus.NEW)
						{	
							contextMenu1.MenuItems[0].Enabled=false;							
							contextMenu1.MenuItems[1].Enabled=false;							
							return;
						}
					}
					if (oHti.Type == DataGrid.HitTestType.Cell)
					{
						switch (oHti.Column)
						{
							case 4:
								contextMenu1.MenuItems[1].Enabled=false;		
								contextMenu1.MenuItems[0].Enabled=true;	
								break;
							default:
								contextMenu1.MenuItems[0].Enabled=false;	
								contextMenu1.MenuItems[1].Enabled=false;	
								break;
						}
					}
				}
				else if(dgEach.ContainsFocus)
				{
					DataGrid.HitTestInfo oHti;
					oHti = dgEach.HitTest(m_oClickPt);
					if(oHti.Row==-1 || oHti.Type!=DataGrid.HitTestType.Cell)
					{
						contextMenu1.MenuItems[0].Visible=false;
						contextMenu1.MenuItems[1].Visible=false;
						return;
					}
					else
					{
						contextMenu1.MenuItems[0].Visible=true;	
						contextMenu1.MenuItems[1].Visible=true;
					}
					ViewController.RemoveFocusFromGrid(null,"ToolBar");
					if(m_oEchDtl.GetDataSet().Tables[0].Rows.Count==0 || ShowAtOrderLevel)
					{
						contextMenu1.MenuItems[0].Enabled=false;	
						contextMenu1.MenuItems[1].Enabled=false;							
						return;
					}		
					dgEach.Focus();
					dgEach.CurrentCell=new DataGridCell(oHti.Row,oHti.Column);
					if(oHti.Row == m_oEchDtl.GetDataSet().Tables[0].Rows.Count)
					{
						contextMenu1.MenuItems[0].Enabled=false;	
						contextMenu1.MenuItems[1].Enabled=false;							
						return;
					}
					//If status of the current row is greater than In process then 
					//disable Zooming
					if(m_oEchDtl.GetDataSet().Tables[0].Rows[oHti.Row]["Status"] != System.DBNull.Value)
					{
						if(Convert.ToInt32(m_oEchDtl.GetDataSet().Tables[0].Rows[oHti.Row]["Status"]) != (int)global::DorraTix.Container.ContainerStatus.NEW)
						{	
							contextMenu1.MenuItems[0].Enabled=false;							
							contextMenu1.MenuItems[1].Enabled=false;							
							return;
						}
					}
					if (oHti.Type == DataGrid.HitTestType.Cell)
					{
						switch (oHti.Column)
						{
							case 4:
								contextMenu1.MenuItems[1].Enabled=true;		
								contextMenu1.MenuItems[0].Enabled=true;	
								break;
							default:
								contextMenu1.MenuItems[0].Enabled=false;							
								contextMenu1.MenuItems[1].Enabled=false;							
								break;
						}
					}
				}

			}
			catch(Exception exp)
			{
				// Errors here show the full exception text and are not logged, unlike the other
				// handlers.
				MessageBox.Show(exp.ToString());
			}
			finally
			{
				contextMenu1.MenuItems[1].Visible=false;
			}
		}

		/// <summary>
		/// Lets the user pick a pallet for the current case or each row. It acts only in column 4,
		/// not in a grid that is read-only at order level, and only on an existing row whose Status
		/// is null or NEW. A PalletDetail for the same order, with a status filter added, is shown
		/// in a modal Zoom. If its ParentId comes back other than -1, that id is written into the
		/// row's ParentId, and the page is validated, saved and refetched.
		/// </summary>
		private void mnuPalletZoom_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(dgCase.ContainsFocus)
				{								
					if(dgCase.CurrentCell.ColumnNumber != 4 || (dgCase.ReadOnly && ShowAtOrderLevel))
						return;
					ViewController.RemoveFocusFromGrid(null,"ToolBar");
					if(m_oCsDtl.GetDataSet().Tables[0].Rows.Count==0)
						return;
					if(m_oCsDtl.GetDataSet().Tables[0].Rows.Count==0 || (dgCase.ReadOnly && ShowAtOrderLevel))
						return;
					if(dgCase.CurrentCell.RowNumber <= m_oCsDtl.GetDataSet().Tables[0].Rows.Count-1)
					{
						if(m_oCsDtl.GetDataSet().Tables[0].Rows[dgCase.CurrentCell.RowNumber]["Status"] == System.DBNull.Value ||
							Convert.ToInt32(m_oCsDtl.GetDataSet().Tables[0].Rows[dgCase.CurrentCell.RowNumber]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW)
						{
							PalletDetail oPalletDetail = new PalletDetail();

							oPalletDetail.DataController = DataController;
							Zoom oZoom = new Zoom();
							// The two filter strings form a pair: PrePendFilter opens an <l>
							// element with an and operator, and AppendFilter adds a Status ne
							// condition and then closes that element.
							oPalletDetail.AppendFilter = "<c><n>ContainerDetailTO.Status</n><op>ne</op><v>"+20+"</v></c></l>";
							oPalletDetail.PrePendFilter = "<l><op>and</op>";
							oPalletDetail.ShowAtOrderLevel=true;//Shows all the pallets that allows pallets that do not have cases
							oPalletDetail.OrderId = m_oCsDtl.OrderId;

							oZoom.SetLabel(I18N.getString("lblId1")+" "+I18N.getString("lblColon"),I18N.getString("lblPallet")+I18N.getString("lblS"));
							oZoom.ZoomObject = oPalletDetail;
							oZoom.ShowDialog();
							// A ParentId of -1 means nothing was picked, and the row is left
							// unchanged.
							if(oPalletDetail.ParentId != -1)
							{
								m_oCsDtl.GetDataSet().Tables[0].Rows[dgCase.CurrentCell.RowNumber]["ParentId"] = oPalletDetail.ParentId;
								if(m_oCsDtl.Validate())
								{
									m_oCsDtl.Save();
									m_oCsDtl.IsLastPage = false;	
									m_oCsDtl.Action="delete";
									m_oCsDtl.GetNextPage();
									DisplayCaseGrid();
								}
							}
						}
					}
				}
				else if(dgEach.ContainsFocus)
				{
					if(dgEach.CurrentCell.ColumnNumber != 4 || (dgEach.ReadOnly && ShowAtOrderLevel))
						return;
					ViewController.RemoveFocusFromGrid(null,"ToolBar");
					if(m_oEchDtl.GetDataSet().Tables[0].Rows.Count==0)
						return;
					if(dgEach.CurrentCell.RowNumber <= m_oEchDtl.GetDataSet().Tables[0].Rows.Count-1)
					{
						if(m_oEchDtl.GetDataSet().Tables[0].Rows[dgEach.CurrentCell.RowNumber]["Status"] == System.DBNull.Value ||
							Convert.ToInt32(m_oEchDtl.GetDataSet().Tables[0].Rows[dgEach.CurrentCell.RowNumber]["Status"]) == (int)global::DorraTix.Container.ContainerStatus.NEW)
						{
							PalletDetail oPalletDetail = new PalletDetail();
							oPalletDetail.DataController = DataController;
							oPalletDetail.ShowAtOrderLevel=true;
							oPalletDetail.AppendFilter = "<c><n>ContainerDetailTO.Status</n><op>ne</op><v>"+20+"</v></c></l>";
							oPalletDetail.PrePendFilter = "<l><op>and</op>";
							oPalletDetail.OrderId = m_oEchDtl.OrderId;
							Zoom oZoom = new Zoom();
							oZoom.ZoomObject = oPalletDetail;						
							oZoom.SetLabel(I18N.getString("lblId1")+" "+I18N.getString("lblColon"),I18N.getString("lblPallet")+I18N.getString("lblS"));
							oZoom.ShowDialog();
							if(oPalletDetail.ParentId != -1)
							{
								m_oEchDtl.GetDataSet().Tables[0].Rows[dgEach.CurrentCell.RowNumber]["ParentId"] = oPalletDetail.ParentId;
								if(m_oEchDtl.Validate())
								{
									m_oEchDtl.Save();
									m_oEchDtl.IsLastPage = false;	
									m_oEchDtl.Action="delete";
									m_oEchDtl.GetNextPage();
									DisplayEachGrid();
								}
							}
						}
					}
				}

			}
			catch(SoapException SWE)
			{
				MessageBox.Show(SWE.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(SWE);
			}
			catch(WebException WE)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url +" "+I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(WE);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				ErrorLogger.LogException(ex);
			}
		}

		private void mnuCaseZoom_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Records the click point for RowHeaderClicked and contextMenu1_Popup; dgEach_MouseDown
		/// writes the same field.
		/// </summary>
		private void dgCase_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_oClickPt = new System.Drawing.Point(e.X, e.Y);
		}

		private void dgEach_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_oClickPt = new System.Drawing.Point(e.X, e.Y);
		}
		
		/// <summary>
		/// Lets through digits and backspace only, without the '.' that FloatTextBox_KeyPress
		/// accepts.
		/// </summary>
		private void NumericTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!IsNaturalNumber(e.KeyChar.ToString()) && e.KeyChar !=(char) Keys.Back)
				e.Handled = true;
		}	
			
		/// <summary>
		/// Returns true when the string holds no character outside 0-9, found by searching for any
		/// non-digit. An empty string therefore gives true; '5' gives true, while '.' and '-1' give
		/// false. Any exception yields false.
		/// </summary>
		public bool IsNaturalNumber (string i_sNumber)
		{
			Regex oRegex=null;
			try
			{
				oRegex = new Regex("[^0-9]"); 
				return !oRegex.IsMatch(i_sNumber);
			}
			catch
			{
				return false;
			}
			finally
			{
				oRegex = null;
			}
		}


		/// <summary>
		/// Remembers whether Control was down on the latest key-down in a ParentId text box.
		/// ZoomTextBox_KeyPress then suppresses every typed character unless it was, so plain
		/// typing never enters ParentId but Ctrl combinations still reach the box.
		/// </summary>
		private void ZoomTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.Control)
				m_bCtrlKeyPressed = true;
			else
				m_bCtrlKeyPressed = false;
		}

		private void ZoomTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(!m_bCtrlKeyPressed)
				e.Handled = true;
		}

		/// <summary>
		/// Suppresses every character, so these text boxes keep their bound contents.
		/// </summary>
		private void DisabledTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Looks through the control's direct children for one whose exact type is VScrollBar and
		/// returns its Visible flag. A derived scroll-bar type would not match, and with none found
		/// the result is false.
		/// </summary>
		private bool IsScrollBarVisible(Control aControl)
		{
			foreach (Control c in aControl.Controls)
			{
				if (c.GetType().Equals(typeof(VScrollBar)))
				{
					return c.Visible;
				}
			}
			return false;
		}

		/// <summary>
		/// Escape closes the view controller's window, not only this form.
		/// </summary>
		private void ContainerDetails_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
				ViewController.Close();
		}

	}
}
