/*
 * Holds one day cell of an attendance diary: day, month and optional year as strings, the
 * attendance mark, an open flag, its class-schedule id and flags for diary, added and removed
 * days.
 */
namespace BriviNia.Core.Models
{
    public class DiarioFrequenciaDia
    {
        /// <summary>
        /// The last two parameters are optional, so callers may leave DiaRemovido false and Ano
        /// null.
        /// </summary>
        public DiarioFrequenciaDia(string pDia, string pMes, 
            string pFrequencia, bool pLiberado, string pIdhorarioTurma, bool? pEhDiario, 
            bool pEhDiaIncluido, bool diaRemovido = false, string ano = null)
        {
            Dia = pDia;
            Mes = pMes;
            Frequencia = pFrequencia;
            liberado = pLiberado;
            IdHorarioTurma = pIdhorarioTurma;
            EhDiario = pEhDiario;
            EhDiaIncluido = pEhDiaIncluido;
            DiaRemovido = diaRemovido;
            Ano = ano;
        }

        public string Dia { get; set; }
        public string Mes { get; set; }
        public string Ano { get; set; }
        public string Frequencia { get; set; }
        public bool liberado { get; set; }
        public string IdHorarioTurma { get; set; }
        public bool? EhDiario { get; set; }
        public bool EhDiaIncluido { get; set; }
        public bool DiaRemovido { get; set; }
    }
}
