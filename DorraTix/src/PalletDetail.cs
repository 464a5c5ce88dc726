/*
 * Builds the web-service list request for pallet containers and checks edited pallet rows before
 * they are saved. GetListRequest writes one of three XML filters into the inherited m_oRequest and
 * keeps it for later calls. Validate walks the changed rows of the inherited grid data, rejects
 * missing or negative quantities, and fills in fields on new rows. Any quantity that is not a
 * multiple of m_iPackSize is collected into one flag, so the user is asked only once whether to
 * continue.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DorraTix.DorraTixWebService;


namespace DorraTix
{
	/// <summary>
	/// Inherits from BaseType and used to Retrieve and Save PalletDetails
	/// from/in the webservice
	/// </summary>
	public class PalletDetail : BaseType
	{		
		#region Public members

		/// <summary> 
		/// Pallet Id
		/// </summary>
		public long m_lPalletId;

		/// <summary> 
		/// Pack Size
		/// </summary>
		public Int32 m_iPackSize;

		/// <summary> 
		/// Retrieve the selected or scanned Pallet data
		/// </summary>
		public bool m_bSinglePallet = false;

		/// <summary> 
		/// Check if the quantity is not a multiple of Packsize
		/// </summary>
		public bool m_bQtyNotEqlsPackSize = false;
		#endregion
				
		#region Constructors and Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public PalletDetail( ): base()
		{			
		}
		#endregion
					
		#region Properties

		/// <summary>
		/// Pallet Id - Get/Set
		/// </summary>
		public long PalletId
		{
			get {return m_lPalletId;}
			set {m_lPalletId = value;}
		}

		/// <summary>
		/// Single Pallet flag - Get/Set
		/// </summary>
		public bool SinglePallet
		{
			get {return m_bSinglePallet;}
			set {m_bSinglePallet = value;}
		}		
		#endregion									
		
		#region Public Methods
		
		/// <summary>
		/// Overrides the method defined in Base class.
		/// Prepares the Request object with the required filter values and selection for list fo PalletDetails
		/// </summary>
		/// <returns>ListRequest</returns>
		public override ListRequest GetListRequest()
		{
			try
			{
				// The request is built once and reused, so changing OrderId, PalletId or the flags
				// after the first call has no effect while m_oRequest stays non-null.
				if(m_oRequest == null)
				{
					m_oRequest = new ListRequest();
					m_oRequest.m_sSelection = "ContainerDetailTO.*";
					if(ChangedOrderBy != null)
					{
						m_oRequest.m_sOrderBy = ChangedOrderBy;
					}
					else
					{
						m_oRequest.m_sOrderBy = "ContainerDetailTO.Id asc";
					}
					// ShowAtOrderLevel is checked first, so it wins when SinglePallet is also
					// true.
					if(ShowAtOrderLevel == true)
					{
						// The filter means (ContainerType is pallet OR (IsParent is true AND
						// ParentType is pallet)) AND OrderID equals OrderId. The bool true is
						// written into the string as "True".
						m_oRequest.m_sFilterXml = PrePendFilter +
							"<l><op>and</op><l><op>or</op><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>" + 
							(Int32)CONTAINERTYPE.PALLET +							
							"</v></c><l><op>and</op><c><n>ContainerDetailTO.IsParent</n><op>eq</op><v>" +
							true +
							"</v></c><c><n>ContainerDetailTO.ParentType</n><op>eq</op><v>" +
							(Int32)CONTAINERTYPE.PALLET + 
							"</v></c></l></l><c><n>ContainerDetailTO.OrderID</n><op>eq</op><v>" +							
							OrderId + 
							"</v></c></l>" + 
							AppendFilter;
						
					}
					else if(SinglePallet == true)
					{
						m_oRequest.m_sFilterXml = PrePendFilter +
							"<c><n>ContainerDetailTO.Id</n><op>eq</op><v>" +
							PalletId +
							"</v></c>" +
							AppendFilter;
					}
					else
					{
						// This uses the same container test as the order-level filter but also
						// requires OrderLineID to match, so only pallets of the current order line
						// are listed.
						m_oRequest.m_sFilterXml = PrePendFilter +
							"<l><op>and</op><l><op>or</op><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>" + 
							(Int32)CONTAINERTYPE.PALLET +							
							"</v></c><l><op>and</op><c><n>ContainerDetailTO.IsParent</n><op>eq</op><v>" +
							true +
							"</v></c><c><n>ContainerDetailTO.ParentType</n><op>eq</op><v>" +
							(Int32)CONTAINERTYPE.PALLET + 
							"</v></c></l></l><l><op>and</op><c><n>ContainerDetailTO.OrderID</n><op>eq</op><v>" +							
							OrderId +							
							"</v></c><c><n>ContainerDetailTO.OrderLineID</n><op>eq</op><v>" +
							OrderLineId +
							"</v></c></l></l>" +
							AppendFilter;
					}
				}
				return m_oRequest;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Overrides the method defined in Base class.
		/// Validates the data before saving the same in the Database through webservice.
		/// </summary>		
		public override bool Validate()
		{
			try
			{
				// With no pending edits, validation passes without asking the server for the order
				// status.
				if(m_oGridData.HasChanges())
				{							
					// The order status is fetched again before saving. A cancelled or shipped
					// order throws away every pending grid edit.
					Int32 iOrderStatus = this.RefreshOrderStatus(this.OrderId);
					if(iOrderStatus == (Int32)ORDERSTATUS.CANCELED || iOrderStatus == (Int32)ORDERSTATUS.SHIPPED)
					{
						MessageBox.Show(I18N.getString("lblOrderClosed"),I18N.getString("lblDorraTix"),
							MessageBoxButtons.OK,MessageBoxIcon.Information);
						m_oGridData.RejectChanges();
						return false;
					}
					// m_oChangedDs holds only the changed rows. Each rejection below sets it back
					// to null so nothing is left behind to save.
					m_oChangedDs = m_oGridData.GetChanges();					
					
					for(int i = 0; i <= m_oChangedDs.Tables[0].Rows.Count - 1; i++)
					{
						if(m_oChangedDs.Tables[0].Rows[i].RowState != DataRowState.Deleted)
						{
							if(m_oChangedDs.Tables[0].Rows[i].IsNull("Quantity"))
							{
								MessageBox.Show(I18N.getString("lblMissingPalletFlds"),I18N.getString("lblDorraTix"),
									MessageBoxButtons.OK,MessageBoxIcon.Information);
								m_oChangedDs = null;
								return false;
							}
							if(Convert.ToDouble(m_oChangedDs.Tables[0].Rows[i]["Quantity"]) < 0)
							{
								MessageBox.Show(I18N.getString("lblNoNegativeQty"),I18N.getString("lblDorraTix"),
									MessageBoxButtons.OK,MessageBoxIcon.Information);
								m_oChangedDs = null;
								return false;
							}
							// This check is skipped when OrderLineId is -1. For example, a
							// quantity of 25 with a pack size of 12 leaves 1 and sets the flag,
							// while 24 does not.
							if(this.OrderLineId != -1 && Convert.ToDouble(m_oChangedDs.Tables[0].Rows[i]["Quantity"]) % m_iPackSize != 0)
								m_bQtyNotEqlsPackSize = true;					   
																	
							if(m_oChangedDs.Tables[0].Rows[i].RowState == DataRowState.Added)
							{
								// New rows get the current OrderLineId unless the order-detail
								// object exists and is showing the order level.
								if(ViewController.OrderDetailObject != null)
								{
									if(ViewController.OrderDetailObject.ShowAtOrderLevel == false)
										m_oChangedDs.Tables[0].Rows[i]["OrderLineId"] = OrderLineId;
								}
								else
									m_oChangedDs.Tables[0].Rows[i]["OrderLineId"] = OrderLineId;
								// New rows are always typed as pallets, with ParentId -1 and
								// Status filled in through InsertCommon.
								m_oChangedDs.Tables[0].Rows[i]["ContainerType"] = (Int32)CONTAINERTYPE.PALLET;
								m_oChangedDs.Tables[0].Rows[i]["ParentId"] = -1;
								this.InsertCommon(m_oChangedDs.Tables[0].Rows[i],true,"Status");
							}
						}
					}
					// One Yes/No prompt covers every row that failed the pack-size check.
					// Answering No drops the changed set.
					if(m_bQtyNotEqlsPackSize)
					{
						DialogResult oResult =  MessageBox.Show(I18N.getString("lblQtyNotEqualsPackSize") + I18N.getString("lblContinueAnyway")
							,I18N.getString("lblDorraTix"),MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
						if(oResult == DialogResult.No)
						{
							m_oChangedDs = null;
							return false;
						}
					}
					return true;                    
				}
				return true;
			}
			catch
			{
				throw;
			}
			finally
			{
				// Clearing the flag here, even when an exception is thrown, means the next
				// validation starts clean.
				m_bQtyNotEqlsPackSize = false;
			}
		}

		/// <summary>
		/// Overloaded Method Validate to validate the changed rows during scan to update.
		/// Validates the data 
		/// </summary>	
		public override bool Validate(DataRow i_oDr)
		{
			try
			{
				// The single-row version checks quantity and fills in new rows like the full
				// Validate. It does not check order status, does not set OrderLineId and does not
				// prompt.
				if(i_oDr.RowState != DataRowState.Unchanged && i_oDr.RowState != DataRowState.Deleted)
				{
					if(i_oDr.IsNull("Quantity"))
					{
						MessageBox.Show(I18N.getString("lblMissingPalletFlds"),I18N.getString("lblDorraTix"),
							MessageBoxButtons.OK,MessageBoxIcon.Information);
						return false;
					}
					if(Convert.ToDouble(i_oDr["Quantity"]) < 0)
					{
						MessageBox.Show(I18N.getString("lblNoNegativeQty"),I18N.getString("lblDorraTix"),
							MessageBoxButtons.OK,MessageBoxIcon.Information);
						return false;
					}
					// Here the pack-size flag is only set. It is neither cleared nor shown to the
					// user, so the caller has to deal with it.
					if(this.OrderLineId != -1 && Convert.ToDouble(i_oDr["Quantity"]) % m_iPackSize != 0)
						m_bQtyNotEqlsPackSize = true;					   
																	
					if(i_oDr.RowState == DataRowState.Added)
					{
						i_oDr["ContainerType"] = (Int32)CONTAINERTYPE.PALLET;
						i_oDr["ParentId"] = -1;
						this.InsertCommon(i_oDr,true,"Status");
					}
					return true;
				}
				return true;
			}
			catch
			{
				throw;
			}
		}
		#endregion Public Methods		
	}
}
