#region .NET Core
using System.Collections.Generic;
#endregion

namespace BriviNia.Core.Models
{
    /// <summary>
    /// Classe que representa uma determinada turma criada em uma determinada instituição de ensino.
    /// </summary>
    public class Turma
    {
        /// <summary>
        /// Representa o código de uma determinada turma.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Representa o Apelido de uma determinada turma.
        /// </summary>
        public string Apelido { get; set; }
        /// <summary>
        /// Representa a Abreviatura de uma determinada turma.
        /// </summary>
        public string Abreviatura { get; set; }
        /// <summary>
        /// Representa a lista de disciplinas de uma determinada turma.
        /// </summary>
        public List<Disciplina> Disciplinas { get; set; }
        /// <summary>
        /// Representa a lista de alunos de uma determinada turma.
        /// </summary>
        public List<Aluno> Alunos { get; set; }
        /// <summary>
        /// Objeto que representa o professor da turma.
        /// </summary>
        public Professor Professor { get; set; }
        /// <summary>
        /// Indica se a turma está liberada para avaliações
        /// </summary>
        public bool Liberada { get; set; }
        /// <summary>
        /// Indica se a turma está bloqueada para edição.
        /// </summary>
        public bool BloqueadaEdicao { get; set; }
        /// <summary>
        /// Guarda o id da Serie a qual a turma esta vinculada, caso não tenha, sera nulo.
        /// </summary>
        public string IdSerie { get; set; }

        /// <summary>
        /// Parameterless constructor used for deserialization. Disciplinas, Alunos and Professor
        /// stay null until they are set.
        /// </summary>
        public Turma()
        {

        }

        /// <summary>
        /// Sets only identity and display fields. The lists, Professor and IdSerie are left null.
        /// </summary>
        public Turma(string Id, string Apelido, string Abreviatura)
        {
            this.Id = Id;
            this.Apelido = Apelido;
            this.Abreviatura = Abreviatura;
        }

        public override string ToString()
        {
            // Returns an empty string instead of null so display bindings and string concatenation
            // never receive null.
            return this.Apelido ?? "";
        }
    }
}
