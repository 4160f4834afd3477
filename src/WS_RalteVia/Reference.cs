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
}
