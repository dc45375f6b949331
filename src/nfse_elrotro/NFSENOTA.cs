namespace nfse_elrotro {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class NFSENOTA {
        
        private string lOTEField;
        
        private string sEQUENCIAField;
        
        private string dATAEMISSAOField;
        
        private string hORAEMISSAOField;
        
        private string lOCALField;
        
        private string sITUACAOField;
        
        private string rETIDOField;
        
        private string aTIVIDADEField;
        
        private string aLIQUOTAAPLICADAField;
        
        private string dEDUCAOField;
        
        private string iMPOSTOField;
        
        private string rETENCAOField;
        
        private string oBSERVACAOField;
        
        private string cPFCNPJField;

        private string nOMERAZAOField;

        private string nOMEFANTASIAField;

		private string mUNICIPIOField;

		private string bAIRROField;

		private string cEPField;

		private string pREFIXOField;

		private string lOGRADOUROField;

		private string cOMPLEMENTOField;
        
        private string nUMEROField;

        private string dENTROPAISField;
        
        private string pISField;
        
        private string cOFINSField;
        
        private string iNSSField;
        
        private string irField;
        
        private string cSLLField;
        
        private string oUTRASRETENCOESField;
        
        private NFSENOTASERVICO[] sERVICOSField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOTE {
            get {
                return this.lOTEField;
            }
            set {
                this.lOTEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SEQUENCIA {
            get {
                return this.sEQUENCIAField;
            }
            set {
                this.sEQUENCIAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DATAEMISSAO {
            get {
                return this.dATAEMISSAOField;
            }
            set {
                this.dATAEMISSAOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HORAEMISSAO {
            get {
                return this.hORAEMISSAOField;
            }
            set {
                this.hORAEMISSAOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOCAL {
            get {
                return this.lOCALField;
            }
            set {
                this.lOCALField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SITUACAO {
            get {
                return this.sITUACAOField;
            }
            set {
                this.sITUACAOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RETIDO {
            get {
                return this.rETIDOField;
            }
            set {
                this.rETIDOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ATIVIDADE {
            get {
                return this.aTIVIDADEField;
            }
            set {
                this.aTIVIDADEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ALIQUOTAAPLICADA {
            get {
                return this.aLIQUOTAAPLICADAField;
            }
            set {
                this.aLIQUOTAAPLICADAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DEDUCAO {
            get {
                return this.dEDUCAOField;
            }
            set {
                this.dEDUCAOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IMPOSTO {
            get {
                return this.iMPOSTOField;
            }
            set {
                this.iMPOSTOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RETENCAO {
            get {
                return this.rETENCAOField;
            }
            set {
                this.rETENCAOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OBSERVACAO {
            get {
                return this.oBSERVACAOField;
            }
            set {
                this.oBSERVACAOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CPFCNPJ {
            get {
                return this.cPFCNPJField;
            }
            set {
                this.cPFCNPJField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NOMERAZAO {
            get {
                return this.nOMERAZAOField;
            }
            set {
                this.nOMERAZAOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NOMEFANTASIA {
            get {
                return this.nOMEFANTASIAField;
            }
            set {
                this.nOMEFANTASIAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MUNICIPIO {
            get {
                return this.mUNICIPIOField;
            }
            set {
                this.mUNICIPIOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BAIRRO {
            get {
                return this.bAIRROField;
            }
            set {
                this.bAIRROField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CEP {
            get {
                return this.cEPField;
            }
            set {
                this.cEPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PREFIXO {
            get {
                return this.pREFIXOField;
            }
            set {
                this.pREFIXOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LOGRADOURO {
            get {
                return this.lOGRADOUROField;
            }
            set {
                this.lOGRADOUROField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COMPLEMENTO {
            get {
                return this.cOMPLEMENTOField;
            }
            set {
                this.cOMPLEMENTOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NUMERO {
            get {
                return this.nUMEROField;
            }
            set {
                this.nUMEROField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DENTROPAIS {
            get {
                return this.dENTROPAISField;
            }
            set {
                this.dENTROPAISField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PIS {
            get {
                return this.pISField;
            }
            set {
                this.pISField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string COFINS {
            get {
                return this.cOFINSField;
            }
            set {
                this.cOFINSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string INSS {
            get {
                return this.iNSSField;
            }
            set {
                this.iNSSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string IR {
            get {
                return this.irField;
            }
            set {
                this.irField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CSLL {
            get {
                return this.cSLLField;
            }
            set {
                this.cSLLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string OUTRASRETENCOES {
            get {
                return this.oUTRASRETENCOESField;
            }
            set {
                this.oUTRASRETENCOESField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SERVICO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public NFSENOTASERVICO[] SERVICOS {
            get {
                return this.sERVICOSField;
            }
            set {
                this.sERVICOSField = value;
            }
        }
    }
}
