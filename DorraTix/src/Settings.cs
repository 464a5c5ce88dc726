/*
 * This modal dialog edits four appSettings entries in DorraTix.exe.config in the startup folder:
 * the back-end instance id, the web-service URL, the error-log path and the validation-file
 * folder. On load it sets localized captions, then reads the config file, splits the URL into the
 * host and port boxes, and asks the web service for the instances to fill the combo. On OK it
 * checks the inputs, rebuilds the URL from host and port, writes the four values back and closes.
 * The field m_lCurrentHostId is shared between loading and OK. Escape closes without writing
 * anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Xml;

namespace DorraTix
{
	public class Settings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPltzeSrvcHost;
		private System.Windows.Forms.TextBox txtPltzeSrvcPort;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TextBox txtPltzeSrvcHost;
		private System.Windows.Forms.Label lblPltzeSrvcPort;
		private System.Windows.Forms.Label lblHostId;
		private System.Windows.Forms.ComboBox cmbHostId;
		private System.Windows.Forms.Label lblErrorLogFile;
		private System.Windows.Forms.TextBox txtErrorLogFile;
		private System.Windows.Forms.Label lblChangesOnRestart;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// It stays -1 until DisplayHostIds reads the configured id; OK falls back to it when the
		/// combo has no selection.
		/// </summary>
		public long m_lCurrentHostId = -1;
		private System.Windows.Forms.TextBox txtVldtnFilePath;
		private System.Windows.Forms.Label lblVldtnFilePath;

		public Settings()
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
				if( components != null )
					components.Dispose();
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
			this.lblPltzeSrvcHost = new System.Windows.Forms.Label();
			this.txtPltzeSrvcPort = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.txtPltzeSrvcHost = new System.Windows.Forms.TextBox();
			this.lblPltzeSrvcPort = new System.Windows.Forms.Label();
			this.lblHostId = new System.Windows.Forms.Label();
			this.cmbHostId = new System.Windows.Forms.ComboBox();
			this.lblErrorLogFile = new System.Windows.Forms.Label();
			this.txtErrorLogFile = new System.Windows.Forms.TextBox();
			this.lblChangesOnRestart = new System.Windows.Forms.Label();
			this.txtVldtnFilePath = new System.Windows.Forms.TextBox();
			this.lblVldtnFilePath = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPltzeSrvcHost
			// 
			this.lblPltzeSrvcHost.Location = new System.Drawing.Point(8, 24);
			this.lblPltzeSrvcHost.Name = "lblPltzeSrvcHost";
			this.lblPltzeSrvcHost.Size = new System.Drawing.Size(184, 23);
			this.lblPltzeSrvcHost.TabIndex = 0;
			this.lblPltzeSrvcHost.Text = "label1";
			this.lblPltzeSrvcHost.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPltzeSrvcPort
			// 
			this.txtPltzeSrvcPort.Location = new System.Drawing.Point(448, 24);
			this.txtPltzeSrvcPort.Name = "txtPltzeSrvcPort";
			this.txtPltzeSrvcPort.Size = new System.Drawing.Size(56, 20);
			this.txtPltzeSrvcPort.TabIndex = 1;
			this.txtPltzeSrvcPort.Text = "textBox1";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(256, 256);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "button1";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// txtPltzeSrvcHost
			// 
			this.txtPltzeSrvcHost.Location = new System.Drawing.Point(200, 24);
			this.txtPltzeSrvcHost.Name = "txtPltzeSrvcHost";
			this.txtPltzeSrvcHost.Size = new System.Drawing.Size(168, 20);
			this.txtPltzeSrvcHost.TabIndex = 3;
			this.txtPltzeSrvcHost.Text = "textBox2";
			// 
			// lblPltzeSrvcPort
			// 
			this.lblPltzeSrvcPort.Location = new System.Drawing.Point(376, 24);
			this.lblPltzeSrvcPort.Name = "lblPltzeSrvcPort";
			this.lblPltzeSrvcPort.Size = new System.Drawing.Size(64, 23);
			this.lblPltzeSrvcPort.TabIndex = 4;
			this.lblPltzeSrvcPort.Text = "label2";
			this.lblPltzeSrvcPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHostId
			// 
			this.lblHostId.Location = new System.Drawing.Point(8, 64);
			this.lblHostId.Name = "lblHostId";
			this.lblHostId.Size = new System.Drawing.Size(184, 23);
			this.lblHostId.TabIndex = 5;
			this.lblHostId.Text = "label3";
			this.lblHostId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbHostId
			// 
			this.cmbHostId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHostId.Location = new System.Drawing.Point(200, 64);
			this.cmbHostId.Name = "cmbHostId";
			this.cmbHostId.Size = new System.Drawing.Size(264, 21);
			this.cmbHostId.TabIndex = 6;
			// 
			// lblErrorLogFile
			// 
			this.lblErrorLogFile.Location = new System.Drawing.Point(8, 104);
			this.lblErrorLogFile.Name = "lblErrorLogFile";
			this.lblErrorLogFile.Size = new System.Drawing.Size(184, 23);
			this.lblErrorLogFile.TabIndex = 7;
			this.lblErrorLogFile.Text = "label4";
			this.lblErrorLogFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtErrorLogFile
			// 
			this.txtErrorLogFile.Location = new System.Drawing.Point(200, 104);
			this.txtErrorLogFile.Name = "txtErrorLogFile";
			this.txtErrorLogFile.Size = new System.Drawing.Size(384, 20);
			this.txtErrorLogFile.TabIndex = 8;
			this.txtErrorLogFile.Text = "textBox3";
			// 
			// lblChangesOnRestart
			// 
			this.lblChangesOnRestart.Location = new System.Drawing.Point(8, 184);
			this.lblChangesOnRestart.Name = "lblChangesOnRestart";
			this.lblChangesOnRestart.Size = new System.Drawing.Size(480, 64);
			this.lblChangesOnRestart.TabIndex = 9;
			this.lblChangesOnRestart.Text = "label1";
			// 
			// txtVldtnFilePath
			// 
			this.txtVldtnFilePath.Location = new System.Drawing.Point(200, 144);
			this.txtVldtnFilePath.Name = "txtVldtnFilePath";
			this.txtVldtnFilePath.Size = new System.Drawing.Size(384, 20);
			this.txtVldtnFilePath.TabIndex = 11;
			this.txtVldtnFilePath.Text = "textBox3";
			// 
			// lblVldtnFilePath
			// 
			this.lblVldtnFilePath.Location = new System.Drawing.Point(8, 144);
			this.lblVldtnFilePath.Name = "lblVldtnFilePath";
			this.lblVldtnFilePath.Size = new System.Drawing.Size(184, 23);
			this.lblVldtnFilePath.TabIndex = 10;
			this.lblVldtnFilePath.Text = "label4";
			this.lblVldtnFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Settings
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(590, 284);
			this.Controls.Add(this.txtVldtnFilePath);
			this.Controls.Add(this.lblVldtnFilePath);
			this.Controls.Add(this.lblChangesOnRestart);
			this.Controls.Add(this.txtErrorLogFile);
			this.Controls.Add(this.lblErrorLogFile);
			this.Controls.Add(this.cmbHostId);
			this.Controls.Add(this.lblHostId);
			this.Controls.Add(this.lblPltzeSrvcPort);
			this.Controls.Add(this.txtPltzeSrvcHost);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtPltzeSrvcPort);
			this.Controls.Add(this.lblPltzeSrvcHost);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Settings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Settings_KeyDown);
			this.Load += new System.EventHandler(this.Settings_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Captions are set before the file is read, so when reading fails the labels are localized
		/// but the boxes keep their designer placeholder texts.
		/// </summary>
		private void Settings_Load(object sender, System.EventArgs e)
		{
			try
			{
				GetResources();
				ReadConfigFile();
			}
			catch(System.Web.Services.Protocols.SoapException soapException)
			{
				System.Windows.Forms.MessageBox.Show(soapException.Detail.InnerText,
					I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(soapException);
				return;
			}
			catch(Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(exc);
				return;
			}
		}

		// Read the xml node containing values from the config file
		public void ReadConfigFile()
		{
			// Slots: 0 backendinstanceid, 1 renrorel URL, 2 errorlogfilepath, 3
			// validationfilepath; a key not found leaves its slot null.
			string[] asConfigValues = new string[4];
			XmlDocument xmlDoc = null;	
			try
			{
				xmlDoc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "DorraTix.exe.config");
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName("add");
				
				//Loop through the nodelist and set each node in the user control
				int iNodeCount = 0;
				foreach (XmlNode xmlNode in  nodeList)
				{
					if (xmlNode.NodeType == XmlNodeType.Element)
					{									
						XmlAttributeCollection xmlAttributeCollection = xmlNode.Attributes;

						// Every add element in the file is checked, whatever section it sits in.
						// The first attribute is taken as the key, compared case-insensitively,
						// and the second as the value. If a key appears twice, the later one wins.
						if (xmlAttributeCollection[0].Value.ToLower() == "backendinstanceid")
							asConfigValues[0] = xmlAttributeCollection[1].Value;
						else if(xmlAttributeCollection[0].Value.ToLower() == "renrorel")
							asConfigValues[1] = xmlAttributeCollection[1].Value;
						else if(xmlAttributeCollection[0].Value.ToLower() == "errorlogfilepath")
							asConfigValues[2] = xmlAttributeCollection[1].Value;
						else if(xmlAttributeCollection[0].Value.ToLower() == "validationfilepath")
							asConfigValues[3] = xmlAttributeCollection[1].Value;
						iNodeCount++;
					}
				}
				DisplayConfigFileValues(asConfigValues);
			}
			catch(System.Exception)
			{
				throw;
			}
			finally
			{
				xmlDoc = null;
			}
		}

		// Display the settings from the config file in the User controls
		public void DisplayConfigFileValues(string[] i_asValues)
		{
			string[] asValues;
			string[] asPltzrSrvcHostPort;
			asValues = (i_asValues[1] == null ? "" : i_asValues[1]).Split(new char[]{'/'});
			// A null or short URL gives fewer than three parts, so the host and port boxes are
			// left untouched.
			if(asValues.Length>2)
			{
				asPltzrSrvcHostPort = asValues[2].Split(new char[]{':'});
				txtPltzeSrvcHost.Text = asPltzrSrvcHostPort[0];
				// A URL without a port gives one piece, and the port box is cleared; OK later
				// treats an empty port as 80.
				if(asPltzrSrvcHostPort.Length==2)
					txtPltzeSrvcPort.Text = asPltzrSrvcHostPort[1];
				else
					txtPltzeSrvcPort.Text = "";
			}
			// This method catches and reports its own errors, so the remaining boxes are still
			// filled when the service cannot be reached.
			DisplayHostIds(i_asValues[0]);
			txtErrorLogFile.Text = i_asValues[2];
			txtVldtnFilePath.Text = i_asValues[3];
		}

		//Getting the host id from the database in a dataset
		public void DisplayHostIds(string i_sCurrentHostId)
		{
			int iSelectedIndex=0;
			DorraTixWebService.RenroRel ssaPltzrWebSrv = null;
			
			try
			{		
				DorraTixWebService.ListRequest ssaListRequest = new DorraTixWebService.ListRequest();
				DataSet dataSet = new DataSet();

				ssaListRequest.m_sSelection = "BackendInstanceTO.Id,BackendInstanceTO.InstanceName";
				ssaListRequest.m_sOrderBy = "BackendInstanceTO.InstanceName";
				// Convert.ToInt64 turns a null id into 0. The configured id is kept even when no
				// host is listed, so OK writes it back unchanged.
				m_lCurrentHostId = Convert.ToInt64(i_sCurrentHostId);
				ssaPltzrWebSrv = new DorraTixWebService.RenroRel();
				// The service address comes from the running application's configuration, not from
				// the host box just filled in.
				ssaPltzrWebSrv.Url = System.Configuration.ConfigurationSettings.AppSettings["renrorel"];

				dataSet = ssaPltzrWebSrv.GetData(ssaListRequest);
				//if the data is att all retrieved then it is displayed
				if(dataSet.Tables[0].Rows.Count > 0)
				{
					for (int iRowCount=0;iRowCount<dataSet.Tables[0].Rows.Count;iRowCount++)
					{
						// Items are added in row order, so the row index is also the combo index.
						// When no Id matches, iSelectedIndex stays 0 and the first entry is selected.
						if(Convert.ToInt64(dataSet.Tables[0].Rows[iRowCount]["Id"])==m_lCurrentHostId)
							iSelectedIndex = iRowCount;
						// An entry reads "Id - InstanceName", or just the first column when the
						// name is DBNull; OK splits on '-' to get the id back.
						if(dataSet.Tables[0].Rows[iRowCount]["InstanceName"] != System.DBNull.Value)
							cmbHostId.Items.Add(dataSet.Tables[0].Rows[iRowCount][0].ToString() +
								" - " + dataSet.Tables[0].Rows[iRowCount]["InstanceName"].ToString());
						else
							cmbHostId.Items.Add(dataSet.Tables[0].Rows[iRowCount][0].ToString());
					}
					// The selection is set only when rows came back; otherwise the combo stays
					// empty.
					cmbHostId.SelectedIndex = iSelectedIndex;
				}
			}
			catch(System.Web.Services.Protocols.SoapException soapException)
			{
				System.Windows.Forms.MessageBox.Show(soapException.Detail.InnerText,
					I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(soapException);
				return;
			}
			catch(System.Net.WebException webExc)
			{
				System.Windows.Forms.MessageBox.Show(I18N.getString("lblWSNotFound") + " " + ssaPltzrWebSrv.Url + " " + I18N.getString("lblWSNotFound1"),
					I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(webExc);
				return;
			}
			catch(System.Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(exc);
				return;
			}
		}

		public void GetResources()
		{
			try
			{
				//Setting the icon on the form control
				this.Icon = new Icon(Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "RFID-Icons" + System.IO.Path.DirectorySeparatorChar + "RFID-16.ico");
				//Settting the Heading/lables of the form along with the textboxes
				this.Text = I18N.getString("lblSettings");
				lblPltzeSrvcHost.Text = I18N.getString("lblPalletizerServiceHost");
				lblPltzeSrvcPort.Text = I18N.getString("lblPort");
				lblHostId.Text = I18N.getString("lblHostId");
				lblErrorLogFile.Text = I18N.getString("lblErrorLogFile");
				lblChangesOnRestart.Text = I18N.getString("lblErrorLogFormat") + I18N.getString("lblStngsChnged");
				lblVldtnFilePath.Text = I18N.getString("lblValidationFilesFolder");
				btnOk.Text = I18N.getString("lblOk");
				
			}
			catch
			{
				throw;
			}
		}
		
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string[] asConfigValues = new string[4];
			string sPort;
			// A port of only spaces passes this check, trims to "", fails long.Parse and shows the
			// port message. No range check follows, so any number long.Parse accepts is kept.
			if (txtPltzeSrvcPort.Text!= "")
			{
				sPort = txtPltzeSrvcPort.Text.Trim();
				try
				{
					long lValidPort = long.Parse(sPort);
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show(I18N.getString("msgPortNoWrong"),	I18N.getString("lblDorraTix"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			else
				sPort = "80";
			//Store the values from the form into the file configurations file
			try
			{
				//Get the host id into the first element of the config file string
				// With no host listed, the configured one is written back.
				string sId = cmbHostId.SelectedItem != null ? cmbHostId.SelectedItem.ToString() : m_lCurrentHostId.ToString();
				string[] asId = sId.Split('-');
				asConfigValues[0]= asId[0].Trim();
				m_lCurrentHostId = Convert.ToInt64(asConfigValues[0]);
				//Constructing the set of values for the config file
				if(txtPltzeSrvcHost.Text != "")
					asConfigValues[1]="http://" + txtPltzeSrvcHost.Text + ':' + sPort + "/JalneRioService/RenroRel.asmx";
				else
				{
					System.Windows.Forms.MessageBox.Show(I18N.getString("lblMissingHostName"),
						I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}

				// Host and error-log path are required, and each failure returns with the dialog
				// still open. The validation folder may be empty.
				if(txtErrorLogFile.Text!= "")
					asConfigValues[2] = txtErrorLogFile.Text;
				else
				{
					System.Windows.Forms.MessageBox.Show(I18N.getString("lblMissingerrlogfile"),
						I18N.getString("lblDorraTix"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				
				asConfigValues[3] = txtVldtnFilePath.Text;

				// The dialog closes only after a write succeeds; an exception here is shown and
				// logged, and the dialog stays open.
				WriteToConfigFile(asConfigValues);
				this.Close();
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				ErrorLogger.LogException(exc);
				return;
			}
		}

		//This is where all the config values are written into the config file
		public void WriteToConfigFile(string[] asConfigValues)
		{
			// This is the same array the caller passed, not a copy.
			string[] asNewValues = asConfigValues;
			XmlDocument xmlDoc = null;
			try
			{
				xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				string sFilePath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar + "DorraTix.exe.config";
				xmlDoc.Load(sFilePath);
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName("add");
				
				//Loop through the nodelist and set each node in the user control
				int intNodeCount = 0;
				foreach (XmlNode xmlNode in  nodeList)
				{
					if (xmlNode.NodeType == XmlNodeType.Element)
					{									
						XmlAttributeCollection xmlAttributeCollection = xmlNode.Attributes;

						// Only keys already in the file are updated; a missing key is not added.
						if (xmlAttributeCollection[0].Value.ToLower() == "backendinstanceid")
							xmlAttributeCollection[1].Value = asNewValues[0];
						else if(xmlAttributeCollection[0].Value.ToLower() == "renrorel")
							xmlAttributeCollection[1].Value = asNewValues[1];
						else if(xmlAttributeCollection[0].Value.ToLower() == "errorlogfilepath")
							xmlAttributeCollection[1].Value = asNewValues[2];
						else if(xmlAttributeCollection[0].Value.ToLower() == "validationfilepath")
							xmlAttributeCollection[1].Value = asNewValues[3];
						intNodeCount++;
					}
				}
				// The whole document is saved over the file, so the settings are overwritten even
				// if they were edited elsewhere while the dialog was open.
				xmlDoc.Save(sFilePath);
			}
			catch(System.Exception)
			{
				throw;
			}
		}

		private void Settings_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see Escape before the focused control does. Closing here
			// writes nothing, so all edits are lost.
			if(e.KeyCode.ToString()=="Escape")
			{
				e.Handled = true;
				this.Close();
			}
		}
	}
}
