/*
 * Asks the user how to split ("explode") an order or one order line into pallet, case and each
 * levels, and sends that request to a web service. The caller sets DataController and OrderId or
 * OrderLineId before the form loads, and Load then localizes the captions and preselects Order or
 * Line. Clicking Explode checks that the chosen id is set, ExplosionType turns the checked level
 * option into a numeric code, and Explode calls the service. Errors from the call are rethrown up
 * to the click handler, which shows and logs them. A null reply sets Success and closes and
 * disposes the form, so the caller reads Success afterwards.
 */
#region using statements

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorraTix.DorraTixWebService;
using System.Web;
using System.Web.Services.Protocols;

#endregion using statements

namespace DorraTix
{
    public class ExplodeOptions : System.Windows.Forms.Form
    {
        #region data members

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// optOrder and optLine sit directly on panel1, not in groupBox1, so they form a radio
        /// group apart from the eight level options and one of each group can be checked at once.
        /// </summary>
        private System.Windows.Forms.RadioButton optLine;
        private System.Windows.Forms.RadioButton optOrder;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnExplode;
        /// <summary>
        /// The eight level options share groupBox1, so checking one unchecks the rest. Their
        /// designer captions are replaced in GetResources.
        /// </summary>
        private System.Windows.Forms.RadioButton optEch;
        private System.Windows.Forms.RadioButton optPltnAllCssnAllEchs;
        private System.Windows.Forms.RadioButton optPltandCssandEchs;
        private System.Windows.Forms.RadioButton optCsnEchs;
        private System.Windows.Forms.RadioButton optPltandAllCss;
        private System.Windows.Forms.RadioButton optPltandCss;
        private System.Windows.Forms.RadioButton optPlt;
        private System.Windows.Forms.RadioButton optCs;

        /// <summary>
        /// -1 means nothing was selected; Load and btnExplode_Click both test for it.
        /// </summary>
        private long m_lOrderId = -1;
        /// <summary>
        /// Uses the same -1 sentinel as m_lOrderId. Any other value makes Load lock the dialog to
        /// Line.
        /// </summary>
        private long m_lOrderLineId = -1;
        private bool m_bSuccess = false;
        private System.Windows.Forms.Label lblLevelsBy;
        /// <summary>
        /// This is the service proxy used for the Explode call. The WebException handlers also read
        /// its Url for their message.
        /// </summary>
        private DorraTixWebService.RenroRel m_oDataController = null;
                #endregion data members


        #region constructor

        public ExplodeOptions()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion constructor


        #region properties
        /// <summary>
        /// Success stays false unless the service returned null for an explode request.
        /// </summary>
        public bool Success
        {
            get { return m_bSuccess; }
            set { m_bSuccess = value; }
        }

        /// <summary>
        /// There is no null check here. If it is never assigned, Explode throws a
        /// NullReferenceException, which the catch-all in btnExplode_Click reports.
        /// </summary>
        public DorraTixWebService.RenroRel DataController
        {
            get
            {
                return this.m_oDataController;
            }
            set
            {
                this.m_oDataController = value;
            }
        }

        /// <summary>
        /// Load reads OrderId and OrderLineId only once to preselect the level, so set them before
        /// the form is shown.
        /// </summary>
        public long OrderId
        {
            get { return m_lOrderId; }
            set { m_lOrderId = value; }
        }

        public long OrderLineId
        {
            get { return m_lOrderLineId; }
            set { m_lOrderLineId = value; }
        }
        #endregion properties



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check keeps Dispose from
            // throwing.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optEch = new System.Windows.Forms.RadioButton();
            this.optPltnAllCssnAllEchs = new System.Windows.Forms.RadioButton();
            this.optPltandCssandEchs = new System.Windows.Forms.RadioButton();
            this.optCsnEchs = new System.Windows.Forms.RadioButton();
            this.optPltandAllCss = new System.Windows.Forms.RadioButton();
            this.optPltandCss = new System.Windows.Forms.RadioButton();
            this.optPlt = new System.Windows.Forms.RadioButton();
            this.optCs = new System.Windows.Forms.RadioButton();
            this.optLine = new System.Windows.Forms.RadioButton();
            this.optOrder = new System.Windows.Forms.RadioButton();
            this.lblLevelsBy = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExplode = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.optLine);
            this.panel1.Controls.Add(this.optOrder);
            this.panel1.Controls.Add(this.lblLevelsBy);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnExplode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(310, 300);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optEch);
            this.groupBox1.Controls.Add(this.optPltnAllCssnAllEchs);
            this.groupBox1.Controls.Add(this.optPltandCssandEchs);
            this.groupBox1.Controls.Add(this.optCsnEchs);
            this.groupBox1.Controls.Add(this.optPltandAllCss);
            this.groupBox1.Controls.Add(this.optPltandCss);
            this.groupBox1.Controls.Add(this.optPlt);
            this.groupBox1.Controls.Add(this.optCs);
            this.groupBox1.Location = new System.Drawing.Point(13, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(291, 216);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Explode By :";
            // 
            // optEch
            // 
            this.optEch.Location = new System.Drawing.Point(8, 64);
            this.optEch.Name = "optEch";
            this.optEch.Size = new System.Drawing.Size(208, 24);
            this.optEch.TabIndex = 2;
            this.optEch.Text = "optEch";
            // 
            // optPltnAllCssnAllEchs
            // 
            this.optPltnAllCssnAllEchs.Location = new System.Drawing.Point(8, 184);
            this.optPltnAllCssnAllEchs.Name = "optPltnAllCssnAllEchs";
            this.optPltnAllCssnAllEchs.Size = new System.Drawing.Size(208, 24);
            this.optPltnAllCssnAllEchs.TabIndex = 7;
            this.optPltnAllCssnAllEchs.Text = "Pallet and All Cases and All Eaches";
            // 
            // optPltandCssandEchs
            // 
            this.optPltandCssandEchs.Location = new System.Drawing.Point(8, 160);
            this.optPltandCssandEchs.Name = "optPltandCssandEchs";
            this.optPltandCssandEchs.Size = new System.Drawing.Size(272, 24);
            this.optPltandCssandEchs.TabIndex = 6;
            this.optPltandCssandEchs.Text = "Pallet and Cases and Eaches ";
            // 
            // optCsnEchs
            // 
            this.optCsnEchs.Location = new System.Drawing.Point(8, 88);
            this.optCsnEchs.Name = "optCsnEchs";
            this.optCsnEchs.Size = new System.Drawing.Size(208, 24);
            this.optCsnEchs.TabIndex = 3;
            this.optCsnEchs.Text = "Case and Eaches ";
            // 
            // optPltandAllCss
            // 
            this.optPltandAllCss.Location = new System.Drawing.Point(8, 136);
            this.optPltandAllCss.Name = "optPltandAllCss";
            this.optPltandAllCss.Size = new System.Drawing.Size(208, 24);
            this.optPltandAllCss.TabIndex = 5;
            this.optPltandAllCss.Text = "Pallet and All Cases";
            // 
            // optPltandCss
            // 
            this.optPltandCss.Location = new System.Drawing.Point(8, 112);
            this.optPltandCss.Name = "optPltandCss";
            this.optPltandCss.Size = new System.Drawing.Size(208, 24);
            this.optPltandCss.TabIndex = 4;
            this.optPltandCss.Text = "Pallet and Cases";
            // 
            // optPlt
            // 
            this.optPlt.Location = new System.Drawing.Point(8, 16);
            this.optPlt.Name = "optPlt";
            this.optPlt.Size = new System.Drawing.Size(208, 24);
            this.optPlt.TabIndex = 0;
            this.optPlt.Text = "optPlt";
            // 
            // optCs
            // 
            this.optCs.Location = new System.Drawing.Point(8, 40);
            this.optCs.Name = "optCs";
            this.optCs.Size = new System.Drawing.Size(208, 24);
            this.optCs.TabIndex = 1;
            this.optCs.Text = "optCs";
            // 
            // optLine
            // 
            this.optLine.Location = new System.Drawing.Point(208, 8);
            this.optLine.Name = "optLine";
            this.optLine.TabIndex = 13;
            this.optLine.Text = "Line";
            // 
            // optOrder
            // 
            this.optOrder.Location = new System.Drawing.Point(96, 8);
            this.optOrder.Name = "optOrder";
            this.optOrder.TabIndex = 12;
            this.optOrder.Text = "Order";
            // 
            // lblLevelsBy
            // 
            this.lblLevelsBy.Location = new System.Drawing.Point(16, 8);
            this.lblLevelsBy.Name = "lblLevelsBy";
            this.lblLevelsBy.Size = new System.Drawing.Size(75, 23);
            this.lblLevelsBy.TabIndex = 11;
            this.lblLevelsBy.Text = "Levels By :";
            this.lblLevelsBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.AliceBlue;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(103, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExplode
            // 
            this.btnExplode.BackColor = System.Drawing.Color.AliceBlue;
            this.btnExplode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExplode.Location = new System.Drawing.Point(23, 264);
            this.btnExplode.Name = "btnExplode";
            this.btnExplode.TabIndex = 8;
            this.btnExplode.Text = "Explode";
            this.btnExplode.Click += new System.EventHandler(this.btnExplode_Click);
            // 
            // ExplodeOptions
            // 
            this.AcceptButton = this.btnExplode;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(310, 300);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExplodeOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Explode";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExplodeOptions_KeyDown);
            this.Load += new System.EventHandler(this.ExplodeOptions_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Validates the Order/Line choice against its id, delegates to ExplosionType, and is the
        /// one place where errors from the service call are shown and logged.
        /// </summary>
        private void btnExplode_Click(object sender, System.EventArgs e)
        {
            // false means the split is requested for the whole order.
            bool bByOrderLine = false;
            try
            {
                // If neither Order nor Line is checked, bByOrderLine stays false and the split
                // is requested at order level.
                if (this.optOrder.Checked)
                {
                    // For example, OrderId 42 passes. OrderId -1 stops here with a message and no
                    // service call is made.
                    if (this.OrderId != -1)
                        bByOrderLine = false;
                    else
                    {
                        MessageBox.Show("You have not selected any Order");
                        return;
                    }
                }
                else if (this.optLine.Checked)
                {
                    // A set line id switches to line level, so the service receives true for the
                    // by-line flag.
                    if (this.OrderLineId != -1)
                        bByOrderLine = true;
                    else
                    {
                        MessageBox.Show("You have not selected any Order Line");
                        return;
                    }
                }

                // ExplosionType and Explode rethrow, so service and connection errors from the
                // split are reported by the catches below.
                this.ExplosionType(bByOrderLine);
            }
            catch (SoapException se1)
            {
                // The service's own error text comes from the SOAP fault detail.
                MessageBox.Show(se1.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // MessageBox.Show blocks, so the error is logged only after the user dismisses the
                // box.
                ErrorLogger.LogException(se1);
            }
            catch (System.Net.WebException web)
            {
                // A WebException is reported as the service being unreachable, showing the
                // configured Url. This handler assumes m_oDataController is set.
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(web);
            }
            catch (Exception ex)
            {
                // This also catches a NullReferenceException from an unset DataController and
                // shows its message text.
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        /// <summary>
        /// Maps the checked level option to the code the service expects, then calls Explode. If no
        /// option is checked, it informs the user instead of throwing.
        /// </summary>
        private void ExplosionType(bool i_bByOrderLine)
        {
            try
            {
                // Later checks overwrite earlier ones, but the options share one group box, so at
                // most one is checked. -1 means no level option was chosen.
                int iExplosionType = -1;
                // Trace: with only "Case and Eaches" checked, the value goes -1 → 6, and
                // Explode(…, 6) is called.
                if (optPlt.Checked == true)
                    iExplosionType = 1;
                if (optCs.Checked == true)
                    iExplosionType = 4;
                if (optEch.Checked == true)
                    iExplosionType = 5;
                if (optCsnEchs.Checked == true)
                    iExplosionType = 6;
                // The codes sent to the service do not follow the on-screen order ("Pallet and
                // Cases" sends 3, "Pallet and All Cases" sends 2). Keep each option paired with
                // its code, not with its position.
                if (optPltandCss.Checked == true)
                    iExplosionType = 3;
                if (optPltandAllCss.Checked == true)
                    iExplosionType = 2;
                if (optPltandCssandEchs.Checked == true)
                    iExplosionType = 7;
                if (optPltnAllCssnAllEchs.Checked == true)
                    iExplosionType = 8;

                // If the value is still -1, the user gets an informational prompt; the dialog
                // stays open and nothing reaches btnExplode_Click's catches.
                if (iExplosionType != -1)
                    Explode(i_bByOrderLine, iExplosionType);
                else
                    MessageBox.Show(I18N.getString("lblSelectExplodeOption"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch 
            {
                // A bare throw keeps the original stack trace for ErrorLogger in btnExplode_Click.
                throw;
            }
        }
        /// <summary>
        /// Sends the split request and interprets the reply: null means done, and any other string
        /// is shown to the user.
        /// </summary>
        private void Explode(bool i_bByOrderLine,int i_iExplosionType)
        {
            try
            {
                String strReturn = null;
                // The service call is synchronous on the UI thread, so the wait cursor is the only
                // feedback while it blocks.
                this.Cursor = Cursors.WaitCursor;
                // DataController must be set before the dialog is used. OrderId and OrderLineId
                // are both sent whichever level is chosen.
                strReturn = DataController.Explode(OrderId, OrderLineId,
                        i_bByOrderLine, i_iExplosionType);
                // A non-null reply is treated as a resource key. It is passed through
                // I18N.getString and shown as information, and the dialog stays open for another
                // try.
                this.Cursor = Cursors.Default;
                // A null return is the only success signal. Success is set before the form closes
                // so the caller can read it afterwards.
                if (strReturn == null)
                {
                    Success = true;
                    // Success closes and disposes the dialog through the same path as Cancel.
                    this.btnCancel_Click(this, new EventArgs());
                }
                else
                    MessageBox.Show(I18N.getString(strReturn), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch 
            {
                // Reset the wait cursor before rethrowing; otherwise it stays busy after
                // btnExplode_Click reports the error.
                this.Cursor = Cursors.Default;
                throw;
            }
        }
        /// <summary>
        /// Cancel and the success path in Explode both end here. A plain Cancel leaves Success
        /// false.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
            // The form is disposed right after closing, so callers must read Success and other
            // properties only as plain fields afterwards.
            this.Dispose();
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
        /// <summary>
        /// Localizes the form, then preselects and locks the level choice from the ids set by the
        /// caller.
        /// </summary>
        private void ExplodeOptions_Load(object sender, System.EventArgs e)
        {
            try
            {
                // If GetResources throws, the catches below report it and the preselection is
                // skipped, leaving Order and Line both enabled and unchecked.
                this.GetResources();
                // A selected line takes precedence over an order and locks the choice to Line. If
                // both ids are -1, neither option is preselected and btnExplode_Click rejects
                // whichever option is checked.
                if (this.m_lOrderLineId != -1)
                {
                    this.optLine.Checked = true;
                    // Disabling Order stops the user from widening a line-level request to the
                    // whole order.
                    this.optOrder.Enabled = false;
                }
                else if (this.m_lOrderId != -1)
                {
                    // With only an order id, Line is disabled, since the -1 line id would be
                    // rejected anyway.
                    this.optLine.Enabled = false;
                    this.optOrder.Checked = true;
                }
            }
            catch (SoapException se1)
            {
                // This uses the same three-way error reporting as btnExplode_Click.
                MessageBox.Show(se1.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(se1);
            }
            catch (System.Net.WebException web)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + this.m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(web);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(ex);
            }
        }
        /// <summary>
        /// Sets the form icon, then replaces each caption with a localized string looked up by key.
        /// Any failure is rethrown to the caller, which here is Load.
        /// </summary>
        public void GetResources()
        {
            try
            {
                // The icon is loaded before any text. A missing icon file throws here, Load
                // reports it, and the captions stay at their designer defaults.
                this.Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar +
                   "RFID-Icons" + System.IO.Path.DirectorySeparatorChar + "RFID-16.ico");

                this.Text = I18N.getString("lblExplode");
                this.lblLevelsBy.Text = I18N.getString("lblLevelsBy");
                this.optOrder.Text = I18N.getString("lblOrder");
                this.optLine.Text = I18N.getString("lblOrderLine");
                this.optPlt.Text = I18N.getString("lblPallet");
                this.optCs.Text = I18N.getString("lblCase");
                this.optEch.Text = I18N.getString("lblEach");
                this.optCsnEchs.Text = I18N.getString("lblCsAndEchs");
                this.optPltandCss.Text = I18N.getString("lblPltAndCss");
                this.optPltandAllCss.Text = I18N.getString("lblPltAndAllCss");
                this.optPltandCssandEchs.Text = I18N.getString("lblPltAndCssAndEchs");
                this.optPltnAllCssnAllEchs.Text = I18N.getString("lblPltAndAllCssAndAllEchs");
                this.btnCancel.Text = I18N.getString("lblCancel");
                this.btnExplode.Text = I18N.getString("lblExplode");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Escape only closes the form. Unlike btnCancel_Click it does not call Dispose, and it
        /// leaves Success unchanged.
        /// </summary>
        private void ExplodeOptions_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so Escape closes the dialog even while a child control has focus.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.Close();
        }

    }
}
