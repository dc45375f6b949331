/*
 * Builds a ConsultarLoteRpsResposta holding one return message, serializes it with XmlSerializer
 * into memory and returns the bytes decoded as UTF-8 text.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

using nfsetipos;

namespace nfsecomum
{
    public static class Rotinas
    {
        // Resposta da consulta de um lote que ainda não foi processado depois de todas as tentativas
        public static string LoteNaoProcessado()
        {
            ConsultarLoteRpsResposta resp = new ConsultarLoteRpsResposta();
            resp.Situacao = 2;
            ListaMensagemRetorno lista = new ListaMensagemRetorno();
            lista.MensagemRetorno = new tcMensagemRetorno[1];
            lista.MensagemRetorno[0] = new tcMensagemRetorno();
            lista.MensagemRetorno[0].Codigo = "E99";
            lista.MensagemRetorno[0].Mensagem = "O lote ainda não foi processado";
            // Item takes either this ListaMensagemRetorno or a ListaNfse object, and the
            // serializer picks the element name from the runtime type.
            resp.Item = lista;

            MemoryStream stream = new MemoryStream();
            new XmlSerializer(typeof(ConsultarLoteRpsResposta)).Serialize(stream, resp);
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
