/*
 * Groups organization, student, enrollment and debt ids with a list of Arquivo objects. Arquivos
 * is null unless assigned.
 */
using BriviNia.Core.Models;
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqEnviaArquivosPreMatriculaPos
    {
        public string Token { get; set; }
        public string IdOrganizacao { get; set; }
        public string IdAluno { get; set; }
        public string IdMatricula { get; set; }
        public string IdMatriculaxDebito { get; set; }
        public List<Arquivo> Arquivos { get; set; }
    }
}
