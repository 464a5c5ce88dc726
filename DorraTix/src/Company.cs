/*
 * Holds a company's id and name and builds the cached list request that fetches companies by name.
 * GetListRequest creates the request once, ordered by name and then id, and rewrites only its
 * filter on each call from FindField and FindValue. Both Validate overloads return false whatever
 * they are given.
 */
using System.Data;
using DorraTix;
using DorraTix.DorraTixWebService;
using System.Windows.Forms; 

namespace DorraTix
{
   public class Company : BaseType
   {
      /// <summary>
      /// Starts at -1 until CompanyId is set.
      /// </summary>
      private long m_lId = -1    ;
      private string m_sCompanyName = null;

      public Company()
      {}
    
      public long CompanyId
      {
         get
         {
            return this.m_lId;
         }
         set
         {
            this.m_lId = value;
         }
      }
      
      public string CompanyName
      {         
         get
         {
            return this.m_sCompanyName;
         }
         set
         {
            this.m_sCompanyName = value;
         }//end of set
      }

      public override ListRequest GetListRequest( )
      {                  
         try
         {
            // The request is built once and kept in m_oRequest, so later calls reuse its selection
            // and ordering and only the filter below changes.
            if (m_oRequest == null)
            {
               m_oRequest = new ListRequest();
               m_oRequest.m_sSelection = "CompanyTO.Id,CompanyTO.CompanyName";
               m_oRequest.m_sOrderBy = "CompanyTO.CompanyName asc,CompanyTO.Id asc";
            }
            // With FindField set, the filter keeps rows whose field is greater than or equal to
            // FindValue, and the value is XML-escaped so characters such as < or & can't break the
            // filter element. Otherwise the filter is cleared, so an earlier search doesn't stay
            // on the cached request.
            if (FindField != null)
               m_oRequest.m_sFilterXml = "<c><n>" + FindField + "</n><op>ge</op><v>" + System.Security.SecurityElement.Escape(FindValue) + "</v></c>";
            else
               m_oRequest.m_sFilterXml = null;
            return m_oRequest;
         }//end of try
         catch
         {
            throw;
         }//end of catch
      }//end of GetListRequest
      
      public override bool Validate()
      {
         return false;
      }

      public override bool Validate( DataRow i_oDr)
      {
         return false;
      }
	}
}
