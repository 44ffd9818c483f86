/*
 * Holds a group of survey questions with its order, description, per-discipline-and-teacher flag,
 * question and answered counts, parent survey and questions.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    //Classe que representa o grupo de perguntas da enquete
    public class GrupoEnquete
    {
        public string Id { get; set; }
        public int Ordem { get; set; }
        public string Descricao { get; set; }
        public bool PorDisciplinaProfessor { get; set; }
        public int QtdPerguntas { get; set; }
        public int QtdRespondidas { get; set; }
        public Enquete enquete { get; set; }
        public List<PerguntaEnquete> perguntas { get; set; }
    }
}
