/*
 * Holds a course with its order, name, abbreviation and type, plus lists of series and
 * disciplines. The parameterless constructor starts both lists empty, and ToString returns the
 * name or an empty string when it is null.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    //Classe que representa o curso
    public class Curso
    {
        public string Id { get; set; }
        public int Ordem { get; set; }
        public string Nome { get; set; }
        public string Abreviatura { get; set; }
        public List<Serie> Series { get; set; }
		public List<Disciplina> Disciplinas { get; set; }
        public String TipoCurso { get; set; }

        public Curso()
        {
            Series = new List<Serie>();
            Disciplinas = new List<Disciplina>();
        }

        /// <summary>
        /// Disciplinas is not set here and stays null. The Series list passed in is stored as the
        /// same reference, not copied.
        /// </summary>
        public Curso(string Id, int Ordem, string Nome, string Abreviatura, List<Serie> Series) {
            this.Id = Id;
            this.Ordem = Ordem;
            this.Nome = Nome;
            this.Abreviatura = Abreviatura;
            this.Series = Series;
        }

        public override string ToString()
        {
            return Nome ?? "";
        }
    }
}
