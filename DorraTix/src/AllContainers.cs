/*
 * Builds the list request that fetches container rows for one backend instance, with order header
 * and order line columns joined in. The constructor fixes the container type, page size and
 * backend id. GetListRequest creates the request once and keeps its selection, ordering and join
 * type. It rewrites the filter on every call, so a changed find field or find value takes effect.
 */
using System;

namespace DorraTix
{
    public class AllContainers : BaseType
    {
        private int m_iContainerType;
        private long m_lBackendInstanceId;
        public AllContainers(int i_iContainerType)
        {
            // A missing setting gives null, which Convert.ToInt32 turns into a page size of 0.
            m_iPageSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["containerviewpagesize"]);
            m_iContainerType = i_iContainerType;
            // The value is copied once here, so the filter keeps it even if m_lHostId changes
            // after construction.
            m_lBackendInstanceId=m_lHostId;
        }

        public override DorraTixWebService.ListRequest GetListRequest()
        {
            try
            {
                // Selection, ordering and join type are set only on first use and then reused; the
                // filter below is replaced on each call.
                if (m_oRequest == null)
                {
                    m_oRequest = new DorraTixWebService.ListRequest();
                    m_oRequest.m_sSelection = "ContainerDetailTO.Id,ContainerDetailTO.ContainerId,ContainerDetailTO.FromBackend,ContainerDetailTO.HumanReadableTag,ContainerDetailTO.Quantity,ContainerDetailTO.Status,ContainerDetailTO.OrderNumber,ContainerDetailTO.OrderID,ContainerDetailTO.OrderLineID,ContainerDetailTO.OrderLineNumber,RFIDOrderHeaderTO.BackendInstanceId,RFIDOrderHeaderTO.RfidOrder,RFIDOrderLineTO.CompanyName,RFIDOrderLineTO.ProductName";
                    m_oRequest.m_sOrderBy = "ContainerDetailTO.OrderNumber asc,ContainerDetailTO.OrderLineNumber asc,ContainerDetailTO.Id asc";
                    m_oRequest.m_sJoinType = "left outer join";
                }
               // retrieve all pallet. If pallet has parent then retrieve parent
                if (FindField != null)
                {
                    // Adds a leading condition that the find field is greater than or equal to the
                    // find value. Both are escaped so characters such as < or & can't break the
                    // XML. The rest matches the else branch.
                    m_oRequest.m_sFilterXml = "<l><op>and</op><c><n>" + System.Security.SecurityElement.Escape(Convert.ToString(FindField)) + "</n><op>ge</op><v>" + System.Security.SecurityElement.Escape(Convert.ToString(FindValue)) + "</v></c>" +
                        @"<l><op>and</op><c><n>RFIDOrderHeaderTO.BackendInstanceId</n><op>eq</op><v>" + m_lBackendInstanceId + @"</v></c>" +
                        @"<l><op>or</op><l><op>and</op><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>" + m_iContainerType + @"</v></c>" +
                        @"<c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>-1</v></c>" +
                        @"</l>" + @"<l><op>and</op><c><n>ContainerDetailTO.IsParent</n><op>eq</op><v>" + true + @"</v></c><c><n>ContainerDetailTO.ParentType</n><op>eq</op><v>" +
                                  m_iContainerType + @"</v></c></l></l></l></l>";
                }
                else
                {
                    // The backend id must match. Then a row passes if it is a container of this
                    // type with ParentId -1, or a parent whose ParentType is this type. The
                    // boolean is written into the XML as "True".
                    m_oRequest.m_sFilterXml = @"<l><op>and</op><c><n>RFIDOrderHeaderTO.BackendInstanceId</n><op>eq</op><v>" + m_lBackendInstanceId + @"</v></c>" +
                        @"<l><op>or</op><l><op>and</op><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>" + m_iContainerType + @"</v></c>" +
                        @"<c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>-1</v></c>" +
                        @"</l>" + @"<l><op>and</op><c><n>ContainerDetailTO.IsParent</n><op>eq</op><v>" + true + @"</v></c><c><n>ContainerDetailTO.ParentType</n><op>eq</op><v>" +
                                  m_iContainerType + @"</v></c></l></l></l>";
                }
                return m_oRequest;
            }
            catch
            {

                throw;
            }
        }

        public override bool Validate()
        {
            return false;
        }

        public override bool Validate(System.Data.DataRow i_oDr)
        {
            return false;
        }
    }
}
