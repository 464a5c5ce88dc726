using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Security.Principal;
using System.Text;
using System.Configuration;

using DorraTix.DorraTixWebService;

namespace DorraTix
{
	/// <summary>
	/// Summary description for BaseType.
	/// </summary>
	public abstract class BaseType : IPagingAction
	{
		public RenroRel m_oDataController;

		public static long m_lHostId;

		protected DataSet m_oGridData = null;

		public ListRequest m_oRequest = null;

		string m_sFilterWithoutPaging = null;

		String m_sFindField = null;

		String m_sFindValue = null;

		public bool m_bFirstTime = true;

		public int m_iPageSize = 10;
		private bool m_bIsLastPage = false;

		DorraTix m_oViewController = null;

		String m_sAction = "Edit"; // Edit, Save, Delete, EditNext, EditPrev.
		int m_iDataSetCount;

		long m_lOrderId;

		DataRow m_oFirstDataRow = null;
		DataRow m_oLastDataRow  = null;

		long m_lOrderLineId = -1;

		protected DataSet m_oChangedDs = null;

		private bool m_bOrderLevel = false;
		private string m_sChangedOrderBy = null;
		private string m_sAppendFilter = null;
		private string m_sPrePendFilter = null;
		private long m_lParentId = -1;
		private bool m_bNewRecord = false;

		protected bool m_bOrderByDesc = false;

		private int m_iStatus;

		private String m_sMaxOrderLineNum = null;

		public BaseType()
		{
			try
			{
				// The "pagesize" setting must be an integer string, because a non-numeric value
				// makes Convert.ToInt32 throw.
				m_iPageSize = Convert.ToInt32(ConfigurationSettings.AppSettings["pagesize"]);
			}
			catch
			{
				throw;
			}
		}

		public abstract ListRequest GetListRequest();

		// this is validating if the user has entered all the required fields
		public abstract bool Validate();

		// This is validating if the user has entered all the unique fields
		public abstract bool Validate(DataRow i_oDr);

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
		/// Adds the display-only columns RecordStatus and BackendContainerId if they are missing.
		/// This must run before FillStatus writes into them.
		/// </summary>
		public void AddNewColumn()
		{
			try
			{
				if (m_oGridData != null)
				{
					if (!m_oGridData.Tables[0].Columns.Contains("RecordStatus"))
					{
						DataColumn oColumn = new DataColumn("RecordStatus", typeof(System.String));
						m_oGridData.Tables[0].Columns.Add(oColumn);
					}
					if (!m_oGridData.Tables[0].Columns.Contains("BackendContainerId"))
					{
						DataColumn oBackendContainerId = new DataColumn("BackendContainerId", typeof(System.String));
						m_oGridData.Tables[0].Columns.Add(oBackendContainerId);
					}
				}
			}
			catch
			{
				throw;
			}
		}

		public void GetFirstPage()
		{
			ListRequest oRequest = GetListRequest();
            
			try
			{
                // On the first call, the request's own filter is stored as the base filter without
                // paging predicates. In find mode, the base filter is left untouched, and the
                // request keeps its find filter below.
                if (m_bFirstTime || m_sFindField != null)
                {
                    if (m_sFindField == null)
                    {
                        m_bFirstTime = false;
                        m_sFilterWithoutPaging = oRequest.m_sFilterXml;
                    }
                }

				oRequest.m_sPageCount = m_iPageSize.ToString();

				// The sort direction is switched by replacing text inside the whole order-by
				// string, which changes every column at once.
				if (m_bOrderByDesc)
					oRequest.m_sOrderBy = oRequest.m_sOrderBy.Replace("asc", "desc");
				else
					oRequest.m_sOrderBy = oRequest.m_sOrderBy.Replace("desc", "asc");

				if (FindField == null)
					oRequest.m_sFilterXml = m_sFilterWithoutPaging;

				m_oGridData = m_oDataController.GetData(oRequest);

				AddNewColumn();

				if (m_oGridData != null && m_oGridData.Tables[0].Rows.Count > 0) 
				{
					DataSet oDs = null;

					// The first and last rows are copied into a separate DataSet. They then stay
					// usable as paging anchors after m_oGridData is cleared or replaced.
					oDs = m_oGridData.Clone();
					oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[0]);
					oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[m_oGridData.Tables[0].Rows.Count - 1]);

					m_oFirstDataRow = oDs.Tables[0].Rows[0];
					m_oLastDataRow  = oDs.Tables[0].Rows[1];

					SetStatus();

					m_oGridData.AcceptChanges();
				}

				// DataSetCount holds the row count minus one, so -1 means an empty page. A page
				// shorter than the page size is the last one.
				m_iDataSetCount = m_oGridData.Tables[0].Rows.Count - 1;
				//If number of records in a page greater than Page size - 1, it is not the last page
				if (m_iDataSetCount + 1 < m_iPageSize || m_iDataSetCount + 1 == 0)
					IsLastPage = true;
				else
					IsLastPage = false;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Loads the page before the current one by querying rows ahead of the first row with the
		/// sort reversed. The rows are then imported backwards to restore the display order.
		/// </summary>
		public void GetPrevPage()
		{
			try
			{
				DataSet oDs;

				//Get the first and last data row from the data set
				if (DataSetCount == -1)
				{
					oDs = null;

					if (m_oGridData.Tables[0].Rows.Count > 0) 
					{
						oDs = m_oGridData.Clone();
						oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[0]);
						oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[m_oGridData.Tables[0].Rows.Count - 1]);

						m_oFirstDataRow = oDs.Tables[0].Rows[0];
						m_oLastDataRow  = oDs.Tables[0].Rows[1];
					}
					else
					{
						IsLastPage = false;
						GetlastPage();
						return;
					}
				}
				//Hitting the prev button on first page
				if (m_oFirstDataRow == null) 
				{
					IsLastPage = true;
					return;
				}

				DataSet oDataSet = null;
				ListRequest oRequest = GetListRequest();

				//Create "less than or greater than" filter based on the Asc or Desc order
				if (m_oFirstDataRow["Id"] == DBNull.Value)
				{
					IsLastPage = false;
					GetlastPage();
					return;
				}
				if (m_bOrderByDesc)
				{
					PrepareFilter(oRequest, "gt", m_oFirstDataRow);
					oRequest.m_sOrderBy = oRequest.m_sOrderBy.Replace("desc", "asc");
				}
				else
				{
					PrepareFilter(oRequest, "lt", m_oFirstDataRow);
					oRequest.m_sOrderBy = oRequest.m_sOrderBy.Replace("asc", "desc");
				}

				oDataSet = m_oDataController.GetData(oRequest);

				if (oDataSet.Tables[0].Rows.Count > 0)
				{
					//Gets the rows less than the page size
					if (oDataSet.Tables[0].Rows.Count < m_iPageSize)
					{
						GetFirstPage();
						return;
					}

					// Mono's DataGrid overruns its row array, and then takes no current cell any
					// more, when the table it shows runs empty and fills again: the old rows go
					// only after the new ones are in.
					int iOldRows = m_oGridData.Tables[0].Rows.Count;

					AddNewColumn();

					for (int i = oDataSet.Tables[0].Rows.Count - 1; i >= 0 ; i--)
					{
						m_oGridData.Tables[0].ImportRow(oDataSet.Tables[0].Rows[i]);
						FillStatus(m_oGridData.Tables[0].Rows[m_oGridData.Tables[0].Rows.Count - 1]);
					}
					for (int i = 0; i < iOldRows; i++)
						m_oGridData.Tables[0].Rows.RemoveAt(0);
					m_oGridData.AcceptChanges();

					if (m_oGridData != null && m_oGridData.Tables[0].Rows.Count > 0)
					{
						oDs = null;

						oDs = m_oGridData.Clone();
						oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[0]);
						oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[m_oGridData.Tables[0].Rows.Count - 1]);

						m_oFirstDataRow = oDs.Tables[0].Rows[0];
						m_oLastDataRow  = oDs.Tables[0].Rows[1];
					}

					m_iDataSetCount = m_oGridData.Tables[0].Rows.Count - 1;

					IsLastPage = false;

				}
				else
					IsLastPage = false;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Loads the page after the last row using a keyset filter. If nothing follows, it jumps to
		/// the last page.
		/// </summary>
		public void GetNextPage()
		{
			try
			{
				// For Empty table
				if (m_oFirstDataRow == null || m_oLastDataRow == null)
				{
					GetFirstPage();
					return;
				}

				//hitting next button on last page
				if (!IsLastPage)
				{
					ListRequest oRequest = GetListRequest();

					// For Delete, Get the next data set
					if (Action.ToLower().Equals("delete"))
					{
						if (m_bOrderByDesc)
							PrepareFilter(oRequest, "le", m_oFirstDataRow);
						else
							PrepareFilter(oRequest, "ge", m_oFirstDataRow);

						Action = "Edit";
					}
					else
						if (m_bOrderByDesc)
						PrepareFilter(oRequest, "lt", m_oLastDataRow);
					else
						PrepareFilter(oRequest, "gt", m_oLastDataRow);

					if (m_bOrderByDesc)
						oRequest.m_sOrderBy = oRequest.m_sOrderBy.Replace("asc", "desc");
					else
						oRequest.m_sOrderBy = oRequest.m_sOrderBy.Replace("desc", "asc");

					m_oGridData = m_oDataController.GetData(oRequest);

					AddNewColumn();

					if (m_oGridData != null && m_oGridData.Tables[0].Rows.Count > 0) 
					{
						DataSet oDs = null;

						oDs = m_oGridData.Clone();
						oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[0]);
						oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[m_oGridData.Tables[0].Rows.Count - 1]);

						m_oFirstDataRow = oDs.Tables[0].Rows[0];
						m_oLastDataRow  = oDs.Tables[0].Rows[1];

						SetStatus();
						m_oGridData.AcceptChanges();
					}
					else if (m_oGridData.Tables[0].Rows.Count == 0)
					{
						IsLastPage = false;
						GetlastPage();
						return;
					}

					m_iDataSetCount = m_oGridData.Tables[0].Rows.Count - 1;

					// A full page may have more rows after it, and a short page is the last one.
					// More rows than the page size makes it jump to the last page.
					if (m_iDataSetCount + 1 == m_iPageSize && m_iDataSetCount + 1 > 0)
						IsLastPage = false;
					else if (m_iDataSetCount + 1 < m_iPageSize)
						IsLastPage = true;
					else
					{
						IsLastPage = false;
						GetlastPage();
					}
				}
				// Hitting Next on last page, Get the last Page
				else
				{
					IsLastPage = false;
					GetlastPage();
				}

			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Builds a keyset filter that selects rows strictly before or after i_oData in the current
		/// sort order (lt, gt), or from i_oData itself on (le, ge). Each order token is "Table.Field
		/// dir", and the value is read from the field part after the dot. With several tokens, the
		/// last token is compared against the row's "Id" value, so it must be the Id column, and only
		/// that comparison takes le or ge: the columns before it compare strictly. For
		/// "T.A asc,T.B asc,T.Id asc" with op ge, the result is
		/// A gt a or (A eq a and (B gt b or (B eq b and Id ge id))).
		/// </summary>
		private void PrepareFilter(ListRequest oRequest, string i_sOperator, DataRow i_oData)
		{
			StringBuilder oSb = new StringBuilder();

			string sFilterWithOperator = null;
			
			// Only the Id takes le or ge; a column before it that equals the row's value is left to
			// the next level, so the filter starts at the row itself, not at the first of its equals.
			string sStrictOperator = i_sOperator == "ge" ? "gt" : i_sOperator == "le" ? "lt" : i_sOperator;

			string sOrderString = oRequest.m_sOrderBy;
			string [] asOrderTokens = sOrderString.Split(new Char[] {','});

			try
			{
				if (asOrderTokens.Length == 1)
				{
					string [] asOrder = asOrderTokens[0].Split(new char[]{' '});
					string [] asField = asOrder[0].Split(new Char[] {'.'});
					sFilterWithOperator = "<c><n>" + asOrder[0] + "</n><op>" + i_sOperator + "</op><v>" + System.Security.SecurityElement.Escape(Convert.ToString(i_oData[asField[1]])) + "</v></c>";
				}
				else
				{
					// Works inward to outward. The innermost pair (last two tokens) is built
					// first, then each earlier column wraps it in another or/eq level.
					for (int i = asOrderTokens.Length - 2; i >= 0; i--)
					{
						string [] asOrder = asOrderTokens[i].Split(new char[]{' '});
						string [] asField = asOrder[0].Split(new Char[] {'.'});

						if (sFilterWithOperator == null)
						{
							oSb.Append("<l><op>or</op><c><n>" + asOrder[0] + "</n><op>" + sStrictOperator + "</op><v>" + System.Security.SecurityElement.Escape(Convert.ToString(i_oData[asField[1]])) + "</v></c>");
							oSb.Append("<l><op>and</op><c><n>" + asOrder[0] + "</n><op>eq</op><v>" + System.Security.SecurityElement.Escape(Convert.ToString(i_oData[asField[1]])) + "</v></c>");
							oSb.Append("<c><n>" + asOrderTokens[i+1].Split(new char[]{' '})[0] + "</n><op>" + i_sOperator + "</op><v>" + i_oData["Id"] + "</v></c></l>");
							oSb.Append("</l>");
							sFilterWithOperator = oSb.ToString();
						}
						else
						{
							oSb.Remove(0, oSb.Length);

							oSb.Append("<l><op>or</op><c><n>" + asOrder[0] + "</n><op>" + sStrictOperator + "</op><v>" + System.Security.SecurityElement.Escape(Convert.ToString(i_oData[asField[1]])) + "</v></c>");
							oSb.Append("<l><op>and</op><c><n>" + asOrder[0] + "</n><op>eq</op><v>" + System.Security.SecurityElement.Escape(Convert.ToString(i_oData[asField[1]])) + "</v></c>");
							oSb.Append(sFilterWithOperator);
							oSb.Append("</l></l>");
							sFilterWithOperator = oSb.ToString();
						}
					}
				}

				// Paging predicates are ANDed with the base filter captured by GetFirstPage, so
				// find and screen filters still apply.
				if (m_sFilterWithoutPaging == null)
					oRequest.m_sFilterXml = sFilterWithOperator;
				else
					oRequest.m_sFilterXml = "<l><op>and</op>" + sFilterWithOperator + m_sFilterWithoutPaging + "</l>";
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns how many rows the last page holds. For example, 23 rows with a page size of 10
		/// gives 3, and 20 rows gives 10. A total no larger than one page returns the page size, so
		/// every row is fetched.
		/// </summary>
		private int GetLastPageSize()
		{
			int iPageSize = 0;

			ListRequest oRequest = new ListRequest();
			ListRequest oListReq = GetListRequest();

			try
			{
				string sOrderBy = oListReq.m_sOrderBy; //Asc or Desc

				string [] asOrderTokens = sOrderBy.Split(new Char[] {','});
				string [] asOrder = null;

				oRequest.m_sSelection = "Count(*)";

				// Get the First order from Order by and append it with select list
				// if its null, the count may not return the right value
				if (asOrderTokens.Length > 0)  
				{
					asOrder = asOrderTokens[0].Split(new char[]{' '});
					oRequest.m_sSelection = oRequest.m_sSelection + "," + asOrder[0];
				}

				oRequest.m_sFilterXml = m_sFilterWithoutPaging;

				int iTotalSetSize = (int)DataController.GetCount(oRequest);

				if (iTotalSetSize >= m_iPageSize)
				{
					iPageSize = iTotalSetSize % m_iPageSize;

					// if Total Size % Page Size =  0 ; Last page size = Page size
					if (iPageSize == 0) 
						iPageSize = m_iPageSize;
				}
				else if (iTotalSetSize <= m_iPageSize)
					iPageSize = m_iPageSize;

				return iPageSize;
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Fetches the last page by taking GetLastPageSize rows in the reversed sort, then imports
		/// them backwards. IsLastPage is set before querying, so the recursive call on an empty
		/// result only sets the flag again.
		/// </summary>
		public void GetlastPage()
		{
			try
			{
				//for not an last page
				if (!IsLastPage)
				{
					IsLastPage = true;

					//find out how many records to show for last page while keeping the original sorting order
					int iPageSize = GetLastPageSize();

					DataSet oDs = null;
					ListRequest oRequest = GetListRequest();

					//prepare filter
					oRequest.m_sFilterXml = m_sFilterWithoutPaging;
					oRequest.m_sPageCount = iPageSize.ToString();

					//change the sorting from Desc -> asc , asc -> Desc
					if(m_bOrderByDesc)
						oRequest.m_sOrderBy = oRequest.m_sOrderBy.Replace("desc","asc");
					else
						oRequest.m_sOrderBy = oRequest.m_sOrderBy.Replace("asc","desc");

					// Get the Last Page data
					oDs = m_oDataController.GetData(oRequest);

					// Back to the original page size
					oRequest.m_sPageCount = m_iPageSize.ToString();
					m_iDataSetCount = oDs.Tables[0].Rows.Count - 1;

					if (oDs.Tables[0].Rows.Count > 0) 
					{
						// Mono: the old rows go only after the new ones are in (see GetPrevPage).
						int iOldRows = m_oGridData.Tables[0].Rows.Count;
						AddNewColumn();
						for (int i = oDs.Tables[0].Rows.Count - 1; i >= 0 ; i--)
						{
							m_oGridData.Tables[0].ImportRow(oDs.Tables[0].Rows[i]);
							FillStatus(m_oGridData.Tables[0].Rows[m_oGridData.Tables[0].Rows.Count - 1]);
						}
						for (int i = 0; i < iOldRows; i++)
							m_oGridData.Tables[0].Rows.RemoveAt(0);
						m_oGridData.AcceptChanges();

						// Get first and last data rows
						if (m_oGridData != null && m_oGridData.Tables[0].Rows.Count > 0)
						{
							oDs = m_oGridData.Clone();
							oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[0]);
							oDs.Tables[0].ImportRow(m_oGridData.Tables[0].Rows[m_oGridData.Tables[0].Rows.Count - 1]);

							m_oFirstDataRow = oDs.Tables[0].Rows[0];
							m_oLastDataRow  = oDs.Tables[0].Rows[1];
						}
					}
					else
						GetlastPage();

				}
				else
					IsLastPage = true;
			}
			catch
			{
				throw;
			}	
		}

		public void SetStatus()
		{
			try
			{
				if (m_oGridData != null)
				{
					for (int i = 0; i < m_oGridData.Tables[0].Rows.Count; i++)
						FillStatus(m_oGridData.Tables[0].Rows[i]);
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns only the modified rows, or null when nothing changed. Any added row sets
		/// NewRecordAdded.
		/// </summary>
		public DataSet GetChangedDS()
		{
			try
			{
				DataSet oDsChanged = null;

				if (m_oGridData.HasChanges())
				{
					if (m_oGridData.HasChanges(DataRowState.Added))
						m_bNewRecord = true;

					oDsChanged = m_oGridData.GetChanges();
				}

				return oDsChanged;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Saving only happens when a caller has set ChangedDataSet; the finally block always
		/// clears it, so the same changed row is not sent again on every paging event. A
		/// DBConcurrencyException is swallowed, and the grid then keeps its unaccepted changes.
		/// </summary>
		public void Save()
		{
			//Added to fix unlocking of text fields 
			//EA: Changed to clear changed dataset after save.
			try
			{
				if (m_oChangedDs != null)
				{
					if (m_oChangedDs.HasChanges(DataRowState.Added))
						{
							m_bNewRecord = true;
							// A newly added Order keeps its OrderNumber as the find value, so the
							// view can locate the new record after saving.
							if (this.GetType().Name == ("Order"))
								FindValue = m_oGridData.GetChanges(DataRowState.Added).Tables[0].Rows[0]["OrderNumber"].ToString();
						}

						// The "where 0=1" select returns only the table's schema, which the
						// service can use to build the update commands without reading any rows.
						DataController.Save(m_oChangedDs, "select * from " + m_oChangedDs.Tables[0].TableName + " where 0=1");

						// For Detail tables, Update the parent table (container table quantity)
						if (this.GetType().Name == ("EachDetail") ||
							this.GetType().Name == ("CaseDetail"))
                        {
                            //Get parent id from the data set instead of class var m_lParentId as top level parent id is given there.
                            for (int j = 0; j < m_oChangedDs.Tables[0].Rows.Count; j++)
                            {
                                if (m_oChangedDs.Tables[0].Rows[j]["ParentId"] != DBNull.Value && m_oChangedDs.Tables[0].Rows[j]["Quantity"] != DBNull.Value)
                                {
                                    long lParentId = Convert.ToInt64(m_oChangedDs.Tables[0].Rows[j]["ParentId"]);
                                    double dQty = Convert.ToDouble(m_oChangedDs.Tables[0].Rows[j]["Quantity"]);
                                    if (lParentId != -1)
                                        UpdateQuantity(lParentId, dQty, this.GetType().Name);
                                }
                                //For the new national order and delivery requirements, need to recalculate and update the quanity
                                //for container when the new container is entered.  Otherwise the quanity is 
                                //not recalcualted when the order is complete, and the Total Shipped Each count is
                                //not correct.

                                //Note: The UpdateQuantity is called with 0 for qty, this way it will recalculate the qty based on the numbers of line items and then update the ship qty for the record.
                                UpdateQuantity(m_lParentId, 0, this.GetType().Name);
                            }
                        }

						m_oGridData.AcceptChanges();
						m_oChangedDs = null;

						// After an insert, DataSetCount is reset to match the grid's current row
						// count.
						if (m_bNewRecord)
							DataSetCount = m_oGridData.Tables[0].Rows.Count - 1;
				}
			}
			catch (DBConcurrencyException)
			{
			}
			catch
			{
				throw;
			}
			finally
			{
				//this is to prevent a exception where the same row (changed) is being pressed for every paging event.
				m_oChangedDs = null;
			}
		}

		/// <summary>
		/// Recomputes a container's quantity as the sum of its children's quantities. For
		/// EachDetail, the immediate parent is updated first and then its own parent one level up.
		/// On delete, the ParentId property replaces the passed id, and an id of -1 stops the
		/// update. Only the parent id is used to compute the result.
		/// </summary>
		public void UpdateQuantity(long i_lParentId, double i_dPrevQuantity, string i_sTypeName)
		{
			DataSet oDs;
			int iCount;
			double dQuantity;
			ListRequest oRequest = new ListRequest();

			try
			{
				if (Action.ToLower() == "delete")
				{
					i_lParentId = ParentId;
				}

				if (i_lParentId == -1)
					return;

				if (i_sTypeName == "EachDetail")
				{
					//Case ContainerDetailTO.ParentId = PackageDetail.Id
					oRequest.m_sSelection  = "Count(*),ContainerDetailTO.Id";
					oRequest.m_sFilterXml = "<c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>" + i_lParentId + "</v></c>";
					
					iCount = Convert.ToInt32(m_oDataController.GetCount(oRequest));

					oRequest.m_sSelection  = "Sum(ContainerDetailTO.Quantity),ContainerDetailTO.Id";
					oRequest.m_sFilterXml = "<c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>" + i_lParentId + "</v></c>";
					dQuantity = m_oDataController.GetQuantity(oRequest);

					// Containers with children whose order lines differ from their own go through
					// UpdateContainer. Other containers go through UpdateContainerQuantity, with a
					// flag telling whether any children exist.
					if (iCount > 0)
					{
						if (CheckMultipleOrderLines(i_lParentId))
							DataController.UpdateContainer(i_lParentId, dQuantity, true, -1);
						else
							DataController.UpdateContainerQuantity(i_lParentId, dQuantity, true);
					}
					else
						DataController.UpdateContainerQuantity(i_lParentId, dQuantity, false);


					oRequest.m_sSelection  = "ContainerDetailTO.ParentId";
					oRequest.m_sFilterXml = "<c><n>ContainerDetailTO.Id</n><op>eq</op><v>" + i_lParentId + "</v></c>";

					oDs = null;
					oDs = m_oDataController.GetData(oRequest);

					//Now needs to update the parent of the package detail
					if (oDs.Tables[0].Rows.Count > 0)
					{
						i_lParentId = Convert.ToInt64(oDs.Tables[0].Rows[0]["ParentId"]);

						if (i_lParentId == -1)
							return;
					}
					else
						return;
				}

				oRequest.m_sSelection  = "Count(*),ContainerDetailTO.Id";
				oRequest.m_sFilterXml = "<c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>" + i_lParentId + "</v></c>";
				
				iCount = Convert.ToInt32(m_oDataController.GetCount(oRequest));

				//Find the summation of quantities from child records
				oRequest.m_sSelection  = "Sum(ContainerDetailTO.Quantity),ContainerDetailTO.Id";
				oRequest.m_sFilterXml = "<c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>" + i_lParentId + "</v></c>";
				dQuantity = m_oDataController.GetQuantity(oRequest);

				//Update the Order detail table with the calculated quantity
				if (iCount > 0)
				{
					if (CheckMultipleOrderLines(i_lParentId))
						DataController.UpdateContainer(i_lParentId, dQuantity, true, -1);
					else
						DataController.UpdateContainerQuantity(i_lParentId, dQuantity, true);
				}
				else
					DataController.UpdateContainerQuantity(i_lParentId, dQuantity, false);

			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns true when at least one child of container i_lId has an order line different from
		/// the container's own. An empty or null result counts as false.
		/// </summary>
		public bool CheckMultipleOrderLines(long i_lId)
		{
			int iCount = 0;
			StringBuilder oSBSql = new StringBuilder();

			oSBSql.Append("select count(*) from containerdetail where containerdetail.parentid = ");
			oSBSql.Append(i_lId);
			oSBSql.Append("and containerdetail.orderlineid <> (select orderlineid from containerdetail where containerdetail.id = ");
			oSBSql.Append(i_lId);
			oSBSql.Append(")");

			DataSet oDs = null;

			oDs = m_oDataController.GetDataBySQL(oSBSql.ToString());
			
			if (oDs != null && oDs.Tables[0].Rows.Count > 0 && oDs.Tables[0].Rows[0][0] != DBNull.Value)
				iCount = Convert.ToInt32(oDs.Tables[0].Rows[0][0]);
			if (iCount > 0)
				return true;
			else
				return false;
		}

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

		//UCR 4.22.05 - Need to have a way to generate line numbers
		 public string MaxOrderLineNumber
		{
			get
			{
				return m_sMaxOrderLineNum;
			}
			set
			{
				m_sMaxOrderLineNum = value;
			}
		}
		//UCR 4.22.05 - End

		public long ParentId
		{
			get
			{
				return m_lParentId;
			}
			set
			{
				m_lParentId = value;
			}
		}

		// The order status is changed by common detail,
		// When the other views are invoked (Next & Prev), order status has to be refreshed.
		public int RefreshOrderStatus(long i_lOrderId)
		{
			DataSet oDs = null;
			ListRequest oRequest = new ListRequest();
			oRequest.m_sSelection = "RFIDOrderHeaderTO.OrderStatus";
			oRequest.m_sFilterXml = "<c><n>RFIDOrderHeaderTO.Id</n><op>eq</op><v>" + i_lOrderId + "</v></c>";

			oDs = m_oDataController.GetData(oRequest);
			
			if (oDs != null && oDs.Tables[0].Rows.Count > 0)
				return Convert.ToInt32(oDs.Tables[0].Rows[0]["OrderStatus"]);
			else
				return 0;
		}
		
		public int GetMaxOfField(string i_sFieldName, string i_sCondition)
		{
			try
			{
				ListRequest oRequest = new ListRequest();
				oRequest.m_sSelection = "max(" + i_sFieldName + ")";
				oRequest.m_sFilterXml = i_sCondition;

				return Convert.ToInt32(m_oDataController.GetCount(oRequest));
			}
			catch
			{
				throw;
			}

		}

		public string FindField
		{
			get
			{
				return m_sFindField;
			}
			set
			{
				m_sFindField = value;
			}
		}

		public string FindValue
		{
			get
			{
				return m_sFindValue;
			}
			set
			{
				m_sFindValue = value;
			}
		}

		public int OrderStatus
		{
			get
			{
				return m_iStatus;
			}
			set
			{
				m_iStatus = value;
			}
		}

		public string ChangedOrderBy
		{
			get
			{
				return m_sChangedOrderBy;
			}
			set
			{
				m_sChangedOrderBy = value;
			}
		}

		public string AppendFilter
		{
			get
			{
				return m_sAppendFilter;
			}
			set
			{
				m_sAppendFilter = value;
			}
		}

		public string PrePendFilter
		{
			get
			{
				return m_sPrePendFilter;
			}
			set
			{
				m_sPrePendFilter = value;
			}
		}

		public bool ShowAtOrderLevel
		{
			get
			{
				return m_bOrderLevel;
			}
			set
			{
				m_bOrderLevel = value;
			}
		}

		//ColA#7. A global Order id to show records of one Order,
		//used for PickTicket report.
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
		//ColA#7. END

		public bool NewRecordAdded
		{
			get
			{
				return m_bNewRecord;
			}
			set
			{
				m_bNewRecord = value;
			}
		}

		/// <summary>
		/// Fills default audit and state values on a new row. When i_bInsertOrderId is true, the
		/// row is linked to OrderId. Otherwise it gets header defaults such as the host id and the
		/// RFID flag. The named status column is set to 5, which the Fill*Status methods show as
		/// Created.
		/// </summary>
		public void InsertCommon(DataRow i_oRow, bool i_bInsertOrderId, string i_sStatus)
		{
			if (i_bInsertOrderId)
				i_oRow["OrderId"] = OrderId;
			else
			{
				i_oRow["OrderDate"] = DateTime.Now;
				i_oRow["SyncWithHost"] = 0;
				i_oRow["RFIDOrder"] = 1;
				i_oRow["BackendInstanceId"] = m_lHostId;

				if (i_oRow.IsNull("CommissionEaches"))
					i_oRow["CommissionEaches"] = 0;
			}
			i_oRow["AddDate"] = DateTime.Now;
			i_oRow["AddWho"] = GetCurrentLoggedOnUser();

			i_oRow["FromBackend"] = false;
			i_oRow[i_sStatus] = 5;
		}

		public string Action
		{
			get
			{
				return m_sAction;
			}
			set
			{
				m_sAction = value;
			}
		}

		public bool IsLastPage
		{
			get
			{
				return m_bIsLastPage;
			}
			set
			{
				m_bIsLastPage = value;
			}
		}

		public DorraTix ViewController
		{
			get
			{
				return m_oViewController;
			}
			set
			{
				m_oViewController = value;
			}
		}


		public void SetDataSet(DataSet i_oDataSet)
		{
			m_oGridData = i_oDataSet;
		}	
		
		public DataSet GetDataSet()
		{
			try
			{
				if (m_oGridData != null)
					return m_oGridData;
				else
					return null;
			}
			catch
			{
				throw;
			}
		}	

		public DataSet ChangedDataSet
		{
			get
			{
				return m_oChangedDs;
			}
			set
			{
				m_oChangedDs = value;
			}
		}	
		
		public int DataSetCount
		{
			get
			{
				return m_iDataSetCount;
			}
			set
			{
				m_iDataSetCount = value;
			}
		}


		public string GetCurrentLoggedOnUser()
		{
			return WindowsIdentity.GetCurrent().Name;
		}

		/// <summary>
		/// Maps OrderStatus codes 5, 10, 15 and 20 to text. Any other code is shown as not defined.
		/// </summary>
		public void FillOrderStatus(DataRow i_oRow)
		{
			switch(Convert.ToInt32(i_oRow["OrderStatus"]))
			{
				case OrdStatus.Created:
					i_oRow["RecordStatus"] = I18N.getString("lblCreated");
					break;

				case OrdStatus.InProcess:
					i_oRow["RecordStatus"] = I18N.getString("lblInProcess");
					break;

				case OrdStatus.ClosedNotSynced:
					i_oRow["RecordStatus"] = I18N.getString("lblClosedNotSynced");
					break;

				case OrdStatus.Closed:
					i_oRow["RecordStatus"] = I18N.getString("lblClosed");
					break;

				default:
					i_oRow["RecordStatus"] = I18N.getString("lblNotDefined");
					break;
			}
		}

		/// <summary>
		/// Line status codes use 15 for Closed, unlike order status codes, where 20 is Closed.
		/// </summary>
		public void FillLineStatus(DataRow i_oRow)
		{
			switch(Convert.ToInt32(i_oRow["LineStatus"]))
			{
				case OrderLineStatus.Created:
					i_oRow["RecordStatus"] = I18N.getString("lblCreated");
					break;

				case OrderLineStatus.InProcess:
					i_oRow["RecordStatus"] = I18N.getString("lblInProcess");
					break;

				case OrderLineStatus.Closed:
					i_oRow["RecordStatus"] = I18N.getString("lblClosed");
					break;

				default:
					i_oRow["RecordStatus"] = I18N.getString("lblNotDefined");
					break;
			}
		}

		public void FillContainerStatus(DataRow i_oRow)
		{
			// Rows that came from the backend show their ContainerId in the BackendContainerId
			// column.
			if (Convert.ToBoolean(i_oRow["FromBackend"]))
				i_oRow["BackendContainerId"] = i_oRow["ContainerId"].ToString();

			switch(Convert.ToInt32(i_oRow["Status"]))
			{
				case ContainerDetailStatus.Created:
					i_oRow["RecordStatus"] = I18N.getString("lblCreated");
					break;

				case ContainerDetailStatus.Commissioned:
					i_oRow["RecordStatus"] = I18N.getString("lblCommissioned");
					break;

				case ContainerDetailStatus.Printed:
					i_oRow["RecordStatus"] = I18N.getString("lblPrinted");
					break;

				case ContainerDetailStatus.Verified:
					i_oRow["RecordStatus"] = I18N.getString("lblVerified");
					break;

				case ContainerDetailStatus.Closed:
					i_oRow["RecordStatus"] = I18N.getString("lblClosed");
					break;

				default:
					i_oRow["RecordStatus"] = I18N.getString("lblNotDefined");
					break;
			}
		}

		/// <summary>
		/// Chooses the status text by table name. Rows from any other table are left unchanged.
		/// </summary>
		public void FillStatus(DataRow i_oRow)
		{
			switch(i_oRow.Table.TableName)
			{
				case "RFIDOrderHeader":
					FillOrderStatus(i_oRow);
					break;

				case "RFIDOrderLine":
					FillLineStatus(i_oRow);
					break;

				case "ContainerDetail":
					FillContainerStatus(i_oRow);
					break;

				default:
					break;
			}

		}

		/// <summary>
		/// Returns false when two values are equal after trimming, comparing case-sensitively. It
		/// returns true when all values are distinct, and also when the array is empty.
		/// </summary>
		public bool AreValuesUnique(String[] i_asValues)
		{
			System.Collections.Hashtable oHashTable = new System.Collections.Hashtable();

			System.Collections.IEnumerator oEnum = i_asValues.GetEnumerator();

			try
			{
				while (oEnum.MoveNext())
					oHashTable.Add(oEnum.Current.ToString().Trim(), 1);
			}
			catch (System.ArgumentException)
			{
				// Entering duplicate value will trigger an exeption
				return false;
			}

			return true;
		}
	}
}
