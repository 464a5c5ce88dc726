/*
 * Dialog that lets the user pick one of four encoding types and asks the web service to commission
 * the ids set by the caller. The caller sets DataController and the id properties before showing
 * the form. Load fills the icon and the localized texts. Clicking Commission sends the ids and the
 * chosen type to DataController.Commission, reports full or partial success, and closes. The
 * caller reads Success afterwards to learn whether the service reported full success.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DorraTix
{
	/// <summary>
	/// Summary description for Commission.
	/// </summary>
	public class Commission : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnCommission;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton SSCC64;
		private System.Windows.Forms.RadioButton SSCC96;
		private System.Windows.Forms.RadioButton SGTIN64;
		private System.Windows.Forms.RadioButton SGTIN96;
		/// <summary>
		/// The ids default to -1 and are sent to the service as they stand if the caller does not
		/// set them.
		/// </summary>
		bool					m_bOnlyOrderHeader	     = false;
		long					m_lOrderId				 = -1;
		long					m_lOrderLineId			 = -1;
		long					m_lContainerId			 = -1;
		DorraTixWebService.RenroRel m_oDataController    = null;
		DorraTix	m_oPalletBuilder		 = null;
		/// <summary>
		/// Becomes true only when the service returns an empty response; nothing in this form sets
		/// it back to false.
		/// </summary>
		bool					m_bSuccess				 = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Commission()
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCommission = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.SSCC64 = new System.Windows.Forms.RadioButton();
			this.SSCC96 = new System.Windows.Forms.RadioButton();
			this.SGTIN64 = new System.Windows.Forms.RadioButton();
			this.SGTIN96 = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnCommission);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(280, 198);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.AliceBlue;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(98, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(81, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCommission
			// 
			this.btnCommission.BackColor = System.Drawing.Color.AliceBlue;
			this.btnCommission.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCommission.Location = new System.Drawing.Point(16, 160);
			this.btnCommission.Name = "btnCommission";
			this.btnCommission.Size = new System.Drawing.Size(78, 23);
			this.btnCommission.TabIndex = 6;
			this.btnCommission.Text = "Commission";
			this.btnCommission.Click += new System.EventHandler(this.btnCommission_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.SSCC64);
			this.groupBox2.Controls.Add(this.SSCC96);
			this.groupBox2.Controls.Add(this.SGTIN64);
			this.groupBox2.Controls.Add(this.SGTIN96);
			this.groupBox2.Location = new System.Drawing.Point(16, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(248, 128);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Enc type";
			// 
			// SSCC64
			// 
			this.SSCC64.Location = new System.Drawing.Point(5, 96);
			this.SSCC64.Name = "SSCC64";
			this.SSCC64.TabIndex = 4;
			this.SSCC64.Text = "SSCC 64";
			// 
			// SSCC96
			// 
			this.SSCC96.Location = new System.Drawing.Point(5, 72);
			this.SSCC96.Name = "SSCC96";
			this.SSCC96.TabIndex = 3;
			this.SSCC96.Text = "SSCC 96";
			// 
			// SGTIN64
			// 
			this.SGTIN64.Location = new System.Drawing.Point(6, 48);
			this.SGTIN64.Name = "SGTIN64";
			this.SGTIN64.TabIndex = 2;
			this.SGTIN64.Text = "SGTIN 64";
			// 
			// SGTIN96
			// 
			this.SGTIN96.Checked = true;
			this.SGTIN96.Location = new System.Drawing.Point(6, 24);
			this.SGTIN96.Name = "SGTIN96";
			this.SGTIN96.TabIndex = 1;
			this.SGTIN96.TabStop = true;
			this.SGTIN96.Text = "SGTIN 96";
			// 
			// Commission
			// 
			this.AcceptButton = this.btnCommission;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 198);
			this.Controls.Add(this.panel1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Commission";
			this.Text = "Commission";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Commission_KeyDown);
			this.Load += new System.EventHandler(this.Commission_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public bool Success
		{
			get { return m_bSuccess; }
			set	{ m_bSuccess = value; }
		}
		public DorraTixWebService.RenroRel  DataController
		{
			get { return m_oDataController; }
			set	{ m_oDataController = value; }
		}
		public DorraTix  ViewController
		{
			get { return m_oPalletBuilder; }
			set	{ m_oPalletBuilder = value; }
		}
		public bool OnlyOrderHeader
		{
			get { return m_bOnlyOrderHeader; }
			set	{ m_bOnlyOrderHeader = value; }
		}
		public long OrderId
		{
			get { return m_lOrderId; }
			set	{ m_lOrderId = value; }
		}
		public long OrderLineId
		{
			get { return m_lOrderLineId; }
			set	{ m_lOrderLineId = value; }
		}
		public long ContainerId
		{
			get { return m_lContainerId; }
			set	{ m_lContainerId = value; }
		}
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// For SOAP faults the detail text of the fault is shown, for other errors their message;
		/// both are logged and the form stays open.
		/// </summary>
		private void Commission_Load(object sender, System.EventArgs e)
		{
			try
			{
				GetResources();
			}
			catch(System.Web.Services.Protocols.SoapException soape)
			{
				MessageBox.Show(soape.Detail.InnerText, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				//log the error 
				ErrorLogger.LogException(soape);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				//log the error 
				ErrorLogger.LogException(ex);
			}
		}
		public void GetResources()
		{
			try
			{	
				// The icon is read from RFID-Icons under the start folder; if that or any text
				// lookup throws, the empty catch skips the remaining assignments and the designer
				// texts stay.
				this.Icon			= new Icon(
										    Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + 
											Path.DirectorySeparatorChar  +"RFID-16.ico");

				groupBox2.Text		= I18N.getString("lblEncodingType");
				this.Text			= I18N.getString("lblCommission");
				btnCancel.Text		= I18N.getString("lblCancel");
				btnCommission.Text	= I18N.getString("lblCommission");
				//commission types
				SGTIN96.Text		= I18N.getString("lblSGTIN96");
				SGTIN64.Text		= I18N.getString("lblSGTIN64");
				SSCC96.Text			= I18N.getString("lblSSCC96");
				SSCC64.Text			= I18N.getString("lblSSCC64");
			}
			catch{}
		}

		private void btnCommission_Click(object sender, System.EventArgs e)
		{
			try
			{
				string	sResponse;
				string	sEncType				= "";
				// SGTIN96 is checked by default; when none of the first three is checked, the
				// choice falls through to SSCC96.
				if(SGTIN64.Checked)
					sEncType = "SGTIN64";
				else if(SGTIN96.Checked)
					sEncType = "SGTIN96";
				else if(SSCC64.Checked)
					sEncType = "SSCC64";
				else
					sEncType = "SSCC96";

				this.Cursor		= Cursors.WaitCursor;
				// The ids are narrowed from long to int for the call, so the default -1 is sent as
				// -1.
				sResponse				= DataController.Commission((int)m_lOrderId,(int)m_lOrderLineId,(int)m_lContainerId,sEncType);
				
				// An empty string means full success; any other response is used as a resource key
				// and shown after the partial-commission message, with Success left false.
				if(sResponse == "")
				{
					this.Cursor		= Cursors.Default;
					MessageBox.Show(I18N.getString("lblOperationSuccess"), I18N.getString("lblDorraTix"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					Success = true;
				}
				else
				{
					this.Cursor		= Cursors.Default;
					MessageBox.Show(I18N.getString("lblPartialCommission")+"\n "+I18N.getString(sResponse), I18N.getString("lblDorraTix"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				// The dialog closes after both full and partial results; only an exception keeps
				// it open.
				this.Close();
			}
			catch(System.Web.Services.Protocols.SoapException soape)
			{
				MessageBox.Show(soape.Detail.InnerText, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				//log the error 
				ErrorLogger.LogException(soape);
			}
			catch(System.Net.WebException webe)
			{
				// Raised when the service cannot be reached; the message includes the service URL.
				MessageBox.Show(I18N.getString("lblWSNotFound")+ " "+DataController.Url + " " +I18N.getString("lblWSNotFound1"),
					I18N.getString("lblDorraTix"),MessageBoxButtons.OK, MessageBoxIcon.Error);
				//log the error 
				ErrorLogger.LogException(webe);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				//log the error 
				ErrorLogger.LogException(ex);
			}
			finally
			{
				// Restores the cursor on every path, including the exception branches that do not
				// reset it themselves.
				this.Cursor		= Cursors.Default;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Commission_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape closes the dialog even while a child control has focus.
			if(e.KeyCode == Keys.Escape)
				this.Close();
		}
	}
}
