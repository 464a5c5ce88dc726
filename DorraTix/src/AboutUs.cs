/*
 * Shows a fixed-size dialog, centred on its parent, with one text label and one button. The
 * constructor only builds the controls; the Load event then calls GetResources to set the icon,
 * title, button caption and label text. Clicking the button or pressing Escape closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DorraTix
{
	public class AboutUs : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutUs()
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
			
			// Runs for both values of disposing, so the base form can still release its own
			// resources.
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblInfo = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.lblInfo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(292, 266);
			this.panel1.TabIndex = 0;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(104, 232);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 1;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(281, 216);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AboutUs
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutUs";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutUs_KeyDown);
			this.Load += new System.EventHandler(this.AboutUs_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void AboutUs_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets Escape reach the form even while the button has focus.
			if(e.KeyCode == Keys.Escape)
				this.Close();
		}

		public void GetResources()
		{
			// The icon file must exist under the startup folder; if it is missing, the Icon
			// constructor throws and the dialog fails to load.
			this.Icon = new Icon(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "RFID-16.ico");
			// Each caption is looked up by key through I18N, and GetResources is public, so
			// calling it again sets the texts afresh.
			this.Text = I18N.getString("lblAboutUs");
			this.btnOk.Text = I18N.getString("lblOk");
			this.lblInfo.Text = I18N.getString("lblAboutUsContent");
		}

		private void AboutUs_Load(object sender, System.EventArgs e)
		{
			GetResources();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
