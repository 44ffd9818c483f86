#region .NET Core
using System;
using System.Collections.Generic;
#endregion

namespace BriviNia.Core.Models
{
    /// <summary>
    /// Classe que representa como o aluno está o dia.
    /// </summary>
    public class DiaDoAluno
    {

        /// <summary>
        /// Código do Aluno
        /// </summary>
        public String IdAluno { get; set; }

        /// <summary>
        /// Observação referente ao DiaDoAluno
        /// </summary>
        public String Observacao { get; set; }

        /// <summary>
        /// Lista de Ocorrências do Aluno.
        /// </summary>
        public List<Ocorrencia> Ocorrencias { get; set; }

    }
}
