namespace nfse_elrotro {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class NFSEIDENTIFICACAO {
        
        private string mESCOMPField;
        
        private string aNOCOMPField;

        private string iNSCRICAOField;

		private string vERSAOField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MESCOMP {
            get {
                return this.mESCOMPField;
            }
            set {
                this.mESCOMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ANOCOMP {
            get {
                return this.aNOCOMPField;
            }
            set {
                this.aNOCOMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INSCRICAO {
            get {
                return this.iNSCRICAOField;
            }
            set {
                this.iNSCRICAOField = value;
            }
        }

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string VERSAO {
			get {
				return this.vERSAOField;
			}
			set {
				this.vERSAOField = value;
			}
		}
    }

}
