/*
 * Defines the XmlSerializer mappings for the NFS-e requests (send a lot, query a lot, cancel,
 * query by range, query by Rps) and their response roots. Requests nest named complex types such
 * as tcLoteRps, tcDeclaracaoPrestacaoServico, tcDadosServico, tcCpfCnpj and tcEndereco that
 * several messages share, so changing one of them changes every message that embeds it. Responses
 * model XML choices with an object Item whose runtime type selects the element name or, where two
 * choices share a .NET type, with a parallel enum array. Value-type members have no Specified
 * companions here, so they are always written and read as zero when their element is absent.
 */
namespace nfsetipos {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class EnviarLoteRpsEnvio {
        
        /// <summary>
        /// Element LoteRps of named type tcLoteRps; when null it is omitted, leaving an empty
        /// EnviarLoteRpsEnvio element.
        /// </summary>
        private tcLoteRps loteRpsField;
        
        /// <remarks/>
        public tcLoteRps LoteRps {
            get {
                return this.loteRpsField;
            }
            set {
                this.loteRpsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcLoteRps {
        
        /// <summary>
        /// Kept as a string, so leading zeros survive a round trip and no numeric range applies;
        /// for example, "0001" reads and writes back unchanged.
        /// </summary>
        private string numeroLoteField;
        
        /// <summary>
        /// Written as exactly one child, Cnpj or Cpf, whichever tcCpfCnpj.ItemElementName names.
        /// </summary>
        private tcCpfCnpj cpfCnpjField;
        
        /// <summary>
        /// A null value omits the element; an absent element reads as null.
        /// </summary>
        private string inscricaoMunicipalField;
        
        /// <summary>
        /// An int always written, with nothing in this class deriving it from ListaRps. For
        /// example, a lot with three Rps and QuantidadeRps left unset is written with QuantidadeRps
        /// 0.
        /// </summary>
        private int quantidadeRpsField;
        
        /// <summary>
        /// XmlArrayItem makes a ListaRps wrapper element with one Rps child per array item. A null
        /// array writes no ListaRps element, and IsNullable=false writes no element for a null
        /// entry.
        /// </summary>
        private tcDeclaracaoPrestacaoServico[] listaRpsField;
        
        /// <remarks/>
        public string NumeroLote {
            get {
                return this.numeroLoteField;
            }
            set {
                this.numeroLoteField = value;
            }
        }
        
        /// <remarks/>
        public tcCpfCnpj CpfCnpj {
            get {
                return this.cpfCnpjField;
            }
            set {
                this.cpfCnpjField = value;
            }
        }
        
        /// <remarks/>
        public string InscricaoMunicipal {
            get {
                return this.inscricaoMunicipalField;
            }
            set {
                this.inscricaoMunicipalField = value;
            }
        }
        
        /// <remarks/>
        public int QuantidadeRps {
            get {
                return this.quantidadeRpsField;
            }
            set {
                this.quantidadeRpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Rps", IsNullable=false)]
        public tcDeclaracaoPrestacaoServico[] ListaRps {
            get {
                return this.listaRpsField;
            }
            set {
                this.listaRpsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcCpfCnpj {
        
        /// <summary>
        /// Text of the Cnpj or Cpf element. Digits stay a string, so leading zeros are kept.
        /// </summary>
        private string itemField;
        
        private ItemChoiceType itemElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Cnpj", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Cpf", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        Cnpj,
        
        /// <remarks/>
        Cpf,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcDeclaracaoPrestacaoServico {
        
        /// <summary>
        /// Single wrapper element; both each Rps in tcLoteRps.ListaRps and
        /// tcInfNfse.DeclaracaoPrestacaoServico serialize through this type.
        /// </summary>
        private tcInfDeclaracaoPrestacaoServico infDeclaracaoPrestacaoServicoField;
        
        /// <remarks/>
        public tcInfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico {
            get {
                return this.infDeclaracaoPrestacaoServicoField;
            }
            set {
                this.infDeclaracaoPrestacaoServicoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcInfDeclaracaoPrestacaoServico {
        
        /// <summary>
        /// Rps identification plus emission date-time; a null value omits the Rps element.
        /// </summary>
        private tcInfRps rpsField;
        
        /// <summary>
        /// DataType "date" writes only the date portion, so a time such as 14:30 is dropped on
        /// write and reads back as midnight.
        /// </summary>
        private System.DateTime competenciaField;
        
        /// <summary>
        /// Shared tcDadosServico, the same type the send wrapper's service complements carry.
        /// </summary>
        private tcDadosServico servicoField;
        
        /// <summary>
        /// Buyer data; a null value omits the Tomador element entirely.
        /// </summary>
        private tcDadosTomador tomadorField;
        
        /// <summary>
        /// An sbyte always written as integer text. A file value outside -128..127 makes
        /// Deserialize throw InvalidOperationException.
        /// </summary>
        private sbyte optanteSimplesNacionalField;
        
        /// <summary>
        /// Same rules as OptanteSimplesNacional: always written, and 0 when never set.
        /// </summary>
        private sbyte incentivoFiscalField;
        
        /// <remarks/>
        public tcInfRps Rps {
            get {
                return this.rpsField;
            }
            set {
                this.rpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Competencia {
            get {
                return this.competenciaField;
            }
            set {
                this.competenciaField = value;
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
        public tcDadosTomador Tomador {
            get {
                return this.tomadorField;
            }
            set {
                this.tomadorField = value;
            }
        }
        
        /// <remarks/>
        public sbyte OptanteSimplesNacional {
            get {
                return this.optanteSimplesNacionalField;
            }
            set {
                this.optanteSimplesNacionalField = value;
            }
        }
        
        /// <remarks/>
        public sbyte IncentivoFiscal {
            get {
                return this.incentivoFiscalField;
            }
            set {
                this.incentivoFiscalField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcInfRps {
        
        /// <summary>
        /// Numero, Serie and Tipo; the same type also appears in ConsultarNfseRpsEnvio and in both
        /// Rps-level complements.
        /// </summary>
        private tcIdentificacaoRps identificacaoRpsField;
        
        /// <summary>
        /// With no DataType, this is written as a full xs:dateTime with its time, unlike
        /// Competencia, which keeps only the date.
        /// </summary>
        private System.DateTime dataEmissaoField;
        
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
        public System.DateTime DataEmissao {
            get {
                return this.dataEmissaoField;
            }
            set {
                this.dataEmissaoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcIdentificacaoRps {
        
        /// <summary>
        /// A string, so a numbering with leading zeros round-trips unchanged.
        /// </summary>
        private string numeroField;
        
        /// <summary>
        /// A null value omits the Serie element.
        /// </summary>
        private string serieField;
        
        /// <summary>
        /// An sbyte always written; an Rps built without setting it is written with Tipo 0.
        /// </summary>
        private sbyte tipoField;
        
        /// <remarks/>
        public string Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        /// <remarks/>
        public string Serie {
            get {
                return this.serieField;
            }
            set {
                this.serieField = value;
            }
        }
        
        /// <remarks/>
        public sbyte Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcDadosServico {
        
        /// <summary>
        /// The group of monetary values; a null value omits the Valores element.
        /// </summary>
        private tcValoresDeclaracaoServico valoresField;
        
        /// <summary>
        /// An sbyte value type, always written and read as 0 when absent.
        /// </summary>
        private sbyte issRetidoField;
        
        /// <summary>
        /// Kept as text, so any punctuation or leading zeros in the code pass through unchanged.
        /// </summary>
        private string codigoTributacaoMunicipioField;
        
        /// <summary>
        /// Free text; the serializer escapes characters such as &lt; and &amp; on write and
        /// unescapes them on read.
        /// </summary>
        private string discriminacaoField;
        
        /// <summary>
        /// An int always written, separate from tcEndereco.CodigoMunicipio; when unset it is
        /// written as 0.
        /// </summary>
        private int codigoMunicipioField;
        
        /// <remarks/>
        public tcValoresDeclaracaoServico Valores {
            get {
                return this.valoresField;
            }
            set {
                this.valoresField = value;
            }
        }
        
        /// <remarks/>
        public sbyte IssRetido {
            get {
                return this.issRetidoField;
            }
            set {
                this.issRetidoField = value;
            }
        }
        
        /// <remarks/>
        public string CodigoTributacaoMunicipio {
            get {
                return this.codigoTributacaoMunicipioField;
            }
            set {
                this.codigoTributacaoMunicipioField = value;
            }
        }
        
        /// <remarks/>
        public string Discriminacao {
            get {
                return this.discriminacaoField;
            }
            set {
                this.discriminacaoField = value;
            }
        }
        
        /// <remarks/>
        public int CodigoMunicipio {
            get {
                return this.codigoMunicipioField;
            }
            set {
                this.codigoMunicipioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcValoresDeclaracaoServico {
        
        /// <summary>
        /// Decimals are written with the invariant culture, so the separator is always a dot
        /// whatever the machine settings; for example, 1500.5 is written as "1500.5".
        /// </summary>
        private decimal valorServicosField;
        
        /// <summary>
        /// Like every amount in this group, it is written as set; a missing element reads as 0.
        /// </summary>
        private decimal descontoIncondicionadoField;
        
        /// <summary>
        /// Stored independently; nothing here subtracts either discount from ValorServicos.
        /// </summary>
        private decimal descontoCondicionadoField;
        
        /// <summary>
        /// Each tax amount here is written as given; no member is computed from another.
        /// </summary>
        private decimal valorPisField;
        
        /// <summary>
        /// Always written; 0 when unset, just like the other tax amounts.
        /// </summary>
        private decimal valorCofinsField;
        
        /// <summary>
        /// Same handling as the other tax amounts: always written and 0 when unset.
        /// </summary>
        private decimal valorInssField;
        
        /// <summary>
        /// Always written; a missing element reads as 0.
        /// </summary>
        private decimal valorIrField;
        
        /// <summary>
        /// Always written; a missing element reads as 0.
        /// </summary>
        private decimal valorCsllField;
        
        /// <summary>
        /// Not derived from ValorServicos and Aliquota; both the rate and this amount are written
        /// exactly as assigned.
        /// </summary>
        private decimal valorIssField;
        
        /// <summary>
        /// Written unchanged with no scaling, so whatever scale the caller uses for the rate
        /// reaches the XML as is.
        /// </summary>
        private decimal aliquotaField;
        
        /// <remarks/>
        public decimal ValorServicos {
            get {
                return this.valorServicosField;
            }
            set {
                this.valorServicosField = value;
            }
        }
        
        /// <remarks/>
        public decimal DescontoIncondicionado {
            get {
                return this.descontoIncondicionadoField;
            }
            set {
                this.descontoIncondicionadoField = value;
            }
        }
        
        /// <remarks/>
        public decimal DescontoCondicionado {
            get {
                return this.descontoCondicionadoField;
            }
            set {
                this.descontoCondicionadoField = value;
            }
        }
        
        /// <remarks/>
        public decimal ValorPis {
            get {
                return this.valorPisField;
            }
            set {
                this.valorPisField = value;
            }
        }
        
        /// <remarks/>
        public decimal ValorCofins {
            get {
                return this.valorCofinsField;
            }
            set {
                this.valorCofinsField = value;
            }
        }
        
        /// <remarks/>
        public decimal ValorInss {
            get {
                return this.valorInssField;
            }
            set {
                this.valorInssField = value;
            }
        }
        
        /// <remarks/>
        public decimal ValorIr {
            get {
                return this.valorIrField;
            }
            set {
                this.valorIrField = value;
            }
        }
        
        /// <remarks/>
        public decimal ValorCsll {
            get {
                return this.valorCsllField;
            }
            set {
                this.valorCsllField = value;
            }
        }
        
        /// <remarks/>
        public decimal ValorIss {
            get {
                return this.valorIssField;
            }
            set {
                this.valorIssField = value;
            }
        }
        
        /// <remarks/>
        public decimal Aliquota {
            get {
                return this.aliquotaField;
            }
            set {
                this.aliquotaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcDadosTomador {
        
        /// <summary>
        /// A wrapper whose only child is a CpfCnpj, giving one Cnpj or Cpf element for the buyer.
        /// </summary>
        private tcIdentificacaoTomador identificacaoTomadorField;
        
        /// <summary>
        /// A null value omits the element.
        /// </summary>
        private string razaoSocialField;
        
        /// <summary>
        /// Shared tcEndereco, the same type the send wrapper uses for the provider address.
        /// </summary>
        private tcEndereco enderecoField;
        
        /// <remarks/>
        public tcIdentificacaoTomador IdentificacaoTomador {
            get {
                return this.identificacaoTomadorField;
            }
            set {
                this.identificacaoTomadorField = value;
            }
        }
        
        /// <remarks/>
        public string RazaoSocial {
            get {
                return this.razaoSocialField;
            }
            set {
                this.razaoSocialField = value;
            }
        }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcIdentificacaoTomador {
        
        /// <summary>
        /// Cnpj or Cpf, chosen by the nested ItemElementName, which defaults to Cnpj.
        /// </summary>
        private tcCpfCnpj cpfCnpjField;
        
        /// <remarks/>
        public tcCpfCnpj CpfCnpj {
            get {
                return this.cpfCnpjField;
            }
            set {
                this.cpfCnpjField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcEndereco {
        
        /// <summary>
        /// The street line; it shares its name with the enclosing Endereco element, so the XML
        /// nests one inside the other.
        /// </summary>
        private string enderecoField;
        
        /// <summary>
        /// House number kept as text, so values with letters or leading zeros survive.
        /// </summary>
        private string numeroField;
        
        /// <summary>
        /// A null value omits the element.
        /// </summary>
        private string complementoField;
        
        /// <summary>
        /// A null value omits the element.
        /// </summary>
        private string bairroField;
        
        /// <summary>
        /// An int always written; an address built without it is written with 0.
        /// </summary>
        private int codigoMunicipioField;
        
        /// <summary>
        /// A string, so a postal code that starts with zero keeps that digit.
        /// </summary>
        private string cepField;
        
        /// <remarks/>
        public string Endereco {
            get {
                return this.enderecoField;
            }
            set {
                this.enderecoField = value;
            }
        }
        
        /// <remarks/>
        public string Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        /// <remarks/>
        public string Complemento {
            get {
                return this.complementoField;
            }
            set {
                this.complementoField = value;
            }
        }
        
        /// <remarks/>
        public string Bairro {
            get {
                return this.bairroField;
            }
            set {
                this.bairroField = value;
            }
        }
        
        /// <remarks/>
        public int CodigoMunicipio {
            get {
                return this.codigoMunicipioField;
            }
            set {
                this.codigoMunicipioField = value;
            }
        }
        
        /// <remarks/>
        public string Cep {
            get {
                return this.cepField;
            }
            set {
                this.cepField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class ConsultarLoteRpsEnvio {
        
        /// <summary>
        /// Provider identification: CpfCnpj plus InscricaoMunicipal.
        /// </summary>
        private tcIdentificacaoPrestador prestadorField;
        
        /// <summary>
        /// A string that can hold the Protocolo value found in EnviarLoteRpsResposta.Items.
        /// </summary>
        private string protocoloField;
        
        /// <remarks/>
        public tcIdentificacaoPrestador Prestador {
            get {
                return this.prestadorField;
            }
            set {
                this.prestadorField = value;
            }
        }
        
        /// <remarks/>
        public string Protocolo {
            get {
                return this.protocoloField;
            }
            set {
                this.protocoloField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcIdentificacaoPrestador {
        
        /// <summary>
        /// Cnpj or Cpf element, selected by ItemElementName.
        /// </summary>
        private tcCpfCnpj cpfCnpjField;
        
        /// <summary>
        /// A null value omits the element; an absent element reads as null.
        /// </summary>
        private string inscricaoMunicipalField;
        
        /// <remarks/>
        public tcCpfCnpj CpfCnpj {
            get {
                return this.cpfCnpjField;
            }
            set {
                this.cpfCnpjField = value;
            }
        }
        
        /// <remarks/>
        public string InscricaoMunicipal {
            get {
                return this.inscricaoMunicipalField;
            }
            set {
                this.inscricaoMunicipalField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class CancelarNfseEnvio {
        
        /// <summary>
        /// Element Pedido of type tcPedidoCancelamento, the same type echoed back inside
        /// tcConfirmacaoCancelamento.
        /// </summary>
        private tcPedidoCancelamento pedidoField;
        
        /// <remarks/>
        public tcPedidoCancelamento Pedido {
            get {
                return this.pedidoField;
            }
            set {
                this.pedidoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcPedidoCancelamento {
        
        /// <summary>
        /// A single wrapper around the identification of the note to cancel.
        /// </summary>
        private tcInfPedidoCancelamento infPedidoCancelamentoField;
        
        /// <remarks/>
        public tcInfPedidoCancelamento InfPedidoCancelamento {
            get {
                return this.infPedidoCancelamentoField;
            }
            set {
                this.infPedidoCancelamentoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcInfPedidoCancelamento {
        
        /// <summary>
        /// Identifies one note by its number and the provider's CpfCnpj and InscricaoMunicipal.
        /// </summary>
        private tcIdentificacaoNfse identificacaoNfseField;
        
        /// <remarks/>
        public tcIdentificacaoNfse IdentificacaoNfse {
            get {
                return this.identificacaoNfseField;
            }
            set {
                this.identificacaoNfseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcIdentificacaoNfse {
        
        /// <summary>
        /// A string, so the number round-trips with any leading zeros.
        /// </summary>
        private string numeroField;
        
        /// <summary>
        /// Cnpj or Cpf, chosen by ItemElementName as in every tcCpfCnpj.
        /// </summary>
        private tcCpfCnpj cpfCnpjField;
        
        /// <summary>
        /// A null value omits the element.
        /// </summary>
        private string inscricaoMunicipalField;
        
        /// <remarks/>
        public string Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        /// <remarks/>
        public tcCpfCnpj CpfCnpj {
            get {
                return this.cpfCnpjField;
            }
            set {
                this.cpfCnpjField = value;
            }
        }
        
        /// <remarks/>
        public string InscricaoMunicipal {
            get {
                return this.inscricaoMunicipalField;
            }
            set {
                this.inscricaoMunicipalField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class ConsultarNfseFaixaEnvio {
        
        /// <summary>
        /// The same provider identification type used by the lot and Rps queries.
        /// </summary>
        private tcIdentificacaoPrestador prestadorField;
        
        /// <summary>
        /// Range block; a null value omits the Faixa element.
        /// </summary>
        private ConsultarNfseFaixaEnvioFaixa faixaField;
        
        /// <remarks/>
        public tcIdentificacaoPrestador Prestador {
            get {
                return this.prestadorField;
            }
            set {
                this.prestadorField = value;
            }
        }
        
        /// <remarks/>
        public ConsultarNfseFaixaEnvioFaixa Faixa {
            get {
                return this.faixaField;
            }
            set {
                this.faixaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class ConsultarNfseFaixaEnvioFaixa {
        
        /// <summary>
        /// Only the starting number is mapped. Any other child of Faixa in an input file has no
        /// member, and XmlSerializer skips it on read.
        /// </summary>
        private string numeroNfseInicialField;
        
        /// <remarks/>
        public string NumeroNfseInicial {
            get {
                return this.numeroNfseInicialField;
            }
            set {
                this.numeroNfseInicialField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class ConsultarNfseRpsEnvio {
        
        /// <summary>
        /// Rps identification written before Prestador, following declaration order.
        /// </summary>
        private tcIdentificacaoRps identificacaoRpsField;
        
        /// <summary>
        /// Provider identification for the query, the same type as in the other queries.
        /// </summary>
        private tcIdentificacaoPrestador prestadorField;
        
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
        public tcIdentificacaoPrestador Prestador {
            get {
                return this.prestadorField;
            }
            set {
                this.prestadorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class EnviarLoteRpsResposta {
        
        /// <summary>
        /// Entries pair with ItemsElementName by index, and entry i is written under the name at
        /// the same index. For example, Items {"12", "ABC"} with names {NumeroLote, Protocolo}
        /// gives a NumeroLote element then a Protocolo element. NumeroLote and Protocolo both map
        /// to string, so the type alone cannot choose the element name.
        /// </summary>
        private object[] itemsField;
        
        private ItemsChoiceType3[] itemsElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DataRecebimento", typeof(System.DateTime))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("NumeroLote", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Protocolo", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IncludeInSchema=false)]
    public enum ItemsChoiceType3 {
        
        /// <remarks/>
        DataRecebimento,
        
        /// <remarks/>
        ListaMensagemRetorno,
        
        /// <remarks/>
        NumeroLote,
        
        /// <remarks/>
        Protocolo,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class ListaMensagemRetorno {
        
        /// <summary>
        /// A flat array: each item is its own MensagemRetorno element directly inside
        /// ListaMensagemRetorno. The fixed lot-query response builds a one-item array.
        /// </summary>
        private tcMensagemRetorno[] mensagemRetornoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public tcMensagemRetorno[] MensagemRetorno {
            get {
                return this.mensagemRetornoField;
            }
            set {
                this.mensagemRetornoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcMensagemRetorno {
        
        /// <summary>
        /// Return code text; the fixed lot-query response sets it to "E99".
        /// </summary>
        private string codigoField;
        
        /// <summary>
        /// Message text; a null value omits the element.
        /// </summary>
        private string mensagemField;
        
        /// <remarks/>
        public string Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        /// <remarks/>
        public string Mensagem {
            get {
                return this.mensagemField;
            }
            set {
                this.mensagemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class ConsultarLoteRpsResposta {
        
        /// <summary>
        /// An sbyte always written, first in the element because of declaration order; the fixed
        /// lot-query response sets it to 2.
        /// </summary>
        private sbyte situacaoField;
        
        /// <summary>
        /// Holds either a ListaMensagemRetorno or a ConsultarLoteRpsRespostaListaNfse. The two
        /// types differ, so no choice identifier is needed, and the element name follows the
        /// runtime type. After a read, the runtime type of Item shows which element was present.
        /// </summary>
        private object itemField;
        
        /// <remarks/>
        public sbyte Situacao {
            get {
                return this.situacaoField;
            }
            set {
                this.situacaoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("ListaNfse", typeof(ConsultarLoteRpsRespostaListaNfse))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class ConsultarLoteRpsRespostaListaNfse {
        
        /// <summary>
        /// Flat array: one CompNfse element per issued note, with no further wrapper inside
        /// ListaNfse.
        /// </summary>
        private tcCompNfse[] compNfseField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse {
            get {
                return this.compNfseField;
            }
            set {
                this.compNfseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcCompNfse {
        
        /// <summary>
        /// A single Nfse child; the same tcCompNfse shape is used in every response that returns
        /// notes.
        /// </summary>
        private tcNfse nfseField;
        
        /// <remarks/>
        public tcNfse Nfse {
            get {
                return this.nfseField;
            }
            set {
                this.nfseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcNfse {
        
        /// <summary>
        /// A wrapper around the issued note's data.
        /// </summary>
        private tcInfNfse infNfseField;
        
        /// <remarks/>
        public tcInfNfse InfNfse {
            get {
                return this.infNfseField;
            }
            set {
                this.infNfseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcInfNfse {
        
        /// <summary>
        /// Note number as text, so leading zeros survive.
        /// </summary>
        private string numeroField;
        
        /// <summary>
        /// A null value omits the element.
        /// </summary>
        private string codigoVerificacaoField;
        
        /// <summary>
        /// A full xs:dateTime with time, like tcInfRps.DataEmissao.
        /// </summary>
        private System.DateTime dataEmissaoField;
        
        /// <summary>
        /// Embeds the same declaration type sent in each Rps of the lot, so a returned note carries
        /// the Rps, service and buyer data in that same shape.
        /// </summary>
        private tcDeclaracaoPrestacaoServico declaracaoPrestacaoServicoField;
        
        /// <remarks/>
        public string Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        /// <remarks/>
        public string CodigoVerificacao {
            get {
                return this.codigoVerificacaoField;
            }
            set {
                this.codigoVerificacaoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DataEmissao {
            get {
                return this.dataEmissaoField;
            }
            set {
                this.dataEmissaoField = value;
            }
        }
        
        /// <remarks/>
        public tcDeclaracaoPrestacaoServico DeclaracaoPrestacaoServico {
            get {
                return this.declaracaoPrestacaoServicoField;
            }
            set {
                this.declaracaoPrestacaoServicoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class CancelarNfseResposta {
        
        /// <summary>
        /// Holds either a ListaMensagemRetorno or a RetCancelamento, and the runtime type decides
        /// which element is written or was read.
        /// </summary>
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("RetCancelamento", typeof(RetCancelamento))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class RetCancelamento {
        
        /// <summary>
        /// Flat array of NfseCancelamento elements directly under RetCancelamento.
        /// </summary>
        private tcCancelamentoNfse[] nfseCancelamentoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NfseCancelamento")]
        public tcCancelamentoNfse[] NfseCancelamento {
            get {
                return this.nfseCancelamentoField;
            }
            set {
                this.nfseCancelamentoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcCancelamentoNfse {
        
        /// <summary>
        /// A single Confirmacao element for each cancelled note.
        /// </summary>
        private tcConfirmacaoCancelamento confirmacaoField;
        
        /// <remarks/>
        public tcConfirmacaoCancelamento Confirmacao {
            get {
                return this.confirmacaoField;
            }
            set {
                this.confirmacaoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class tcConfirmacaoCancelamento {
        
        /// <summary>
        /// Repeats tcPedidoCancelamento, the type of the cancel request, so the confirmation
        /// carries the same identification that was sent.
        /// </summary>
        private tcPedidoCancelamento pedidoField;
        
        /// <summary>
        /// Written as a full xs:dateTime with time.
        /// </summary>
        private System.DateTime dataHoraField;
        
        /// <remarks/>
        public tcPedidoCancelamento Pedido {
            get {
                return this.pedidoField;
            }
            set {
                this.pedidoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DataHora {
            get {
                return this.dataHoraField;
            }
            set {
                this.dataHoraField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class ConsultarNfseFaixaResposta {
        
        /// <summary>
        /// Holds either a ListaMensagemRetorno or a ConsultarNfseFaixaRespostaListaNfse. That list
        /// class has the same shape as the lot-query one but is a different type, so the lot-query
        /// list placed here cannot be serialized.
        /// </summary>
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        [System.Xml.Serialization.XmlElementAttribute("ListaNfse", typeof(ConsultarNfseFaixaRespostaListaNfse))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    public partial class ConsultarNfseFaixaRespostaListaNfse {
        
        /// <summary>
        /// Flat array: one CompNfse element per note in the range.
        /// </summary>
        private tcCompNfse[] compNfseField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse {
            get {
                return this.compNfseField;
            }
            set {
                this.compNfseField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.abrasf.org.br/nfse.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.abrasf.org.br/nfse.xsd", IsNullable=false)]
    public partial class ConsultarNfseRpsResposta {
        
        /// <summary>
        /// Unlike the lot and range responses, a found note comes back as a single CompNfse element
        /// directly here, with no ListaNfse wrapper; otherwise this holds a ListaMensagemRetorno.
        /// </summary>
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CompNfse", typeof(tcCompNfse))]
        [System.Xml.Serialization.XmlElementAttribute("ListaMensagemRetorno", typeof(ListaMensagemRetorno))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
