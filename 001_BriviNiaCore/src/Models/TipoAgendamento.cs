/*
 * Members are numbered by position, so Atendimento is 0 and Reuniao is 3.
 */
namespace BriviNia.Core.Models
{
    public enum TipoAgendamento
    {
        Atendimento,
        Matricula,
        Rematricula,
        Reuniao
    }
}
