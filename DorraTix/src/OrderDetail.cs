/*
 * Declares the state behind an order detail window. The window is a form whose control fields hold
 * panels, a tab control with pallet, case and each pages, four data grids,
 * first/previous/next/last buttons for each grid, and combo and check boxes. Private fields track
 * mode, row selection, mouse and key state. The constructor builds the controls, and public
 * properties let a caller set the order status, RFID flag, data and view controllers, order line
 * id, backend instance id and host-sync flag. Dispose releases the component container when one
 * exists and then hands off to the base form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorraTix.DorraTixWebService;
using System.Resources;

namespace DorraTix
{
	/// <summary>
	/// Summary description for OrderDetail.
	/// </summary>
	public partial class OrderDetail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label1;	
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPallets;
		private System.Windows.Forms.TabPage tabCases;
		private System.Windows.Forms.TabPage tabEaches;
		private System.Windows.Forms.Label lblOrder;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.DataGrid dgOrderLine;
		private System.Windows.Forms.DataGrid dgCase;
		private System.Windows.Forms.DataGrid dgEach;
		private System.Windows.Forms.CheckBox chkSyncWithHost;
		private System.Windows.Forms.CheckBox chkComEaches;
		private System.Windows.Forms.TextBox txtStatus;
		private System.Windows.Forms.TextBox txtOrderNo;
		private System.Windows.Forms.Button btnOrdrLnPrev;
		private System.Windows.Forms.Button btnOrdrLnFrst;
		private System.Windows.Forms.Button btnOrdrLnLast;
		private System.Windows.Forms.Button btnOrdrLnNext;
		private System.Windows.Forms.Button btnDtlPltPrev;
		private System.Windows.Forms.Button btnDtlPltFrst;
		private System.Windows.Forms.Button btnDtlPltLast;
		private System.Windows.Forms.Button btnDtlPltNext;
		private System.Windows.Forms.Button btnDtlCasePrv;
		private System.Windows.Forms.Button btnDtlCaseFrst;
		private System.Windows.Forms.Button btnDtlCaseLast;
		private System.Windows.Forms.Button btnDtlCaseNxt;
		private System.Windows.Forms.Button btnDtlEachPrev;
		private System.Windows.Forms.Button btnDtlEachFrst;
		private System.Windows.Forms.Button btnDtlEachLast;
		private System.Windows.Forms.Button btnDtlEachNext;
		private System.Windows.Forms.GroupBox grpBox;
		private System.Windows.Forms.CheckBox chkRFIDOrder;
		private int m_iMode;
		private OrderLine m_oOrderLine;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.DataGrid dgPallet;
		private Point m_oClickPt;		
		private long m_lBackendInstId;
		private System.Windows.Forms.ComboBox cmbLevel;
		private System.Windows.Forms.ComboBox cmbStatus;
		private bool m_bSyncWithHost;
		/// <summary>
		/// This is an instance field rather than a constant, so each form holds its own copy of 39,
		/// and that copy can be changed at run time.
		/// </summary>
		private int OFFSET_GRID = 39;
		/// <summary>
		/// This is a public field, so callers set it directly with no property in between.
		/// </summary>
		public bool m_bStandAlone;
		/// <summary>
		/// The pallet, case and each detail references all start as null, so code that uses them
		/// must assign them first or check for null.
		/// </summary>
		private PalletDetail m_oPalletDetail = null;
		private CaseDetail m_oCaseDetail = null;
		private EachDetail m_oEachDetail = null;
		private RenroRel m_oDataController = null;
		public bool m_bExternalOrder = false;
		private bool m_bShwAtOrdrLvl = false;
		/// <summary>
		/// This starts at -1, which lies outside the range of valid grid row indexes, so until it
		/// is set it refers to no row.
		/// </summary>
		private int m_iOrdrLnGridPrvIndex = -1;
		private bool m_bRFIDOrder;
		private DorraTix m_oViewController = null;
		/// <summary>
		/// This stays at -1 until a caller sets OrderStatus.
		/// </summary>
		private int m_iOrderStatus = -1;
		private string m_sPrependFilter = null;
		private string m_sAppendFilter = null;
		private bool m_bRaiseContextMenu;
		private bool m_bCtrlKeyPressed = false;
		private long m_lOrderLineId;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuCompany;
		private System.Windows.Forms.MenuItem mnuPalletZoom;
		private System.Windows.Forms.MenuItem mnuCaseZoom;
		private int m_iPackSize = -1;
		private bool m_bdgOrderLineMouseDown = false;
		private bool m_bdgPalletMouseDown = false;
		private bool m_bdgCaseMouseDown = false;
		private bool m_bdgEachMouseDown = false;
		private bool m_bMoved = false;
		/// <summary>
		/// Both row trackers start at -1, so no pallet or case row is recorded until they are
		/// assigned.
		/// </summary>
		private int m_idgPalletCurrentRowIndex = -1;
		private int m_idgCaseCurrentRowIndex = -1;
		private int m_iPrevTabIndex = 0;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OrderDetail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The setter stores any int without checking it, and reading before any set returns -1.
		/// </summary>
		public int OrderStatus
		{
			get { return m_iOrderStatus; }
			set { m_iOrderStatus = value; }
		}

		public bool RFIDOrder
		{
			get { return m_bRFIDOrder; }
			set { m_bRFIDOrder=value;}
		}

		public RenroRel DataController
		{
			get{return m_oDataController;}
			set{m_oDataController=value;}
		}

		public long OrderLineId
		{
			get{return m_lOrderLineId;}
			set{m_lOrderLineId = value;}
		}

		public long BackendInstanceId
		{
			get{return m_lBackendInstId;}
			set{m_lBackendInstId = value;}
		}

		public bool SyncWithHost
		{
			get{return m_bSyncWithHost;}
			set{m_bSyncWithHost=value;}
		}

		public DorraTix ViewController
		{
			get{return m_oViewController;}
			set{m_oViewController=value;}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call. During finalization the managed
			// container is left alone, since it may already have been finalized.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// This runs in both cases, so the base form always frees its own resources.
			base.Dispose( disposing );
		}
	}
}
