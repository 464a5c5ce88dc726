/*
 * Supplies and checks the grid rows for container detail records of container type 15 that belong
 * to an order, an order line or a parent container. GetListRequest builds a cached list request
 * whose filter XML depends on whether the view shows the whole order, a selected container, or one
 * order line. Validate() checks every pending change in m_oGridData before a save, and
 * Validate(DataRow) checks one edited row. Both reject a missing or negative Quantity, flag
 * quantities that are not a multiple of m_iPackSize, and stamp new rows with ContainerType 15, a
 * ParentId and the common insert fields set by InsertCommon. The m_bQtyNotEqlsPackSize flag is
 * shared by both overloads and is cleared only when Validate() finishes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using DorraTix;
using DorraTix.DorraTixWebService;


namespace DorraTix
{
    /// <summary>
    /// Summary description for EachDetail.
    /// </summary>
    public class EachDetail: BaseType
    {
        /// <summary>
        /// Divisor for the quantity check in both Validate overloads: a Quantity of 25 with a pack
        /// size of 10 leaves remainder 5, so the mismatch is flagged. With 0 the double remainder
        /// is NaN, which is unequal to 0, so every checked row is flagged.
        /// </summary>
        public int m_iPackSize = 0; //variable which holds either pallet or case pack size depending on each_flows
        public long m_lParentId = -1;
        public bool m_bPalletEach = false; //flag which turns true if each_flow at pallet level
        public bool m_bCaseEach = false;
        /// <summary>
        /// Either Validate overload sets this when a quantity leaves a remainder. Validate() turns
        /// it into a Yes/No prompt and clears it in its finally block, so a value left by
        /// Validate(DataRow) carries into the next Validate() call that has changes.
        /// </summary>
        public bool m_bQtyNotEqlsPackSize = false; //flag which indicates the quantity is not equals to pack size.

        public EachDetail()
		{
		}
        /// <summary>
        /// Summary description for GetListRequest.
        /// </summary>
        public override ListRequest GetListRequest()
        {
            try
            {
                // The request is built once and then reused. Later changes to OrderId, ParentId or
                // OrderLineId do not reach the filter until m_oRequest is set back to null.
                if (m_oRequest == null)
                {
                    m_oRequest = new ListRequest();
                    m_oRequest.m_sSelection = "ContainerDetailTO.*";
                    m_oRequest.m_sOrderBy = "ContainerDetailTO.Id asc";
                    // Three filters, each limited to ContainerType 15 and wrapped in PrePendFilter
                    // and AppendFilter: the whole order by OrderId; otherwise, when a container
                    // detail view exists, the children of ParentId; otherwise a nested and-list
                    // that matches OrderId, OrderLineId and ParentId together.
                    if (ShowAtOrderLevel)
                        m_oRequest.m_sFilterXml = PrePendFilter + "<l><op>and</op><c><n>ContainerDetailTO.OrderID</n><op>eq</op><v>" + OrderId + "</v></c><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>15</v></c></l>" + AppendFilter;
                    else if (ViewController.ContainerDetailObject != null)
                        m_oRequest.m_sFilterXml = PrePendFilter + "<l><op>and</op><c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>" + ParentId + "</v></c><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>15</v></c></l>" + AppendFilter;
                    else
                        m_oRequest.m_sFilterXml = PrePendFilter + "<l><op>and</op><c><n>ContainerDetailTO.OrderID</n><op>eq</op><v>" + OrderId + "</v></c><c><n>ContainerDetailTO.OrderLineID</n><op>eq</op><v>" + OrderLineId + "</v></c><l><op>and</op><c><n>ContainerDetailTO.ContainerType</n><op>eq</op><v>15</v></c><c><n>ContainerDetailTO.ParentId</n><op>eq</op><v>" + ParentId + "</v></c></l></l>" + AppendFilter;
                }
                return m_oRequest;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Summary description for Validate. - Overloaded method.
        /// </summary>
        public override bool Validate()
        {
            try
            {
                // With no pending changes there is nothing to check, so the method returns true.
                if (m_oGridData.HasChanges())
                {
                    // The status is fetched afresh by RefreshOrderStatus. When it is Closed or
                    // ClosedNotSynced, all pending grid edits are discarded and the save is
                    // refused.
                    int iStatus = RefreshOrderStatus(OrderId);
                    if (iStatus == OrdStatus.ClosedNotSynced || iStatus == OrdStatus.Closed)
                    {
                        MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        m_oGridData.RejectChanges();
                        return false;
                    }
                    // GetChanges returns a separate DataSet holding only the added, modified and
                    // deleted rows. The defaults written below go into this copy, not into
                    // m_oGridData, and each refusal from here on sets m_oChangedDs back to null.
                    m_oChangedDs = m_oGridData.GetChanges();
                    for (int iRowCntr = 0; iRowCntr <= m_oChangedDs.Tables[0].Rows.Count - 1; iRowCntr++)
                    {
                        // Deleted rows are skipped because their current field values can no
                        // longer be read.
                        if (m_oChangedDs.Tables[0].Rows[iRowCntr].RowState != DataRowState.Deleted)
                        {
                            if (m_oChangedDs.Tables[0].Rows[iRowCntr].IsNull("Quantity") == true)
                            {
                                MessageBox.Show(I18N.getString("lblMissingEachFlds"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                m_oChangedDs = null;
                                return false;
                            }
                            if (Convert.ToDouble(m_oChangedDs.Tables[0].Rows[iRowCntr]["Quantity"]) < 0)
                            {
                                MessageBox.Show(I18N.getString("lblNoNegativeQty"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                m_oChangedDs = null;
                                return false;
                            }
                            // An OrderLineId of -1 skips the pack-size check.
                            if (OrderLineId != -1)
                            {
                                if(Convert.ToDouble(m_oChangedDs.Tables[0].Rows[iRowCntr]["Quantity"]) % m_iPackSize != 0)
                                    m_bQtyNotEqlsPackSize = true;
                            }
                            
                            if (m_oChangedDs.Tables[0].Rows[iRowCntr].RowState == DataRowState.Added)
                            {
                                // New rows get OrderLineId unless an order detail view exists and
                                // is showing the whole order. In that case the row keeps whatever
                                // OrderLineId it already has.
                                if(ViewController.OrderDetailObject != null)
                                {
                                    if (ViewController.OrderDetailObject.ShowAtOrderLevel == false)
                                        m_oChangedDs.Tables[0].Rows[iRowCntr]["OrderLineId"] = OrderLineId;
                                }
                                else
                                m_oChangedDs.Tables[0].Rows[iRowCntr]["OrderLineId"] = OrderLineId;
                                // A ParentId already on the row is kept; only an empty one takes
                                // the current ParentId.
                                if (m_oChangedDs.Tables[0].Rows[iRowCntr].IsNull("ParentId"))
                                    m_oChangedDs.Tables[0].Rows[iRowCntr]["ParentId"] = ParentId;
                                m_oChangedDs.Tables[0].Rows[iRowCntr]["ContainerType"] = 15;                                
                                // InsertCommon runs last, once OrderLineId, ParentId and
                                // ContainerType are in place.
                                InsertCommon(m_oChangedDs.Tables[0].Rows[iRowCntr], true, "Status");
                            }
                        }
                    }
                    //Notify through the msg that the qty is not equals to pack size.
                    if (m_bQtyNotEqlsPackSize)
                    {
                        // One prompt covers all rows. Answering No refuses the save and drops the
                        // changed set.
                        DialogResult result = MessageBox.Show(I18N.getString("lblQtyNotEqualsPackSize") + I18N.getString("lblContinueAnyway"), I18N.getString("lblDorraTix"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == DialogResult.No)
                        {
                            m_oChangedDs = null;
                            return false;
                        }
                    }
                    return true;
                }
                else
                    return true;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on every exit, including exceptions, so the next call starts without a
                // stale mismatch flag.
                m_bQtyNotEqlsPackSize = false;
            }
        }

        /// <summary>
        /// Summary description for Validate. - Overloaded method.
        /// </summary>
        public override bool Validate(System.Data.DataRow i_oDr)
        {
            try
            {
                // Only added or modified rows are checked; unchanged and deleted rows pass with
                // true.
                if (i_oDr.RowState != DataRowState.Unchanged && i_oDr.RowState != DataRowState.Deleted)
                {
                    if (i_oDr.IsNull("Quantity") == true)
                    {
                        MessageBox.Show(I18N.getString("lblMissingEachFlds"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    if (Convert.ToDouble(i_oDr["Quantity"]) < 0)
                    {
                        MessageBox.Show(I18N.getString("lblNoNegativeQty"), I18N.getString("lblDorraTix"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    if (OrderLineId != -1)
                    {
                        // Only sets the flag. No prompt is shown here, so the warning is left to
                        // Validate().
                        if (Convert.ToDouble(i_oDr["Quantity"]) % m_iPackSize != 0)
                            m_bQtyNotEqlsPackSize = true;
                    }
                    
                    if (i_oDr.RowState == DataRowState.Added)
                    {
                        // Unlike Validate(), InsertCommon runs here before ContainerType and
                        // ParentId are set, and OrderLineId is not assigned. The row itself is
                        // changed, not a copy.
                        InsertCommon(i_oDr, true, "Status");
                        i_oDr["ContainerType"] = 15;
                        if (i_oDr.IsNull("ParentId"))
                            i_oDr["ParentId"] = ParentId;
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
