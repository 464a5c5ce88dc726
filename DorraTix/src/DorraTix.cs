/*
 * Holds the state of a pallet builder form, whose orders contain order lines and whose lines
 * contain pallet, case and each containers. The constructor loads the I18N texts from a resources
 * folder beside the executable, then builds the controls, then records the height of the order
 * paging panel. Most public properties simply read and write a private field, so the same state
 * can be set from outside the form or from its own handlers. The remaining fields hold the detail
 * objects, the web service proxy, working ids and the designer's controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using DorraTix.DorraTixWebService;

namespace DorraTix {
    /// <summary>
    /// Main Pallet Builder form.
    /// Hierarchy: Order → Order Lines → Containers (Pallet → Case → Each)
    /// </summary>
    public partial class DorraTix : System.Windows.Forms.Form {
        #region Constructor
        public DorraTix() {
            // Mono's DataGrid raises DataSourceChanged when its handle is created, before
            // Form1_Load, and the grid handlers read I18N texts, so the texts are loaded here.
            string sLanguageResourceFilePath = System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar+"resources"+ System.IO.Path.DirectorySeparatorChar;
            // The path is the startup folder, a separator, "resources" and a closing separator, so
            // the text files are looked up in a resources subfolder of the folder the application
            // starts from.
            I18N.initialize("zenrevobuilder",sLanguageResourceFilePath);
            InitializeComponent();
            // This has to come after InitializeComponent because pnlOrderPaging is created there.
            // Read any earlier, the field is still null and this line would throw a
            // NullReferenceException.
            m_iInitialHeight = this.pnlOrderPaging.Height;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// When disposing is true, the designer's component container is released. When it is
        /// false, managed objects are left alone. base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // components can be null when the designer created no container, so it is checked
                // before it is disposed.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Native
        /// <summary>
        /// Binds to the Win32 user32 export. The library is loaded at the first call rather than at
        /// declaration, so on a platform without user32.dll only an actual call would fail, with
        /// DllNotFoundException.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        static extern IntPtr SetForegroundWindow(IntPtr hWnd);
        #endregion

        #region Properties
        /// <summary>
        /// The backing flag m_bShowAtOrderLevel is also a public field, so it can be changed either
        /// through this property or directly.
        /// </summary>
        public bool ShowAtOrderLevel {
            get { return m_bShowAtOrderLevel; }
            set { m_bShowAtOrderLevel = value; }
        }
        public bool ContainerDetailView {
            get { return m_bShowContDtls; }
            set { m_bShowContDtls = value; }
        }
        public OrderDetail OrderDetailObject {
            get { return m_oOrderDetail; }
            set { m_oOrderDetail = value; }
        }
        /// <summary>
        /// Reads -1 until something assigns it, because m_iOrderStatus starts at -1.
        /// </summary>
        public int OrderStatus {
            get { return m_iOrderStatus; }
            set { m_iOrderStatus = value; }
        }
        /// <summary>
        /// Starts at 0 through m_lBackendInstId.
        /// </summary>
        public long BackendInstanceId {
            get { return m_lBackendInstId; }
            set { m_lBackendInstId = value; }
        }
        public bool RFIDOrder {
            get { return m_bRFIDOrder; }
            set { m_bRFIDOrder = value; }
        }
        /// <summary>
        /// A public field placed among the properties. It starts at -1 and has no property wrapper.
        /// </summary>
        public long m_lHostId = -1;
        public bool SyncWithHost {
            get { return m_bSyncWithHost; }
            set { m_bSyncWithHost = value; }
        }
        #endregion

        #region Enums
        /// <summary>
        /// VOICECLAM is 0, none of the HostType codes compared.
        /// </summary>
        public enum e_HostType {
            HostType_VOICECLAM
        }
        public enum e_OrderType {
            /// <summary>
            /// Each member takes the numeric value of the matching web service OrderType, so a cast
            /// between the two enums keeps the value unchanged.
            /// </summary>
            OrderType_PALLET = OrderType.RFID,
            OrderType_NON_PALLET = OrderType.NonRFID
        }
        #endregion

        #region Data Members
        /// <summary>
        /// Also exposed through ContainerDetailObject, which reads and writes this field directly.
        /// </summary>
        private ContainerDetails m_oContainerDtl = null;
        public ContainerDetails ContainerDetailObject {
            get { return m_oContainerDtl; }
            set { m_oContainerDtl = value; }
        }
        /// <summary>
        /// The pallet, case and each detail objects and the commission object all start as null.
        /// </summary>
        private PalletDetail m_oPalletDetail = null;
        private CaseDetail m_oCaseDetail = null;
        private EachDetail m_oEachDetail = null;
        private Commission m_oCommission = null;
        /// <summary>
        /// Starts at -1, like the order status and the pack size below.
        /// </summary>
        private int m_iPalletValidatorProcessId = -1;
        private int m_iOrderStatus = -1;
        private int OFFSET_GRID = 39;
        private int m_iPackSize = -1;
        private bool m_bMin = false;
        #endregion

        #region Member Definitions
        /// <summary>
        /// Public, like m_bExternalOrder and m_bOnlyContainers, so other code can set it without
        /// going through a property.
        /// </summary>
        public bool m_bShowAtOrderLevel = false;
        private bool m_bShowContDtls = false;
        /// <summary>
        /// Starts as true, unlike the other flags in this region, which start as false.
        /// </summary>
        private bool m_bPalletLeve = true;

        private bool m_bRFIDOrder = false;
        private ExplodeOptions m_oExpldOptns = null;
        public bool m_bExternalOrder = false;
        public bool m_bOnlyContainers = false;
        #endregion
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuFile;
        private System.Windows.Forms.MenuItem mnuActions;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem mnuItemNew;
        private System.Windows.Forms.MenuItem mnuItemSave;
        private System.Windows.Forms.MenuItem mnuItemDel;
        private System.Windows.Forms.MenuItem mnuItemExit;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.ToolBarButton btnNew;
        /// <summary>
        /// The global:: prefix is required because the class and its namespace share the name
        /// DorraTix; inside the class, a bare DorraTix.DorraTixWebService would be looked up as a
        /// member of this form type instead of as the web service namespace.
        /// </summary>
        private global::DorraTix.DorraTixWebService.RenroRel m_oDataController;
        private System.Windows.Forms.ToolBarButton btnSave;

        /// <summary>
        /// Backs OrderDetailObject and starts as null.
        /// </summary>
        private OrderDetail m_oOrderDetail = null;
        private Print m_oPrint = null;
        private Order m_oOrder = null;
        private OrderLine m_oOrderLine = null;
        /// <summary>
        /// Set once in the constructor from pnlOrderPaging.Height after the controls are built.
        /// </summary>
        private int m_iInitialHeight;
        private System.Windows.Forms.ToolBarButton btnDelete;

        private long m_lOrderId = 0;	// to keep track of each order added/edited
        private long m_lOrderLineId = 0;	// to keep track of each OrderLine added/edited
        /// <summary>
        /// The pallet, case and parent ids start at 0, like the order and order line ids above
        /// them.
        /// </summary>
        private long m_lPalletId = 0;
        private long m_lCaseId = 0;
        private long m_lParentId = 0;
        /// <summary>
        /// Backs BackendInstanceId.
        /// </summary>
        private long m_lBackendInstId = 0;
        /// <summary>
        /// A new Point starts at (0, 0).
        /// </summary>
        private Point m_oClickCoordinates = new Point();

        /// <summary>
        /// Backs SyncWithHost and starts as false.
        /// </summary>
        private bool m_bSyncWithHost = false;

        private System.Windows.Forms.ToolBarButton btnPrint;
        private System.Windows.Forms.ToolBarButton btnExplode;
        private System.Windows.Forms.ToolBarButton btnCommission;
        private System.Windows.Forms.ToolBarButton btnHelp;
        private System.Windows.Forms.ToolBarButton Sep1;
        private System.Windows.Forms.ToolBarButton Sep2;
        private System.Windows.Forms.ToolBarButton Sep3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuByOrder;
        private System.Windows.Forms.MenuItem menuByOrderLine;
        private System.Windows.Forms.MenuItem menuByPallet;
        private System.Windows.Forms.MenuItem menuByCase;
        private System.Windows.Forms.MenuItem menuByEach;
        private System.Windows.Forms.MenuItem menuItem5;

        /// <summary>
        /// The designer's container. Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        private ContextMenu contextMenu2;
        private MenuItem menuDelOrder;
        private MenuItem menuDelOrdrLn;
        private MenuItem menuDelPltDtl;
        private MenuItem menuDelCsDtl;
        private MenuItem menuDelEcDtl;
        private ContextMenu contextMenuSave;
        private MenuItem mnuSaveOrder;
        private MenuItem mnuSaveOrderLine;
        private MenuItem mnuSavePallet;
        private MenuItem mnuSaveCase;
        private MenuItem mnuSaveEach;
        private MenuItem mnuSaveAll;
        private ContextMenu contextMenuNew;
        private MenuItem mnuNewOrder;
        private MenuItem mnuNewOrderLine;
        private MenuItem mnuNewPallet;
        private MenuItem mnuNewCase;
        private MenuItem mnuNewEach;
        private ToolBarButton btnValidate;
        private ToolBarButton sep4;
        private ToolBarButton btnSync;
        private MenuItem MainMnuExplode;
        private MenuItem MainMnuComsn;
        private MenuItem MainMnuPrint;
        private MenuItem MainMnuValidate;
        private MenuItem MainMnuSyncBck;
        private ToolBarButton btnGetOrders;
        private MenuItem mnuHelp;
        private ToolBarButton Sep5;
        private MenuItem mnuImportOrders;
        private ToolBarButton btnUndo;
        private MenuItem mnuAllContainers;
        private ToolTip toolTip1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem mnuitemRefresh;
        private ImageList ExpColBtnImages;
        private MenuItem mnuPltBldrSettings;
        private Panel pnlMain;
        /// <summary>
        /// The panel whose starting height the constructor saves in m_iInitialHeight.
        /// </summary>
        private Panel pnlOrderPaging;
        private TextBox txtFindOrdr;
        private Label lblFindOrdr;
        private Button btnFindOrdr;
        /// <summary>
        /// A Windows Forms DataGrid. Under Mono its DataSourceChanged event can fire before the
        /// form's Load handler runs.
        /// </summary>
        private DataGrid dgOrders;
        private Button btnOrderPrev;
        private Button btnOrderFrst;
        private Button btnOrderLast;
        private Button btnOrderNext;
        private Splitter splitter1;
        private Panel pnlDetails;
        private MenuItem mnuUndo;
    }
}
