namespace nfse_elrotro {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class NFSE {
        
        private NFSEIDENTIFICACAO iDENTIFICACAOField;
        
        private NFSENOTA[] nOTASField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public NFSEIDENTIFICACAO IDENTIFICACAO {
            get {
                return this.iDENTIFICACAOField;
            }
            set {
                this.iDENTIFICACAOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("NOTA", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public NFSENOTA[] NOTAS {
            get {
                return this.nOTASField;
            }
            set {
                this.nOTASField = value;
            }
        }
    }
}
