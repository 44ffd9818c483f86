/*
 * Values follow declaration order from zero, so Sem_Confirmacao is 0 and Cancelada is 5.
 */
namespace BriviNia.Core.Models
{
    public enum Situacao
    {
        Sem_Confirmacao,
        Aceita,
        Recusada,
        Aguardando_Atendimento,
        Nao_Compareceu,
        Cancelada
    }
}
