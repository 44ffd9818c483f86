/*
 * Attendance query for one class on one day. Data is non-nullable, so an unset date reads
 * DateTime.MinValue.
 */
using System;

namespace BriviNia.Core
{
    public class ReqBuscaFrequenciaDia
    {
        public string Token { get; set; }
        public string IdTurma { get; set; }
        public string IdUnidade { get; set; }
        public string IdFuncionario { get; set; }
        public string IdPeriodo { get; set; }
        public DateTime Data { get; set; }
    }
}
