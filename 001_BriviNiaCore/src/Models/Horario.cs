/*
 * Holds a timetable slot with text start and end times, weekday number and name, discipline,
 * teacher and class, plus flags for diary use, current class and exclusion.
 */
namespace BriviNia.Core.Models
{
    //Classe que representa o horario utilizado no diario de frequencia e consulta do diario do professor
    public class Horario
    {
        public string Descricao { get; set; }
        public string Inicio { get; set; }
        public string Fim { get; set; }
        public int DiaSemana { get; set; }
        public string NomeDiaSemana { get; set; }
        public Disciplina Disciplina { get; set; }
        public Professor Professor { get; set; }
        public Turma Turma { get; set; }
        public string Id { get; set; }
        public bool EhDiarioFrequencia { get; set; }
        public bool aulaAgora { get; set; }
        public bool Excluido { get; set; }

        /// <summary>
        /// MemberwiseClone copies fields one level deep, so the copy shares the same Disciplina,
        /// Professor and Turma objects.
        /// </summary>
        public Horario ShallowCopy()
        {
            return (Horario)this.MemberwiseClone();
        }

        public override string ToString()
        {
            return Descricao ?? "";
        }
    }
}
