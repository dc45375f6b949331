/*
 * Defines the request wrappers that exemplo deserializes from its input file and hands to the
 * plugin, one root type per operation, each holding the matching standard request object. The send
 * wrapper also carries credentials, a lot complement with a provider address, and repeating
 * per-Rps and per-service complement elements. Every XmlRoot here sets no element name, so each
 * root element is the class name in the shared namespace. The nested types are anonymous in schema
 * terms and exist only as child elements of their parents. Their members are written in
 * declaration order, so reordering properties changes the XML produced.
 */
namespace nfsetipos {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class BeltaroEnviarLoteRpsEnvio {
        
        /// <summary>
        /// The standard send request, written here as a child element named EnviarLoteRpsEnvio
        /// instead of as a document root; when null, the element is left out and only the
        /// complements remain.
        /// </summary>
        private EnviarLoteRpsEnvio enviarLoteRpsEnvioField;
        
        /// <summary>
        /// Optional login pair; a null Credenciais writes no element, and reading a file without it
        /// leaves the property null.
        /// </summary>
        private BeltaroEnviarLoteRpsEnvioCredenciais credenciaisField;
        
        /// <summary>
        /// Lot-level extra data; it currently holds only the provider's address.
        /// </summary>
        private BeltaroEnviarLoteRpsEnvioComplementoLote complementoLoteField;
        
        /// <summary>
        /// XmlElement on an array makes each item a sibling ComplementoRps element directly under
        /// the root, with no wrapper element; on read, they are collected in document order.
        /// </summary>
        private BeltaroEnviarLoteRpsEnvioComplementoRps[] complementoRpsField;
        
        /// <summary>
        /// Same flat layout as ComplementoRps: one ComplementoServicos element per array item, with
        /// no surrounding list element.
        /// </summary>
        private BeltaroEnviarLoteRpsEnvioComplementoServicos[] complementoServicosField;
        
        /// <remarks/>
        public EnviarLoteRpsEnvio EnviarLoteRpsEnvio {
            get {
                return this.enviarLoteRpsEnvioField;
            }
            set {
                this.enviarLoteRpsEnvioField = value;
            }
        }
        
        /// <remarks/>
        public BeltaroEnviarLoteRpsEnvioCredenciais Credenciais {
            get {
                return this.credenciaisField;
            }
            set {
                this.credenciaisField = value;
            }
        }
        
        /// <remarks/>
        public BeltaroEnviarLoteRpsEnvioComplementoLote ComplementoLote {
            get {
                return this.complementoLoteField;
            }
            set {
                this.complementoLoteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ComplementoRps")]
        public BeltaroEnviarLoteRpsEnvioComplementoRps[] ComplementoRps {
            get {
                return this.complementoRpsField;
            }
            set {
                this.complementoRpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ComplementoServicos")]
        public BeltaroEnviarLoteRpsEnvioComplementoServicos[] ComplementoServicos {
            get {
                return this.complementoServicosField;
            }
            set {
                this.complementoServicosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class BeltaroEnviarLoteRpsEnvioCredenciais {
        
        /// <summary>
        /// A null Usuario writes no element; an absent element reads back as null.
        /// </summary>
        private string usuarioField;
        
        /// <summary>
        /// The serializer writes Senha as ordinary element text, just like Usuario.
        /// </summary>
        private string senhaField;
        
        /// <remarks/>
        public string Usuario {
            get {
                return this.usuarioField;
            }
            set {
                this.usuarioField = value;
            }
        }
        
        /// <remarks/>
        public string Senha {
            get {
                return this.senhaField;
            }
            set {
                this.senhaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class BeltaroEnviarLoteRpsEnvioComplementoLote {
        
        /// <summary>
        /// Holds only an Endereco, which reuses the tcEndereco type that the tomador block of each
        /// Rps uses.
        /// </summary>
        private BeltaroEnviarLoteRpsEnvioComplementoLoteDadosPrestador dadosPrestadorField;
        
        /// <remarks/>
        public BeltaroEnviarLoteRpsEnvioComplementoLoteDadosPrestador DadosPrestador {
            get {
                return this.dadosPrestadorField;
            }
            set {
                this.dadosPrestadorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class BeltaroEnviarLoteRpsEnvioComplementoLoteDadosPrestador {
        
        /// <summary>
        /// The element Endereco has type tcEndereco, whose first member is also named Endereco, so
        /// the XML nests an Endereco element inside another Endereco element.
        /// </summary>
        private tcEndereco enderecoField;
        
        /// <remarks/>
        public tcEndereco Endereco {
            get {
                return this.enderecoField;
            }
            set {
                this.enderecoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class BeltaroEnviarLoteRpsEnvioComplementoRps {
        
        /// <summary>
        /// Uses the same tcIdentificacaoRps type that identifies an Rps inside tcInfRps, with
        /// Numero, Serie and Tipo.
        /// </summary>
        private tcIdentificacaoRps identificacaoRpsField;
        
        /// <summary>
        /// Free text, escaped by the serializer on write; null leaves the element out.
        /// </summary>
        private string observacaoField;
        
        /// <remarks/>
        public tcIdentificacaoRps IdentificacaoRps {
            get {
                return this.identificacaoRpsField;
            }
            set {
                this.identificacaoRpsField = value;
            }
        }
        
        /// <remarks/>
        public string Observacao {
            get {
                return this.observacaoField;
            }
            set {
                this.observacaoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class BeltaroEnviarLoteRpsEnvioComplementoServicos {
        
        /// <summary>
        /// Uses the same identification type as ComplementoRps, so a service complement carries
        /// Numero, Serie and Tipo on its own.
        /// </summary>
        private tcIdentificacaoRps identificacaoRpsField;
        
        /// <summary>
        /// Reuses tcDadosServico, the type of each Rps's service block, so it brings the full
        /// Valores group, IssRetido, codes and Discriminacao.
        /// </summary>
        private tcDadosServico servicoField;
        
        /// <summary>
        /// Decimal value type with no Specified member, so it is always written; when unset it is
        /// written as 0, and a missing element reads back as 0.
        /// </summary>
        private decimal quantidadeField;
        
        /// <remarks/>
        public tcIdentificacaoRps IdentificacaoRps {
            get {
                return this.identificacaoRpsField;
            }
            set {
                this.identificacaoRpsField = value;
            }
        }
        
        /// <remarks/>
        public tcDadosServico Servico {
            get {
                return this.servicoField;
            }
            set {
                this.servicoField = value;
            }
        }
        
        /// <remarks/>
        public decimal Quantidade {
            get {
                return this.quantidadeField;
            }
            set {
                this.quantidadeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class BeltaroConsultarLoteRpsEnvio {
        
        /// <summary>
        /// The lot-query wrapper holds only the standard request, with no credentials or
        /// complements, unlike the send wrapper.
        /// </summary>
        private ConsultarLoteRpsEnvio consultarLoteRpsEnvioField;
        
        /// <remarks/>
        public ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio {
            get {
                return this.consultarLoteRpsEnvioField;
            }
            set {
                this.consultarLoteRpsEnvioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class BeltaroCancelarNfseEnvio {
        
        /// <summary>
        /// Holds the standard cancel request as a child element named CancelarNfseEnvio.
        /// </summary>
        private CancelarNfseEnvio cancelarNfseEnvioField;
        
        /// <remarks/>
        public CancelarNfseEnvio CancelarNfseEnvio {
            get {
                return this.cancelarNfseEnvioField;
            }
            set {
                this.cancelarNfseEnvioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class BeltaroConsultarNfseEnvio {
        
        /// <summary>
        /// The NFS-e query wrapper carries the range form of the request, so its child element is
        /// ConsultarNfseFaixaEnvio.
        /// </summary>
        private ConsultarNfseFaixaEnvio consultarNfseFaixaEnvioField;
        
        /// <remarks/>
        public ConsultarNfseFaixaEnvio ConsultarNfseFaixaEnvio {
            get {
                return this.consultarNfseFaixaEnvioField;
            }
            set {
                this.consultarNfseFaixaEnvioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class BeltaroConsultarNfseRpsEnvio {
        
        /// <summary>
        /// Holds the standard query-by-Rps request, which pairs an Rps identification with the
        /// provider.
        /// </summary>
        private ConsultarNfseRpsEnvio consultarNfseRpsEnvioField;
        
        /// <remarks/>
        public ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio {
            get {
                return this.consultarNfseRpsEnvioField;
            }
            set {
                this.consultarNfseRpsEnvioField = value;
            }
        }
    }
}
