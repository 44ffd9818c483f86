#region DOTNET
using System;
using System.Collections.Generic;
#endregion

namespace BriviNia.Core.Models.MobileCriar
{
    /// <summary>
    /// Calendar entry for one date string, holding the schedules shown on that date.
    /// </summary>
    public class Calendar
    {
        /// <summary>
        /// Data do Calendário
        /// </summary>
        public String date { get; set; }

        /// <summary>
        /// Lista de eventos para o Calendário
        /// </summary>
        public List<Schedule> schedules { get; set; }
    }

    public class Schedule
    {
        /// <summary>
        /// Id do evento
        /// </summary>
        public String id { get; set; }

        /// <summary>
        /// Hora do evento
        /// </summary>
        public String time { get; set; }

        /// <summary>
        /// Título
        /// </summary>
        public String title { get; set; }

        /// <summary>
        /// Descrição do evento
        /// </summary>
        public String description { get; set; }

        /// <summary>
        /// Cor do evento
        /// </summary>
        public String color { get; set; }

        /// <summary>
        /// Color depends only on the type of information. Any type not listed gets black "#000000".
        /// There is no parameterless constructor, so a deserializer must be able to use this one.
        /// </summary>
        public Schedule(EnumeradoresApi.TipoInformacao tipo)
        {
            switch (tipo)
            {
                case EnumeradoresApi.TipoInformacao.Evento:
                    this.color = "#FF3300";
                    break;
                case EnumeradoresApi.TipoInformacao.Prova:
                    this.color = "#009900";
                    break;
                case EnumeradoresApi.TipoInformacao.Financeiro:
                    this.color = "#CC0000";
                    break;
                case EnumeradoresApi.TipoInformacao.Feriado:
                    this.color = "#00FF00";
                    break;
                default:
                    this.color = "#000000";
                    break;
            }
        }
    }

    #region CalendarAluno
    /// <summary>
    /// Base request. All three fields start as "" so they are never serialized as null.
    /// </summary>
    public class ReqGeral
    {
        /// <summary>
        /// Token recebido na autenticação
        /// </summary>
        public String token { get; set; }

        /// <summary>
        /// IDA
        /// </summary>
        public String ida { get; set; }

        /// <summary>
        /// IDB
        /// </summary>
        public String idb { get; set; }

        /// <summary>
        /// Construtor
        /// </summary>
        public ReqGeral()
        {
            this.token = "";
            this.ida = "";
            this.idb = "";
        }
    }

    /// <summary>
    /// The year is sent as a string, not a number.
    /// </summary>
    public class ReqCalendar : ReqGeral
    {
        /// <summary>
        /// Ano que deseja ser trazido do servidor
        /// </summary>
        public String year { get; set; }
    }

    public class ReqWarns : ReqGeral
    {
        /// <summary>
        /// Texto da pesquisa
        /// </summary>
        public String search { get; set; }
    }

    /// <summary>
    /// Generic response wrapper. obj has no fixed type, so callers must know what to cast it to.
    /// </summary>
    public class Retorno
    {
        /// <summary>
        /// Objeto do retorno
        /// </summary>
        public object obj { get; set; }

        /// <summary>
        /// Se ocorreu algum erro true. Se não false.
        /// </summary>
        public bool error { get; set; }
    }
    #endregion

    /// <summary>
    /// A notice listed in a month of the calendar.
    /// </summary>
    public class Warns
    {
    }

    /// <summary>
    /// Groups the Warns items under a month name. The list is not initialized here.
    /// </summary>
    public class Months
    {
        /// <summary>
        /// Nome do Mês
        /// </summary>
        public String description { get; set; }

        /// <summary>
        /// Lista de Eventos do Mês
        /// </summary>
        public List<Warns> list { get; set; }
    }
}
