#region .NET Core
using System.Collections.Generic;
#endregion

namespace BriviNia.Core.Models
{
    /// <summary>
    /// Classe usuário, possui informações do usuário autenticado no sistema.
    /// </summary>
    public class Usuario
    {
        /// <summary>
        /// Identificador do usuário no sistema.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Identificador da organização.
        /// </summary>
        public string IdOrganizacao { get; set; }
        /// <summary>
        /// Identificador do Funcionário
        /// </summary>
        public string IdFuncionario { get; set; }
        /// <summary>
        /// Nome do usuário.
        /// </summary>
        public string Nome { get; set; }
        /// <summary>
        /// Cpf do usuário autenticado.
        /// </summary>
        public string CPF { get; set; }
        /// <summary>
        /// Foto do usuário autenticado no sistema.
        /// </summary>
        public string Foto { get; set; }
        /// <summary>
        /// Caminho do Portal do usuário.
        /// </summary>
        public string CaminhoPainel { get; set; }
        /// <summary>
        /// Caminho da API do usuário.
        /// </summary>
        public string CaminhoApi { get; set; }
        /// <summary>
        /// Lista de Períodos Letivos que o Usuário esta vinculado.
        /// </summary>
        public List<PeriodoLetivo> PeriodosLetivos { get; set; }
        /// <summary>
        /// Período Letivo selecionado pelo usuário para navegar pelo aplicativo.
        /// </summary>
        public PeriodoLetivo PeriodoLetivoPadrao { get; set; }
        /// <summary>
        /// Lista de unidades que o usuário está conectado.
        /// </summary>
        public List<Unidade> Unidades { get; set; }
    }
}
