/*
 * Sends each call of the class below as a document/literal SOAP request over HTTP through the
 * inherited SoapHttpClientProtocol machinery, and turns the reply back into a .NET value. Every
 * remote operation appears three times: a blocking method that calls Invoke and casts the first
 * element of the returned array, and a Begin/End pair that runs the same operation through
 * BeginInvoke and EndInvoke. The string passed to Invoke or BeginInvoke names the proxy method
 * whose attributes describe the wire message, so each argument array must list values in that
 * method's parameter order. ListRequest is the one custom type carried in requests, and
 * XmlSerializer writes it into the body of the list-style calls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace DorraTix.DorraTixWebService
{
    public partial class RenroRel : SoapHttpClientProtocol
    {
        /// <summary>
        /// Wrapped style puts the arguments inside a GetCount element in the given namespace, with
        /// one child element per parameter named after that parameter, so renaming oReq changes the
        /// message the service receives. Literal means XmlSerializer writes the plain schema form
        /// rather than SOAP encoding.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetCount", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public long GetCount(ListRequest oReq)
        {
            // Invoke blocks until the HTTP reply arrives and throws a SoapException when the
            // service answers with a fault. The returned array holds the return value at index 0,
            // followed by any out parameters, and none of these methods has out parameters.
            object[] results = this.Invoke("GetCount", new object[] { oReq });
            // The unboxing cast needs the deserialized value to be exactly a long, and a null
            // element would throw here.
            return (long)results[0];
        }

        /// <summary>
        /// Starts the same request without blocking. The callback and asyncState are handed to the
        /// async machinery and come back through the IAsyncResult.
        /// </summary>
        public IAsyncResult BeginGetCount(ListRequest oReq, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetCount", new object[] { oReq }, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult returned by BeginGetCount. It waits if the call is still
        /// running, and it rethrows any fault or transport error raised by the request.
        /// </summary>
        public long EndGetCount(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (long)results[0];
        }

        /// <summary>
        /// Uses the same wrapping as GetCount, but the reply element is read as a double.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetQuantity", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public double GetQuantity(ListRequest oReq)
        {
            object[] results = this.Invoke("GetQuantity", new object[] { oReq });
            return (double)results[0];
        }

        public IAsyncResult BeginGetQuantity(ListRequest oReq, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetQuantity", new object[] { oReq }, callback, asyncState);
        }

        /// <summary>
        /// Follows the same pairing rule as EndGetCount, and the result is unboxed to double.
        /// </summary>
        public double EndGetQuantity(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (double)results[0];
        }

        /// <summary>
        /// A DataSet travels as XML with its own schema and diffgram, so the returned object
        /// carries the tables, columns and row states as the service wrote them.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetData(ListRequest oReq)
        {
            object[] results = this.Invoke("GetData", new object[] { oReq });
            return (DataSet)results[0];
        }

        /// <summary>
        /// The DataSet is built only when EndGetData is called, not when this method returns.
        /// </summary>
        public IAsyncResult BeginGetData(ListRequest oReq, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetData", new object[] { oReq }, callback, asyncState);
        }

        public DataSet EndGetData(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (DataSet)results[0];
        }

        /// <summary>
        /// Three scalar arguments go out in this exact order as the child elements i_lId,
        /// i_dQuantity and i_bHasChildren. The method returns nothing, yet Invoke still waits for
        /// the reply, so faults surface as exceptions.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/UpdateContainerQuantity", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateContainerQuantity(long i_lId, double i_dQuantity, bool i_bHasChildren)
        {
            this.Invoke("UpdateContainerQuantity", new object[] { i_lId, i_dQuantity, i_bHasChildren });
        }

        public IAsyncResult BeginUpdateContainerQuantity(long i_lId, double i_dQuantity, bool i_bHasChildren, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("UpdateContainerQuantity", new object[] { i_lId, i_dQuantity, i_bHasChildren }, callback, asyncState);
        }

        /// <summary>
        /// Calling this is the only way a fault from an async update reaches the caller, because
        /// EndInvoke rethrows it.
        /// </summary>
        public void EndUpdateContainerQuantity(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Takes the same arguments as UpdateContainerQuantity, plus i_lOrderLineId appended last.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/UpdateContainer", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateContainer(long i_lId, double i_dQuantity, bool i_bHasChildren, long i_lOrderLineId)
        {
            this.Invoke("UpdateContainer", new object[] { i_lId, i_dQuantity, i_bHasChildren, i_lOrderLineId });
        }

        public IAsyncResult BeginUpdateContainer(long i_lId, double i_dQuantity, bool i_bHasChildren, long i_lOrderLineId, AsyncCallback callback, object asyncState)
        {
            // The array order must match the parameter list of UpdateContainer, because
            // BeginInvoke maps the values to that method's parameters by position.
            return this.BeginInvoke("UpdateContainer", new object[] { i_lId, i_dQuantity, i_bHasChildren, i_lOrderLineId }, callback, asyncState);
        }

        public void EndUpdateContainer(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The DataSet is written in diffgram form, so the row states and the original values of
        /// changed rows are sent. i_sSql travels unchanged beside it as a separate string element.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Save", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Save(DataSet i_oChangedDataSet, string i_sSql)
        {
            this.Invoke("Save", new object[] { i_oChangedDataSet, i_sSql });
        }

        public IAsyncResult BeginSave(DataSet i_oChangedDataSet, string i_sSql, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Save", new object[] { i_oChangedDataSet, i_sSql }, callback, asyncState);
        }

        public void EndSave(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Each array is written as its parameter element holding one child per item, in array
        /// order, so the ids and query strings reach the service in the sequence the caller built
        /// them.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DeleteChildRowsAndUpdate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DeleteChildRowsAndUpdate(DataSet i_oChangedDs, long[] i_alIds, string[] as_Query)
        {
            this.Invoke("DeleteChildRowsAndUpdate", new object[] { i_oChangedDs, i_alIds, as_Query });
        }

        public IAsyncResult BeginDeleteChildRowsAndUpdate(DataSet i_oChangedDs, long[] i_alIds, string[] as_Query, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("DeleteChildRowsAndUpdate", new object[] { i_oChangedDs, i_alIds, as_Query }, callback, asyncState);
        }

        public void EndDeleteChildRowsAndUpdate(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The query text is sent as a plain string element, and nothing on this side inspects or
        /// alters it.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetDataBySQL", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet GetDataBySQL(string i_sSQL)
        {
            object[] results = this.Invoke("GetDataBySQL", new object[] { i_sSQL });
            return (DataSet)results[0];
        }

        public IAsyncResult BeginGetDataBySQL(string i_sSQL, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetDataBySQL", new object[] { i_sSQL }, callback, asyncState);
        }

        public DataSet EndGetDataBySQL(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (DataSet)results[0];
        }

        /// <summary>
        /// This overload shares its .NET name with the one above, so WebMethod's MessageName gives
        /// it the distinct name GetDataBySQL1. The wire names come from RequestElementName,
        /// ResponseElementName and the return XmlElement: the body is WithParamters, the reply is
        /// WithParamtersResponse, and the result is read from WithParamtersResult.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/WithParamters", RequestElementName = "WithParamters", RequestNamespace = "http://tempuri.org/", ResponseElementName = "WithParamtersResponse", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [WebMethod(MessageName = "GetDataBySQL1")]
        [return: XmlElement("WithParamtersResult")]
        public DataSet GetDataBySQL(string i_sSQL, string i_sParamNames, string i_sParamValues)
        {
            // The name GetDataBySQL1 is passed here rather than GetDataBySQL, because the plain
            // name would match both overloads.
            object[] results = this.Invoke("GetDataBySQL1", new object[] { i_sSQL, i_sParamNames, i_sParamValues });
            return (DataSet)results[0];
        }

        /// <summary>
        /// Carries the 1 suffix so that it matches the message name passed to BeginInvoke, and End
        /// must be EndGetDataBySQL1, not EndGetDataBySQL.
        /// </summary>
        public IAsyncResult BeginGetDataBySQL1(string i_sSQL, string i_sParamNames, string i_sParamValues, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetDataBySQL1", new object[] { i_sSQL, i_sParamNames, i_sParamValues }, callback, asyncState);
        }

        public DataSet EndGetDataBySQL1(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (DataSet)results[0];
        }

        /// <summary>
        /// i_iExplosionType goes out as an int element with no range check on this side, so any int
        /// value is sent as given.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Explode", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Explode(long i_lOrderId, long i_lOrderLineId, bool i_bByOrderLine, int i_iExplosionType)
        {
            object[] results = this.Invoke("Explode", new object[] { i_lOrderId, i_lOrderLineId, i_bByOrderLine, i_iExplosionType });
            // A null result is returned without error, because casting a null reference to string
            // succeeds, unlike the value-type casts elsewhere.
            return (string)results[0];
        }

        public IAsyncResult BeginExplode(long i_lOrderId, long i_lOrderLineId, bool i_bByOrderLine, int i_iExplosionType, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Explode", new object[] { i_lOrderId, i_lOrderLineId, i_bByOrderLine, i_iExplosionType }, callback, asyncState);
        }

        public string EndExplode(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (string)results[0];
        }

        /// <summary>
        /// The four arguments keep the order of the parameter list, and i_sEncodingType is sent as
        /// text without any check here.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Commission", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Commission(long i_lOrderId, long i_lOrderLineId, long i_lContainerId, string i_sEncodingType)
        {
            object[] results = this.Invoke("Commission", new object[] { i_lOrderId, i_lOrderLineId, i_lContainerId, i_sEncodingType });
            return (string)results[0];
        }

        public IAsyncResult BeginCommission(long i_lOrderId, long i_lOrderLineId, long i_lContainerId, string i_sEncodingType, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Commission", new object[] { i_lOrderId, i_lOrderLineId, i_lContainerId, i_sEncodingType }, callback, asyncState);
        }

        public string EndCommission(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            // The reply string is passed back exactly as deserialized and may be null.
            return (string)results[0];
        }

        /// <summary>
        /// The printer and template names are plain string elements. The bool reply is unboxed, so
        /// a missing or non-boolean result throws on the cast.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Print", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool Print(long i_lOrderId, long i_lOrderLineId, long i_lContainerId, string i_sPrinterName, string i_sTemplateName)
        {
            object[] results = this.Invoke("Print", new object[] { i_lOrderId, i_lOrderLineId, i_lContainerId, i_sPrinterName, i_sTemplateName });
            return (bool)results[0];
        }

        public IAsyncResult BeginPrint(long i_lOrderId, long i_lOrderLineId, long i_lContainerId, string i_sPrinterName, string i_sTemplateName, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Print", new object[] { i_lOrderId, i_lOrderLineId, i_lContainerId, i_sPrinterName, i_sTemplateName }, callback, asyncState);
        }

        public bool EndPrint(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/DelAndCreateFolder", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void DelAndCreateFolder()
        {
            // Takes no arguments, so an empty array is passed, and the request still carries an
            // empty DelAndCreateFolder wrapper element.
            this.Invoke("DelAndCreateFolder", new object[0]);
        }

        public IAsyncResult BeginDelAndCreateFolder(AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("DelAndCreateFolder", new object[0], callback, asyncState);
        }

        public void EndDelAndCreateFolder(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Only the container id crosses the wire, and the true or false answer is read straight
        /// from the reply.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/AllChildrenCommissioned", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AllChildrenCommissioned(long i_lContainerId)
        {
            object[] results = this.Invoke("AllChildrenCommissioned", new object[] { i_lContainerId });
            return (bool)results[0];
        }

        public IAsyncResult BeginAllChildrenCommissioned(long i_lContainerId, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("AllChildrenCommissioned", new object[] { i_lContainerId }, callback, asyncState);
        }

        public bool EndAllChildrenCommissioned(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (bool)results[0];
        }

        /// <summary>
        /// The path string is sent as given, with no check or normalization on this side. The bool
        /// result is unboxed like Print's.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GenerateValidationFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GenerateValidationFile(long i_lContainerId, bool i_bCommissionEaches, string i_sValidationPath)
        {
            object[] results = this.Invoke("GenerateValidationFile", new object[] { i_lContainerId, i_bCommissionEaches, i_sValidationPath });
            return (bool)results[0];
        }

        public IAsyncResult BeginGenerateValidationFile(long i_lContainerId, bool i_bCommissionEaches, string i_sValidationPath, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GenerateValidationFile", new object[] { i_lContainerId, i_bCommissionEaches, i_sValidationPath }, callback, asyncState);
        }

        public bool EndGenerateValidationFile(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (bool)results[0];
        }

        /// <summary>
        /// The three ids are sent in parameter order, and the string reply may be null, as with
        /// Explode.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SyncBack", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SyncBack(long i_lOrderId, long i_lOrderLineId, long i_lBackendInstId)
        {
            object[] results = this.Invoke("SyncBack", new object[] { i_lOrderId, i_lOrderLineId, i_lBackendInstId });
            return (string)results[0];
        }

        public IAsyncResult BeginSyncBack(long i_lOrderId, long i_lOrderLineId, long i_lBackendInstId, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("SyncBack", new object[] { i_lOrderId, i_lOrderLineId, i_lBackendInstId }, callback, asyncState);
        }

        public string EndSyncBack(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (string)results[0];
        }

        /// <summary>
        /// A single id argument is sent, and the bool reply is unboxed, so a missing result throws
        /// on the cast.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/ImportOrders", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ImportOrders(long i_lBackendInstanceId)
        {
            object[] results = this.Invoke("ImportOrders", new object[] { i_lBackendInstanceId });
            return (bool)results[0];
        }

        public IAsyncResult BeginImportOrders(long i_lBackendInstanceId, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ImportOrders", new object[] { i_lBackendInstanceId }, callback, asyncState);
        }

        public bool EndImportOrders(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (bool)results[0];
        }
    }

    /// <summary>
    /// XmlType places the child elements of ListRequest in the same namespace as the request
    /// wrappers, so an oReq element and its contents share one namespace in the message.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class ListRequest
    {
        /// <summary>
        /// Each public field becomes a child element named exactly after the field, in declaration
        /// order. All five are strings whatever they hold, and a field left null is left out of the
        /// XML.
        /// </summary>
        public string m_sPageCount;
        public string m_sSelection;
        /// <summary>
        /// Any XML placed in this string is escaped and written as text content of the element, not
        /// as nested markup.
        /// </summary>
        public string m_sFilterXml;
        public string m_sJoinType;
        public string m_sOrderBy;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances when
        /// reading, and every field starts null until the caller sets it.
        /// </summary>
        public ListRequest()
        {
        }
    }
}
