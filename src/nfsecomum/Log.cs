using System;
using System.IO;

namespace nfsecomum
{
    public static class Log
    {
        private const string ARQUIVO = "nfse.log";
        private static readonly object trava = new object();

        // Acrescenta a linha, com data e hora, ao log da pasta de trabalho
        public static void WriteLine(string linha)
        {
            lock (trava)
                File.AppendAllText(ARQUIVO, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + linha + Environment.NewLine);
        }
    }
}
