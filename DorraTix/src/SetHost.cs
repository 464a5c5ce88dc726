/*
 * SetHost is a dialog that lets the user pick the backend instance the application works against.
 * On load it sets the icon and localized labels, then fills a drop-down from the web service with
 * one item per instance, headed by a Select entry. On OK it parses the chosen Id, hands it to the
 * calling DorraTix object and writes it into the backendinstanceid entry of DorraTix.exe.config
 * before closing. Cancelling, or closing without a matching entry having been written, exits the
 * whole application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;


namespace DorraTix
{
	/// <summary>
	/// Summary description for SetHost.
	/// </summary>
	public class SetHost : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button btnIds;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnCancel;


		public long m_lHostId = -1;
		/// <summary>
		/// Receives the chosen host id; it must be set before OK is clicked, because btnIds_Click
		/// writes to it.
		/// </summary>
		public DorraTix m_oCaller = null;
		/// <summary>
		/// Set only when the config file held a backendinstanceid entry; SetHost_Closing exits the
		/// application while it is false.
		/// </summary>
		private bool m_bHostSelected = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetHost()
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
			this.label1 = new System.Windows.Forms.Label();
			this.btnIds = new System.Windows.Forms.Button();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 64);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Host Ids";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnIds
			// 
			this.btnIds.Location = new System.Drawing.Point(136, 136);
			this.btnIds.Name = "btnIds";
			this.btnIds.TabIndex = 1;
			this.btnIds.Text = "&Ok";
			this.btnIds.Click += new System.EventHandler(this.btnIds_Click);
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(144, 64);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(256, 21);
			this.comboBox1.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(279, 40);
			this.label2.TabIndex = 3;
			this.label2.Text = "Select Host and restart the application";
			this.label2.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(224, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "cncl";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SetHost
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(430, 204);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.btnIds);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetHost";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SetHost";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SetHost_Closing);
			this.Load += new System.EventHandler(this.SetHost_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void SetHost_Load(object sender, System.EventArgs e)
		{
			try
			{
				// DisplayHostIds handles its own service errors, so these handlers mainly cover
				// GetResources, such as an icon file that cannot be loaded.
				GetResources();
				DisplayHostIds();
			}
			catch(System.Web.Services.Protocols.SoapException err)
			{
				MessageBox.Show(err.Detail.InnerText,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(err);
			}
			catch(System.Net.WebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound")+I18N.getString("lblWSNotFound1")+
					"\n"+I18N.getString("lblAppExit"),
					I18N.getString("lblDorraTix"),MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				// Without the web service the application cannot continue, so it exits rather than
				// leave an empty dialog.
				System.Windows.Forms.Application.Exit();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(err);
			}
		}
		/// <summary>
		/// Sets the form icon and the culture-specific labels.
		/// </summary>
		public void GetResources()
		{
			try
			{
				// The icon comes from the RFID-Icons folder under the startup directory; if
				// loading fails, the exception goes back to SetHost_Load.
				this.Icon = new Icon(System.Windows.Forms.Application.StartupPath+
					Path.DirectorySeparatorChar+"RFID-Icons"+Path.DirectorySeparatorChar+"RFID-16.ico");
			
				// setting labels for culture
				this.btnIds.Text = I18N.getString("lblOk");
				this.label2.Text = I18N.getString("lblSlctHostAndRestart");
				this.label1.Text = I18N.getString("lblHostId");
				this.btnCancel.Text = I18N.getString("lblCancel");
				this.Text = I18N.getString("lblSlctHost");
			}
			catch
			{
				throw;
			}
		}


		public void DisplayHostIds()
		{
			DorraTixWebService.RenroRel wsObject=null;
			try
			{
				DorraTixWebService.ListRequest lrequest = new DorraTixWebService.ListRequest();
				DataSet dsResults = new DataSet();
				// Id is the first selected column, which is why the loop reads it at index 0.
				lrequest.m_sSelection = "BackendInstanceTO.Id,BackendInstanceTO.InstanceName";
				lrequest.m_sOrderBy = "BackendInstanceTO.InstanceName";
				wsObject = new DorraTixWebService.RenroRel();
				// The service address comes from the renrorel appSettings entry.
				wsObject.Url = System.Configuration.ConfigurationSettings.AppSettings["renrorel"];
				dsResults = wsObject.GetData(lrequest);
				if(dsResults.Tables[0].Rows.Count >0)
				{
					for(int i=0;i<dsResults.Tables[0].Rows.Count;i++)
					{
						// Items read "Id - Name", or just the Id when the name is null.
						// btnIds_Click reads the Id back from the text before the first '-'.
						if(dsResults.Tables[0].Rows[i]["InstanceName"] != System.DBNull.Value)
							comboBox1.Items.Add
								(dsResults.Tables[0].Rows[i][0].ToString()+" - "+dsResults.Tables[0].Rows[i]["InstanceName"].ToString());
						else
							comboBox1.Items.Add(dsResults.Tables[0].Rows[i][0].ToString());
					}
				}
				// The placeholder is inserted after the fill so that it is always index 0, which
				// btnIds_Click treats as no selection. If no instances are returned, it is the
				// only item.
				comboBox1.Items.Insert(0,"Select");
				comboBox1.SelectedIndex = 0;
			}
			catch(System.Web.Services.Protocols.SoapException err)
			{
				MessageBox.Show(err.Detail.InnerText,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(err);
			}
			catch(System.Net.WebException)
			{
				// wsObject and its Url are already set here, because the network call that can
				// fail comes after the Url is assigned.
				MessageBox.Show(I18N.getString("lblWSNotFound")+" "+wsObject.Url+" "+
					I18N.getString("lblWSNotFound1")+"\n"+I18N.getString("lblAppExit"),
					I18N.getString("lblDorraTix"),MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				System.Windows.Forms.Application.Exit();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(err);
			}
		}

		private void btnIds_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Index 0 is the Select placeholder, so the dialog stays open and asks again.
				if(comboBox1.SelectedIndex == 0)
				{
					MessageBox.Show(I18N.getString("lblSlctHostAndRestart"),
						I18N.getString("lblDorraTix"),MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				else
				{
					string sSelectedStr = comboBox1.SelectedItem.ToString(); 
					// The Id is the text before the first '-', so "12 - Warehouse" gives "12".
					// ToInt64 throws for non-numeric text, and the general handler reports it.
					string [] asParts = sSelectedStr.Split('-');
					
					string sHostId = asParts[0].Trim();

					// The caller gets the new id before the config file is written, so it is set
					// even if the write later fails.
					m_oCaller.m_lHostId = System.Convert.ToInt64(sHostId); 
					XmlDocument xdoc = null;
					xdoc = new XmlDocument();
					// With no XmlResolver, external resources referenced by the config file are
					// not fetched while loading.
					xdoc.XmlResolver = null;
					xdoc.Load(Application.StartupPath+Path.DirectorySeparatorChar+"DorraTix.exe.config");
					XmlNodeList list=null;
					list = xdoc.GetElementsByTagName("add");
					int index = 0;
					XmlAttributeCollection attrColl;
 
					// Every element named add is scanned. A match compares the first attribute,
					// ignoring case, with backendinstanceid and overwrites the second attribute
					// with the new id.
					foreach(XmlNode xmlNode in list)
					{
						if(xmlNode.NodeType == XmlNodeType.Element)
						{
							attrColl = xmlNode.Attributes;
							if(attrColl[0].Value.ToLower() == "backendinstanceid")
							{
								attrColl[1].Value = sHostId;
								m_bHostSelected = true;
							}
							index ++;
						}
					}
					// The file is saved even if no entry matched. In that case the Close below
					// triggers SetHost_Closing with m_bHostSelected false, and the application
					// exits.
					xdoc.Save(Application.StartupPath+Path.DirectorySeparatorChar+"DorraTix.exe.config");
					this.Close();
				}

			}
			catch(System.Web.Services.Protocols.SoapException err)
			{
				MessageBox.Show(err.Detail.InnerText,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(err);
			}
			catch(System.Net.WebException)
			{
				MessageBox.Show(I18N.getString("lblWSNotFound")+I18N.getString("lblWSNotFound1")+
					"\n"+I18N.getString("lblAppExit"),
					I18N.getString("lblDorraTix"),MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				System.Windows.Forms.Application.Exit();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(err);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel ends the application rather than just closing the dialog.
			System.Windows.Forms.Application.Exit();
		}

		private void SetHost_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing by any route, including the window's close button, exits the application
			// unless a host id was written to the config.
			if(m_bHostSelected == false)
				System.Windows.Forms.Application.Exit();
		}
	}
}
