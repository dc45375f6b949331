/*
 * Runs the plugin's public calls against a local stub NFS-e server and checks both the responses
 * and what the server and working folder end up holding. Each test instance creates a fresh
 * temporary folder, makes it the current directory and starts a stub server on a free loopback
 * port; Dispose stops every server started, restores the directory and deletes the folder. Inicia
 * can be called mid-test to swap in a new server with empty state, after which url, Nota and the
 * plugin calls all use it. The helpers deserialize sample requests, pass them to the plugin and
 * pick values out of the returned XML by local name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

using nfsecomum;
using nfsetipos;
using stubs;
using Xunit;

namespace tests
{
    // O plugin chamado como o programa principal o chama, com os pedidos de exemplo/, numa pasta de trabalho
    // temporária, contra o substituto do web service (stubs/) em 127.0.0.1
    public class PluginTests : IDisposable
    {
        /// <summary>
        /// The lot files written by the plugin are looked up under lotes/ by this number, and
        /// complementos.txt keys its options on it.
        /// </summary>
        private const string CNPJ = "11222333000181";
        /// <summary>
        /// Resolved from the base directory rather than the current one, because the constructor
        /// switches the current directory to the temporary folder.
        /// </summary>
        private static readonly string EXEMPLO = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exemplo");

        /// <summary>
        /// Field initializers run before the constructor body, so this captures the directory
        /// before it is changed.
        /// </summary>
        private readonly string pastaOriginal = Environment.CurrentDirectory;
        /// <summary>
        /// A GUID in "N" format gives each test instance its own folder, so files left by one test
        /// never reach another.
        /// </summary>
        private readonly string pasta = Path.Combine(Path.GetTempPath(), "plugin_elrotro_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds every server started, including ones replaced by a later Inicia, so Dispose can
        /// stop them all.
        /// </summary>
        private readonly List<ServidorNfse> servidores = new List<ServidorNfse>();
        private readonly IPluginSolucao plugin = new plugins.plugin_elrotro();
        private ServidorNfse servidor;
        private string url;

        public PluginTests()
        {
            // Relative paths such as lotes/ and complementos.txt resolve inside this folder once
            // it is current.
            Directory.CreateDirectory(pasta);
            Environment.CurrentDirectory = pasta;
            // With 0 the stub reports a sent lot as processed (Situacao 4) at the first query,
            // while Inicia(3600) leaves it unprocessed (Situacao 2), as the tests below rely on.
            Inicia(0);
        }

        public void Dispose()
        {
            // Servers are stopped before the folder is removed, and the recursive delete also
            // clears lotes/ and any complementos.txt.
            servidores.ForEach(s => s.Parar());
            Environment.CurrentDirectory = pastaOriginal;
            Directory.Delete(pasta, true);
        }

        private static int PortaLivre()
        {
            // Binding to port 0 lets the system choose an unused port, which is read back and
            // released for the server to bind.
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            return porta;
        }

        private void Inicia(int processamento)
        {
            int porta = PortaLivre();
            // Requests must carry these credentials; the test that changes the password gets a
            // SENHA inconsistency back.
            servidor = new ServidorNfse(porta, "prestador", "segredo", processamento);
            servidor.Iniciar();
            servidores.Add(servidor);
            url = "http://127.0.0.1:" + porta + "/";
        }

        // um web service em 127.0.0.1 que responde ao próximo Nfse.Execute com esse Mensagem, e para
        private static string RespondeUmaVez(string mensagem)
        {
            HttpListener listener = new HttpListener();
            string endereco = "http://127.0.0.1:" + PortaLivre() + "/";
            listener.Prefixes.Add(endereco);
            listener.Start();
            // The callback handles just one request and then closes the listener, so each page to
            // serve needs a new call; the address is returned without waiting.
            listener.BeginGetContext(r =>
            {
                HttpListenerResponse resposta = listener.EndGetContext(r).Response;
                resposta.ContentType = "text/xml; charset=utf-8";
                // SecurityElement.Escape turns markup characters into entities, so after parsing,
                // Mensagem holds the exact text passed in.
                resposta.Close(System.Text.Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><Nfse.ExecuteResponse xmlns=\"nfse\"><Mensagem>" +
                                                                  System.Security.SecurityElement.Escape(mensagem) + "</Mensagem></Nfse.ExecuteResponse></s:Body></s:Envelope>"), false);
                listener.Close();
            }, null);
            return endereco;
        }

        private static T Le<T>(string arquivo)
        {
            using (StreamReader sr = new StreamReader(Path.Combine(EXEMPLO, arquivo)))
                return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
        }

        private static string Valor(string resposta, string nome)
        {
            // The first matching element in document order wins, whatever its namespace; First
            // throws if no element has that name.
            return XDocument.Parse(resposta).Descendants().First(e => e.Name.LocalName == nome).Value;
        }

        private NotaRecebida Nota(string lote, int i)
        {
            // Reads only the current server, so after Inicia it sees the new server's lots and
            // throws KeyNotFoundException for one sent to an earlier server.
            return servidor.Lotes["12345/" + lote].Notas[i];
        }

        private static string[] Servicos(NotaRecebida nota)
        {
            // Each service becomes "DESCRICAO/QUANTIDADE/VALORUNIT", for example
            // "Implantação/1.0000/100.00", giving a compact value to compare.
            return nota.Xml.SelectNodes("SERVICOS/SERVICO").Cast<XmlElement>()
                       .Select(s => s["DESCRICAO"].InnerText + "/" + s["QUANTIDADE"].InnerText + "/" + s["VALORUNIT"].InnerText).ToArray();
        }

        private string Envia(BeltaroEnviarLoteRpsEnvio envio)
        {
            string resposta = null;
            // The plugin returns its XML through the ref parameter, which starts as null.
            plugin.BeltaroEnviarLoteRps(envio, url, null, ref resposta);
            return resposta;
        }

        private string ConsultaLote()
        {
            string resposta = null;
            plugin.BeltaroConsultarLoteRps(Le<BeltaroConsultarLoteRpsEnvio>("consultarlote.xml"), url, null, ref resposta);
            return resposta;
        }

        private string EnviaEConsulta()
        {
            // The send response is discarded; only the query result of the sample protocol is
            // returned.
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            return ConsultaLote();
        }

        [Fact]
        public void VersaoEUrls()
        {
            string versao = null, producao = null, homologacao = null;
            plugin.Versao(ref versao);
            plugin.RetornaURLs(ref producao, ref homologacao);
            Assert.Equal("5", versao);
            Assert.EndsWith("/receitas/servlet/anfse", producao);
            Assert.EndsWith("/receitas-teste/servlet/anfse", homologacao);
        }

        [Fact]
        public void EnviarLoteConverteANotaEGuardaOLote()
        {
            string resposta = Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));

            // A fresh server numbers its first lot 1, which is also the lot key used by Nota
            // below.
            Assert.Equal("1", Valor(resposta, "Protocolo"));
            XmlElement nota = Nota("1", 0).Xml;
            Assert.Equal("5.00|15.00|N|0.00|12345678909|D|Pedido 42", string.Join("|", new[] { "ALIQUOTAAPLICADA", "IMPOSTO", "RETIDO", "RETENCAO", "CPFCNPJ", "LOCAL", "OBSERVACAO" }.Select(c => nota[c].InnerText)));
            Assert.Equal(new[] { "Desenvolvimento (horas)/4.0000/50.00", "Implantação/1.0000/100.00" }, Servicos(Nota("1", 0)));
            string[] arquivoLote = File.ReadAllLines("lotes/" + CNPJ + ".1");
            Assert.Equal("prestador|1|A|1", string.Join("|", arquivoLote[0], arquivoLote[2], arquivoLote[3], arquivoLote[4]));
            Assert.Equal(3, File.ReadAllLines("lotes/" + CNPJ + ".1.A.1").Length);
        }

        [Fact]
        public void SincronoEsperaOProcessamentoDoLote()
        {
            string resposta = null;
            plugin.BeltaroEnviarLoteRpsSincrono(Le<BeltaroEnviarLoteRpsEnvio>("sincrono.xml"), url, null, 3, 1, ref resposta);
            // The first call goes to the server started by the constructor, so the lot is already
            // processed when queried.
            Assert.Equal("4", Valor(resposta, "Situacao"));
            Assert.Equal("1", Valor(resposta, "Numero"));

            Inicia(3600);
            plugin.BeltaroEnviarLoteRpsSincrono(Le<BeltaroEnviarLoteRpsEnvio>("sincrono.xml"), url, null, 2, 0, ref resposta);
            // The replacement server never finishes the lot, so the plugin returns exactly the
            // fixed not-processed response.
            Assert.Equal(Rotinas.LoteNaoProcessado(), resposta);
            Assert.Equal("2", Valor(resposta, "Situacao"));

            // The same sample sent again reaches the server that already holds it, and the answer
            // comes back as a lot query response carrying the duplicate-lot message.
            plugin.BeltaroEnviarLoteRpsSincrono(Le<BeltaroEnviarLoteRpsEnvio>("sincrono.xml"), url, null, 2, 0, ref resposta);
            Assert.Equal("ConsultarLoteRpsResposta", XDocument.Parse(resposta).Root.Name.LocalName);
            Assert.Contains("LOTE:Lote já recebido", Valor(resposta, "Mensagem"));
        }

        [Fact]
        public void ConsultarLoteDevolveANfseDoRps()
        {
            string resposta = EnviaEConsulta();

            Assert.Equal("4", Valor(resposta, "Situacao"));
            Assert.Equal("1", Valor(resposta, "Numero"));
            Assert.Equal(Nota("1", 0).CodigoVerificacao, Valor(resposta, "CodigoVerificacao"));
            Assert.Equal(Nota("1", 0).Processamento.ToString("s"), Valor(resposta, "DataEmissao"));
            // XElement.Value joins all descendant text, so the RPS number, series and type 1, A
            // and 1 read as "1A1".
            Assert.Equal("1A1", Valor(resposta, "IdentificacaoRps"));

            Inicia(3600);
            resposta = EnviaEConsulta();
            Assert.Equal("2", Valor(resposta, "Situacao"));
            Assert.Contains("Lendo", Valor(resposta, "Mensagem"));
        }

        [Fact]
        public void ProtocoloDesconhecidoDaE99()
        {
            // Nothing has been sent yet, so the query fails with code E99.
            string resposta = ConsultaLote();
            Assert.Equal("3", Valor(resposta, "Situacao"));
            Assert.Equal("E99", Valor(resposta, "Codigo"));

            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            // The lot files from the send stay in the folder, but the new server never received
            // that lot, so the answer carries its "not found" message instead.
            Inicia(0);
            resposta = ConsultaLote();
            Assert.Equal("3", Valor(resposta, "Situacao"));
            Assert.Contains("LOTE:Lote não encontrado", Valor(resposta, "Mensagem"));
        }

        [Fact]
        public void CancelarNfseSoUmaVez()
        {
            EnviaEConsulta();
            string resposta = null;
            plugin.BeltaroCancelarNfse(Le<BeltaroCancelarNfseEnvio>("cancelar.xml"), url, null, ref resposta);
            Assert.Contains("<RetCancelamento>", resposta);
            Assert.True(Nota("1", 0).Cancelada);

            // A second cancellation of the same note is refused with E99.
            plugin.BeltaroCancelarNfse(Le<BeltaroCancelarNfseEnvio>("cancelar.xml"), url, null, ref resposta);
            Assert.Equal("E99", Valor(resposta, "Codigo"));
            Assert.Equal("Nota já cancelada", Valor(resposta, "Mensagem"));
        }

        [Fact]
        public void ConsultarNfsePeloNumero()
        {
            EnviaEConsulta();
            string resposta = null;
            plugin.BeltaroConsultarNfse(Le<BeltaroConsultarNfseEnvio>("consultarnfse.xml"), url, null, ref resposta);
            Assert.Equal("1", Valor(resposta, "Numero"));
            Assert.Equal(Nota("1", 0).CodigoVerificacao, Valor(resposta, "CodigoVerificacao"));
        }

        [Fact]
        public void ConsultarNfsePeloRps()
        {
            EnviaEConsulta();
            string resposta = null;
            plugin.BeltaroConsultarNfseRps(Le<BeltaroConsultarNfseRpsEnvio>("consultarnfserps.xml"), url, null, ref resposta);
            Assert.Equal("1", Valor(resposta, "Numero"));
            Assert.Equal(Nota("1", 0).CodigoVerificacao, Valor(resposta, "CodigoVerificacao"));

            BeltaroConsultarNfseRpsEnvio envio = Le<BeltaroConsultarNfseRpsEnvio>("consultarnfserps.xml");
            // Leading zeros in the RPS number still find note 1.
            envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Numero = "0001";
            plugin.BeltaroConsultarNfseRps(envio, url, null, ref resposta);
            Assert.Equal("1", Valor(resposta, "Numero"));
        }

        [Fact]
        public void InconsistenciasDoServidorVoltamComoListaMensagemRetorno()
        {
            BeltaroEnviarLoteRpsEnvio envio = Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml");
            // Only the password changes, so the single message returned is the credentials
            // inconsistency.
            envio.Credenciais.Senha = "errada";
            Assert.Equal("SENHA:Senha inválida", Valor(Envia(envio), "Mensagem").Trim());

            envio = Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml");
            envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Servico.CodigoTributacaoMunicipio = null;
            envio.ComplementoServicos = null;
            // Both inconsistencies for note 1 come back together in one message, and no lot is
            // stored.
            string mensagem = Valor(Envia(envio), "Mensagem");
            Assert.Contains("ATIVIDADE:Atividade não informada na nota 1", mensagem);
            Assert.Contains("SERVICOS:Nenhum serviço na nota 1", mensagem);
            Assert.Empty(servidor.Lotes);

            // uma resposta que não é XML é erro, com o texto recebido, e não lote recebido ou nota vazia
            EnviaEConsulta();
            const string PAGINA = "<html><body>Erro interno<br></body></html>";
            string resposta = null;
            // Points the next send at the one-shot listener, which serves a single request; a new
            // listener is started for each call below.
            url = RespondeUmaVez(PAGINA);
            Assert.Equal("RESPOSTA:" + PAGINA, Valor(Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml")), "Mensagem").Trim());
            url = RespondeUmaVez(PAGINA);
            // With a non-XML answer the lot query reports Situacao 3.
            Assert.Equal("3", Valor(ConsultaLote(), "Situacao"));
            plugin.BeltaroConsultarNfse(Le<BeltaroConsultarNfseEnvio>("consultarnfse.xml"), RespondeUmaVez(PAGINA), null, ref resposta);
            Assert.Equal("RESPOSTA:" + PAGINA, Valor(resposta, "Mensagem").Trim());
            plugin.BeltaroConsultarNfseRps(Le<BeltaroConsultarNfseRpsEnvio>("consultarnfserps.xml"), RespondeUmaVez(PAGINA), null, ref resposta);
            Assert.Equal("RESPOSTA:" + PAGINA, Valor(resposta, "Mensagem").Trim());
        }

        [Fact]
        public void ComplementoDefineQuantidadeValorUnitario()
        {
            // Only the line for CNPJ enables the option, so the first service, 4.0000 × 50.00, is
            // sent as 1.0000 × 200.00 with the total kept, while 1.0000 × 100.00 is unchanged.
            File.WriteAllText("complementos.txt", "99999999000199;defineQuantidadeValorUnitario;nao\n" + CNPJ + ";defineQuantidadeValorUnitario;sim\n");
            Envia(Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml"));
            Assert.Equal(new[] { "Desenvolvimento (horas)/1.0000/200.00", "Implantação/1.0000/100.00" }, Servicos(Nota("1", 0)));
        }

        [Fact]
        public void LoteDeDoisRpsLevaOsServicosDeCadaUm()
        {
            BeltaroEnviarLoteRpsEnvio envio = Le<BeltaroEnviarLoteRpsEnvio>("enviar.xml");
            BeltaroEnviarLoteRpsEnvio outro = Le<BeltaroEnviarLoteRpsEnvio>("sincrono.xml");
            envio.EnviarLoteRpsEnvio.LoteRps.ListaRps = envio.EnviarLoteRpsEnvio.LoteRps.ListaRps.Concat(outro.EnviarLoteRpsEnvio.LoteRps.ListaRps).ToArray();
            // The count is raised to match the two RPS now in the list.
            envio.EnviarLoteRpsEnvio.LoteRps.QuantidadeRps = 2;
            envio.ComplementoRps = envio.ComplementoRps.Concat(outro.ComplementoRps).ToArray();
            // The service complements are joined in the opposite order to the RPS, yet each note
            // still gets only its own services, so they are not matched by position.
            envio.ComplementoServicos = outro.ComplementoServicos.Concat(envio.ComplementoServicos).ToArray();

            Envia(envio);
            Assert.Equal(new[] { "Desenvolvimento (horas)/4.0000/50.00", "Implantação/1.0000/100.00" }, Servicos(Nota("1", 0)));
            Assert.Equal(new[] { "Suporte técnico/2.0000/40.00" }, Servicos(Nota("1", 1)));
        }
    }
}
