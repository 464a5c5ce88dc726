/*
 * A lookup dialog that pages through the records of whatever BaseType object the caller puts in
 * ZoomObject and shows them in a read-only DataGrid. The caller sets ZoomObject, and may call
 * SetLabel, before showing the form. On Load it loads icons and captions, sets a 20-row page size,
 * fetches the first page and binds it. Each later bind raises DataSourceChanged, which rebuilds
 * the column styles and stretches the last column. The Find button and the first, previous, next
 * and last buttons refetch a page through ZoomObject and rebind it. Double-clicking a row header
 * writes the chosen Id, and for some types a name, back into ZoomObject and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Net;
using System.Data;
using System.IO;
using System.Resources;
using DorraTix.DorraTixWebService;


namespace DorraTix
{
	public partial class Zoom : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button btnFind;
		/// <summary>
		/// Serves two roles: it supplies pages through GetFirstPage, GetNextPage and the like plus
		/// GetDataSet, and it holds the chosen row's values after a double-click.
		/// </summary>
		private BaseType m_oZoomObject = null;
		/// <summary>
		/// Grid-relative point of the most recent MouseUp on the grid; dataGrid1_DoubleClick
		/// hit-tests with it because DoubleClick carries no coordinates.
		/// </summary>
		private System.Drawing.Point m_oClick;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.Button btnZoomPrev;
		private System.Windows.Forms.Button btnZoomFrst;
		private System.Windows.Forms.Button btnZoomLast;
		private System.Windows.Forms.Button btnZoomNext;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Fixed number of pixels that GetGridColumnWidth adds to the summed column widths;
		/// changing it changes how far dataGrid1_Resize stretches the last column.
		/// </summary>
		private int OFFSET_GRID = 39;
		/// <summary>
		/// For PalletDetail and CaseDetail only, the filter XML the list request held before this
		/// form changed it; btnFind_Click nests it inside its Id filter and puts it back
		/// afterwards.
		/// </summary>
		private string m_sInitialCondition = null;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Zoom()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Must be assigned before the form loads, because GetResources reads its type name before
		/// Zoom_Load checks it for null.
		/// </summary>
		public BaseType ZoomObject
		{
			get
			{
				return m_oZoomObject;
			}
			set
			{
				m_oZoomObject = value;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Zoom));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnFind = new System.Windows.Forms.Button();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.lblFind = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnZoomPrev = new System.Windows.Forms.Button();
			this.btnZoomFrst = new System.Windows.Forms.Button();
			this.btnZoomLast = new System.Windows.Forms.Button();
			this.btnZoomNext = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnFind);
			this.panel1.Controls.Add(this.txtFind);
			this.panel1.Controls.Add(this.lblFind);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(472, 40);
			this.panel1.TabIndex = 0;
			// 
			// btnFind
			// 
			this.btnFind.Location = new System.Drawing.Point(287, 7);
			this.btnFind.Name = "btnFind";
			this.btnFind.TabIndex = 2;
			this.btnFind.Text = "Find";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(144, 8);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(128, 20);
			this.txtFind.TabIndex = 1;
			this.txtFind.Text = "";
			// 
			// lblFind
			// 
			this.lblFind.Location = new System.Drawing.Point(0, 8);
			this.lblFind.Name = "lblFind";
			this.lblFind.Size = new System.Drawing.Size(136, 23);
			this.lblFind.TabIndex = 0;
			this.lblFind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnZoomPrev);
			this.panel2.Controls.Add(this.btnZoomFrst);
			this.panel2.Controls.Add(this.btnZoomLast);
			this.panel2.Controls.Add(this.btnZoomNext);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 40);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(472, 32);
			this.panel2.TabIndex = 1;
			// 
			// btnZoomPrev
			// 
			this.btnZoomPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnZoomPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnZoomPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomPrev.Image")));
			this.btnZoomPrev.Location = new System.Drawing.Point(400, 8);
			this.btnZoomPrev.Name = "btnZoomPrev";
			this.btnZoomPrev.Size = new System.Drawing.Size(16, 16);
			this.btnZoomPrev.TabIndex = 25;
			this.btnZoomPrev.Click += new System.EventHandler(this.btnZoomPrev_Click);
			// 
			// btnZoomFrst
			// 
			this.btnZoomFrst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnZoomFrst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnZoomFrst.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomFrst.Image")));
			this.btnZoomFrst.Location = new System.Drawing.Point(381, 8);
			this.btnZoomFrst.Name = "btnZoomFrst";
			this.btnZoomFrst.Size = new System.Drawing.Size(16, 16);
			this.btnZoomFrst.TabIndex = 24;
			this.btnZoomFrst.Click += new System.EventHandler(this.btnZoomFrst_Click);
			// 
			// btnZoomLast
			// 
			this.btnZoomLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnZoomLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnZoomLast.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomLast.Image")));
			this.btnZoomLast.Location = new System.Drawing.Point(443, 8);
			this.btnZoomLast.Name = "btnZoomLast";
			this.btnZoomLast.Size = new System.Drawing.Size(16, 16);
			this.btnZoomLast.TabIndex = 23;
			this.btnZoomLast.Click += new System.EventHandler(this.btnZoomLast_Click);
			// 
			// btnZoomNext
			// 
			this.btnZoomNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnZoomNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnZoomNext.Image = ((System.Drawing.Image)(resources.GetObject("btnZoomNext.Image")));
			this.btnZoomNext.Location = new System.Drawing.Point(424, 8);
			this.btnZoomNext.Name = "btnZoomNext";
			this.btnZoomNext.Size = new System.Drawing.Size(16, 16);
			this.btnZoomNext.TabIndex = 22;
			this.btnZoomNext.Click += new System.EventHandler(this.btnZoomNext_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.dataGrid1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 72);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(472, 422);
			this.panel3.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(184, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Top;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(472, 384);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.Resize += new System.EventHandler(this.dataGrid1_Resize);
			this.dataGrid1.SizeChanged += new System.EventHandler(this.dataGrid1_SizeChanged);
			this.dataGrid1.DataSourceChanged += new System.EventHandler(this.dataGrid1_DataSourceChanged);
			this.dataGrid1.DoubleClick += new System.EventHandler(this.dataGrid1_DoubleClick);
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			// 
			// Zoom
			// 
			this.AcceptButton = this.btnFind;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 494);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Zoom";
			this.Text = "Zoom";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Zoom_KeyDown);
			this.Load += new System.EventHandler(this.Zoom_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Replaces the designer images with GIF files from an RFID-Icons folder under the startup
        /// path; a missing file throws, and Zoom_Load catches that and shows the message. The
        /// caption is picked by the type name, and any other type keeps "Zoom".
        /// </summary>
        public void GetResources()
		{
			this.btnZoomFrst.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "First-en.GIF");
			this.btnZoomPrev.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "prev-en.GIF");
			this.btnZoomNext.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "next-en.GIF");
			this.btnZoomLast.Image = System.Drawing.Image.FromFile(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "last-en.GIF");
			this.Icon = new System.Drawing.Icon(Application.StartupPath + Path.DirectorySeparatorChar + "RFID-Icons" + Path.DirectorySeparatorChar + "RFID-16.ico");

			this.btnCancel.Text = I18N.getString("lblCancel");
			if(ZoomObject.GetType().Name == "PalletDetail")
				this.Text = I18N.getString("lblPallet") + I18N.getString("lblS");
			else if(ZoomObject.GetType().Name == "Product")
				this.Text = I18N.getString("lblPRODUCT") + I18N.getString("lblS");
			else if(ZoomObject.GetType().Name == "Company")
				this.Text = I18N.getString("lblCompanies");
								
		}
        /// <summary>
        /// Binds the first table's default view of the page that ZoomObject last fetched, so call
        /// it after a Get…Page call. The bind raises DataSourceChanged, which restyles the columns.
        /// </summary>
        private void Display()
		{
			try
			{
				
				DataSet dsPagedData = null;
				dsPagedData	= ZoomObject.GetDataSet();
				// Mono enters edit on a row that is not there when a read-only grid is empty and its view offers new rows.
				dsPagedData.Tables[0].DefaultView.AllowNew = false;
				this.dataGrid1.DataSource = dsPagedData.Tables[0].DefaultView;
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// The page size is set before the first fetch because EnableDisableButtons compares each
		/// page's row count with it.
		/// </summary>
		private void InitializeDataGrid()
		{
			try
			{
				ZoomObject.m_iPageSize = 20;
				
				if(ZoomObject.GetType().Name == "PalletDetail"
					|| ZoomObject.GetType().Name == "CaseDetail")
	                {
					// Saved before the selection is narrowed so that btnFind_Click can combine it
					// with its own condition and restore it.
					this.m_sInitialCondition = 
						ZoomObject.GetListRequest().m_sFilterXml;
					ZoomObject.GetListRequest().m_sSelection = 
				  	"ContainerDetailTO.Id"
						+ ",ContainerDetailTO.ContainerID"
						+ ",ContainerDetailTO.Status"
						+ ",ContainerDetailTO.FromBackend"
				;
				}
				
				ZoomObject.GetFirstPage();
				
				// Only a first page exists at this point, so first and previous start disabled.
				this.EnableDisableButtons("First");	
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// lblFind sits beside the find box and label1 heads the navigation row; both keep their
		/// designer text unless the caller sets them.
		/// </summary>
		public void SetLabel(string i_sLabelName, string i_slblHeading)
		{
			this.lblFind.Text = i_sLabelName;
			this.label1.Text = i_slblHeading;

		}


		private void Zoom_Load(object sender, System.EventArgs e)
		{
			try
			{	
				GetResources();
				// Load still shows an empty dialog when no object was given.
				if (ZoomObject != null)
				{
					InitializeDataGrid ();
					Display();
				}
			}
			catch(SoapException excp)
			{
				MessageBox.Show(excp.Detail.InnerText ,
					I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
			catch(WebException webException)
			{
				// The service URL is put in the message so the user can see which endpoint could
				// not be reached.
				string msgWSNotFound =  
					I18N.getString("lblWSNotFound") + " " + 
					ZoomObject.DataController.Url + " " +
					I18N.getString("lblWSNotFound1");
				MessageBox.Show(msgWSNotFound , I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch(Exception excp)
			{
				MessageBox.Show(excp.Message ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}

		}
		
		public void GetProduct()
		{
			
		}

		public void InitializeProductGrid()
		{
			
		}
		public void DisplayProductGrid()
		{
			try
			{
				// Binds the whole DataSet, unlike Display, which binds the first table's view.
				this.dataGrid1.DataSource = ZoomObject.GetDataSet();
			}
			catch
			{
				throw;
			}
			
		}

		public void GetCompany()
		{
			
			
		}
		
		public void InitializeCompanyGrid()
		{
			
			
		}
		public void DisplayCompanyGrid()
		{
			try
			{
				this.dataGrid1.DataSource = ZoomObject.GetDataSet();
			}
			catch
			{
				throw;
			}
			
			
		}

		public void GetContainer()
		{
		
		}
	
		private void dataGrid1_DataSourceChanged(object sender, System.EventArgs e)
		{
			// Mono raises DataSourceChanged for the unbound grid too (when its handle is created,
			// before Load has read any page).
			if (this.dataGrid1.DataSource == null)
				return;
			try
			{
				// The styles must exist before the resize, because dataGrid1_Resize reads
				// TableStyles[0].
				this.InitializeColumnHdrs();
				this.dataGrid1_Resize(null, null);
			}
			catch(SoapException excp)
			{
				MessageBox.Show(excp.Detail.InnerText ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
			catch(WebException webException)
			{
				string msgWSNotFound =  
					I18N.getString("lblWSNotFound") + " " + 
					ZoomObject.DataController.Url + " " +
					I18N.getString("lblWSNotFound1");
				MessageBox.Show(msgWSNotFound , I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch(Exception excp)
			{
				MessageBox.Show(excp.Message ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
			
		}


		/// <summary>
		/// Rebuilds a single table style for the current data. Old styles are cleared first so
		/// index 0, which the resize code reads, is always this one.
		/// </summary>
		public void InitializeColumnHdrs()
		{
			try
			{
				if(this.dataGrid1.TableStyles.Count > 0)
					this.dataGrid1.TableStyles.Clear();
			
				DataGridTableStyle ts = new DataGridTableStyle();
				// The style applies only when its MappingName matches the bound table's name; once
				// it applies, the grid shows only the columns that have a column style.
				ts.MappingName = ZoomObject.GetDataSet().Tables[0].TableName;
				
				ts.HeaderBackColor = Color.FromKnownColor(KnownColor.ActiveBorder);
				
				ts.GridLineColor = Color.DarkGray;
				
				// For PalletDetail and CaseDetail only the id column (any case) and
				// BackendContainerId get a style, so every other column stays hidden.
				if(ZoomObject.GetType().Name == "PalletDetail"
						|| ZoomObject.GetType().Name == "CaseDetail")
				{
				
					for(int i=0;i<ZoomObject.GetDataSet().Tables[0].Columns.Count; i++)
					{
						if(ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName.ToLower() == "id"
							|| ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName == "BackendContainerId")
					{
				
						DataGridColumnStyle cs = new DataGridColoredTextBoxColumn();
					
						cs.MappingName = ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName;
						cs.Width = 100;
						cs.NullText = "";
					

						// Strings are left-aligned, and every other data type is right-aligned.
						if(ZoomObject.GetDataSet().Tables[0].Columns[i].DataType == Type.GetType("System.String"))
							cs.Alignment = HorizontalAlignment.Left;
						else
							cs.Alignment = HorizontalAlignment.Right;

						
							// The header is a resource key built from the column name as it
							// stands; for example, BackendContainerId looks up
							// lblBackendContainerId.
							if(ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName.ToLower() == "id")
								cs.HeaderText =	I18N.getString("lblId");
							else
								cs.HeaderText =	
									I18N.getString("lbl" + ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName);
		
						ts.GridColumnStyles.Add(cs);
					}
				}
			}
			else{
				for(int i=0;i<ZoomObject.GetDataSet().Tables[0].Columns.Count; i++)
				{
					// For every other type, all columns are shown except RecordStatus and
					// BackendContainerId.
					if(ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName != "RecordStatus" 
						&& ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName != "BackendContainerId"
						)
					{
				
						DataGridColumnStyle cs = new DataGridColoredTextBoxColumn();
					
						cs.MappingName = ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName;
						cs.Width = 100;
						cs.NullText = "";
					

						if(ZoomObject.GetDataSet().Tables[0].Columns[i].DataType == Type.GetType("System.String"))
							cs.Alignment = HorizontalAlignment.Left;
						else
							cs.Alignment = HorizontalAlignment.Right;

						
							// Here the name is upper-cased for the key, so ProductName looks up
							// lblPRODUCTNAME, while id in any case maps to lblId.
							if(ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName.ToLower() == "id")
								cs.HeaderText =	I18N.getString("lblId");
							else
								cs.HeaderText =	
									I18N.getString("lbl" + ZoomObject.GetDataSet().Tables[0].Columns[i].ColumnName.ToUpper());
		
						ts.GridColumnStyles.Add(cs);
					}
				}
			}
			
			this.dataGrid1.TableStyles.Add(ts);
			}
			catch
			{
				throw;
			}

		}
		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_oClick = new System.Drawing.Point(e.X, e.Y);
		}

		private void dataGrid1_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				
				// Uses the point kept by the last MouseUp; a double-click anywhere other than a
				// row header does nothing and leaves the form open.
				DataGrid.HitTestInfo hitTest = dataGrid1.HitTest(m_oClick);
				if (hitTest.Type != DataGrid.HitTestType.RowHeader) return;
				// The picked row's Id (and a name for Product and Company) is written back into
				// ZoomObject for the calling screen, read through the view that the grid shows
				// (a click on a column header sorts it). An unknown type writes nothing but still
				// closes the dialog.
				switch(ZoomObject.GetType().Name)
				{
					case "Product":
						((Product)ZoomObject).ProductId = 
							Convert.ToInt64(ZoomObject.GetDataSet().Tables[0].DefaultView[dataGrid1.CurrentRowIndex]["Id"]);
						((Product)ZoomObject).ProductName = 
							ZoomObject.GetDataSet().Tables[0].DefaultView[dataGrid1.CurrentRowIndex]["ProductName"].ToString();
						break;
						case "Company":

						((Company)ZoomObject).CompanyId = 
							Convert.ToInt64(ZoomObject.GetDataSet().Tables[0].DefaultView[dataGrid1.CurrentRowIndex]["Id"]);
						((Company)ZoomObject).CompanyName = 
							ZoomObject.GetDataSet().Tables[0].DefaultView[dataGrid1.CurrentRowIndex]["CompanyName"].ToString();
						break;
						
						case "PalletDetail":
						
						((PalletDetail)ZoomObject).ParentId = 
							Convert.ToInt64(ZoomObject.GetDataSet().Tables[0].DefaultView[dataGrid1.CurrentRowIndex]["Id"]);
						break;
						
					case "CaseDetail":

						((CaseDetail)ZoomObject).ParentId = 
							Convert.ToInt64(ZoomObject.GetDataSet().Tables[0].DefaultView[dataGrid1.CurrentRowIndex]["Id"]);
							break;
				
						default:break;
				}
				// Closes after any row-header double-click, including the default case that wrote
				// nothing.
				this.Close();
				
			}
			catch
			{
				throw;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Stretches or shrinks the last column so that the columns fill the grid's client width.
		/// For example, with three columns of 100 pixels, GetGridColumnWidth gives 339; with a
		/// 472-pixel client width, the last column becomes 100 + 472 - 339 = 233, less the system
		/// scroll bar width when a vertical bar shows.
		/// </summary>
		private void dataGrid1_Resize(object sender, System.EventArgs e)
		{
			if(dataGrid1 != null)
			{
				try
				{
					int iColWidth;
					// -1 means there is no style or no columns yet, so only the repaint happens.
					if((iColWidth = GetGridColumnWidth()) != -1)
					{
						int iGridClientWidth  = dataGrid1.ClientSize.Width;
						int iDiff;
					
						if(dataGrid1.TableStyles[0].GridColumnStyles.Count > 0)
						{
							iDiff = 
								dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.TableStyles[0].GridColumnStyles.Count - 1].Width 
								+ iGridClientWidth
								- iColWidth;
					
							if(IsScrollBarVisible(dataGrid1))
								dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.TableStyles[0].GridColumnStyles.Count - 1].Width 
									= iDiff - SystemInformation.VerticalScrollBarWidth;
							else
								dataGrid1.TableStyles[0].GridColumnStyles[dataGrid1.TableStyles[0].GridColumnStyles.Count - 1].Width 
									= iDiff;
						}
					}
					dataGrid1.Invalidate(true);

				}				
				catch
				{
					throw;
				}
			}
		}

		private void dataGrid1_SizeChanged(object sender, System.EventArgs e)
		{
			// A size change runs the same stretch as a resize.
			dataGrid1_Resize(dataGrid1, null);
		}

		/// <summary>
		/// Returns the sum of the first table style's column widths plus OFFSET_GRID, or -1 when
		/// there is nothing to measure.
		/// </summary>
		private int GetGridColumnWidth()
		{
			if(this.dataGrid1.TableStyles.Count <= 0)
				return -1;
			
			else if(this.dataGrid1.TableStyles[0].GridColumnStyles.Count == 0)
				return -1;
			else
			{
				int iWidth = 0;
				foreach(DataGridColumnStyle cs in this.dataGrid1.TableStyles[0].GridColumnStyles)
					iWidth += cs.Width;
				return (iWidth + OFFSET_GRID);
			}
		}

		/// <summary>
		/// Looks at the control's direct children for one whose exact type is VScrollBar and
		/// returns its visibility; it returns false when there is none.
		/// </summary>
		private bool IsScrollBarVisible(Control aControl)
		{
			foreach(Control c in aControl.Controls)
				if(c.GetType().Equals(typeof(System.Windows.Forms.VScrollBar)))
					return c.Visible;
			return false;
		}

		/// <summary>
		/// With empty text, this reloads the unfiltered first page. For PalletDetail and
		/// CaseDetail, it filters on Id greater than or equal to the text. For Company and Product,
		/// it searches the name field through FindField and FindValue.
		/// </summary>
		private void btnFind_Click(object sender, System.EventArgs e)
		{
			try
			{
				if ( this.txtFind.Text != "")
				{
					
						if(ZoomObject.GetType().Name == "PalletDetail"
							|| ZoomObject.GetType().Name == "CaseDetail")
						{
							this.ZoomObject.FindField = "Id";
							
	
							// For example, text 500 yields an and-list of the saved condition plus
							// a condition ContainerDetailTO.Id ge 500. Escape turns characters
							// such as < and & into entities, so they cannot break the XML.
							this.ZoomObject.GetListRequest().m_sFilterXml =
								"<l><op>and</op>"
								+ this.m_sInitialCondition
								+ "<c><n>ContainerDetailTO.Id</n><op>ge</op><v>"
								+ System.Security.SecurityElement.Escape(this.txtFind.Text)
								+ "</v></c></l>"
								;
							
							this.ZoomObject.GetFirstPage();
							this.Display();
							// The combined filter is used for this one fetch only; later page
							// buttons fetch with the saved condition again. This branch returns
							// before EnableDisableButtons, so the buttons keep their previous
							// state.
							this.ZoomObject.GetListRequest().m_sFilterXml = this.m_sInitialCondition;
							return;
						}
					
					
					if(ZoomObject.GetType().Name == "Company")
					{
						this.ZoomObject.FindField = "CompanyTO.CompanyName";
						this.ZoomObject.FindValue = this.txtFind.Text;
					}
				
					else if(ZoomObject.GetType().Name == "Product")
					{
						this.ZoomObject.FindField = "ProductTO.ProductName";
						this.ZoomObject.FindValue = this.txtFind.Text;
					}
				}
				
				this.ZoomObject.GetFirstPage();
				// After a search the buttons are set as for a next page, so first and previous
				// become enabled.
				if(this.txtFind.Text != "")
					this.EnableDisableButtons("Next");	
				else
					this.EnableDisableButtons("First");	
				this.Display();
			}
			catch
			{
				throw;
			}
			finally
			{
				// This also runs after the early return above, so the search field and value never
				// carry over into later page fetches.
				this.ZoomObject.FindField = null;
				this.ZoomObject.FindValue = null;
			}
		}

		private void Zoom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape closes the form even while the grid or find box has
			// focus.
			if(e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				e.Handled = true;
				this.Close();
			}
		}

		/// <summary>
		/// Each navigation handler fetches a page, binds it, and only then sets the buttons,
		/// because EnableDisableButtons reads the newly fetched row count.
		/// </summary>
		private void btnZoomFrst_Click(object sender, System.EventArgs e)
		{
			try
			{
		
				ZoomObject.GetFirstPage();

				this.Display();
				this.EnableDisableButtons("First");	
			}
			catch(SoapException excp)
			{
				MessageBox.Show(excp.Detail.InnerText ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
			catch(WebException webException)
			{
				string msgWSNotFound =  
					I18N.getString("lblWSNotFound") + " " + 
					ZoomObject.DataController.Url + " " +
					I18N.getString("lblWSNotFound1");
				MessageBox.Show(msgWSNotFound , I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch(Exception excp)
			{
				MessageBox.Show(excp.Message ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
		}

		private void btnZoomPrev_Click(object sender, System.EventArgs e)
		{
			try
			{
		
				ZoomObject.GetPrevPage();

				this.Display();
				this.EnableDisableButtons("Prev");	
			}
			catch(SoapException excp)
			{
				MessageBox.Show(excp.Detail.InnerText ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
			catch(WebException webException)
			{
				string msgWSNotFound =  
					I18N.getString("lblWSNotFound") + " " + 
					ZoomObject.DataController.Url + " " +
					I18N.getString("lblWSNotFound1");
				MessageBox.Show(msgWSNotFound , I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch(Exception excp)
			{
				MessageBox.Show(excp.Message ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
		}

		private void btnZoomNext_Click(object sender, System.EventArgs e)
		{
			try
			{
		
				ZoomObject.GetNextPage();

				this.Display();
				this.EnableDisableButtons("Next");		
			}
			catch(SoapException excp)
			{
				MessageBox.Show(excp.Detail.InnerText ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
			catch(WebException webException)
			{
				string msgWSNotFound =  
					I18N.getString("lblWSNotFound") + " " + 
					ZoomObject.DataController.Url + " " +
					I18N.getString("lblWSNotFound1");
				MessageBox.Show(msgWSNotFound , I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch(Exception excp)
			{
				MessageBox.Show(excp.Message ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
		}

		private void btnZoomLast_Click(object sender, System.EventArgs e)
		{
			try
			{
		
				ZoomObject.GetlastPage();

				this.Display();
				this.EnableDisableButtons("Last");	
			}
			catch(SoapException excp)
			{
				MessageBox.Show(excp.Detail.InnerText ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
			catch(WebException webException)
			{
				string msgWSNotFound =  
					I18N.getString("lblWSNotFound") + " " + 
					ZoomObject.DataController.Url + " " +
					I18N.getString("lblWSNotFound1");
				MessageBox.Show(msgWSNotFound , I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(webException);
			}
			catch(Exception excp)
			{
				MessageBox.Show(excp.Message ,I18N.getString("lblDorraTix"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLogger.LogException(excp);
			}
		}

		/// <summary>
		/// Enables buttons from the action just taken and the size of the page now loaded. A page
		/// with fewer rows than m_iPageSize counts as the last one; for example, 7 rows with a page
		/// size of 20 disables next and last.
		/// </summary>
		public void EnableDisableButtons(string i_sPageAction)
		{
			try
			{
				switch(i_sPageAction)
				{
					case "First":
						
						this.btnZoomFrst.Enabled = false ;
						this.btnZoomPrev.Enabled = false ;
						this.btnZoomNext.Enabled = true ;
						this.btnZoomLast.Enabled = true ;

						if(ZoomObject.GetDataSet().Tables[0].Rows.Count < ZoomObject.m_iPageSize)
						{
							this.btnZoomNext.Enabled = false;
							this.btnZoomLast.Enabled = false;
						}

						break;
					case "Prev":

						this.btnZoomNext.Enabled = true ;
						this.btnZoomLast.Enabled = true ;
						
						// A short page reached by going back disables all four buttons.
						if(ZoomObject.GetDataSet().Tables[0].Rows.Count < ZoomObject.m_iPageSize)
						{
							
							this.btnZoomFrst.Enabled = false ;
							this.btnZoomPrev.Enabled = false ;
							this.btnZoomNext.Enabled = false;
							this.btnZoomLast.Enabled = false;
						}

						break;
					case "Next":

						this.btnZoomFrst.Enabled = true ;
						this.btnZoomPrev.Enabled = true ;

						if(ZoomObject.GetDataSet().Tables[0].Rows.Count < ZoomObject.m_iPageSize)
						{
							this.btnZoomNext.Enabled = false;
							this.btnZoomLast.Enabled = false;
						}

						break;
					// The last page is trusted to be the end, so no row count is checked here.
					case "Last":
						
						this.btnZoomLast.Enabled = false ;
						this.btnZoomNext.Enabled = false ;
						this.btnZoomFrst.Enabled = true ;
						this.btnZoomPrev.Enabled = true ;
						break;
					
					default:break;
				}
			}
			catch
			{
				throw;
			}
		}

	}
}
