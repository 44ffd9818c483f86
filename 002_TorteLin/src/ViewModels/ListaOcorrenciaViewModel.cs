/*
 * Loads the selected student's disciplinary occurrences from the start of the default school
 * period up to today, shows them newest first, and marks them as read. Once AlteraStatus accepts
 * the read status, each occurrence gets a local Lido entry and the stored unread counter is set to
 * zero. The change notifications at the end are raised whether or not VerificarUsuario let the
 * load run.
 */
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using TorteLin.Services;
using TorteLin.Services.DataAcess;
using TorteLin.Services.Mensagem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace TorteLin.ViewModels
{
    public class ListaOcorrenciaViewModel : BaseViewModel
    {

        readonly DiaAlunoDataAcessService serviceOcorrencia = new DiaAlunoDataAcessService();

        #region Variáveis  

        public ObservableCollection<Ocorrencia> listOcorrencias { get; set; }
        public bool notfoundIsVisible { get; set; } = false;
        public bool listaIsVisible { get; set; }
        #endregion
        #region Construtor
        public ListaOcorrenciaViewModel()
        {
        }
        #endregion


        #region Buscar e Alterar Status
        public async Task buscaOcorrencias()
        {
            if (VerificarUsuario())
            {
                var dataInicio = Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date;
                var dataFim = DateTime.Today.Date;

                var Id = Settings.AlunoSelecionado.Id;
                List<string> ModelosOcorrencias = new List<string>();
                // Only occurrences of the DISCIPLINAR model are requested.
                ModelosOcorrencias.Add("DISCIPLINAR");

                var listTodos = await serviceOcorrencia.BuscarDiaAluno(Id, dataInicio, dataFim, ModelosOcorrencias);

                listOcorrencias = new ObservableCollection<Ocorrencia>(listTodos);

                listOcorrencias = new ObservableCollection<Ocorrencia>(listOcorrencias.OrderByDescending(p => p.DataHora).ToList());

                if (listOcorrencias.Count == 0)
                {
                    notfoundIsVisible = true;
                    listaIsVisible = false;
                }
                else
                {
                    foreach (var info in listOcorrencias)
                    {
                        // Removes the "Data: " label so that only the date text after it remains.
                        info.DataFormatada = info.DataFormatada.Replace("Data: ", "");
                    }

                    notfoundIsVisible = false;
                    listaIsVisible = true;

                }
                // Called even for an empty list. The reply is upper-cased before comparing, so
                // "ok" or "Ok" also counts as success.
                var response = await AlteraStatus.alteraStatusOcorrencia(listOcorrencias, TipoStatusNotificacao.Lido);
                if (response.ToUpper() == "OK")
                {
                    foreach (var info in listOcorrencias)
                    {
                        BriviNia.Core.Models.StatusNotificacao status = new BriviNia.Core.Models.StatusNotificacao();
                        status.DataHoraStatus = DateTime.Now;
                        status.Status = TipoStatusNotificacao.Lido;
                        // Appends a Lido status stamped with the device clock, so the items read
                        // as read without being reloaded.
                        info.ListaStatus.Add(status);
                    }
                    // Stored as a string.
                    Settings.TotalNotificacoesOcorrenciasNaoLidos = "0";
                }

            }
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("listaIsVisible");
            NotifyPropertyChanged("listOcorrencias");
        }

        #endregion

    }
}
