/*
 * Extends a timetable slot with a one-character attendance mark that defaults to '*'.
 */
namespace BriviNia.Core.Models
{
    public class HorarioPorDia : Horario

    {
        public char Frequencia { get; set; }

        public HorarioPorDia()
        {
            this.Frequencia = '*';
        }
    }
}
