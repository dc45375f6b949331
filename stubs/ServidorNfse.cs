// Substituto do web service municipal de NFS-e (SOAP 1.1 Nfse.Execute, namespace "nfse"), que não se alcança daqui.
// Não é o serviço da prefeitura: escuta só em 127.0.0.1, guarda os lotes em memória e responde no Mensagem
// o XML que o plugin lê (INCONSISTENCIA, STATUS, COD, DATA, HORA, RPS, NOTA, SUCESSO).
// Uso: mono ServidorNfse.exe --porta 8080 --usuario U --senha S [--processamento N]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace stubs
{
    /// <summary>
    /// Runs a background thread that takes one HTTP request at a time. Atender reads Operacao,
    /// Usuario, Senha and Webxml from the nfse namespace and wraps Executar's answer in a SOAP
    /// envelope, or returns 400 with the exception text. Senha must equal the lowercase hex MD5 of
    /// the configured password, and then operation 1, 2 or 3 runs under a lock on Lotes. Receiving
    /// numbers notes per inscription from 1 across batches, so two notes after an earlier one-note
    /// batch get 2 and 3. Queries sooner than processamento seconds after receipt return STATUS
    /// Lendo, and later ones list every note. Cancelling marks the note with a matching SEQUENCIA,
    /// once.
    /// </summary>
    public class NotaRecebida
    {
        public XmlElement Xml;
        public int Cod;
        public DateTime Processamento;
        public string CodigoVerificacao;
        public bool Cancelada;
    }

    public class LoteRecebido
    {
        public DateTime Recebimento;
        public List<NotaRecebida> Notas = new List<NotaRecebida>();
    }

    public class ServidorNfse
    {
        private const string SOAP = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string usuario;
        private readonly string senhaMd5;
        private readonly int processamento;
        private readonly Dictionary<string, int> ultimaNota = new Dictionary<string, int>();

        // lotes recebidos, pela chave INSCRICAO/LOTE
        public readonly Dictionary<string, LoteRecebido> Lotes = new Dictionary<string, LoteRecebido>();

        public ServidorNfse(int porta, string usuario, string senha, int processamento)
        {
            this.usuario = usuario;
            this.senhaMd5 = Md5(senha);
            this.processamento = processamento;
            listener.Prefixes.Add("http://127.0.0.1:" + porta + "/");
        }

        public static void Main(string[] args)
        {
            Dictionary<string, string> opcoes = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
                opcoes[args[i].TrimStart('-')] = args[i + 1];

            if (!opcoes.ContainsKey("porta") || !opcoes.ContainsKey("usuario") || !opcoes.ContainsKey("senha"))
            {
                Console.Error.WriteLine("Uso: ServidorNfse.exe --porta 8080 --usuario U --senha S [--processamento N]");
                Environment.Exit(1);
            }

            string processamento;
            new ServidorNfse(int.Parse(opcoes["porta"]), opcoes["usuario"], opcoes["senha"],
                             opcoes.TryGetValue("processamento", out processamento) ? int.Parse(processamento) : 0).Iniciar();
            Console.WriteLine("Substituto do web service NFS-e em http://127.0.0.1:" + opcoes["porta"] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Iniciar()
        {
            listener.Start();
            Thread atendimento = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext contexto;
                    try { contexto = listener.GetContext(); }
                    catch (Exception) { return; }
                    Atender(contexto);
                }
            });
            atendimento.IsBackground = true;
            atendimento.Start();
        }

        public void Parar()
        {
            listener.Close();
        }

        private void Atender(HttpListenerContext contexto)
        {
            byte[] corpo;
            try
            {
                XmlDocument pedido = new XmlDocument();
                pedido.Load(contexto.Request.InputStream);
                string mensagem = Executar(sbyte.Parse(Parametro(pedido, "Operacao")), Parametro(pedido, "Usuario"),
                                           Parametro(pedido, "Senha"), Parametro(pedido, "Webxml"));

                MemoryStream saida = new MemoryStream();
                using (XmlWriter w = XmlWriter.Create(saida, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    w.WriteStartElement("soap", "Envelope", SOAP);
                    w.WriteStartElement("soap", "Body", SOAP);
                    w.WriteStartElement("Nfse.ExecuteResponse", "nfse");
                    w.WriteElementString("Mensagem", "nfse", mensagem);
                    w.WriteEndDocument();
                }
                corpo = saida.ToArray();
                contexto.Response.ContentType = "text/xml; charset=utf-8";
            }
            catch (Exception x)
            {
                contexto.Response.StatusCode = 400;
                corpo = Encoding.UTF8.GetBytes(x.Message);
            }
            contexto.Response.OutputStream.Write(corpo, 0, corpo.Length);
            contexto.Response.Close();
        }

        private static string Parametro(XmlDocument pedido, string nome)
        {
            XmlNodeList nos = pedido.GetElementsByTagName(nome, "nfse");
            if (nos.Count == 0)
                throw new ArgumentException("Parâmetro " + nome + " não informado");
            return nos[0].InnerText;
        }

        private string Executar(sbyte operacao, string usuario, string senha, string webxml)
        {
            XmlDocument resposta = new XmlDocument();
            XmlElement raiz = resposta.CreateElement("NFSE");
            resposta.AppendChild(raiz);
            XmlElement inconsistencia = resposta.CreateElement("INCONSISTENCIA");

            XmlDocument envio = new XmlDocument();
            if (usuario != this.usuario)
                Acrescenta(inconsistencia, "USUARIO", "Usuário não cadastrado");
            else if (senha != senhaMd5)
                Acrescenta(inconsistencia, "SENHA", "Senha inválida");
            else
            {
                try { envio.LoadXml(webxml); }
                catch (XmlException x) { Acrescenta(inconsistencia, "XML", x.Message); }
            }

            if (!inconsistencia.HasChildNodes)
            {
                lock (Lotes)
                {
                    if (operacao == 1)
                        Receber(envio, inconsistencia);
                    else if (operacao == 2)
                        Cancelar(envio, raiz);
                    else if (operacao == 3)
                        Consultar(envio, raiz, inconsistencia);
                    else
                        Acrescenta(inconsistencia, "OPERACAO", "Operação inválida: " + operacao);
                }
            }

            if (inconsistencia.HasChildNodes)
                raiz.AppendChild(inconsistencia);
            return resposta.OuterXml;
        }

        private void Receber(XmlDocument envio, XmlElement inconsistencia)
        {
            string inscricao = Texto(envio, "/NFSE/IDENTIFICACAO/INSCRICAO");
            if (inscricao == "")
                Acrescenta(inconsistencia, "INSCRICAO", "Inscrição municipal não informada");

            XmlNodeList notas = envio.SelectNodes("/NFSE/NOTAS/NOTA");
            if (notas.Count == 0)
                Acrescenta(inconsistencia, "NOTAS", "Nenhuma nota no lote");
            for (int i = 0; i < notas.Count; i++)
            {
                if (Texto(notas[i], "DATAEMISSAO") == "")
                    Acrescenta(inconsistencia, "DATAEMISSAO", "Data de emissão não informada na nota " + (i + 1));
                if (Texto(notas[i], "ATIVIDADE") == "")
                    Acrescenta(inconsistencia, "ATIVIDADE", "Atividade não informada na nota " + (i + 1));
                if (notas[i].SelectNodes("SERVICOS/SERVICO").Count == 0)
                    Acrescenta(inconsistencia, "SERVICOS", "Nenhum serviço na nota " + (i + 1));
            }

            string chave = inscricao + "/" + (notas.Count > 0 ? Texto(notas[0], "LOTE") : "");
            if (Lotes.ContainsKey(chave))
                Acrescenta(inconsistencia, "LOTE", "Lote já recebido: " + chave);

            if (inconsistencia.HasChildNodes)
                return;

            LoteRecebido lote = new LoteRecebido();
            lote.Recebimento = DateTime.Now;
            foreach (XmlElement xml in notas)
            {
                int cod;
                ultimaNota.TryGetValue(inscricao, out cod);
                ultimaNota[inscricao] = ++cod;

                NotaRecebida nota = new NotaRecebida();
                nota.Xml = xml;
                nota.Cod = cod;
                nota.Processamento = lote.Recebimento.AddSeconds(processamento);
                nota.CodigoVerificacao = Md5(inscricao + "|" + cod + "|" + xml.OuterXml).Substring(0, 8).ToUpper();
                lote.Notas.Add(nota);
            }
            Lotes[chave] = lote;
        }

        private void Consultar(XmlDocument envio, XmlElement raiz, XmlElement inconsistencia)
        {
            LoteRecebido lote = Procura(envio);
            if (lote == null)
            {
                Acrescenta(inconsistencia, "LOTE", "Lote não encontrado");
                return;
            }
            if (DateTime.Now < lote.Recebimento.AddSeconds(processamento))
            {
                Acrescenta(raiz, "STATUS", "Lendo");
                return;
            }

            XmlElement notas = Acrescenta(raiz, "NOTAS", "");
            foreach (NotaRecebida nota in lote.Notas)
            {
                XmlElement xml = Acrescenta(notas, "NOTA", "");
                Acrescenta(xml, "COD", nota.Cod.ToString());
                Acrescenta(xml, "DATA", nota.Processamento.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                Acrescenta(xml, "HORA", nota.Processamento.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
                Acrescenta(xml, "RPS", nota.CodigoVerificacao);
            }
        }

        private void Cancelar(XmlDocument envio, XmlElement raiz)
        {
            LoteRecebido lote = Procura(envio);
            string sequencia = Texto(envio, "/NFSE/IDENTIFICACAO/SEQUENCIA");
            NotaRecebida nota = lote == null ? null : lote.Notas.Find(n => Texto(n.Xml, "SEQUENCIA") == sequencia);

            if (nota == null)
                Acrescenta(raiz, "NOTA", "Nota não encontrada");
            else if (nota.Cancelada)
                Acrescenta(raiz, "NOTA", "Nota já cancelada");
            else
            {
                nota.Cancelada = true;
                Acrescenta(raiz, "RETORNO", "Nota " + nota.Cod + " cancelada com SUCESSO");
            }
        }

        private LoteRecebido Procura(XmlDocument envio)
        {
            LoteRecebido lote;
            Lotes.TryGetValue(Texto(envio, "/NFSE/IDENTIFICACAO/INSCRICAO") + "/" + Texto(envio, "/NFSE/IDENTIFICACAO/LOTE"), out lote);
            return lote;
        }

        private static string Texto(XmlNode no, string caminho)
        {
            XmlNode achado = no.SelectSingleNode(caminho);
            return achado == null ? "" : achado.InnerText.Trim();
        }

        private static XmlElement Acrescenta(XmlElement pai, string nome, string texto)
        {
            XmlElement filho = pai.OwnerDocument.CreateElement(nome);
            filho.InnerText = texto;
            pai.AppendChild(filho);
            return filho;
        }

        private static string Md5(string texto)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(texto)))
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
