/*
 * Links a weekday number with a discipline, teacher and class in a timetable slot. The constructor
 * fills each reference with a blank object, the id with an empty string and the flags with false.
 */
namespace BriviNia.Core.Models
{
    public class DisciplinasHorario
    {
        public int DiaSemana { get; set; }
        public Disciplina Disciplina { get; set; }
        public Professor Professor { get; set; }
        public Turma Turma { get; set; }
        public string Id { get; set; }
        public bool EhDiarioFrequencia { get; set; }
        public string LinkAulaOnline { get; set; }
        public bool MostraAoVivo { get; set; }

        public DisciplinasHorario()
        {
            Disciplina = new Disciplina();
            Turma = new Turma();
            Professor = new Professor();
            DiaSemana = 0;
            Id = "";
            EhDiarioFrequencia = false;
            MostraAoVivo = false;
        }

    }
}
