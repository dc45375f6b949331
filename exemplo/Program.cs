// Exemplo que faz a parte do programa principal (que não está neste projeto): cria o plugin como
// nfsecomum.IPluginSolucao, lê o pedido ABRASF de um arquivo XML, chama a operação e imprime a resposta.
using System;
using System.IO;
using System.Xml.Serialization;

using nfsecomum;
using nfsetipos;

namespace exemplo
{
    /// <summary>
    /// Runs a single plugin operation per process. The first argument picks the operation, the
    /// response text goes to standard output, and the exit code is 0, or 1 after any exception.
    /// </summary>
    public static class Program
    {
        private const string USO = "Uso: exemplo.exe versao | enviar|consultarlote|cancelar|consultarnfse|consultarnfserps URL ARQUIVO.xml | sincrono URL ARQUIVO.xml TENTATIVAS INTERVALO";

        public static int Main(string[] args)
        {
            try
            {
                IPluginSolucao plugin = new plugins.plugin_elrotro();
                string operacao = args.Length > 0 ? args[0] : "";
                // Argument count check: "versao" needs nothing more, "sincrono" needs five
                // (operation, URL, file, attempts, interval) and the rest need three. "enviar"
                // plus a URL alone gives two and stops here with the usage text, while an unknown
                // operation with enough arguments passes and reaches the default case.
                if (operacao != "versao" && args.Length < (operacao == "sincrono" ? 5 : 3))
                    throw new ArgumentException(USO);

                string resposta = null;
                switch (operacao)
                {
                    case "versao":
                        string versao = null, producao = null, homologacao = null;
                        plugin.Versao(ref versao);
                        plugin.RetornaURLs(ref producao, ref homologacao);
                        resposta = "Versao: " + versao + Environment.NewLine + "Producao: " + producao + Environment.NewLine + "Homologacao: " + homologacao;
                        break;
                    case "enviar":
                        // In every operation args[1] is the URL and args[2] is the request file,
                        // and the certificate is passed as null.
                        plugin.BeltaroEnviarLoteRps(Le<BeltaroEnviarLoteRpsEnvio>(args[2]), args[1], null, ref resposta);
                        break;
                    case "sincrono":
                        // int.Parse throws FormatException on a non-numeric attempts or interval
                        // value, which ends in the catch with exit code 1.
                        plugin.BeltaroEnviarLoteRpsSincrono(Le<BeltaroEnviarLoteRpsEnvio>(args[2]), args[1], null, int.Parse(args[3]), int.Parse(args[4]), ref resposta);
                        break;
                    case "consultarlote":
                        plugin.BeltaroConsultarLoteRps(Le<BeltaroConsultarLoteRpsEnvio>(args[2]), args[1], null, ref resposta);
                        break;
                    case "cancelar":
                        plugin.BeltaroCancelarNfse(Le<BeltaroCancelarNfseEnvio>(args[2]), args[1], null, ref resposta);
                        break;
                    case "consultarnfse":
                        plugin.BeltaroConsultarNfse(Le<BeltaroConsultarNfseEnvio>(args[2]), args[1], null, ref resposta);
                        break;
                    case "consultarnfserps":
                        plugin.BeltaroConsultarNfseRps(Le<BeltaroConsultarNfseRpsEnvio>(args[2]), args[1], null, ref resposta);
                        break;
                    default:
                        throw new ArgumentException(USO);
                }
                // If the plugin leaves resposta null, Console.WriteLine prints just an empty line.
                Console.WriteLine(resposta);
                return 0;
            }
            catch (Exception x)
            {
                Console.Error.WriteLine(x.Message);
                return 1;
            }
        }

        /// <summary>
        /// Deserializes the whole file as T. The root element must be T's class name in the nfse
        /// namespace, or Deserialize throws InvalidOperationException; a missing file throws
        /// FileNotFoundException, and both are caught in Main.
        /// </summary>
        private static T Le<T>(string arquivo)
        {
            using (StreamReader sr = new StreamReader(arquivo))
                return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
        }
    }
}
