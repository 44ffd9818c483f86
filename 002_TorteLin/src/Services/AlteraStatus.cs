/*
 * Pushes a new notification status for batches of publications, occurrences or messages. Each
 * public batch method keeps only the items whose current status is behind the requested one, as
 * decided by Adicona, and sends all their ids in one call to StatusDataAcessService. The result is
 * the service's reply string, or an empty string when no item qualified and nothing was sent.
 * alteraLidoInformacao reuses the publication path for a single item and records the read status
 * locally only on success.
 */
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace TorteLin.Services
{
    public class AlteraStatus
    {
        /// <summary>
        /// Collects Informacao.Id of each item that passes Adicona against its UltimoStatus. If no
        /// item passes, including when the list is empty, it returns "" without calling the
        /// service.
        /// </summary>
        public static async Task<string> alteraStatusPublicacao(ObservableCollection<Informacao> lista, TipoStatusNotificacao statusNotificacao)
        {
            string retorno = "";
            List<string> listaPara = new List<string>();
            foreach (Informacao info in lista)
            {
                if (Adicona(info.UltimoStatus, statusNotificacao))
                {
                    listaPara.Add(info.Id);
                }
            }
            if (listaPara.Count > 0)
            {
                var statusService = new StatusDataAcessService();
                retorno = await statusService.AlteraStatusPublicacao(statusNotificacao, listaPara);
            }
            return retorno;
        }

        /// <summary>
        /// Same flow as alteraStatusPublicacao, but it collects IdOcorrencia and sends the ids
        /// through AlteraStatusOcorrencia.
        /// </summary>
        public static async Task<string> alteraStatusOcorrencia(ObservableCollection<Ocorrencia> lista, TipoStatusNotificacao statusNotificacao)
        {
            string retorno = "";
            List<string> listaPara = new List<string>();
            foreach (Ocorrencia info in lista)
            {
                if (Adicona(info.UltimoStatus, statusNotificacao))
                {
                    listaPara.Add(info.IdOcorrencia);
                }
            }
            if (listaPara.Count > 0)
            {
                var statusService = new StatusDataAcessService();
                retorno = await statusService.AlteraStatusOcorrencia(statusNotificacao, listaPara);
            }
            return retorno;
        }

        public static async Task<string> alteraStatusMensagem(ObservableCollection<BriviNia.Core.Models.Mensagem> lista, TipoStatusNotificacao statusNotificacao)
        {
            string retorno = "";
            List<string> listaPara = new List<string>();
            foreach (BriviNia.Core.Models.Mensagem info in lista)
            {
                // The bare Status is wrapped in a new StatusNotificacao, which is never null, so
                // no message is ever selected for Recebido. The other targets compare only this
                // Status.
                if (Adicona(new StatusNotificacao() { Status = info.Status }, statusNotificacao))
                {
                    listaPara.Add(info.Id);
                }
            }
            if (listaPara.Count > 0)
            {
                var statusService = new StatusDataAcessService();
                retorno = await statusService.AlteraStatusMensagem(statusNotificacao, listaPara);
            }
            return retorno;
        }

        /// <summary>
        /// Decides whether moving from statusAtual to the requested status is an advance. For these
        /// five targets a null current status qualifies. Exibida also accepts an item at Recebido,
        /// and the later targets accept any current status declared earlier in the enum. Any other
        /// target returns false.
        /// </summary>
        private static bool Adicona(StatusNotificacao statusAtual, TipoStatusNotificacao statusNotificacao)
        {
            bool adicionar = false;
            switch (statusNotificacao)
            {
                case TipoStatusNotificacao.Recebido:
                    if (statusAtual == null)
                    {
                        adicionar = true;
                    }
                    break;
                case TipoStatusNotificacao.Exibida:
                    if (statusAtual == null || statusAtual.Status == TipoStatusNotificacao.Recebido)
                    {
                        adicionar = true;
                    }
                    break;
                case TipoStatusNotificacao.Lido:
                    // Relies on the enum's declared order: an item at Lido or any later value is
                    // skipped, so a read item is not sent again.
                    if (statusAtual == null || statusAtual.Status < TipoStatusNotificacao.Lido)
                    {
                        adicionar = true;
                    }
                    break;
                case TipoStatusNotificacao.LeituraConfirmada:
                    if (statusAtual == null || statusAtual.Status < TipoStatusNotificacao.LeituraConfirmada)
                    {
                        adicionar = true;
                    }
                    break;
                // An item already at LeituraConfirmada is still sent as Respondida; one already
                // answered is not.
                case TipoStatusNotificacao.Respondida:
                    if (statusAtual == null || statusAtual.Status < TipoStatusNotificacao.Respondida)
                    {
                        adicionar = true;
                    }
                    break;
            }
            return adicionar;
        }

        public static async Task alteraLidoInformacao(Informacao info)
        {
            var retorno = await alteraStatusPublicacao(new ObservableCollection<Informacao>() { info }, TipoStatusNotificacao.Lido);
            // retorno is "" when the item was already read, so nothing is appended then. The
            // comparison ignores case, so "ok" also counts as success.
            if (retorno.ToUpper() == "OK")
            {
                StatusNotificacao status = new StatusNotificacao();
                status.DataHoraStatus = DateTime.Now;
                status.Status = TipoStatusNotificacao.Lido;
                info.ListaStatus.Add(status);
            }
        }
    }
}
