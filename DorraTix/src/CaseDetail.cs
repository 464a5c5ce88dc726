/*
 * Builds the list query for case rows of the container detail table and checks edited case rows
 * before they are saved. GetListRequest builds the request once and caches it in m_oRequest. It
 * picks one of four filters from SingleCase, ShowAtOrderLevel and whether the view controller
 * holds a container detail object. Both Validate overloads require a present, non-negative
 * Quantity, stamp new rows with container type 10 and a parent id, and record in
 * m_bQtyNotEqlsPackSize when a quantity is not a whole number of packs. Only the parameterless
 * Validate asks the user about that flag and clears it.
 */
using System;
namespace DorraTix
{
	/// <summary>
	/// Summary description for CaseDetail.
	/// </summary>
	public class CaseDetail:BaseType
	{
		public long	m_lCaseId;				//Container Detail table 
		/// <summary>
		/// Divisor for the remainder checks in both Validate overloads, used only when an order
		/// line is set.
		/// </summary>
		public int m_iPackSize;
		public bool m_bSingleCase		  = false;
		/// <summary>
		/// Either Validate overload sets this, but only Validate() reads it and resets it in its
		/// finally block, so a value set by Validate(DataRow) stays until the next Validate() call.
		/// </summary>
		public bool m_bQtyNotEqlsPackSize = false;
		public CaseDetail()
		{
		}
		public bool SingleCase
		{
			get { return m_bSingleCase;}
			set	{ m_bSingleCase = value;}
		}
		public long CaseId
		{
			get { return m_lCaseId;}
			set	{ m_lCaseId = value;}
		}
		public override DorraTixWebService.ListRequest GetListRequest()
		{
			try
			{
				// The request is built only on the first call; later calls return the cached
				// object even if SingleCase, ParentId or the other inputs have changed since.
				if(m_oRequest == null)
				{
					m_oRequest			= new DorraTixWebService.ListRequest();
					m_oRequest.m_sSelection = "ContainerDetailTO.*";
					m_oRequest.m_sOrderBy   = "ContainerDetailTO.Id asc";
					// With SingleCase, ParentId is matched against the row's own Id, not its
					// ParentId, so one specific container is requested.
					if(SingleCase)
					{
						m_oRequest.m_sFilterXml	=  PrePendFilter + 
							"<c><n>ContainerDetailTO.Id</n><op>eq</op><v>"+ParentId +"</v></c>"+
							AppendFilter;
					}
					//Order Level cases are those for which containertype=ERPOrder
						else if(ShowAtOrderLevel)
					{
						// Keeps rows of this order that either have container type 10 or are
						// parents whose parent type is 10; the boolean true is concatenated as the
						// text True, and the order line is not filtered here.
						m_oRequest.m_sFilterXml	=  PrePendFilter + 
							"<l><op>and</op>" +
							"<l><op>or</op>" +
							"<c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>10</v></c>"+
							"<l><op>and</op>" +
							"<c><n>ContainerDetailTO.IsParent</n><op>eq</op><v>"+true+"</v></c>"+
							"<c><n>ContainerDetailTO.ParentType</n><op>eq</op><v>"+10+"</v></c></l></l>" +
							"<c><n>ContainerDetailTO.OrderID</n><op>eq</op><v>"+OrderId +"</v></c></l>"+
							AppendFilter;
					}
					//we wrote the DataProvider methodes so that we can get the cases thru ContainerDetailObject 
					//in which situation we need to bring only the cases for that sscc or sscc is the top most level sscc
					//Situation 1 : When tree is expanded at sscc level and cases are being revealed inside that SSCC
                    else if(ViewController.ContainerDetailObject != null)
					{
						// Same type test as the order-level filter but limited to children of
						// ParentId; IsParent is tested as ne False rather than eq True.
						m_oRequest.m_sFilterXml	= PrePendFilter +
							"<l><op>and</op>" +
							"<c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>"+ParentId+"</v></c>"+
							"<l><op>or</op><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>10</v></c>"+
							"<l><op>and</op><c><n>ContainerDetailTO.IsParent</n><op>ne</op><v>False</v></c>"+
							"<c><n>ContainerDetailTO.ParentType</n><op>eq</op><v>10</v></c></l></l></l>"+
							AppendFilter;
					}
						//Situation 2:When tree is expanded at Header level and all cases are being revealed
					else
					{
						// Combines the type test with OrderID, OrderLineID and ParentId all
						// matching, so a row must belong to this order line and this parent.
						m_oRequest.m_sFilterXml	=  PrePendFilter + 
							"<l><op>and</op>" +
							"<l><op>or</op><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>10</v></c>"+
							"<l><op>and</op><c><n>ContainerDetailTO.IsParent</n><op>ne</op><v>False</v></c>"+
							"<c><n>ContainerDetailTO.ParentType</n><op>eq</op><v>10</v></c></l></l>"+
							"<l><op>and</op>"+
							"<c><n>ContainerDetailTO.OrderID</n><op>eq</op><v>"+OrderId +"</v></c>" +
							"<c><n>ContainerDetailTO.OrderLineID</n><op>eq</op><v>"+OrderLineId+"</v></c></l>" +
							"<l><op>and</op>"+
							"<c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>"+ParentId+"</v></c></l></l>" +
							AppendFilter;
					}
				}
				return m_oRequest;
			}
			catch(Exception)
			{
				throw;
			}
		}
		public override bool Validate(System.Data.DataRow i_oDr)
		{
			try
			{
				// Detached and deleted rows are accepted without any checks.
				if(i_oDr.RowState != System.Data.DataRowState.Detached  && i_oDr.RowState != System.Data.DataRowState.Deleted)
				{
					if(i_oDr.IsNull("Quantity"))
					{
						System.Windows.Forms.MessageBox.Show(I18N.getString("lblMissingCaseFlds"), I18N.getString("lblDorraTix"),
							System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						return false;
					}
					else if(Convert.ToDouble(i_oDr["Quantity"])<0)
					{
						System.Windows.Forms.MessageBox.Show(I18N.getString("lblNoNegativeQty"), I18N.getString("lblDorraTix"),
							System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						return false;
					}
					// The pack check runs only when an order line is set (OrderLineId not -1).
					// Example: quantity 25 with pack size 12 leaves 1, so the flag is set; 24
					// leaves 0. With pack size 0 the double remainder is NaN, which is unequal to
					// 0, so the flag is set.
					if(OrderLineId != -1)
						if(Convert.ToDouble(i_oDr["Quantity"])%m_iPackSize !=0)
							m_bQtyNotEqlsPackSize = true;
					// Inserted rows
					if(i_oDr.RowState == System.Data.DataRowState.Added)
					{
						// New rows get the common insert values, type 10, and the current ParentId
						// unless one is already filled in.
						InsertCommon(i_oDr,true,"Status");
						i_oDr["ContainerType"] = 10;
                        if(i_oDr.IsNull("ParentId")) i_oDr["ParentId"] = ParentId;
					}
				}
				return true;
			}
			catch(Exception)
			{
				throw;
			}
		}
		public override bool Validate()
		{
			try
			{
				// With no pending changes there is nothing to check and true is returned.
				if(m_oGridData.HasChanges())
				{
					//validate if order has been closed
					int iCurrentOrderStatus			= RefreshOrderStatus(OrderId);
					if(iCurrentOrderStatus == OrdStatus.ClosedNotSynced   ||
						iCurrentOrderStatus == OrdStatus.Closed)
					{
						
						System.Windows.Forms.MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"),
							System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						m_oGridData.RejectChanges();
						return false;

					}
					// Checks run on a copy of the changes, which stays in m_oChangedDs on success
					// and is set to null on each failing return.
					m_oChangedDs = m_oGridData.GetChanges();
					for(int iRow=0;iRow<m_oChangedDs.Tables[0].Rows.Count;++iRow)
						if(m_oChangedDs.Tables[0].Rows[iRow].RowState != System.Data.DataRowState.Deleted )
						{
							if(m_oChangedDs.Tables[0].Rows[iRow].IsNull("Quantity"))
							{
								System.Windows.Forms.MessageBox.Show(I18N.getString("lblMissingCaseFlds"), I18N.getString("lblDorraTix"),
									System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
								m_oChangedDs = null;
								return false;
							}
							if(Convert.ToDouble(m_oChangedDs.Tables[0].Rows[iRow]["Quantity"]) <0)
							{
								System.Windows.Forms.MessageBox.Show(I18N.getString("lblNoNegativeQty"), I18N.getString("lblDorraTix"),
									System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
								m_oChangedDs = null;
								return false;
							}
							if(OrderLineId != -1)
								if(Convert.ToDouble(m_oChangedDs.Tables[0].Rows[iRow]["Quantity"])%m_iPackSize !=0)
									m_bQtyNotEqlsPackSize = true;
							// Every changed row that is not deleted, modified or added alike, gets
							// ParentId filled in when it is empty.
							if(m_oChangedDs.Tables[0].Rows[iRow].IsNull("ParentId"))
							{
								m_oChangedDs.Tables[0].Rows[iRow]["ParentId"] = ParentId;
							}
							if(m_oChangedDs.Tables[0].Rows[iRow].RowState == System.Data.DataRowState.Added)
							{
                                // OrderLineId is written when an order detail object is present,
                                // or otherwise when the container detail object is not at order
                                // level; order-level cases keep the OrderLineId they already had.
                                if (ViewController.OrderDetailObject != null)
								    m_oChangedDs.Tables[0].Rows[iRow]["OrderLineId"] = OrderLineId;
                                //since cases can be added in Header level and PalletDetail level
                                //in both the cases container detail object is not null(PalletDetail is populated 
                                //with the selected row of grid i.e bill of material or sales order
                                //so in those two cases we need to retain the OrderLineID
                                else if (!ViewController.ContainerDetailObject.ShowAtOrderLevel)
                                    m_oChangedDs.Tables[0].Rows[iRow]["OrderLineId"] = OrderLineId;
								m_oChangedDs.Tables[0].Rows[iRow]["ContainerType"] = 10;
								InsertCommon(m_oChangedDs.Tables[0].Rows[iRow],true,"Status");
							}
						}
					// A pack-size mismatch only warns: No cancels the save, Yes lets it continue.
					if(m_bQtyNotEqlsPackSize)
					{
						System.Windows.Forms.DialogResult oDlgRst;
						oDlgRst = System.Windows.Forms.MessageBox.Show(I18N.getString("lblQtyNotEqualsPackSize") + I18N.getString("lblContinueAnyway"), I18N.getString("lblDorraTix"),
							System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
						if(oDlgRst == System.Windows.Forms.DialogResult.No)
						{
							m_oChangedDs = null;
							return false;
						}
					}

					return true;
				}
				else
				{
					return true;
				}
			}
			catch(Exception)
			{
				throw;
			}
			finally
			{
				// Reset on every exit, exceptions included, so the next validation starts clean.
				m_bQtyNotEqlsPackSize = false;
			}			
		}
	}
}
