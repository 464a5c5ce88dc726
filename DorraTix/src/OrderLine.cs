/*
 * Handles the lines of one order (OrderId): it fetches them, validates edits to them and rejects
 * line numbers that are duplicated. Validate() checks every pending change in m_oGridData as a
 * batch. It collects the order id and each added row's line number into comma lists and passes
 * them to CheckDuplicateOrderLnNum. Validate(DataRow) applies the same rules to one row and
 * accumulates those lists in the public fields m_sParamNames and m_sParamValues instead.
 * CheckDuplicateOrderLnNum clears those fields when it finishes, however it finishes. Both paths
 * copy CaseCount into PackSize and pass added rows through InsertCommon.
 */
using System;
using DorraTix;
using System.Data;
using System.Windows.Forms;
using DorraTix.DorraTixWebService; 

namespace DorraTix
{
   public class OrderLine : BaseType
   {
      /// <summary>
      /// The name list starts with the order id column and then gets one OrderLineNumber column for
      /// each added row. The value list starts with OrderId and then holds the line numbers in the
      /// same order.
      /// </summary>
      public string m_sParamNames = null;
      public string m_sParamValues = null;

      public OrderLine()
      {         
      }

      public enum OrderLineStatus
      {
         NEW = 5
      }

      /// <summary>
      /// Returns what m_oDataController.GetCount reports for a request selecting the maximum
      /// OrderLineNumber of this order, as a string.
      /// </summary>
      public string GetMaxLineNumber()
      {
         try
         {
            long lMaxLineNumber = 0;
            ListRequest oRequest;

            oRequest = new ListRequest();
            oRequest.m_sSelection = "max(RFIDOrderLineTO.OrderLineNumber),RFIDOrderLineTO.OrderLineNumber";
           
            oRequest.m_sFilterXml = "<c><n>RFIDOrderLineTO.OrderID</n><op>eq</op><v>" + this.OrderId + "</v></c>";

            lMaxLineNumber = m_oDataController.GetCount( oRequest );

            // A result of 0 comes back as null, not "0".
            if ( lMaxLineNumber == 0 )
               return null;
            else
               return lMaxLineNumber.ToString();
         }
         catch
         {
            throw ;
         }
      }

      public override ListRequest GetListRequest( )
      {  
         try
         {
            // The request, including its filter, is built only once, so the filter holds the
            // OrderId that was current at the first call.
            if (m_oRequest == null)
            {
               m_oRequest = new ListRequest();
               m_oRequest.m_sSelection = "RFIDOrderLineTO.*,RFIDOrderLineTO.ProductName,RFIDOrderLineTO.CompanyName";
               m_oRequest.m_sOrderBy = "RFIDOrderLineTO.OrderLineNumber asc,RFIDOrderLineTO.Id asc";
               m_oRequest.m_sFilterXml = "<c><n>RFIDOrderLineTO.OrderID</n><op>eq</op><v>" +this.OrderId + "</v></c>";
            }//end of if
            return m_oRequest;
         }//end of try
         catch
         {
            throw;
         }//end of catch
      }//end of GetListRequest

      /// <summary>
      /// Validates every pending grid change as one batch. It returns true when nothing has
      /// changed. On success m_oChangedDs holds the changes; on every failure it is set to null.
      /// </summary>
      public override bool Validate()
      {        
         string sParamNames=null;
         string sParamValues=null;

         try
         {
            if (m_oGridData.HasChanges())
            {
               //Check if the status of the order is Closed.
               int nOrderStatus = RefreshOrderStatus(this.OrderId);
               if (nOrderStatus == (int)OrderTO.OrderStatus.CLOSED ||
                  nOrderStatus == (int)OrderTO.OrderStatus.COMMITED)
               {
                  MessageBox.Show(I18N.getString("lblOrderClosed"), I18N.getString("lblDorraTix"),
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                  this.m_oGridData.RejectChanges();
                  return false;
               }//end of if

               // GetChanges returns a copy, so the PackSize and InsertCommon changes below apply
               // to that copy and not to m_oGridData.
               m_oChangedDs = this.m_oGridData.GetChanges();

               for(int i = 0; i <= m_oChangedDs.Tables[0].Rows.Count - 1; i++)
               {
                  // Deleted rows skip the checks, because reading their current values would
                  // throw.
                  if (m_oChangedDs.Tables[0].Rows[i].RowState != DataRowState.Deleted)
                  {
                     if (m_oChangedDs.Tables[0].Rows[i].IsNull("OrderLineNumber")
                        || m_oChangedDs.Tables[0].Rows[i].IsNull("CompanyId")
                        || m_oChangedDs.Tables[0].Rows[i].IsNull("ProductId")
                        || m_oChangedDs.Tables[0].Rows[i].IsNull("Quantity")
                        || m_oChangedDs.Tables[0].Rows[i].IsNull("PalletCount")
                        || m_oChangedDs.Tables[0].Rows[i].IsNull("CaseCount"))
                     { 
                        MessageBox.Show(I18N.getString("lblMissingOrdrLnFlds"), 
                           I18N.getString("lblDorraTix"),
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                        m_oChangedDs = null;
                        return false;
                     }//end of if
                     // CaseCount is tested for zero first, so the modulo never divides by zero.
                     // PalletCount must be a whole multiple of CaseCount, and no count may be
                     // negative. Example: 48 and 12 pass, but 50 and 12 fail since 50 % 12 = 2.
                     // With 48 and -12 the modulo is 0, and the CaseCount < 0 test rejects the
                     // row.
                     if (Convert.ToInt32(m_oChangedDs.Tables[0].Rows[i]["CaseCount"]) == 0
                        || Convert.ToInt32(m_oChangedDs.Tables[0].Rows[i]["PalletCount"]) % 
                        Convert.ToInt32(m_oChangedDs.Tables[0].Rows[i]["CaseCount"]) != 0 
                        || Convert.ToInt32(m_oChangedDs.Tables[0].Rows[i]["CaseCount"]) < 0 
                        || Convert.ToInt32(m_oChangedDs.Tables[0].Rows[i]["PalletCount"]) < 0
                        || Convert.ToDouble(m_oChangedDs.Tables[0].Rows[i]["Quantity"]) < 0)
                     {                        
                        MessageBox.Show(I18N.getString("lblInvalidPltCntCsCnt"),
                           I18N.getString("lblDorraTix"),
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                        m_oChangedDs = null;
                        return false;
                     }// end of if
                     // PackSize always mirrors CaseCount on each row that passes.
                     m_oChangedDs.Tables[0].Rows[i]["PackSize"] = m_oChangedDs.Tables[0].Rows[i]["CaseCount"];
                     // Only added rows have their line number collected for the duplicate check;
                     // modified rows keep theirs unchecked.
                     if (m_oChangedDs.Tables[0].Rows[i].RowState == DataRowState.Added)
                     {
                        this.InsertCommon(m_oChangedDs.Tables[0].Rows[i], true, "LineStatus");
                        if (sParamValues == null)
                        {
                           sParamValues = this.OrderId.ToString() + "," + 
                              m_oChangedDs.Tables[0].Rows[i]["OrderLineNumber"].ToString();
                           sParamNames = "RFIDOrderLineTO.OrderID,RFIDOrderLineTO.OrderLineNumber";
                        }//end of if
                        else
                        {
                           sParamValues = sParamValues + "," + 
                              m_oChangedDs.Tables[0].Rows[i]["OrderLineNumber"].ToString();
                           sParamNames =  sParamNames + ",RFIDOrderLineTO.OrderLineNumber";
                        } //end of else
                     }//end of if
                  }//end of if
               }//end of for
               // With no added rows both lists stay null and the check passes. When it fails, the
               // prepared changes are dropped.
               if (this.CheckDuplicateOrderLnNum(sParamNames, sParamValues))
               {
                  return true;
               }
               m_oChangedDs = null;
               return false;
            }//end of if
            else
               return true;            
         }//end of try
         catch
         {
            // An exception also drops the prepared changes before it is rethrown.
            m_oChangedDs = null;
            throw;
         }// end of catch
         finally
         {
            sParamNames =null;
            sParamValues=null;
         }//end of finally
      }//end of Validate

      /// <summary>
      /// Returns true when there are no names to check. Otherwise it first rejects line numbers
      /// repeated within the batch, then queries the database for the same order and reports any
      /// numbers already stored there.
      /// </summary>
      public bool CheckDuplicateOrderLnNum(string i_sParamNames, string i_sParamValues)
      {
         DataSet oDs=null;
         string sParamValues=null;
         string sSQL = "Select OrderLineNumber from RFIDOrderLine where OrderId = ? and OrderLineNumber in";
        
         try
         {
            if ( i_sParamNames != null)
            {
               string [] asLineNumbers = i_sParamValues.Split(',');
               // Slot 0 holds the order id, not a line number. It is replaced here only in the
               // split array, so i_sParamValues is still sent to the query unchanged.
               asLineNumbers[0]="*";

               if (!this.AreValuesUnique(asLineNumbers))
               {
                  MessageBox.Show(I18N.getString("lblSameOrdrLnForManyRecs") + I18N.getString("lblPerformActionAgain"),
                     I18N.getString("lblDorraTix"),
                     MessageBoxButtons.OK, 
                     MessageBoxIcon.Information);
                  return false;
               }//end of if
               int nLength = asLineNumbers.Length;

               // Builds one placeholder per line number and skips slot 0, which binds to OrderId =
               // ?. Example: "7,3,4" has length 3, so the clause becomes "in(?,?)".
               for (int i =1; i< nLength; i++)
               {
                  if (sParamValues == null)
                     sParamValues = "(?";
                  else
                     sParamValues = sParamValues + ",?";
               }//end of for
               sParamValues = sParamValues + ")";

               // Names and values bind to the placeholders by position, order id first.
               oDs = m_oDataController.GetDataBySQL(sSQL+sParamValues, i_sParamNames, i_sParamValues);

               if (oDs != null)
               {
                  if (oDs.Tables[0].Rows.Count > 0)
                  {
                     // sParamValues is reused to hold the clashing line numbers for the message.
                     sParamValues = null;
                     for( int i=0; i<oDs.Tables[0].Rows.Count; i++)
                     {
                        if (sParamValues == null)
                           sParamValues = oDs.Tables[0].Rows[i]["OrderLineNumber"].ToString();
                        else
                           sParamValues = sParamValues + "," + oDs.Tables[0].Rows[i]["OrderLineNumber"].ToString();
                     }// end of for
                     string sMessage = I18N.getString("lblORDERLINENUMBER") + I18N.getString("lblEnclosedS") + 
                        " " + I18N.getString("lblColon") + " "	+ sParamValues + " "
								+ I18N.getString("lblAlreadyExists");
                     sMessage = sMessage + I18N.getString("lblPerformActionAgain");
                     MessageBox.Show(sMessage, I18N.getString("lblDorraTix"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                     return false;
                  }//end of if
               }//end of if
            }//end of if
            return true;
         }//end of try
         catch
         {
            throw;
         }//end of catch
         finally
         {
            // Clears the fields that Validate(DataRow) fills, on every outcome including
            // exceptions, so the next batch starts empty. The arguments passed in are not
            // affected.
            m_sParamNames = null;
            m_sParamValues = null;
         }
      }

      /// <summary>
      /// Checks any row whose state is not Unchanged or Deleted, so detached rows are checked too.
      /// It uses the batch rules but edits i_oDr directly, resets nothing on failure and appends
      /// added rows to the public parameter fields.
      /// </summary>
      public override bool Validate( DataRow i_oDr)
      {
         try
         {
            if (i_oDr.RowState != DataRowState.Unchanged && i_oDr.RowState != DataRowState.Deleted)
            {
               if (i_oDr.IsNull("OrderLineNumber")
                  || i_oDr.IsNull("CompanyId")
                  || i_oDr.IsNull("ProductId")
                  || i_oDr.IsNull("Quantity")
                  || i_oDr.IsNull("PalletCount")
                  || i_oDr.IsNull("CaseCount"))
               { 
                  MessageBox.Show(I18N.getString("lblMissingOrdrLnFlds"), 
                     I18N.getString("lblDorraTix"),
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                  return false;
               }//end of if
               if (Convert.ToInt32(i_oDr["CaseCount"]) == 0
                  || Convert.ToInt32(i_oDr["PalletCount"]) % 
                  Convert.ToInt32(i_oDr["CaseCount"]) != 0 
                  || Convert.ToInt32(i_oDr["CaseCount"]) < 0 
                  || Convert.ToInt32(i_oDr["PalletCount"]) < 0
                  || Convert.ToDouble(i_oDr["Quantity"]) < 0)
               {                        
                  MessageBox.Show(I18N.getString("lblInvalidPltCntCsCnt"),
                     I18N.getString("lblDorraTix"),
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                  return false;
               }// end of if
               i_oDr["PackSize"] = i_oDr["CaseCount"];
               if (i_oDr.RowState == DataRowState.Added)
               {
                  this.InsertCommon(i_oDr, true, "LineStatus");
                  if (this.m_sParamValues == null)
                  {
                     m_sParamValues = this.OrderId.ToString() + "," + 
                        i_oDr["OrderLineNumber"].ToString();
                     m_sParamNames = "RFIDOrderLineTO.OrderID,RFIDOrderLineTO.OrderLineNumber";
                  }//end of if
                  else
                  {
                     m_sParamValues = m_sParamValues + "," + 
                        i_oDr["OrderLineNumber"].ToString();
                     this.m_sParamNames =  this.m_sParamNames + ",RFIDOrderLineTO.OrderLineNumber";
                  } //end of else
               }//end of if
            }//end of if
            return true;
         }//end of try
         catch
         {
            throw;
         }//en dof catch
      }
   }// end of class
}// end of namespace
