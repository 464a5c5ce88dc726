/*
 * Order supplies the list request and validation for a grid of RFID order header rows that belong
 * to the current backend instance. GetListRequest first calls GetInstanceParameters, which reads
 * the instance's host type and order type and turns the order type into an extra filter condition
 * that every later request appends. Validate checks new and edited rows for an order number and
 * gathers the numbers of added rows into comma-separated name and value lists.
 * CheckDuplicateOrderNum then checks those numbers for repeats within the batch and against rows
 * already stored for the host.
 */
using System;
using System.Web;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DorraTix
{
	/// <summary>
	/// Summary description for Order.
	/// </summary>
	public class Order : BaseType
	{
		public Order()
		{
		}

		public enum RFIDOrderStatus
		{
			COMPLETED = 15,
			FAILED = 20
		}

		/// <summary>
		/// Comma-separated names and values gathered by Validate(DataRow) across calls;
		/// CheckDuplicateOrderNum clears both in its finally block whatever its outcome.
		/// </summary>
		public string m_sParamNames = null;
		public string m_sParamValues = null;
		/// <summary>
		/// Starts as the voice host type and is replaced only when GetInstanceParameters finds a
		/// non-null HostType for the current instance.
		/// </summary>
		public int    m_iHostType = ((int)DorraTix.e_HostType.HostType_VOICECLAM);
		/// <summary>
		/// Extra filter condition appended to every list request. It stays null if the instance's
		/// order type is missing or is neither pallet nor non-pallet, and a null adds nothing when
		/// concatenated.
		/// </summary>
		private string m_sRFIDOrderCond = null;
		
        /// <summary>
		/// Gets OrderType,HostType for backend instance 
		/// </summary>
		/// <returns>string</returns>
		public string GetInstanceParameters()
		{
			DorraTixWebService.ListRequest lrequest = null;

			try
			{
				lrequest = new DorraTixWebService.ListRequest();
				// Looks up the one backend instance whose Id is the current host id.
				lrequest.m_sSelection = "BackendInstanceTO.OrderType,BackendInstanceTO.HostType";
				lrequest.m_sFilterXml = "<c><n>BackendInstanceTO.Id</n><op>eq</op><v>"+
					BaseType.m_lHostId+"</v></c>";
				DataSet dsResults = null;
				
				dsResults = m_oDataController.GetData(lrequest);

				// HostType is read only when a row came back and the column is not DBNull;
				// otherwise the default stays.
				if(dsResults != null && dsResults.Tables[0].Rows.Count >0 &&
					dsResults.Tables[0].Rows[0]["HostType"] != System.DBNull.Value)
					m_iHostType = System.Convert.ToInt32(dsResults.Tables[0].Rows[0]["HostType"]);
				
				if(dsResults!=null && dsResults.Tables[0].Rows.Count >0 && 
					dsResults.Tables[0].Rows[0]["OrderType"] != System.DBNull.Value)
				{
					// Pallet instances list only RFID orders and non-pallet instances list only
					// non-RFID orders. Any other order type leaves the previous condition
					// unchanged.
					if(System.Convert.ToInt32(dsResults.Tables[0].Rows[0]["OrderType"]) == 
						((int)DorraTix.e_OrderType.OrderType_PALLET))
						m_sRFIDOrderCond = "<c><n>RFIDOrderHeaderTO.RfidOrder</n><op>eq</op><v>True</v></c>";
					else if(System.Convert.ToInt32(dsResults.Tables[0].Rows[0]["OrderType"]) == 
						((int)DorraTix.e_OrderType.OrderType_NON_PALLET))
						m_sRFIDOrderCond = "<c><n>RFIDOrderHeaderTO.RfidOrder</n><op>eq</op><v>False</v></c>";
				}
				return m_sRFIDOrderCond;
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// To add field conditions applicable to the form into the request.
		/// </summary>
		/// 
		/// <returns>m_oRequest</returns>
		public override DorraTixWebService.ListRequest GetListRequest()
		{
			try
			{
				// The request, its column selection, its sort order and the instance condition are
				// built only once. The filter below is rebuilt on every call, so a changed search
				// field or value takes effect.
				if(m_oRequest == null)
				{
					m_sRFIDOrderCond = GetInstanceParameters();

					m_oRequest = new DorraTixWebService.ListRequest();
					m_oRequest.m_sSelection =  "RFIDOrderHeaderTO.*";
					m_oRequest.m_sOrderBy = "RFIDOrderHeaderTO.OrderNumber asc,RFIDOrderHeaderTO.Id asc";
				}
				// With a search field, rows match from the entered value upward (ge), so FindValue
				// 500 lists 500 and later. The value is XML-escaped because it sits inside the
				// filter XML. Without a search field, the second condition is BackendInstanceId ne
				// -1.
				if(FindField != null)
					m_oRequest.m_sFilterXml = "<l><op>and</op>"+
						"<c><n>RFIDOrderHeaderTO.BackendInstanceId</n><op>eq</op><v>"+
						BaseType.m_lHostId+
						"</v></c>"+ 
						"<c><n>"+FindField+"</n><op>ge</op><v>"+
						System.Security.SecurityElement.Escape(Convert.ToString(FindValue))+
						"</v></c>"+
						m_sRFIDOrderCond+
						"</l>";
				else
					m_oRequest.m_sFilterXml = "<l><op>and</op>"+
						"<c><n>RFIDOrderHeaderTO.BackendInstanceId</n><op>eq</op><v>"+
						BaseType.m_lHostId+
						"</v></c>"+ 
						"<c><n>RFIDOrderHeaderTO.BackendInstanceId</n><op>ne</op><v>-1</v></c>"+
						m_sRFIDOrderCond+
						"</l>";
					
				return m_oRequest;
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// To validate the form by checking all mandatory fields are entered.
		/// </summary>
		/// 
		/// <returns>boolean</returns>
		public override bool Validate()
		{
			string sParamNames = null;
			string sParamValues = null;
			try
			{
				// Only pending changes are checked; with none, the form is valid without a server
				// round trip.
				if(m_oGridData.HasChanges() == true)
				{
					m_oChangedDs = m_oGridData.GetChanges();
				
					for(int i = 0; i <= m_oChangedDs.Tables[0].Rows.Count -1;i++)
					{
						// Deleted rows are skipped because they need neither an order number nor a
						// duplicate check.
						if(m_oChangedDs.Tables[0].Rows[i].RowState != DataRowState.Deleted)
						{
							if(m_oChangedDs.Tables[0].Rows[i].IsNull("OrderNumber"))
							{
								MessageBox.Show(I18N.getString("lblMissingOrderFields"),
									I18N.getString("lblDorraTix"),MessageBoxButtons.OK,
									MessageBoxIcon.Information);
								// The change set is dropped on every failing path, including
								// exceptions, so a failed validation leaves no stale changes
								// behind.
								m_oChangedDs = null;
								return false;
							}
							if(m_oChangedDs.Tables[0].Rows[i].RowState == DataRowState.Added)
							{
								InsertCommon(m_oChangedDs.Tables[0].Rows[i],false,"OrderStatus");
								// Builds parallel lists with one parameter name per value. For
								// example, two added rows numbered 100 and 200 give the values
								// 100,200 and the name RFIDOrderHeaderTO.OrderNumber twice.
								if(sParamValues == null)
								{
									sParamValues = m_oChangedDs.Tables[0].Rows[i]["OrderNumber"].ToString();
									sParamNames = "RFIDOrderHeaderTO.OrderNumber";
								}
								else
								{
									sParamValues = sParamValues+","+m_oChangedDs.Tables[0].Rows[i]["OrderNumber"].ToString();
									sParamNames = sParamNames + ",RFIDOrderHeaderTO.OrderNumber";
								}
							}
						}
					}
					// Only added rows are checked for duplicates; if none were added, the names
					// list is null and the check passes.
					if(CheckDuplicateOrderNum(sParamNames,sParamValues) == true)
						return true;
					else
					{
						m_oChangedDs = null;
						return false;
					}
				}
				else
					return true;
			}
			catch
			{
				m_oChangedDs = null;
				throw;
			}
			finally
			{
				sParamNames = null;
				sParamValues = null;
			}
		}

		/// <summary>
		/// To validate the Order Numbers entered by user for duplicates
		/// </summary>
		/// <param name="i_sParamNames">ParameterNames to be passed to WS</param>
		/// <param name="i_sParamValues">ParameterValues to be passed to WS</param>
		/// <returns></returns>
		public bool CheckDuplicateOrderNum(string i_sParamNames,string i_sParamValues)
		{
			DataSet dsOrderNumber = null;
			string sVals = null;
			string sSelectSql = "Select OrderNumber from RFIDOrderHeader where OrderNumber in";
			try
			{
				// A null names list means no rows were added, so nothing is checked and the method
				// returns true.
				if(i_sParamNames != null)
				{
					string[] asValues = i_sParamValues.Split(',');
					if(AreValuesUnique(i_sParamValues.Split(',')) == false)
					{
						MessageBox.Show(I18N.getString("lblSameOrdrNumForManyRecs")+
							I18N.getString("lblPerformActionAgain"),I18N.getString("lblDorraTix"),
							MessageBoxButtons.OK,MessageBoxIcon.Information);
						return false;
					}
					int iLength = asValues.Length;
					// Builds one ? placeholder per value, so three values give (?,?,?) and the
					// order numbers are passed as parameters rather than as SQL text.
					for(int i=0;i<iLength;i++)
					{
						if(sVals == null)
							sVals = "(?";
						else
							sVals = sVals+",?";
					}
					sVals = sVals + ")";
					// Limits the check to orders of the current backend instance.
					string sHostCondition = " and backendinstanceid = "+BaseType.m_lHostId;
					dsOrderNumber = m_oDataController.GetDataBySQL(sSelectSql+sVals+sHostCondition,i_sParamNames,i_sParamValues);
					
					// Each returned row is an order number that already exists. All of them are
					// joined with commas into one message, and the save is refused.
					if(dsOrderNumber != null && dsOrderNumber.Tables[0].Rows.Count >0)
					{
						sVals = null;
						for(int j=0;j<dsOrderNumber.Tables[0].Rows.Count;j++)
						{
							if(sVals == null)
								sVals = dsOrderNumber.Tables[0].Rows[j]["OrderNumber"].ToString();
							else
								sVals = sVals+","+dsOrderNumber.Tables[0].Rows[j]["OrderNumber"].ToString();
						}
						string sMsg = I18N.getString("lblORDERNUMBER");
						sMsg = sMsg+I18N.getString("lblEnclosedS")+" "+I18N.getString("lblColon")+" "+sVals+" "+I18N.getString("lblAlreadyExists");
						sMsg = sMsg + I18N.getString("lblPerformActionAgain");
						MessageBox.Show(sMsg,I18N.getString("lblDorraTix"),MessageBoxButtons.OK,
							MessageBoxIcon.Information);
						return false;
					}
				}
				return true;
			}
			catch
			{
				throw;
			}
			finally
			{
				// Clears the fields filled by Validate(DataRow), not the parameters, so the next
				// batch of row checks starts empty.
				m_sParamNames = null;
				m_sParamValues = null;
			}
		}

		/// <summary>
		/// To validate the form by checking all mandatory fields are entered.
		/// </summary>
		/// 
		/// <returns>boolean</returns>
		public override bool Validate(DataRow i_oDr)
		{
			try
			{
				// Only added or modified rows are checked; unchanged and deleted rows pass.
				if(i_oDr.RowState != DataRowState.Unchanged && i_oDr.RowState != DataRowState.Deleted)
				{
					if(i_oDr.IsNull("OrderNumber"))
					{
						MessageBox.Show(I18N.getString("lblMissingOrderFields"),
							I18N.getString("lblDorraTix"),MessageBoxButtons.OK,
							MessageBoxIcon.Information);
						return false;
					}
					if(i_oDr.RowState == DataRowState.Added)
					{
						InsertCommon(i_oDr,false,"OrderStatus");
						// Unlike Validate(), this overload adds to the public fields, so numbers
						// from successive calls build up until CheckDuplicateOrderNum runs and
						// clears them.
						if(m_sParamValues == null)
						{
							m_sParamValues = i_oDr["OrderNumber"].ToString();
							m_sParamNames = "RFIDOrderHeaderTO.OrderNumber";
						}
						else
						{
							m_sParamValues = m_sParamValues+","+i_oDr["OrderNumber"].ToString();
							m_sParamNames = m_sParamNames + ",RFIDOrderHeaderTO.OrderNumber";
						}
					}
				}
				return true;
			}
			catch
			{
				throw;
			}
		}
	}
}
