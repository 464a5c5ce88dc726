using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data;
namespace DorraTix.DorraTixWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "1.1.4322.2407")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RenroRelSoap", Namespace="http://tempuri.org/")]
    public partial class RenroRel : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public DBAuthenticate DBAuthenticate;
        
        public RenroRel() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["DorraTix.DorraTixWebService.RenroRel"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
            else {
                this.Url = "http://localhost/RFID/WebService/ZenreVoBuilder.asmx";
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOrders", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOrders(long i_lHostId, int iPageNumber, int iPageSize) {
            object[] results = this.Invoke("GetOrders", new object[] {
                        i_lHostId,
                        iPageNumber,
                        iPageSize});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginGetOrders(long i_lHostId, int iPageNumber, int iPageSize, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrders", new object[] {
                        i_lHostId,
                        iPageNumber,
                        iPageSize}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndGetOrders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RefreshOrders", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet RefreshOrders() {
            object[] results = this.Invoke("RefreshOrders", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginRefreshOrders(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshOrders", new object[0], callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndRefreshOrders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AddOrder(long i_lHostId, string OrderNumber, long UserId, int OrderLineCount) {
            object[] results = this.Invoke("AddOrder", new object[] {
                        i_lHostId,
                        OrderNumber,
                        UserId,
                        OrderLineCount});
            return ((long)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginAddOrder(long i_lHostId, string OrderNumber, long UserId, int OrderLineCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrder", new object[] {
                        i_lHostId,
                        OrderNumber,
                        UserId,
                        OrderLineCount}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public long EndAddOrder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteOrder", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteOrder(long i_lOrderId) {
            object[] results = this.Invoke("DeleteOrder", new object[] {
                        i_lOrderId});
            return ((bool)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginDeleteOrder(long i_lOrderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteOrder", new object[] {
                        i_lOrderId}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public bool EndDeleteOrder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddOrderDetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AddOrderDetail(long i_lHostId, long i_lOrderId, string i_sOrderNumber, string i_sSKU, string i_sSKUDescription, string i_sPackCode, long i_lQty, int i_iThreshold, int i_iProjectedPltQty, long i_lUserId, System.DateTime datetime1, int i_iDispositionQty, int i_iStatus) {
            object[] results = this.Invoke("AddOrderDetail", new object[] {
                        i_lHostId,
                        i_lOrderId,
                        i_sOrderNumber,
                        i_sSKU,
                        i_sSKUDescription,
                        i_sPackCode,
                        i_lQty,
                        i_iThreshold,
                        i_iProjectedPltQty,
                        i_lUserId,
                        datetime1,
                        i_iDispositionQty,
                        i_iStatus});
            return ((long)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginAddOrderDetail(long i_lHostId, long i_lOrderId, string i_sOrderNumber, string i_sSKU, string i_sSKUDescription, string i_sPackCode, long i_lQty, int i_iThreshold, int i_iProjectedPltQty, long i_lUserId, System.DateTime datetime1, int i_iDispositionQty, int i_iStatus, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrderDetail", new object[] {
                        i_lHostId,
                        i_lOrderId,
                        i_sOrderNumber,
                        i_sSKU,
                        i_sSKUDescription,
                        i_sPackCode,
                        i_lQty,
                        i_iThreshold,
                        i_iProjectedPltQty,
                        i_lUserId,
                        datetime1,
                        i_iDispositionQty,
                        i_iStatus}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public long EndAddOrderDetail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteOrderDetail", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteOrderDetail(long i_lOrderDetailId) {
            object[] results = this.Invoke("DeleteOrderDetail", new object[] {
                        i_lOrderDetailId});
            return ((bool)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginDeleteOrderDetail(long i_lOrderDetailId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteOrderDetail", new object[] {
                        i_lOrderDetailId}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public bool EndDeleteOrderDetail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOrderDetails", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOrderDetails(long i_lOrderId, int iPageNumber, int iPageSize) {
            object[] results = this.Invoke("GetOrderDetails", new object[] {
                        i_lOrderId,
                        iPageNumber,
                        iPageSize});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginGetOrderDetails(long i_lOrderId, int iPageNumber, int iPageSize, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrderDetails", new object[] {
                        i_lOrderId,
                        iPageNumber,
                        iPageSize}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndGetOrderDetails(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsRFIDReadyForOutbound", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsRFIDReadyForOutbound(long i_lOrderId, long i_lOrderLineId) {
            object[] results = this.Invoke("IsRFIDReadyForOutbound", new object[] {
                        i_lOrderId,
                        i_lOrderLineId});
            return ((bool)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginIsRFIDReadyForOutbound(long i_lOrderId, long i_lOrderLineId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsRFIDReadyForOutbound", new object[] {
                        i_lOrderId,
                        i_lOrderLineId}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public bool EndIsRFIDReadyForOutbound(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsPalletTypeSelectionApplicable", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsPalletTypeSelectionApplicable(long Id, RFIDOrderType orderType) {
            object[] results = this.Invoke("IsPalletTypeSelectionApplicable", new object[] {
                        Id,
                        orderType});
            return ((bool)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginIsPalletTypeSelectionApplicable(long Id, RFIDOrderType orderType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsPalletTypeSelectionApplicable", new object[] {
                        Id,
                        orderType}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public bool EndIsPalletTypeSelectionApplicable(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPallets", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPallets(long i_lOrderLineId, long i_lOrderId) {
            object[] results = this.Invoke("GetPallets", new object[] {
                        i_lOrderLineId,
                        i_lOrderId});
            return ((string)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginGetPallets(long i_lOrderLineId, long i_lOrderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPallets", new object[] {
                        i_lOrderLineId,
                        i_lOrderId}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public string EndGetPallets(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExecuteTalroTixCubeOut", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ExecuteTalroTixCubeOut(long OrderId, long OrderLineId, int CubeCount) {
            object[] results = this.Invoke("ExecuteTalroTixCubeOut", new object[] {
                        OrderId,
                        OrderLineId,
                        CubeCount});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginExecuteTalroTixCubeOut(long OrderId, long OrderLineId, int CubeCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteTalroTixCubeOut", new object[] {
                        OrderId,
                        OrderLineId,
                        CubeCount}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndExecuteTalroTixCubeOut(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPacksGalbeTro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPacksGalbeTro(long i_lHostId, long OrderLineId, int CubeCount) {
            object[] results = this.Invoke("GetPacksGalbeTro", new object[] {
                        i_lHostId,
                        OrderLineId,
                        CubeCount});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginGetPacksGalbeTro(long i_lHostId, long OrderLineId, int CubeCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPacksGalbeTro", new object[] {
                        i_lHostId,
                        OrderLineId,
                        CubeCount}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndGetPacksGalbeTro(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPalletsFromDB", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPalletsFromDB(long i_lOrderId, long i_lOrderLineId) {
            object[] results = this.Invoke("GetPalletsFromDB", new object[] {
                        i_lOrderId,
                        i_lOrderLineId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginGetPalletsFromDB(long i_lOrderId, long i_lOrderLineId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPalletsFromDB", new object[] {
                        i_lOrderId,
                        i_lOrderLineId}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndGetPalletsFromDB(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPacksFromDB", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPacksFromDB(long i_lOrderId, long i_lOrderLineId, int iCubeCount) {
            object[] results = this.Invoke("GetPacksFromDB", new object[] {
                        i_lOrderId,
                        i_lOrderLineId,
                        iCubeCount});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginGetPacksFromDB(long i_lOrderId, long i_lOrderLineId, int iCubeCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPacksFromDB", new object[] {
                        i_lOrderId,
                        i_lOrderLineId,
                        iCubeCount}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndGetPacksFromDB(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPalletsGalbeTro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPalletsGalbeTro(long i_lHostId, long i_lOrderId, long i_lOrderLineId, int CubeCount) {
            object[] results = this.Invoke("GetPalletsGalbeTro", new object[] {
                        i_lHostId,
                        i_lOrderId,
                        i_lOrderLineId,
                        CubeCount});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginGetPalletsGalbeTro(long i_lHostId, long i_lOrderId, long i_lOrderLineId, int CubeCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPalletsGalbeTro", new object[] {
                        i_lHostId,
                        i_lOrderId,
                        i_lOrderLineId,
                        CubeCount}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndGetPalletsGalbeTro(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveOrders", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet SaveOrders(long i_lHostId, long UserId, ref System.Data.DataSet OrderDS) {
            object[] results = this.Invoke("SaveOrders", new object[] {
                        i_lHostId,
                        UserId,
                        OrderDS});
            OrderDS = ((System.Data.DataSet)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginSaveOrders(long i_lHostId, long UserId, System.Data.DataSet OrderDS, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveOrders", new object[] {
                        i_lHostId,
                        UserId,
                        OrderDS}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndSaveOrders(System.IAsyncResult asyncResult, out System.Data.DataSet OrderDS) {
            object[] results = this.EndInvoke(asyncResult);
            OrderDS = ((System.Data.DataSet)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveOrderDetails", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet SaveOrderDetails(long i_lHostId, long i_lOrderId, long userid, ref System.Data.DataSet OrderDetails) {
            object[] results = this.Invoke("SaveOrderDetails", new object[] {
                        i_lHostId,
                        i_lOrderId,
                        userid,
                        OrderDetails});
            OrderDetails = ((System.Data.DataSet)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginSaveOrderDetails(long i_lHostId, long i_lOrderId, long userid, System.Data.DataSet OrderDetails, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveOrderDetails", new object[] {
                        i_lHostId,
                        i_lOrderId,
                        userid,
                        OrderDetails}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndSaveOrderDetails(System.IAsyncResult asyncResult, out System.Data.DataSet OrderDetails) {
            object[] results = this.EndInvoke(asyncResult);
            OrderDetails = ((System.Data.DataSet)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValidateOrderLinesForReady", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet ValidateOrderLinesForReady(long i_lHostId, long i_lOrderId) {
            object[] results = this.Invoke("ValidateOrderLinesForReady", new object[] {
                        i_lHostId,
                        i_lOrderId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginValidateOrderLinesForReady(long i_lHostId, long i_lOrderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateOrderLinesForReady", new object[] {
                        i_lHostId,
                        i_lOrderId}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.Data.DataSet EndValidateOrderLinesForReady(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("DBAuthenticate", Direction=System.Web.Services.Protocols.SoapHeaderDirection.In)]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveOrderLines", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveOrderLines(string i_sPalletNumber, long i_lOrderId, long i_lPlateId, decimal i_dOrderedQty, decimal i_dProjectedPalletQty, decimal i_dAllocatedQty, int i_iStatus, long i_lPackMasterId, int i_iUomMasterId, decimal i_dpackms, decimal i_dDispositionQty, int i_iBarcodeFormatId, int i_iLpnFormatId, int i_iLpnLength, long i_luserid, int i_iPalletSerialNo, bool i_bExportToSyncTable, int i_idimission, int i_iDeviceSrcId, bool i_bExternalPallet, string i_sErrorMssg, int i_iPackQty, string i_sBarcodePrefix, string i_sLpnPrefix) {
            this.Invoke("SaveOrderLines", new object[] {
                        i_sPalletNumber,
                        i_lOrderId,
                        i_lPlateId,
                        i_dOrderedQty,
                        i_dProjectedPalletQty,
                        i_dAllocatedQty,
                        i_iStatus,
                        i_lPackMasterId,
                        i_iUomMasterId,
                        i_dpackms,
                        i_dDispositionQty,
                        i_iBarcodeFormatId,
                        i_iLpnFormatId,
                        i_iLpnLength,
                        i_luserid,
                        i_iPalletSerialNo,
                        i_bExportToSyncTable,
                        i_idimission,
                        i_iDeviceSrcId,
                        i_bExternalPallet,
                        i_sErrorMssg,
                        i_iPackQty,
                        i_sBarcodePrefix,
                        i_sLpnPrefix});
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public System.IAsyncResult BeginSaveOrderLines(string i_sPalletNumber, long i_lOrderId, long i_lPlateId, decimal i_dOrderedQty, decimal i_dProjectedPalletQty, decimal i_dAllocatedQty, int i_iStatus, long i_lPackMasterId, int i_iUomMasterId, decimal i_dpackms, decimal i_dDispositionQty, int i_iBarcodeFormatId, int i_iLpnFormatId, int i_iLpnLength, long i_luserid, int i_iPalletSerialNo, bool i_bExportToSyncTable, int i_idimission, int i_iDeviceSrcId, bool i_bExternalPallet, string i_sErrorMssg, int i_iPackQty, string i_sBarcodePrefix, string i_sLpnPrefix, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveOrderLines", new object[] {
                        i_sPalletNumber,
                        i_lOrderId,
                        i_lPlateId,
                        i_dOrderedQty,
                        i_dProjectedPalletQty,
                        i_dAllocatedQty,
                        i_iStatus,
                        i_lPackMasterId,
                        i_iUomMasterId,
                        i_dpackms,
                        i_dDispositionQty,
                        i_iBarcodeFormatId,
                        i_iLpnFormatId,
                        i_iLpnLength,
                        i_luserid,
                        i_iPalletSerialNo,
                        i_bExportToSyncTable,
                        i_idimission,
                        i_iDeviceSrcId,
                        i_bExternalPallet,
                        i_sErrorMssg,
                        i_iPackQty,
                        i_sBarcodePrefix,
                        i_sLpnPrefix}, callback, asyncState);
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public void EndSaveOrderLines(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class DBAuthenticate : System.Web.Services.Protocols.SoapHeader {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum RFIDOrderType {
        
        /// <remarks/>
        RFID = 10,
        
        /// <remarks/>
        NonRFID = 20,
        
        /// <remarks/>
        RFIDAndNonRFID = 30,
    }
}
