/*
 * Modal dialog that lets the user pick a printer and a label template, then asks the data
 * controller to print for the order, order line and container ids the caller set. On load it
 * creates a Print helper that shares the caller's ViewController and DataController, fetches the
 * printer and template lists from it, and puts a "Select" placeholder at index 0 of both combo
 * boxes. OK requires a real choice in both lists, calls DataController.Print, reports the result,
 * records it in Success and closes the form. Web service errors and other errors are shown to the
 * user and logged through ErrorLogger, and the form stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using DorraTix.DorraTixWebService;

namespace DorraTix
{
    /// <summary>
    /// Summary description for Printers.
    /// </summary>
    public class Printers : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Label lblPrinterName;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.ComboBox cmbPrinterName;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Helper created on each load and given the same controllers. It is used only to fetch the
        /// printer and template DataSets.
        /// </summary>
        private Print m_oPrint = null;
        private System.Data.DataSet m_oPrinterDs = null;
        private System.Data.DataSet m_oTemplateDs = null;
        private bool m_bOnlyOrderHeader = false;
        /// <summary>
        /// These ids are passed unchanged to DataController.Print; -1 is the value used when the
        /// caller sets none.
        /// </summary>
        private long m_lOrderId = -1;
        private long m_lOrderLineId = -1;
        private long m_lContainerId = -1;

        /// <summary>
        /// Must be assigned before the form loads: load hands it to the Print helper, OK calls
        /// Print on it, and the WebException message reads its Url.
        /// </summary>
        private RenroRel m_oDataController = null;
        private DorraTix m_oPalletBuilder = null;
        /// <summary>
        /// Stays false until a Print call reports success. An error thrown while printing leaves it
        /// unchanged.
        /// </summary>
        private bool m_bSuccess = false;

        /// <summary>
        /// Summary description for Printers.
        /// </summary>
        public Printers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Summary description for dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit Dispose, not from a finalizer,
            // then lets Form release the window.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Summary description for Success.
        /// </summary>
        public System.Boolean Success
        {
            get
            {
                // Read by the caller after the dialog closes. It is also false when the user
                // cancelled.
                return m_bSuccess;
            }
        }

        /// <summary>
        /// Summary description for DataController.
        /// </summary>
        public RenroRel DataController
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

        /// <summary>
        /// Summary description for ViewController.
        /// </summary>
        public DorraTix ViewController
        {
            get
            {
                // The view controller is kept in m_oPalletBuilder and passed to the Print helper
                // on load.
                return m_oPalletBuilder;
            }
            set
            {
                m_oPalletBuilder = value;
            }
        }

        /// <summary>
        /// Summary description for OnlyOrderHeader.
        /// </summary>
        public System.Boolean OnlyOrderHeader
        {
            get
            {
                return m_bOnlyOrderHeader;
            }
            set
            {
                m_bOnlyOrderHeader = value;
            }
        }

        /// <summary>
        /// Summary description for OrderId.
        /// </summary>
        public long OrderId
        {
            get
            {
                return m_lOrderId;
            }
            set
            {
                m_lOrderId = value;
            }
        }

        /// <summary>
        /// Summary description for OrderLineId.
        /// </summary>
        public long OrderLineId
        {
            get
            {
                return m_lOrderLineId;
            }
            set
            {
                m_lOrderLineId = value;
            }
        }

        /// <summary>
        /// Summary description for ContainerId.
        /// </summary>
        public long ContainerId
        {
            get
            {
                return m_lContainerId;
            }
            set
            {
                m_lContainerId = value;
            }
        }

        /// <summary>
        /// Summary description for InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.lblPrinterName = new System.Windows.Forms.Label();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.cmbPrinterName = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.AliceBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(176, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.AliceBlue;
            this.btnOk.Location = new System.Drawing.Point(80, 152);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(8, 96);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(96, 23);
            this.lblTemplate.TabIndex = 2;
            this.lblTemplate.Text = "Label Template : ";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPrinterName
            // 
            this.lblPrinterName.Location = new System.Drawing.Point(8, 40);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new System.Drawing.Size(96, 23);
            this.lblPrinterName.TabIndex = 3;
            this.lblPrinterName.Text = "Printer Name : ";
            this.lblPrinterName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.Location = new System.Drawing.Point(112, 96);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(168, 21);
            this.cmbTemplate.TabIndex = 1;
            // 
            // cmbPrinterName
            // 
            this.cmbPrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinterName.Location = new System.Drawing.Point(112, 40);
            this.cmbPrinterName.Name = "cmbPrinterName";
            this.cmbPrinterName.Size = new System.Drawing.Size(168, 21);
            this.cmbPrinterName.TabIndex = 0;
            // 
            // Printers
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(336, 198);
            this.Controls.Add(this.cmbPrinterName);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.lblPrinterName);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Printers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Printer and Template";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Printers_KeyDown);
            this.Load += new System.EventHandler(this.Printers_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Summary description for CreatePrinterXml.
        /// </summary>
        private string CreatePrinterXml(string[] i_asIds)
        {
            // Builds print request XML from an array ordered as printer name, template name, then
            // the optional order, order line and container ids.
            int iArrLength = 0;
            System.Text.StringBuilder oSb = new System.Text.StringBuilder();
            System.Text.StringBuilder oPrinterXmlString = new System.Text.StringBuilder();
            oPrinterXmlString.Append("<Print><PrinterName>");
            oPrinterXmlString.Append(i_asIds[0]); //PrinterName
            oPrinterXmlString.Append("</PrinterName>");
            oPrinterXmlString.Append("<TemplateName>");
            oPrinterXmlString.Append(i_asIds[1]); //TemplateName
            oPrinterXmlString.Append("</TemplateName>");
            oPrinterXmlString.Append("<Keys ");
            iArrLength = i_asIds.Length;
            // The array length picks the key attributes: 3 adds OrderId, 4 adds OrderLineId, 5
            // adds ContainerId. A length of 2 or more than 5 leaves Keys without attributes, and
            // fewer than two entries throws IndexOutOfRangeException. Example: {"P1","T1","7"}
            // gives <Print><PrinterName>P1</PrinterName><TemplateName>T1</TemplateName><Keys
            // OrderId="7"></Keys></Print>.
            switch (iArrLength)
            {
                case 3:
                    oPrinterXmlString.Append("OrderId=\"");
                    oPrinterXmlString.Append(i_asIds[2]); //OrderID
                    oPrinterXmlString.Append("\"");
                    break;
                case 4:
                    oPrinterXmlString.Append("OrderId=\"");
                    oPrinterXmlString.Append(i_asIds[2]); //OrderID
                    oPrinterXmlString.Append("\"");
                    oPrinterXmlString.Append(" OrderLineId=\"");
                    oPrinterXmlString.Append(i_asIds[3]); //OrderLineID
                    oPrinterXmlString.Append("\"");
                    break;
                case 5:
                    oPrinterXmlString.Append("OrderId=\"");
                    oPrinterXmlString.Append(i_asIds[2]); //OrderID
                    oPrinterXmlString.Append("\"");
                    oPrinterXmlString.Append(" OrderLineId=\"");
                    oPrinterXmlString.Append(i_asIds[3]); //OrderLineID
                    oPrinterXmlString.Append("\"");
                    oPrinterXmlString.Append(" ContainerId=\"");
                    oPrinterXmlString.Append(i_asIds[4]); //ContainerID
                    oPrinterXmlString.Append("\"");
                    break;
            }
            // Keys is closed with an explicit end tag even when it has no attributes.
            oPrinterXmlString.Append("></Keys></Print>");
            return oPrinterXmlString.ToString();
        }

        /// <summary>
        /// Summary description for btnOk_Click.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sPrinterName = null;
                string sTemplateName = null;
                // Index 0 is the Select placeholder, and -1 means a list was never filled, so both
                // checks require a real entry.
                if (cmbPrinterName.SelectedIndex > 0 && cmbTemplate.SelectedIndex > 0)
                {
                    sPrinterName = cmbPrinterName.SelectedItem.ToString();
                    sTemplateName = cmbTemplate.SelectedItem.ToString();
                    this.Cursor = Cursors.WaitCursor;
                    // The ids are passed through unchanged, so any id the caller did not set stays
                    // -1.
                    if (DataController.Print(m_lOrderId, m_lOrderLineId, m_lContainerId, sPrinterName, sTemplateName))
                    {
                        this.Cursor = Cursors.Default;
                        m_bSuccess = true;
                        MessageBox.Show(I18N.getString("lblOperationSuccess"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        m_bSuccess = false;
                        MessageBox.Show(I18N.getString("lblOperationFailed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // The form closes after either result. Only the missing-selection branch and
                    // the error handlers keep it open for another try.
                    this.Close();
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(I18N.getString("lblSlctPrntrAndTmplt"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (SoapException oSoapExc)
            {
                // Shows the text of the SOAP fault's detail element, then logs the exception. The
                // form stays open.
                MessageBox.Show(oSoapExc.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(oSoapExc);
                return;
            }
            catch (WebException oWebExc)
            {
                // The message names the data controller's service Url so the user can see which
                // address was used.
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(oWebExc);
                return;
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(oExc);
                return;
            }
            finally
            {
                // Restores the cursor on every path, including errors thrown after the wait cursor
                // was set.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Summary description for btnCancel_Click.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // btnCancel also has DialogResult Cancel, which closes a modally shown form by
                // itself; Close also covers a form shown modelessly.
                this.Close();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Summary description for GetResources.
        /// </summary>
        public void GetResources()
        {
            try
            {
                // The icon is loaded from the RFID-Icons folder under the application folder. A
                // missing file throws, and because Printers_Load calls this method first, its
                // error handler then runs before any list is filled.
                this.Icon = new Icon(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "RFID-16.ico");
                // Localized texts replace the designer texts, and the OK button is relabelled as
                // print.
                this.Text = I18N.getString("lblPrint");
                this.btnOk.Text = I18N.getString("lblPrint");
                this.btnCancel.Text = I18N.getString("lblCancel");
                this.lblPrinterName.Text = I18N.getString("lblPrinterName");
                this.lblTemplate.Text = I18N.getString("lblTemplateName");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Summary description for Printers_Load.
        /// </summary>
        private void Printers_Load(System.Object sender, System.EventArgs e)
        {
            // The helper is set up before the try block with the controllers this form holds, so
            // those controllers must be assigned before the form loads.
            m_oPrint = new Print();
            m_oPrint.ViewController = ViewController;
            m_oPrint.DataController = DataController;
            try
            {
                GetResources();
                m_oPrinterDs = m_oPrint.GetPrinters();
                cmbPrinterName.Items.Clear();
                if (m_oPrinterDs.Tables["Printer"].Rows.Count != 0)
                {
                    // One combo entry per row, taken from the PrinterName column in DataSet order.
                    for (int iRowCntr = 0; iRowCntr < m_oPrinterDs.Tables[0].Rows.Count; iRowCntr++)
                        cmbPrinterName.Items.Add(m_oPrinterDs.Tables[0].Rows[iRowCntr]["PrinterName"].ToString());
                }
                // The placeholder is inserted after filling, so it sits at index 0 ahead of every
                // printer. Selecting it by default makes the user choose.
                cmbPrinterName.Items.Insert(0, "Select");
                cmbPrinterName.SelectedIndex = 0;

                cmbTemplate.Items.Clear();
                m_oTemplateDs = m_oPrint.GetTemplates();
                if (m_oTemplateDs.Tables[0].Rows.Count != 0)
                {
                    // Template names come from the Name column of the LabelTemplate table.
                    for (int iRowCntr = 0; iRowCntr < m_oTemplateDs.Tables["LabelTemplate"].Rows.Count; iRowCntr++)
                        cmbTemplate.Items.Add(m_oTemplateDs.Tables["LabelTemplate"].Rows[iRowCntr]["Name"].ToString());
                }
                cmbTemplate.Items.Insert(0, "Select");
                cmbTemplate.SelectedIndex = 0;
            }
            catch (SoapException oSoapExc)
            {
                // Any failure stops the filling. Lists filled so far stay, and a list that never
                // got its placeholder keeps SelectedIndex -1, which OK refuses.
                MessageBox.Show(oSoapExc.Detail.InnerText, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(oSoapExc);
                return;
            }
            catch (WebException oWebExc)
            {
                MessageBox.Show(I18N.getString("lblWSNotFound") + " " + m_oDataController.Url + " " + I18N.getString("lblWSNotFound1"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(oWebExc);
                return;
            }
            catch (Exception oExc)
            {
                MessageBox.Show(oExc.Message, I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogger.LogException(oExc);
                return;
            }
        }

        private void Printers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches this handler even while
            // a combo box has focus.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
