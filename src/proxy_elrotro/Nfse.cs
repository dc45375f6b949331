namespace proxy_elrotro {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.1.0.8000-736b5b66")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NfseSoapBinding", Namespace="nfse")]
    public class Nfse : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public Nfse() {
            this.Url = "http://iss.apucarana.pr.gov.br:8080/receitas-teste/servlet/anfse";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("nfseaction/ANFSE.Execute", RequestElementName="Nfse.Execute", RequestNamespace="nfse", ResponseElementName="Nfse.ExecuteResponse", ResponseNamespace="nfse", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Mensagem")]
        public string Execute(sbyte Operacao, string Usuario, string Senha, string Webxml) {
            object[] results = this.Invoke("Execute", new object[] {
                        Operacao,
                        Usuario,
                        Senha,
                        Webxml});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExecute(sbyte Operacao, string Usuario, string Senha, string Webxml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Execute", new object[] {
                        Operacao,
                        Usuario,
                        Senha,
                        Webxml}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndExecute(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
