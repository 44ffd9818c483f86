/*
 * Carries one class-content entry to change, with its flags, attached files and the Operacao to
 * apply. The type only holds data and makes no checks.
 */
using BriviNia.Core.Models;
using System;
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqAlteraConteudoTurma
    {
        public string Token { get; set; }
        public string IdConteudo { get; set; }
        public string IdDisciplina { get; set; }
        public string IdProfessor { get; set; }
        public string IdTurma { get; set; }
        public DateTime Data { get; set; }
        public string ConteudoDado { get; set; }
        public string AtividadesSala { get; set; }
        public string TarefaCasa { get; set; }
        /// <summary>
        /// This date is non-nullable, so an unset value reads DateTime.MinValue rather than being
        /// absent.
        /// </summary>
        public DateTime DataEntregaTarefa { get; set; }
        public bool EhPainel { get; set; }
        public bool Ehdiario { get; set; }
        public EnumeradoresApi.Operacao Operacao { get; set; }
        public List<Arquivo> ListaArquivos { get; set; }
        /// <summary>
        /// The task window below uses DateTime?, so null can mean "not given", which
        /// DataEntregaTarefa cannot express.
        /// </summary>
        public DateTime? DataInicioTarefa { get; set; }
        public DateTime? DataFimTarefa { get; set; }
    }
}
