using System.IO;

namespace Funcoes
{
    public static class FunGenericas
    {
        private const string ARQUIVO = "complementos.txt";

        // Complemento "chave" configurado para o prestador, uma linha "cpfCnpj;chave;valor" em complementos.txt; "" quando não há
        public static string BuscaComplementosConfigurador(string cpfCnpj, string chave)
        {
            if (!File.Exists(ARQUIVO))
                return "";

            foreach (string linha in File.ReadAllLines(ARQUIVO))
            {
                string[] campos = linha.Split(';');
                if (campos.Length >= 3 && campos[0].Trim() == cpfCnpj && campos[1].Trim() == chave)
                    return campos[2].Trim();
            }
            return "";
        }
    }
}
