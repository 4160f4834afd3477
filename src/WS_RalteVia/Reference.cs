namespace ClassLibRalteVia.WS_RalteVia {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    public delegate void WS_GetMemberInfoCompletedEventHandler(object sender, WS_GetMemberInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    public delegate void WS_UsePrivilegeDiscountCompletedEventHandler(object sender, WS_UsePrivilegeDiscountCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    public delegate void WS_UsePrivilegeCompletedEventHandler(object sender, WS_UsePrivilegeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    public delegate void WS_RewardPointCompletedEventHandler(object sender, WS_RewardPointCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    public delegate void WS_RedeemPointCompletedEventHandler(object sender, WS_RedeemPointCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    public delegate void WS_PurchaseInvoiceCompletedEventHandler(object sender, WS_PurchaseInvoiceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    public delegate void WS_InvoiceDetailCompletedEventHandler(object sender, WS_InvoiceDetailCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.7905")]
    public delegate void WS_PointCalculatorCompletedEventHandler(object sender, WS_PointCalculatorCompletedEventArgs e);
    
    /// <remarks/>
    [System.Web.Services.WebServiceBindingAttribute(Name="WebService_RalteViaSoap", Namespace="http://tempuri.org/")]
    public partial class WebService_RalteVia : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WebService_RalteVia() {
            this.Url = global::ClassLibRalteVia.Properties.Settings.Default.ClassLibRalteVia_WS_RalteVia_WebService_RalteVia;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_GetMemberInfo")]
        public string WS_GetMemberInfo(string szMemberCode) {
            object[] results = this.Invoke("WS_GetMemberInfo", new object[] {
                        szMemberCode});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_InvoiceDetail")]
        public string WS_InvoiceDetail(string szInvoiceNo) {
            object[] results = this.Invoke("WS_InvoiceDetail", new object[] {
                        szInvoiceNo});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_PurchaseInvoice")]
        public string WS_PurchaseInvoice(string szInvoiceNo, decimal fAmount) {
            object[] results = this.Invoke("WS_PurchaseInvoice", new object[] {
                        szInvoiceNo, fAmount});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_UsePrivilegeDiscount")]
        public string WS_UsePrivilegeDiscount(string szMemberCode, string szAccountQrCode, string szServiceDescription, string szRefNo, string szRefDescription) {
            object[] results = this.Invoke("WS_UsePrivilegeDiscount", new object[] {
                        szMemberCode, szAccountQrCode, szServiceDescription, szRefNo, szRefDescription});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_RedeemPoint")]
        public string WS_RedeemPoint(string szMemberCode, string szAccountQrCode, string szPointUse, string szServiceDescription, string szRefNo, string szRefDescription) {
            object[] results = this.Invoke("WS_RedeemPoint", new object[] {
                        szMemberCode, szAccountQrCode, szPointUse, szServiceDescription, szRefNo, szRefDescription});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WS_RewardPoint")]
        public string WS_RewardPoint(string szMemberCode, string szAccountQrCode, string szAmount, string szServiceDescription, string szRefNo, string szRefDescription) {
            object[] results = this.Invoke("WS_RewardPoint", new object[] {
                        szMemberCode, szAccountQrCode, szAmount, szServiceDescription, szRefNo, szRefDescription});
            return ((string)(results[0]));
        }
    }
    
    /// <remarks/>
    public partial class WS_GetMemberInfoCompletedEventArgs : System.EventArgs {
    }
    
    /// <remarks/>
    public partial class WS_UsePrivilegeDiscountCompletedEventArgs : System.EventArgs {
    }
    
    /// <remarks/>
    public partial class WS_UsePrivilegeCompletedEventArgs : System.EventArgs {
    }
    
    /// <remarks/>
    public partial class WS_RewardPointCompletedEventArgs : System.EventArgs {
    }
    
    /// <remarks/>
    public partial class WS_RedeemPointCompletedEventArgs : System.EventArgs {
    }
    
    /// <remarks/>
    public partial class WS_PurchaseInvoiceCompletedEventArgs : System.EventArgs {
    }
    
    /// <remarks/>
    public partial class WS_InvoiceDetailCompletedEventArgs : System.EventArgs {
    }
    
    /// <remarks/>
    public partial class WS_PointCalculatorCompletedEventArgs : System.EventArgs {
    }
}
