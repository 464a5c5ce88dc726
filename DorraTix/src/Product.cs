/*
 * Builds a cached product list request filtered by company and checks changed grid rows before
 * they are saved. GetListRequest creates the request once, then rewrites its filter on every call,
 * so CompanyId and FindField should be set before calling it. Both Validate overloads reject
 * non-deleted changed rows that lack OrderNumber and pass added rows to InsertCommon.
 */
using System;
using System.Data;

namespace DorraTix
{
	public class Product : BaseType
	{
		private long m_lCompanyId;
		private string m_sProductName;
		private long m_lProductId;

		public Product()
		{
			// Ids start at -1 until they are set.
			m_lCompanyId=-1;
			m_sProductName=null;
			m_lProductId=-1;
		}

		public long CompanyId
		{
			get{return m_lCompanyId;}
			set{m_lCompanyId=value;}
		}

		public string ProductName
		{
			get{return m_sProductName;}
			set{m_sProductName=value;}
		}

		public long ProductId
		{
			get{return m_lProductId;}
			set{m_lProductId=value;}
		}

		public override DorraTixWebService.ListRequest GetListRequest()
		{
			if(m_oRequest==null)
			{
				m_oRequest=new DorraTixWebService.ListRequest();
				m_oRequest.m_sSelection="ProductTO.Id,ProductTO.ProductName,ProductTO.ProductCode,ProductTO.CompanyName";
				m_oRequest.m_sOrderBy="ProductTO.ProductName asc,ProductTO.ProductCode asc,ProductTO.Id asc";
				m_oRequest.m_sFilterXml="<c><n>ProductTO.CompanyId</n><op>eq</op><v>"+CompanyId+"</v></c>";
			}
			// A find field adds a greater-or-equal match on that field, ANDed with the company
			// match; the value is XML-escaped, so a<b is sent as a&lt;b.
			if(FindField!=null)
				m_oRequest.m_sFilterXml="<l><op>and</op><c><n>"+FindField+"</n><op>ge</op><v>"+System.Security.SecurityElement.Escape(Convert.ToString(FindValue))+"</v></c><c><n>ProductTO.CompanyId</n><op>eq</op><v>"+CompanyId+"</v></c></l>";
			else
				m_oRequest.m_sFilterXml="<c><n>ProductTO.CompanyId</n><op>eq</op><v>"+CompanyId+"</v></c>";
			return m_oRequest;
		}

		public override bool Validate()
		{
			if(m_oGridData.HasChanges())
			{
				// Only changed rows are checked; the first one missing OrderNumber clears this
				// copy and fails the whole check.
				m_oChangedDs=m_oGridData.GetChanges();
				for(int i=0;i<m_oChangedDs.Tables[0].Rows.Count;i++)
				{
					if(m_oChangedDs.Tables[0].Rows[i].RowState!=DataRowState.Deleted)
					{
						if(m_oChangedDs.Tables[0].Rows[i].IsNull("OrderNumber")==true)
						{
							m_oChangedDs=null;
							return false;
						}

						if(m_oChangedDs.Tables[0].Rows[i].RowState==DataRowState.Added)
						{
							InsertCommon(m_oChangedDs.Tables[0].Rows[i], false, "OrderStatus");
						}
					}
				}
				return true;
			}
			else
				return true;
		}

		public override bool Validate(DataRow i_oDr)
		{
			try
			{
				// Unchanged and deleted rows pass without checks.
				if(i_oDr.RowState!=DataRowState.Unchanged && i_oDr.RowState!=DataRowState.Deleted)
				{
					if(i_oDr.IsNull("OrderNumber")==true)
					{
						return false;
					}

					if(i_oDr.RowState==DataRowState.Added)
					{
						InsertCommon(i_oDr, false, "OrderStatus");
					}
				}
				return true;
			}
			catch(Exception)
			{
				throw;
			}
		}
	}
}
