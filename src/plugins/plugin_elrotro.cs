using System;
using System.Text;
using System.Net;
using System.IO;

using nfsecomum;
using nfsetipos;

using proxy_elrotro;
using nfse_elrotro;

using System.Security.Cryptography.X509Certificates;

using System.Xml; 
using System.Xml.Serialization; 

using System.Security.Cryptography;



namespace plugins
{
    /// <summary>
    /// Has no instance fields. The only state shared between calls is the files under "lotes" and
    /// the process-wide ServicePointManager settings that each network method assigns before
    /// calling the service.
    /// </summary>
    public class plugin_elrotro : nfsecomum.IPluginSolucao
    {
                            
        /// <summary>
        /// Returned by Versao. VERSAO below appears only in the log lines that each public method
        /// writes first.
        /// </summary>
        private const string VERSAONOVA = "5";
        private const string VERSAO = "v5 19/02/2024";
        private const string NAMESPACE = "";        
        private const string CABECALHO = "";        


        /// <summary>
        /// Reports VERSAONOVA through the ref parameter and ignores the incoming value.
        /// </summary>
        public void Versao(ref string versao) { versao = VERSAONOVA; }        

        /// <summary>
        /// Fills both endpoints, and the caller picks which one to pass as url. Both are plain
        /// http, so with these values the "https" test in each method is false and the certificate
        /// is not attached.
        /// </summary>
        public void RetornaURLs(ref string producao, ref string homologacao)
        {
            producao = "http://iss.MUNICIPIO.UF.gov.br:8080/receitas/servlet/anfse";
            homologacao = "http://iss.MUNICIPIO.UF.gov.br:8080/receitas-teste/servlet/anfse";
        }

        /// <summary>
        /// Produces the lowercase hex MD5 of the password. This is the value sent to the service as
        /// senha and stored in the lote files, so every later call replays the hash, never the
        /// plain text.
        /// </summary>
        static string getMD5Hash(string input)
        {

            MD5 md5 = MD5.Create();
            // Encoding.ASCII turns every non-ASCII character into '?', so an accented letter
            // hashes exactly as a question mark would.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each of the 16 hash bytes becomes two hex digits, giving 32 characters. The "x2"
            // format pads, so byte 0x0A becomes "0a", not "a".
            for (int i = 0; i < hash.Length; i++) { 
                sb.Append(hash[i].ToString("x2")); 
            }
            return sb.ToString();
           
        }

        /// <summary>
        /// Sends a batch with operation code 1 and builds an EnviarLoteRpsResposta. On success the
        /// protocol it reports is the caller's own batch number. That value is what
        /// BeltaroConsultarLoteRps later uses both as the LOTE it sends and as part of the file
        /// name it opens. After building the reply, it writes the two lote files that the query
        /// methods depend on.
        /// </summary>
        public void BeltaroEnviarLoteRps(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_assesorpublico BeltaroEnviarLoteRps " + VERSAO);

            // The whole envio is passed along because the conversion also reads ComplementoLote,
            // ComplementoRps and ComplementoServicos, which sit outside EnviarLoteRpsEnvio.
            var envioEnviar = ConverteEnviarLoteRpsEnvio(envio.EnviarLoteRpsEnvio, envio);

            // Kept because it is reused three times: as the reply's NumeroLote and Protocolo, and
            // in both lote files.
            string numeroLote = envio.EnviarLoteRpsEnvio.LoteRps.NumeroLote;

            // 512000 is only the starting capacity; the MemoryStream grows if the serialized batch
            // is larger.
            System.IO.Stream stream = new System.IO.MemoryStream(512000);
            XmlSerializer serializer = new XmlSerializer(typeof(nfse_elrotro.NFSE));                       
            serializer.Serialize(stream, envioEnviar);            
            // Serialize leaves the position at the end. Without rewinding, Read would copy nothing
            // and the string would be all NUL characters from the zeroed array.
            stream.Seek(0, System.IO.SeekOrigin.Begin);

            byte[] bytes = new byte[stream.Length];
            // A MemoryStream hands back the full requested count in one Read, so a single call
            // fills the array.
            stream.Read(bytes, 0, (int)stream.Length);
            string strEnvio = System.Text.UTF8Encoding.UTF8.GetString(bytes);

            Log.WriteLine("ENVIO convertido\r\n" + strEnvio);

            // Both settings are process-wide: they affect every later HTTP request in the process,
            // not just this proxy. With Expect100Continue off, the POST body goes out at once
            // instead of waiting for a 100-Continue reply.
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // A new proxy per call, so the URL and certificate of one call never carry over to
            // another.
            proxy_elrotro.Nfse servico = new proxy_elrotro.Nfse();
            servico.Url = url;
            // The client certificate is attached only for an https URL; for http it is not sent at
            // all.
            if (url.StartsWith("https"))
                servico.ClientCertificates.Add(certificado);


            // When Credenciais is null, the literal "?" is sent as both user and password and is
            // also written to the lote files. Every later call for this batch therefore replays
            // "?".
            string usuario = "?";
            string senha = "?";
            if (envio.Credenciais != null)
            {
                usuario = envio.Credenciais.Usuario;
                // The hash replaces the password here, so the files below and every later Execute
                // call carry the hash.
                senha = getMD5Hash(envio.Credenciais.Senha);
            }
            
            // Code 1 is used only here. BeltaroCancelarNfse sends 2, and the three query methods
            // send 3.
            string strResposta = servico.Execute(1, usuario, senha, strEnvio);
            Log.WriteLine("RESPOSTA\r\n" + strResposta);

            // If LoadXml fails, RespostaComoInconsistencia rebuilds doc as a single INCONSISTENCIA
            // element. A non-XML body (an HTML error page, say) therefore takes the error branch
            // below instead of counting as success.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            try
            {
                doc.LoadXml(strResposta);
            }
            catch { RespostaComoInconsistencia(doc, strResposta); }

            EnviarLoteRpsResposta resp = new EnviarLoteRpsResposta();

            // The "*" namespace matches INCONSISTENCIA in any namespace. Only the first match is
            // converted, so a reply with several of them reports just the first.
            System.Xml.XmlNodeList children = doc.GetElementsByTagName("INCONSISTENCIA", "*");
            if (children != null && children.Count > 0)
            {
                // ItemsElementName and Items are parallel arrays: the entry at each index names
                // the XML element the serializer writes for the object at the same index, so both
                // must have the same length and order.
                resp.ItemsElementName = new ItemsChoiceType3[1];
                resp.ItemsElementName[0] = ItemsChoiceType3.ListaMensagemRetorno;
                resp.Items = new ListaMensagemRetorno[1];
                resp.Items[0] = new ListaMensagemRetorno();
                ConverteInconsistencias(children[0], ((ListaMensagemRetorno)resp.Items[0]));
            }
            else
            {
                // Success fills three parallel slots in a fixed order: NumeroLote,
                // DataRecebimento, Protocolo.
                resp.Items = new object[3];
                resp.ItemsElementName = new ItemsChoiceType3[3];

                resp.ItemsElementName[0] = ItemsChoiceType3.NumeroLote;
                resp.Items[0] = numeroLote;
                resp.ItemsElementName[1] = ItemsChoiceType3.DataRecebimento;
                // The receipt time is this machine's local clock at the moment the reply arrives,
                // not a value read from the service.
                resp.Items[1] = DateTime.Now;
                resp.ItemsElementName[2] = ItemsChoiceType3.Protocolo;
                // Protocolo is the batch number itself. BeltaroEnviarLoteRpsSincrono extracts it
                // from the serialized text and passes it to BeltaroConsultarLoteRps, which builds
                // its file name from it.
                resp.Items[2] = numeroLote;
            }
            
            stream = new System.IO.MemoryStream(512000);
            serializer = new XmlSerializer(typeof(EnviarLoteRpsResposta));
            serializer.Serialize(stream, resp);            
            stream.Seek(0, System.IO.SeekOrigin.Begin);            

            bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            // resposta is assigned before the files are written. If a file write throws, the
            // exception still reaches the caller, but the ref string already holds this reply.
            resposta = System.Text.UTF8Encoding.UTF8.GetString(bytes);

            // The folder is relative to the current directory, as is Path.GetFullPath in
            // CaminhoLote. Both resolve to the same place only while the working directory stays
            // the same between calls.
            if (!System.IO.Directory.Exists("lotes"))
                System.IO.Directory.CreateDirectory("lotes");

            // The first file is named "<CpfCnpj>.<NumeroLote>". For example, Item "123" and batch
            // "15" give "lotes/123.15". BeltaroConsultarLoteRps opens it using the protocol, which
            // equals the batch number.
            string nomeArquivo = envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item + "." + numeroLote;
            // Resending the same batch number for the same taxpayer replaces the old file, so the
            // latest credentials and RPS data win.
            if (System.IO.File.Exists(CaminhoLote(nomeArquivo)))
                System.IO.File.Delete(CaminhoLote(nomeArquivo));

            // Line order is the file format: user, password hash, RPS number, series, type.
            // BeltaroConsultarLoteRps reads the lines back in exactly this order. Only the first
            // RPS of the batch is recorded.
            StreamWriter sw = new StreamWriter(CaminhoLote(nomeArquivo));
            sw.WriteLine(usuario);
            sw.WriteLine(senha);
            sw.WriteLine(envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero);
            sw.WriteLine(envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Serie);
            // Tipo is written as its decimal digits. BeltaroConsultarLoteRps later takes only the
            // first character and subtracts 48, so type 1 is stored as "1" and read back as '1'
            // (49) minus 48, which is 1.
            sw.WriteLine(envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Tipo.ToString());
            sw.Close();

            // The second file is named "<CpfCnpj>.<number>.<series>.<type>". Int64.Parse drops
            // leading zeros, so "0007" becomes "7", and BeltaroConsultarNfseRps, which applies the
            // same Parse, finds the file however the number was padded. A non-numeric RPS number
            // throws FormatException here, after the service has already accepted the batch.
            nomeArquivo = envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item + "." + Int64.Parse(envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero).ToString() +
                          "." + envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Serie + 
                          "." + envio.EnviarLoteRpsEnvio.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Tipo.ToString();
            if (System.IO.File.Exists(CaminhoLote(nomeArquivo)))
                System.IO.File.Delete(CaminhoLote(nomeArquivo));

            // This file holds user, hash and batch number, in that order. BeltaroConsultarNfseRps
            // reads it to learn which batch to query.
            sw = new StreamWriter(CaminhoLote(nomeArquivo));
            sw.WriteLine(usuario);
            sw.WriteLine(senha);
            sw.WriteLine(numeroLote);            
            sw.Close();
        }

        /// <summary>
        /// Sends the batch, then polls BeltaroConsultarLoteRps up to tentativas times, waiting
        /// intervalo seconds between attempts. It always leaves a ConsultarLoteRpsResposta-shaped
        /// string in resposta.
        /// </summary>
        public void BeltaroEnviarLoteRpsSincrono(BeltaroEnviarLoteRpsEnvio envio, string url, X509Certificate2 certificado, int tentativas, int intervalo, ref string resposta)
        {
            Log.WriteLine("plugin_assesorpublico BeltaroEnviarLoteRpsSincrono " + VERSAO);

            BeltaroEnviarLoteRps(envio, url, certificado, ref resposta);

            // Only the success reply from BeltaroEnviarLoteRps contains a Protocolo element; the
            // inconsistency reply has a ListaMensagemRetorno instead.
            if (resposta.Contains("<Protocolo>"))
            {
                // 11 is the length of "<Protocolo>". In "<Protocolo>15</Protocolo>", n1 points at
                // "1" and n2 at "</", so Substring returns "15". This relies on the element having
                // no prefix or attributes in the serialized text.
                int n1 = resposta.IndexOf("<Protocolo>") + 11;
                int n2 = resposta.IndexOf("</Protocolo>");
                string protocolo = resposta.Substring(n1, n2 - n1);

                // Only the fields BeltaroConsultarLoteRps reads are filled: CpfCnpj for the file
                // name, InscricaoMunicipal for INSCRICAO, and Protocolo for both the file name and
                // LOTE.
                BeltaroConsultarLoteRpsEnvio consEnvio = new BeltaroConsultarLoteRpsEnvio();
                consEnvio.ConsultarLoteRpsEnvio = new ConsultarLoteRpsEnvio();
                consEnvio.ConsultarLoteRpsEnvio.Prestador = new tcIdentificacaoPrestador();
                consEnvio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj = new tcCpfCnpj();
                consEnvio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item = envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item;
                consEnvio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.ItemElementName = envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.ItemElementName;
                consEnvio.ConsultarLoteRpsEnvio.Prestador.InscricaoMunicipal = envio.EnviarLoteRpsEnvio.LoteRps.InscricaoMunicipal;
                consEnvio.ConsultarLoteRpsEnvio.Protocolo = protocolo;                


                // O laço acontece até que a situação seja processado com ou sem erro

                string situacao = "1";

                // If tentativas is zero or negative, the loop never runs, situacao stays "1", and
                // the reply becomes Rotinas.LoteNaoProcessado().
                for (int n = 0; n < tentativas; n++)
                {
                    // resposta is overwritten on each pass, so after the loop it holds the last
                    // query's reply.
                    BeltaroConsultarLoteRps(consEnvio, url, certificado, ref resposta);

                    // 10 is the length of "<Situacao>". The serialized ConsultarLoteRpsResposta
                    // and the fallback built in its catch both carry a Situacao element, so the
                    // search always finds one.
                    n1 = resposta.IndexOf("<Situacao>") + 10;
                    n2 = resposta.IndexOf("</Situacao>");
                    situacao = resposta.Substring(n1, n2 - n1);
                    Log.WriteLine("Situacao: " + situacao);

                    // BeltaroConsultarLoteRps sets 3 for an inconsistency or exception and 4 for a
                    // processed batch; both end the polling. A 2 ("lendo"/"validando") means the
                    // service is still working, so polling continues.
                    if (situacao.Equals("3") || situacao.Equals("4"))
                        break;

                    // The wait also follows the last unsuccessful attempt, before the loop ends.
                    System.Threading.Thread.Sleep(intervalo * 1000);
                }

                // Still 1 or 2 after every attempt means the batch never finished, so the last
                // query's reply is replaced wholesale.
                if (situacao.Equals("1") || situacao.Equals("2"))
                {
                    resposta = Rotinas.LoteNaoProcessado();
                }

            }
            else
            {
                // A failed send has no protocol to poll. Renaming both the opening and closing
                // root tags makes the error look like a batch query reply carrying only
                // ListaMensagemRetorno, without a Situacao element.
                resposta = resposta.Replace("EnviarLoteRpsResposta", "ConsultarLoteRpsResposta");
            }
        }

        /// <summary>
        /// Queries a batch with operation code 3, sending the municipal registration and the
        /// protocol as LOTE. It reads credentials and RPS identification from the file
        /// BeltaroEnviarLoteRps wrote. It reports Situacao 3 (inconsistency), 2 (still reading or
        /// validating) or 4 (processed, with the invoice data). Any exception, including a missing
        /// lote file, becomes a Situacao 3 reply with the exception message.
        /// </summary>
        public void BeltaroConsultarLoteRps(BeltaroConsultarLoteRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_assesorpublico BeltaroConsultarLoteRps " + VERSAO);

            try
            {
                // The body is built by hand instead of with the NFSE class used for sending; it
                // carries only INSCRICAO and LOTE.
                string strEnvio = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><NFSE><IDENTIFICACAO><INSCRICAO>" +
                                envio.ConsultarLoteRpsEnvio.Prestador.InscricaoMunicipal +
                                "</INSCRICAO><LOTE>" +
                                envio.ConsultarLoteRpsEnvio.Protocolo +
                                "</LOTE></IDENTIFICACAO></NFSE>";

                Log.WriteLine("ENVIO convertido\r\n" + strEnvio);

                ServicePointManager.Expect100Continue = false;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                proxy_elrotro.Nfse servico = new proxy_elrotro.Nfse();
                servico.Url = url;
                if (url.StartsWith("https"))
                    servico.ClientCertificates.Add(certificado);


                // The same "<CpfCnpj>.<protocol>" name BeltaroEnviarLoteRps used. The protocol
                // equals the batch number, so "123" with protocol "15" opens "lotes/123.15".
                string nomeArquivo = envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item + "." + envio.ConsultarLoteRpsEnvio.Protocolo;
                StreamReader sr = new StreamReader(CaminhoLote(nomeArquivo));

                string usuario = sr.ReadLine();
                string senha = sr.ReadLine();
                // A file that ends after the password line makes ReadLine return null. The series
                // and type reads are then skipped, and the RPS identification is not added to the
                // reply.
                string numeroDaNota = sr.ReadLine();
                string serieDaNota = null;
                string tipoDaNota = null;

                if (numeroDaNota != null)
                {
                    serieDaNota = sr.ReadLine();
                    tipoDaNota = sr.ReadLine();
                }

                sr.Close();



                // Code 3 is the query operation, also used by the invoice and RPS queries.
                string strResposta = servico.Execute(3, usuario, senha, strEnvio);
                Log.WriteLine("RESPOSTA\r\n" + strResposta);

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                try
                {
                    doc.LoadXml(strResposta);
                }
                catch { RespostaComoInconsistencia(doc, strResposta); }

                ConsultarLoteRpsResposta resp = new ConsultarLoteRpsResposta();

                System.Xml.XmlNodeList children = doc.GetElementsByTagName("INCONSISTENCIA", "*");
                
                if (children != null && children.Count > 0)
                {
                    // An inconsistency is reported as Situacao 3, which also stops the polling
                    // loop in BeltaroEnviarLoteRpsSincrono.
                    resp.Situacao = 3;
                    resp.Item = new ListaMensagemRetorno();
                    ConverteInconsistencias(children[0], ((ListaMensagemRetorno)resp.Item));
                }
                else
                {
                    // Starts as processed (4) and is lowered to 2 only when STATUS reads "lendo"
                    // or "validando" in any letter case. Any other STATUS text, or no STATUS at
                    // all, keeps 4.
                    resp.Situacao = 4;

                    System.Xml.XmlNodeList resultadoProcessamento = doc.GetElementsByTagName("STATUS", "*");
                    if (resultadoProcessamento != null && resultadoProcessamento.Count > 0)
                    {
                        // The E99 message keeps the status word so the caller sees which stage the
                        // batch is in.
                        if (resultadoProcessamento[0].InnerText.ToLower().Equals("lendo"))
                        {
                            resp.Situacao = 2;
                            resp.Item = new ListaMensagemRetorno();
                            ((ListaMensagemRetorno)resp.Item).MensagemRetorno = new tcMensagemRetorno[1];
                            ((ListaMensagemRetorno)resp.Item).MensagemRetorno[0] = new tcMensagemRetorno();
                            ((ListaMensagemRetorno)resp.Item).MensagemRetorno[0].Codigo = "E99";
                            ((ListaMensagemRetorno)resp.Item).MensagemRetorno[0].Mensagem = "O lote ainda não foi processado: Lendo";
                        }

                        if (resultadoProcessamento[0].InnerText.ToLower().Equals("validando"))
                        {
                            resp.Situacao = 2;
                            resp.Item = new ListaMensagemRetorno();
                            ((ListaMensagemRetorno)resp.Item).MensagemRetorno = new tcMensagemRetorno[1];
                            ((ListaMensagemRetorno)resp.Item).MensagemRetorno[0] = new tcMensagemRetorno();
                            ((ListaMensagemRetorno)resp.Item).MensagemRetorno[0].Codigo = "E99";
                            ((ListaMensagemRetorno)resp.Item).MensagemRetorno[0].Mensagem = "O lote ainda não foi processado: Validando";
                        }
                    }

                    // The invoice list is built only for a processed batch. A batch still in
                    // progress keeps the message list set above as resp.Item.
                    if (resp.Situacao == 4)
                    {
                        ConsultarLoteRpsRespostaListaNfse lista = new ConsultarLoteRpsRespostaListaNfse();

                        lista.CompNfse = new tcCompNfse[1];
                        lista.CompNfse[0] = new tcCompNfse();
                        lista.CompNfse[0].Nfse = new tcNfse();
                        lista.CompNfse[0].Nfse.InfNfse = new tcInfNfse();

                        // COD becomes the invoice number. Its ".cod." file is what
                        // BeltaroCancelarNfse and BeltaroConsultarNfse later open.
                        children = doc.GetElementsByTagName("COD", "*");

                        if (children != null && children.Count > 0)
                        {
                            lista.CompNfse[0].Nfse.InfNfse.Numero = children[0].InnerText;

                            // Named "<CpfCnpj>.cod.<COD>". For example, "123" and COD "42" give
                            // "lotes/123.cod.42". Running the query again rewrites it with the
                            // same content.
                            nomeArquivo = envio.ConsultarLoteRpsEnvio.Prestador.CpfCnpj.Item + ".cod." + children[0].InnerText;
                            if (System.IO.File.Exists(CaminhoLote(nomeArquivo)))
                                System.IO.File.Delete(CaminhoLote(nomeArquivo));

                            StreamWriter sw = new StreamWriter(CaminhoLote(nomeArquivo));
                            sw.WriteLine(usuario);
                            sw.WriteLine(senha);
                            // The third line is the protocol, which equals the batch number; the
                            // cancel and range-query methods send it as LOTE.
                            sw.WriteLine(envio.ConsultarLoteRpsEnvio.Protocolo);
                            sw.Close();                           

                        }

                        // DATA is read positionally as dd/MM/yyyy: Substring(0,2) is the day,
                        // Substring(3,2) the month, and Substring(6) the year.
                        children = doc.GetElementsByTagName("DATA", "*");

                        if (children != null && children.Count > 0)
                        {
                            DateTime dataEmissao = new DateTime();

                            System.Xml.XmlNodeList horaEmissao = doc.GetElementsByTagName("HORA", "*");
                            // A HORA of ":  :" is treated as blank, so only the date is used. A
                            // HORA longer than 8 characters is taken as a date and time, with
                            // hours, minutes and seconds at positions 11, 14 and 17 (the layout of
                            // "dd/MM/yyyy HH:mm:ss"). A shorter one is read as "HH:mm:ss" at
                            // positions 0, 3 and 6.
                            if (horaEmissao != null && horaEmissao.Count > 0 && horaEmissao[0].InnerText.Trim() != ":  :")
                            {
                                
                                try
                                {
                                    if(horaEmissao[0].InnerText.Length > 8)
                                    {
                                        dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)),
                                                                                Int32.Parse(horaEmissao[0].InnerText.Substring(11, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(14, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(17, 2)));   
                                    }
                                    else
                                    {
                                        dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)),
                                                                                Int32.Parse(horaEmissao[0].InnerText.Substring(0, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(3, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(6, 2)));                                   
                                    }
                                }
                                catch { }                               
                            
                            }
                            else
                            {
                                try
                                {
                                        dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)));                                   
                                }
                                catch { }                               
                            }




                            lista.CompNfse[0].Nfse.InfNfse.DataEmissao = dataEmissao;
                        }

                        

                        // The RPS identification comes from the lote file, not from the service
                        // reply, so it reflects the first RPS recorded when the batch was sent.
                        if (numeroDaNota != null)
                        {
                            lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico = new tcDeclaracaoPrestacaoServico();
                            lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico = new tcInfDeclaracaoPrestacaoServico();
                            lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps = new tcInfRps();
                            lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps = new tcIdentificacaoRps();

                            lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero = numeroDaNota;
                            lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Serie = serieDaNota;
                            // Converts the stored digit character to its number: '1' (49) minus 48
                            // is 1. Only the first character counts, so the scheme holds only for
                            // single-digit types.
                            sbyte tipo = (sbyte)tipoDaNota[0];
                            tipo -= 48;
                            lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Tipo = tipo;
                        }
                        // The service's RPS element is mapped to the verification code, not to the
                        // RPS number.
                        children = doc.GetElementsByTagName("RPS", "*");
                        if (children != null && children.Count > 0)
                        {
                            lista.CompNfse[0].Nfse.InfNfse.CodigoVerificacao = children[0].InnerText;       

                        }

                        // Both flags are fixed at 2 instead of being read from the service reply.
                        lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.OptanteSimplesNacional = 2;
                        lista.CompNfse[0].Nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.IncentivoFiscal = 2;

                        resp.Item = lista;

                    }
                }

                // Same serialize, rewind and read sequence as in the send method; all three
                // branches above end here with resp fully set.
                System.IO.Stream stream = new System.IO.MemoryStream(512000);
                XmlSerializer serializer = new XmlSerializer(typeof(ConsultarLoteRpsResposta));                
                serializer.Serialize(stream, resp);                
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                

                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                resposta = System.Text.UTF8Encoding.UTF8.GetString(bytes);

                
            }
            catch (Exception x)
            {
                Log.WriteLine("ERRO: " + x);
                // Escape turns characters such as < and & in the exception text into entities, so
                // the hand-built XML stays well-formed. Situacao 3 lets the synchronous poll stop
                // on this failure.
                resposta = "<ConsultarLoteRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><Situacao>3</Situacao><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>" + System.Security.SecurityElement.Escape(x.Message) + "</Mensagem></MensagemRetorno></ListaMensagemRetorno></ConsultarLoteRpsResposta>";
            }
        }

        /// <summary>
        /// Cancels an invoice with operation code 2. It finds user, hash and batch through the
        /// ".cod." file that the batch query wrote for that invoice number. It has no try/catch, so
        /// a missing file, a network failure or a malformed number reaches the caller as an
        /// exception.
        /// </summary>
        public void BeltaroCancelarNfse(BeltaroCancelarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_assesorpublico BeltaroCancelarNfse " + VERSAO);

            string numeroNota = envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;

            // A number longer than 11 characters loses its first four characters, and Int64.Parse
            // then drops leading zeros. For example, "123400000042" becomes "00000042" and then
            // "42", matching the COD stored by the batch query.
            if (numeroNota.Trim().Length > 11)
                numeroNota = Int64.Parse(numeroNota.Substring(4)).ToString();

            // Reads the file written when the batch query received this COD: user, password hash,
            // batch number.
            string nomeArquivo = envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Item + ".cod." + numeroNota;
            StreamReader sr = new StreamReader(CaminhoLote(nomeArquivo));            
            string usuario = sr.ReadLine();
            string senha = sr.ReadLine();
            string numeroDoLote = sr.ReadLine();
            sr.Close();
            
            // The batch number fills both LOTE and SEQUENCIA. This matches the send, where every
            // note's SEQUENCIA was set to the batch number.
            string strEnvio = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><NFSE><IDENTIFICACAO><INSCRICAO>" +
                                envio.CancelarNfseEnvio.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal +
                                "</INSCRICAO><LOTE>" +
                                numeroDoLote +
                                "</LOTE><SEQUENCIA>" +
                                numeroDoLote +
                                "</SEQUENCIA></IDENTIFICACAO></NFSE>";

            Log.WriteLine("ENVIO convertido\r\n" + strEnvio);

            ServicePointManager.Expect100Continue = false;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            proxy_elrotro.Nfse servico = new proxy_elrotro.Nfse();
            servico.Url = url;
            if (url.StartsWith("https"))
                servico.ClientCertificates.Add(certificado);

            // Code 2 is used only by this method.
            string strResposta = servico.Execute(2, usuario, senha, strEnvio);
            Log.WriteLine("RESPOSTA\r\n" + strResposta);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            try
            {
                doc.LoadXml(strResposta);
            }
            catch { }

            CancelarNfseResposta resp = new CancelarNfseResposta();

            System.Xml.XmlNodeList children = doc.GetElementsByTagName("INCONSISTENCIA", "*");

            if (children != null && children.Count > 0)
            {
                resp.Item = new ListaMensagemRetorno();
                ConverteInconsistencias(children[0], ((ListaMensagemRetorno)resp.Item));
            }
            else
            {

                // Success is detected by a case-insensitive search for "SUCESSO" anywhere in the
                // document's XML text, including element names and attribute values.
                if (doc.OuterXml.ToUpper().Contains("SUCESSO"))
                {
                    RetCancelamento retCancelamento = new RetCancelamento();

                    retCancelamento.NfseCancelamento = new tcCancelamentoNfse[1];
                    retCancelamento.NfseCancelamento[0] = new tcCancelamentoNfse();
                    retCancelamento.NfseCancelamento[0].Confirmacao = new tcConfirmacaoCancelamento();
                    // The confirmation time is this machine's local clock, and the request's own
                    // Pedido is echoed back as the confirmed order.
                    retCancelamento.NfseCancelamento[0].Confirmacao.DataHora = DateTime.Now;
                    retCancelamento.NfseCancelamento[0].Confirmacao.Pedido = envio.CancelarNfseEnvio.Pedido;
                    resp.Item = retCancelamento;
                }
                else
                {
                    // Without SUCESSO, the first NOTA element's text becomes the error message, or
                    // a fixed text when there is none; either way the code is E99.
                    System.Xml.XmlNodeList mensagem = doc.GetElementsByTagName("NOTA", "*");
                    ListaMensagemRetorno lista = new ListaMensagemRetorno();
                    lista.MensagemRetorno = new tcMensagemRetorno[1];
                    lista.MensagemRetorno[0] = new tcMensagemRetorno();
                    lista.MensagemRetorno[0].Codigo = "E99";
                    if(mensagem != null && mensagem.Count > 0)
                        lista.MensagemRetorno[0].Mensagem = mensagem[0].InnerText;
                    else
                        lista.MensagemRetorno[0].Mensagem = "ERRO NO CANCELAMENTO";
                    resp.Item = lista;



                }

            }


            System.IO.Stream stream = new System.IO.MemoryStream(512000);
            XmlSerializer serializer = new XmlSerializer(typeof(CancelarNfseResposta));
            serializer.Serialize(stream, resp);         
            stream.Seek(0, System.IO.SeekOrigin.Begin);

            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, (int)stream.Length);
            resposta = System.Text.UTF8Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Queries one invoice with operation code 3. It uses only NumeroNfseInicial of the
        /// requested range, normalized and matched to its ".cod." file the same way as in cancel.
        /// Any exception, including a missing file, becomes an E99 reply carrying the exception
        /// message.
        /// </summary>
        public void BeltaroConsultarNfse(BeltaroConsultarNfseEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_assesorpublico BeltaroConsultarNfse " + VERSAO);
            try
            {
                string numeroNota = envio.ConsultarNfseFaixaEnvio.Faixa.NumeroNfseInicial;

                // Same normalization as in cancel: more than 11 characters means drop four and
                // parse, so "123400000042" becomes "42".
                if (numeroNota.Trim().Length > 11)
                    numeroNota = Int64.Parse(numeroNota.Substring(4)).ToString();

                string nomeArquivo = envio.ConsultarNfseFaixaEnvio.Prestador.CpfCnpj.Item + ".cod." + numeroNota;
                StreamReader sr = new StreamReader(CaminhoLote(nomeArquivo));
                string usuario = sr.ReadLine();
                string senha = sr.ReadLine();
                string numeroDoLote = sr.ReadLine();
                sr.Close();

                string strEnvio = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><NFSE><IDENTIFICACAO><INSCRICAO>" +
                                    envio.ConsultarNfseFaixaEnvio.Prestador.InscricaoMunicipal +
                                    "</INSCRICAO><LOTE>" +
                                    numeroDoLote +
                                    "</LOTE></IDENTIFICACAO></NFSE>";

                Log.WriteLine("ENVIO convertido\r\n" + strEnvio);

                ServicePointManager.Expect100Continue = false;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                proxy_elrotro.Nfse servico = new proxy_elrotro.Nfse();
                servico.Url = url;
                if (url.StartsWith("https"))
                    servico.ClientCertificates.Add(certificado);

                // Only LOTE identifies what is queried, so the reply describes the batch that
                // produced this invoice.
                string strResposta = servico.Execute(3, usuario, senha, strEnvio);
                Log.WriteLine("RESPOSTA\r\n" + strResposta);

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                try
                {
                    doc.LoadXml(strResposta);
                }
                catch { RespostaComoInconsistencia(doc, strResposta); }

                ConsultarNfseFaixaResposta resp = new ConsultarNfseFaixaResposta();

                System.Xml.XmlNodeList children = doc.GetElementsByTagName("INCONSISTENCIA", "*");

                if (children != null && children.Count > 0)
                {
                    resp.Item = new ListaMensagemRetorno();
                    ConverteInconsistencias(children[0], ((ListaMensagemRetorno)resp.Item));
                }
                else
                {
                    ConsultarNfseFaixaRespostaListaNfse lista = new ConsultarNfseFaixaRespostaListaNfse();

                    lista.CompNfse = new tcCompNfse[1];
                    lista.CompNfse[0] = new tcCompNfse();
                    lista.CompNfse[0].Nfse = new tcNfse();
                    lista.CompNfse[0].Nfse.InfNfse = new tcInfNfse();

                    // The reply echoes the requested number as the caller gave it, before
                    // normalization, not the service's COD.
                    lista.CompNfse[0].Nfse.InfNfse.Numero = envio.ConsultarNfseFaixaEnvio.Faixa.NumeroNfseInicial;

                    // DATA and HORA are parsed exactly as in the batch query: dd/MM/yyyy, with the
                    // time at offset 11 or 0 depending on HORA's length, and a failed parse leaves
                    // year 1.
                    children = doc.GetElementsByTagName("DATA", "*");

                    if (children != null && children.Count > 0)
                    {
                        DateTime dataEmissao = new DateTime();

                        System.Xml.XmlNodeList horaEmissao = doc.GetElementsByTagName("HORA", "*");
                        if (horaEmissao != null && horaEmissao.Count > 0 && horaEmissao[0].InnerText.Trim() != ":  :")
                        {
                            
                            try
                            {
                                if(horaEmissao[0].InnerText.Length > 8)
                                {
                                    dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)),
                                                                            Int32.Parse(horaEmissao[0].InnerText.Substring(11, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(14, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(17, 2)));   
                                }
                                else
                                {
                                    dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)),
                                                                            Int32.Parse(horaEmissao[0].InnerText.Substring(0, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(3, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(6, 2)));                                   
                                }
                            }
                            catch { }                               
                        
                        }
                        else
                        {
                            try
                            {
                                    dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)));                                   
                            }
                            catch { }                               
                        }




                        lista.CompNfse[0].Nfse.InfNfse.DataEmissao = dataEmissao;
                    }
                    
                    // As in the batch query, the service's RPS element becomes the verification
                    // code.
                    children = doc.GetElementsByTagName("RPS", "*");
                    if (children != null && children.Count > 0)
                    {
                        lista.CompNfse[0].Nfse.InfNfse.CodigoVerificacao = children[0].InnerText;       

                    }                    

                    resp.Item = lista;
                }

                System.IO.Stream stream = new System.IO.MemoryStream(512000);
                XmlSerializer serializer = new XmlSerializer(typeof(ConsultarNfseFaixaResposta));
                serializer.Serialize(stream, resp);                
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                resposta = System.Text.UTF8Encoding.UTF8.GetString(bytes);



            }
            catch (Exception x)
            {
                // This catch writes nothing to the log; the exception message appears only in the
                // returned XML.
                resposta = "<ConsultarNfseFaixaResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>" + System.Security.SecurityElement.Escape(x.Message) + "</Mensagem></MensagemRetorno></ListaMensagemRetorno></ConsultarNfseFaixaResposta>";
            }
        }

        /// <summary>
        /// Queries an invoice by RPS with operation code 3. It finds user, hash and batch through
        /// the "&lt;CpfCnpj&gt;.&lt;number&gt;.&lt;series&gt;.&lt;type&gt;" file written at send
        /// time. Any exception, including a non-numeric RPS number or a missing file, becomes an
        /// E99 reply with the exception message.
        /// </summary>
        public void BeltaroConsultarNfseRps(BeltaroConsultarNfseRpsEnvio envio, string url, X509Certificate2 certificado, ref string resposta)
        {
            Log.WriteLine("plugin_assesorpublico BeltaroConsultarNfseRps " + VERSAO);

            try
            {
                // Int64.Parse normalizes the number the same way the writer did, so "0007" and "7"
                // both open "lotes/<CpfCnpj>.7.<series>.<type>".
                string nomeArquivo = envio.ConsultarNfseRpsEnvio.Prestador.CpfCnpj.Item + "." + Int64.Parse(envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Numero).ToString() + "." + envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Serie + "." + envio.ConsultarNfseRpsEnvio.IdentificacaoRps.Tipo.ToString();
                StreamReader sr = new StreamReader(CaminhoLote(nomeArquivo));
                
                string usuario = sr.ReadLine();
                string senha = sr.ReadLine();
                string numeroDoLote = sr.ReadLine();
                sr.Close();
                string strEnvio = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><NFSE><IDENTIFICACAO><INSCRICAO>" +
                                    envio.ConsultarNfseRpsEnvio.Prestador.InscricaoMunicipal +
                                    "</INSCRICAO><LOTE>" +
                                    numeroDoLote +
                                    "</LOTE></IDENTIFICACAO></NFSE>";

                Log.WriteLine("ENVIO convertido\r\n" + strEnvio);

                ServicePointManager.Expect100Continue = false;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                proxy_elrotro.Nfse servico = new proxy_elrotro.Nfse();
                servico.Url = url;
                if (url.StartsWith("https"))
                    servico.ClientCertificates.Add(certificado);

                string strResposta = servico.Execute(3, usuario, senha, strEnvio);
                Log.WriteLine("RESPOSTA\r\n" + strResposta);

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                try
                {
                    doc.LoadXml(strResposta);
                }
                catch { RespostaComoInconsistencia(doc, strResposta); }

                ConsultarNfseRpsResposta resp = new ConsultarNfseRpsResposta();

                System.Xml.XmlNodeList children = doc.GetElementsByTagName("INCONSISTENCIA", "*");

                if (children != null && children.Count > 0)
                {
                    resp.Item = new ListaMensagemRetorno();
                    ConverteInconsistencias(children[0], ((ListaMensagemRetorno)resp.Item));
                }
                else
                {
                    // Unlike the batch query, no ".cod." file is written here, so cancel and range
                    // query still need a prior batch query to find this invoice.
                    resp.Item = new tcCompNfse();

                    ((tcCompNfse)resp.Item).Nfse = new tcNfse();
                    ((tcCompNfse)resp.Item).Nfse.InfNfse = new tcInfNfse();
                    // COD becomes the invoice number only when present; otherwise Numero stays
                    // unset.
                    children = doc.GetElementsByTagName("COD", "*");

                    if (children != null && children.Count > 0)
                    {
                        ((tcCompNfse)resp.Item).Nfse.InfNfse.Numero = children[0].InnerText;
                    }
                    // The date and time parse follows the same positional rules as the batch
                    // query, with failures leaving year 1.
                    children = doc.GetElementsByTagName("DATA", "*");

                    if (children != null && children.Count > 0)
                    {
                        DateTime dataEmissao = new DateTime();

                        System.Xml.XmlNodeList horaEmissao = doc.GetElementsByTagName("HORA", "*");
                        if (horaEmissao != null && horaEmissao.Count > 0 && horaEmissao[0].InnerText.Trim() != ":  :")
                        {
                            
                            try
                            {
                                if(horaEmissao[0].InnerText.Length > 8)
                                {
                                    dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)),
                                                                            Int32.Parse(horaEmissao[0].InnerText.Substring(11, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(14, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(17, 2)));   
                                }
                                else
                                {
                                    dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)),
                                                                            Int32.Parse(horaEmissao[0].InnerText.Substring(0, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(3, 2)), Int32.Parse(horaEmissao[0].InnerText.Substring(6, 2)));                                   
                                }
                            }
                            catch { }                               
                        
                        }
                        else
                        {
                            try
                            {
                                    dataEmissao = new DateTime(Int32.Parse(children[0].InnerText.Substring(6)), Int32.Parse(children[0].InnerText.Substring(3, 2)), Int32.Parse(children[0].InnerText.Substring(0, 2)));                                   
                            }
                            catch { }                               
                        }

                        ((tcCompNfse)resp.Item).Nfse.InfNfse.DataEmissao = dataEmissao;
                    }

                    // The RPS element again fills the verification code.
                    children = doc.GetElementsByTagName("RPS", "*");

                    if (children != null && children.Count > 0)
                    {
                        ((tcCompNfse)resp.Item).Nfse.InfNfse.CodigoVerificacao = children[0].InnerText;       

                    }
                }
                

                System.IO.Stream stream = new System.IO.MemoryStream(512000);
                XmlSerializer serializer = new XmlSerializer(typeof(ConsultarNfseRpsResposta));                
                serializer.Serialize(stream, resp);
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int)stream.Length);
                resposta = System.Text.UTF8Encoding.UTF8.GetString(bytes);



            }
            catch (Exception x)
            {
                resposta = "<ConsultarNfseRpsResposta xmlns=\"http://www.abrasf.org.br/nfse.xsd\"><ListaMensagemRetorno><MensagemRetorno><Codigo>E99</Codigo><Mensagem>" + System.Security.SecurityElement.Escape(x.Message) + "</Mensagem></MensagemRetorno></ListaMensagemRetorno></ConsultarNfseRpsResposta>";
            }
        }
        


        #region Funcoes Auxiliares

        /// <summary>
        /// Builds the service's NFSE document: one NOTA per RPS, plus a header taken from the batch
        /// and its first RPS. ListaRps must hold at least QuantidadeRps entries, and at least one,
        /// or the indexing here throws.
        /// </summary>
        private nfse_elrotro.NFSE ConverteEnviarLoteRpsEnvio(EnviarLoteRpsEnvio orig, BeltaroEnviarLoteRpsEnvio envio)
        {
            NFSE dest = new NFSE();

            // começa com as notas

            dest.NOTAS = new NFSENOTA[orig.LoteRps.QuantidadeRps];
            for (int i = 0; i < orig.LoteRps.QuantidadeRps; i++)
            {
                dest.NOTAS[i] = new NFSENOTA();
                dest.NOTAS[i].LOTE = orig.LoteRps.NumeroLote;

            }

            // identifica o prestador

            dest.IDENTIFICACAO = new NFSEIDENTIFICACAO();
            // The layout version sent to the service is fixed at "1.00".
            dest.IDENTIFICACAO.VERSAO = "1.00";
            // Month and year come from the first RPS's Competencia as plain integers, so March is
            // "3", not "03".
            dest.IDENTIFICACAO.MESCOMP = orig.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Competencia.Month.ToString();
            dest.IDENTIFICACAO.ANOCOMP = orig.LoteRps.ListaRps[0].InfDeclaracaoPrestacaoServico.Competencia.Year.ToString();
            dest.IDENTIFICACAO.INSCRICAO = orig.LoteRps.InscricaoMunicipal;


            // tenta preencher o resto

            for (int i = 0; i < orig.LoteRps.QuantidadeRps; i++)
            {

                tcInfRps rps = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico.Rps;
                tcInfDeclaracaoPrestacaoServico infDeclaracaoPrestacaoServico = orig.LoteRps.ListaRps[i].InfDeclaracaoPrestacaoServico;
                tcDadosServico servico = infDeclaracaoPrestacaoServico.Servico;
                tcValoresDeclaracaoServico valor = servico.Valores;

                

                // Every note gets the batch number as SEQUENCIA. BeltaroCancelarNfse later sends
                // that same number as SEQUENCIA.
                dest.NOTAS[i].SEQUENCIA = orig.LoteRps.NumeroLote;
                // In a custom format, "/" and ":" are the current culture's date and time
                // separators, so the text depends on the culture the process runs under.
                dest.NOTAS[i].DATAEMISSAO = rps.DataEmissao.ToString("dd/MM/yyyy");
                dest.NOTAS[i].HORAEMISSAO = rps.DataEmissao.ToString("HH:mm:ss");

                // "D" is the default. It becomes "F" only when the complement supplies the
                // provider's address and its municipality code differs from the service's.
                dest.NOTAS[i].LOCAL = "D";  // padrão

                if (envio.ComplementoLote != null && envio.ComplementoLote.DadosPrestador != null && envio.ComplementoLote.DadosPrestador.Endereco != null)
                {
                    if (servico.CodigoMunicipio != envio.ComplementoLote.DadosPrestador.Endereco.CodigoMunicipio)
                        dest.NOTAS[i].LOCAL = "F";       // fora do municipio
                }

                dest.NOTAS[i].SITUACAO = "1";
                // Only IssRetido equal to 1 counts as withheld; any other value gives "N" here and
                // "0.00" for RETENCAO.
                dest.NOTAS[i].RETIDO = servico.IssRetido == 1 ? "S" : "N";
                dest.NOTAS[i].ATIVIDADE = servico.CodigoTributacaoMunicipio;
                
                // The format always gives at least one integer digit and exactly two decimals.
                // Replacing "," with "." turns a comma-decimal culture's "2,50" into "2.50". The
                // format has no grouping, so no other comma can appear.
                dest.NOTAS[i].ALIQUOTAAPLICADA =  servico.Valores.Aliquota.ToString("###########0.00").Replace(",", ".");

                dest.NOTAS[i].DEDUCAO = "0.00";
                dest.NOTAS[i].IMPOSTO = valor.ValorIss.ToString("###########0.00").Replace(",", ".");
                // The retention equals the ISS value when withheld and is zero otherwise.
                dest.NOTAS[i].RETENCAO = servico.IssRetido == 1 ? valor.ValorIss.ToString("###########0.00").Replace(",", ".") : "0.00";


                // Observations are matched to notes by position: ComplementoRps[i] belongs to
                // ListaRps[i]. A shorter array leaves the later notes without one.
                if (envio.ComplementoRps != null && envio.ComplementoRps.Length > i)
                {
                    dest.NOTAS[i].OBSERVACAO = envio.ComplementoRps[i].Observacao;
                }

                // An empty string makes the serializer write an empty element, where a null field
                // would be left out.
                if (dest.NOTAS[i].OBSERVACAO == null)
                    dest.NOTAS[i].OBSERVACAO = "";


                // Without a Tomador, all customer fields stay null and are left out of the
                // serialized note.
                if (infDeclaracaoPrestacaoServico.Tomador != null)
                {
                    if(infDeclaracaoPrestacaoServico.Tomador.IdentificacaoTomador != null)
                        if (infDeclaracaoPrestacaoServico.Tomador.IdentificacaoTomador.CpfCnpj != null)
                            dest.NOTAS[i].CPFCNPJ = infDeclaracaoPrestacaoServico.Tomador.IdentificacaoTomador.CpfCnpj.Item;

                    // The same RazaoSocial fills both the legal name and the trade name.
                    dest.NOTAS[i].NOMERAZAO = infDeclaracaoPrestacaoServico.Tomador.RazaoSocial;
                    dest.NOTAS[i].NOMEFANTASIA = infDeclaracaoPrestacaoServico.Tomador.RazaoSocial;

                    if (infDeclaracaoPrestacaoServico.Tomador.Endereco != null)
                    {
                        dest.NOTAS[i].MUNICIPIO = infDeclaracaoPrestacaoServico.Tomador.Endereco.CodigoMunicipio.ToString();
                        dest.NOTAS[i].BAIRRO = infDeclaracaoPrestacaoServico.Tomador.Endereco.Bairro;
                        dest.NOTAS[i].CEP = infDeclaracaoPrestacaoServico.Tomador.Endereco.Cep;                            
                        // The street prefix is always "RUA", whatever the address actually holds.
                        dest.NOTAS[i].PREFIXO = "RUA";

                        dest.NOTAS[i].LOGRADOURO = infDeclaracaoPrestacaoServico.Tomador.Endereco.Endereco;
                        // A missing complement becomes "" so the element is still written.
                        dest.NOTAS[i].COMPLEMENTO = infDeclaracaoPrestacaoServico.Tomador.Endereco.Complemento != null ? infDeclaracaoPrestacaoServico.Tomador.Endereco.Complemento : "";
                        dest.NOTAS[i].NUMERO = infDeclaracaoPrestacaoServico.Tomador.Endereco.Numero;
                    }
                }  
                
                // The federal withholdings use the same two-decimal, dot-separated format as the
                // ISS values.
                dest.NOTAS[i].PIS = valor.ValorPis.ToString("###########0.00").Replace(",", ".");
                dest.NOTAS[i].COFINS = valor.ValorCofins.ToString("###########0.00").Replace(",", ".");
                dest.NOTAS[i].INSS = valor.ValorInss.ToString("###########0.00").Replace(",", ".");
                dest.NOTAS[i].IR = valor.ValorIr.ToString("###########0.00").Replace(",", ".");
                dest.NOTAS[i].CSLL = valor.ValorCsll.ToString("###########0.00").Replace(",", ".");


                // DENTROPAIS is always "S".
                dest.NOTAS[i].DENTROPAIS = "S";

                

                // Service lines are matched to this RPS by exact string equality of the RPS
                // number. The first pass counts the matches so the SERVICOS array is sized
                // exactly; the second pass fills it. With no match, SERVICOS stays null.
                if (envio.ComplementoServicos != null)
                {
                    int cs = 0;
                    for (int j = 0; j < envio.ComplementoServicos.Length; j++)
                    {
                        if (envio.ComplementoServicos[j].IdentificacaoRps.Numero == rps.IdentificacaoRps.Numero)
                            cs++;
                    }

                    if (cs > 0)
                    {
                        dest.NOTAS[i].SERVICOS = new NFSENOTASERVICO[cs];
                        int k = 0;

                        for (int j = 0; j < envio.ComplementoServicos.Length; j++)
                        {
                            if (envio.ComplementoServicos[j].IdentificacaoRps.Numero == rps.IdentificacaoRps.Numero)
                            {
                                dest.NOTAS[i].SERVICOS[k] = new NFSENOTASERVICO();
                                dest.NOTAS[i].SERVICOS[k].DESCRICAO = envio.ComplementoServicos[j].Servico.Discriminacao;


                                // With any discount, the line is sent as quantity 1 at the full
                                // service value instead of a per-unit value.
                                if (envio.ComplementoServicos[j].Servico.Valores.DescontoIncondicionado > 0 || envio.ComplementoServicos[j].Servico.Valores.DescontoCondicionado > 0 )
                                {
                                    dest.NOTAS[i].SERVICOS[k].VALORUNIT = envio.ComplementoServicos[j].Servico.Valores.ValorServicos.ToString("#########0.00").Replace(",", ".");
                                    // Quantities use four decimals: 1 becomes "1.0000".
                                    dest.NOTAS[i].SERVICOS[k].QUANTIDADE = (1).ToString("######0.0000").Replace(",", ".");
                                }
                                else
                                {
                                    decimal valorUnitario = envio.ComplementoServicos[j].Servico.Valores.ValorServicos;
                                    if (envio.ComplementoServicos[j].Quantidade > 0)
                                    {
                                        // The unit value is the total divided by the quantity. For
                                        // example, 100 / 3 gives 33.333…, sent as "33.33", with
                                        // QUANTIDADE "3.0000".
                                        valorUnitario = envio.ComplementoServicos[j].Servico.Valores.ValorServicos / envio.ComplementoServicos[j].Quantidade;
                                        dest.NOTAS[i].SERVICOS[k].QUANTIDADE = envio.ComplementoServicos[j].Quantidade.ToString("######0.0000").Replace(",", ".");
                                    }
                                    else
                                        dest.NOTAS[i].SERVICOS[k].QUANTIDADE = (1).ToString("######0.0000").Replace(",", ".");
                                   
                                    dest.NOTAS[i].SERVICOS[k].VALORUNIT = valorUnitario.ToString("#########0.00").Replace(",", ".");


                                    // When the taxpayer's configurator entry
                                    // "defineQuantidadeValorUnitario" equals "sim" in any case,
                                    // the split above is overridden with quantity 1 and the full
                                    // value. The entry is looked up again for every matching
                                    // service line.
                                    if (Funcoes.FunGenericas.BuscaComplementosConfigurador(envio.EnviarLoteRpsEnvio.LoteRps.CpfCnpj.Item, "defineQuantidadeValorUnitario").Equals("sim", StringComparison.OrdinalIgnoreCase))
                                    {
                                        dest.NOTAS[i].SERVICOS[k].QUANTIDADE = (1).ToString("######0.0000").Replace(",", ".");
                                        dest.NOTAS[i].SERVICOS[k].VALORUNIT = envio.ComplementoServicos[j].Servico.Valores.ValorServicos.ToString("#########0.00").Replace(",", ".");
                                    }
                                }
                                // k advances only for matching lines, so it never passes the count
                                // computed in the first pass.
                                k++;
                            }
                        }
                    }                    
                }            

                
            }

            return dest;
        }


        /// <summary>
        /// Resolves a name inside the "lotes" folder and rejects any name that resolves outside it.
        /// For example, "x/../../y" climbs above the folder and throws ArgumentException. Every
        /// read and write of a lote file goes through this check.
        /// </summary>
        private static string CaminhoLote(string nomeArquivo)
        {
            // The trailing separator keeps a sibling folder whose name merely starts with "lotes",
            // such as "lotes2", from passing the prefix test.
            string pastaLotes = Path.GetFullPath("lotes") + Path.DirectorySeparatorChar;
            string caminho = Path.GetFullPath(Path.Combine("lotes", nomeArquivo));
            if (!caminho.StartsWith(pastaLotes, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Nome de arquivo de lote inválido: " + nomeArquivo);
            return caminho;
        }

        // resposta que não é XML (uma página de erro, por exemplo): vai como inconsistência, com o texto recebido
        private static void RespostaComoInconsistencia(System.Xml.XmlDocument doc, string strResposta)
        {
            // RemoveAll discards whatever a failed LoadXml may have left. The rebuilt document is
            // one INCONSISTENCIA holding a RESPOSTA child with the raw text, which
            // ConverteInconsistencias turns into "RESPOSTA:<text>\r\n".
            doc.RemoveAll();
            doc.AppendChild(doc.CreateElement("INCONSISTENCIA")).AppendChild(doc.CreateElement("RESPOSTA")).InnerText = strResposta;
        }

        /// <summary>
        /// Collapses all children of the inconsistency into one E99 message, appending
        /// "LocalName:InnerText\r\n" for each child. For example,
        /// &lt;CODIGO&gt;10&lt;/CODIGO&gt;&lt;DESCRICAO&gt;x&lt;/DESCRICAO&gt; gives
        /// "CODIGO:10\r\nDESCRICAO:x\r\n". An element with no children leaves MensagemRetorno
        /// unset.
        /// </summary>
        private void ConverteInconsistencias(System.Xml.XmlNode inconsistencia, ListaMensagemRetorno lista)
        {
            System.Xml.XmlNodeList children = inconsistencia.ChildNodes;
            if (children != null && children.Count > 0)
            {
                lista.MensagemRetorno = new tcMensagemRetorno[1];
                lista.MensagemRetorno[0] = new tcMensagemRetorno();
                lista.MensagemRetorno[0].Codigo = "E99";
                lista.MensagemRetorno[0].Mensagem = "";

                for (int i = 0; i < children.Count; i++)
                {
                    // A bare text child has the LocalName "#text", so an INCONSISTENCIA holding
                    // only text produces "#text:<text>\r\n".
                    lista.MensagemRetorno[0].Mensagem = lista.MensagemRetorno[0].Mensagem + children[i].LocalName + ":" + children[i].InnerText + "\r\n";
                }
            }
        }

        #endregion
    }
}
