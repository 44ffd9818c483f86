/*
 * Holds a survey question with description, group, discipline, order, multiple-choice flag,
 * options, one answer and an answer list. There is no constructor, so the lists start null.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    //Classe que representa o objeto pergunta da enquete
    public class PerguntaEnquete
    {
        public string Id { get; set; }
        public string Descricao { get; set; }
        public GrupoEnquete grupo { get; set; }
        public Disciplina disciplina { get; set; }
        public int Ordem { get; set; }
        public bool MultiplaEscolha { get; set; }
        public List<OpcaoEnquete> opcoes { get; set; }
        public RespostaEnquete resposta { get; set; }
        public List<RespostaEnquete> respostaMultipla { get; set; }
    }
}
