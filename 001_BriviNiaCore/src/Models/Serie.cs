/*
 * Holds a series with its order, name, abbreviation and pass mark as text, together with its
 * classes, subjects and stages.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class Serie
    {
        public string Id { get; set; } = default!;
        public int Ordem { get; set; } = default!;
        public string Nome { get; set; } = default!;
        public string Abreviatura { get; set; } = default!;
        public string NotaAprovacao { get; set; } = default!;
        public List<Turma> Turmas { get; set; }
        public List<Disciplina> Disciplinas { get; set; }
        public List<Etapa> Etapas { get; set; }

        public Serie()
        {
            this.Turmas = new List<Turma>();
            this.Disciplinas = new List<Disciplina>();
            this.Etapas = new List<Etapa>();
        }

        /// <summary>
        /// Takes the given Turmas list as is, even if null, and leaves Disciplinas and Etapas null.
        /// The parameterless constructor instead creates all three lists empty.
        /// </summary>
        public Serie(string Id, int Ordem, string Nome, string Abreviatura, List<Turma> Turmas)
        {
            this.Id = Id;
            this.Ordem = Ordem;
            this.Nome = Nome;
            this.Abreviatura = Abreviatura;
            this.Turmas = Turmas;
        }

        /// <summary>
        /// A series without a name prints as an empty string.
        /// </summary>
        public override string ToString()
        {
            return Nome ?? "";
        }
    }
}
