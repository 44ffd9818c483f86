/*
 * Holds a discipline with its order, names, front flags, online class link and live flag, plus its
 * series, classes and teacher. Both constructors start the lists empty and create a blank teacher,
 * so these are not null on a new instance. ToString returns the name or an empty string when it is
 * null.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    //Classe que representa a disciplina
    public class Disciplina
    {
        public string Id { get; set; }
        public int Ordem { get; set; }
        public string Nome { get; set; }
        public string NomeFormatado { get; set; }
        public bool EhFrente { get; set; }
        public bool TemFrente { get; set; }
        public List<Serie> Series { get; set; }
        public List<Turma> Turmas { get; set; }
        public Professor Professor { get; set; }
        public string LinkAulaOnline { get; set; }
        public bool MostraAoVivo { get; set; }


        public Disciplina()
        {
            Series = new List<Serie>();
            Turmas = new List<Turma>();
            Professor = new Professor();
        }

        public Disciplina(string Id, string Nome, int Ordem, bool EhFrente)
        {
            this.Id = Id;
            this.Nome = Nome;
            this.Ordem = Ordem;
            this.EhFrente = EhFrente;
            Series = new List<Serie>();
            Turmas = new List<Turma>();
            Professor = new Professor();
            MostraAoVivo = false;
        }

        public override string ToString()
        {
            return Nome ?? "";
        }
    }
}
