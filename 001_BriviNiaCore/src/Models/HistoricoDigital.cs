/*
 * Describes a student's digital document record: student, enrollment, document and storage ids,
 * names, date and category. It also holds a list of validations, each with its id, time and the
 * validating user's name, and that list starts empty.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    //Classe para o Histórico Digital
    public class HistoricoDigital
    {
        public Guid IDAluno { get; set; }
        public Guid IDMatricula { get; set; }
        public Guid IDDocumento { get; set; }
        /// <summary>
        /// Nullable, unlike the other ids, so a record may lack this link.
        /// </summary>
        public Guid? IDMatrizxAluno { get; set; }
        public Guid IDGed { get; set; }

        public string NomeAluno { get; set; }
        public string NomeDocumento { get; set; }
        public DateTime DataDocumento { get; set; }
        public string CategoriaDocumento { get; set; }
        public List<ValidacaoHistoricoDigital> Validacoes { get; set; } = new List<ValidacaoHistoricoDigital>();
    }

    public class ValidacaoHistoricoDigital
    {
        public Guid IDValidacao { get; set; }
        public DateTime DataValidacao { get; set; }
        public string NomeUsuarioValidacao { get; set; }
    }
}
