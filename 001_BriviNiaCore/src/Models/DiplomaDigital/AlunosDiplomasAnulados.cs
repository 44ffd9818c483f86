/*
 * Bundles one record from two Guid keys, a timestamp, and one instance each of the student,
 * matrícula, matriz, course and matriz-aluno models. Every nested object is created up front, so
 * reading a sub-property finds no null unless a caller assigns one.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class AlunosDiplomasAnulados
    {
        public Guid IDMatrizAnulada { get; set; } = Guid.Empty;
        public Guid IDVersao { get; set; } = Guid.Empty;

        public DateTime DataHoraAnulacao { get; set; } = DateTime.MinValue;

        public AlunoDiploma Aluno { get; set; } = new AlunoDiploma();
        public MatriculaDiploma Matricula { get; set; } = new MatriculaDiploma();
        public MatrizDiploma Matriz { get; set; } = new MatrizDiploma();
        public CursoDiploma Curso { get; set; } = new CursoDiploma();
        public MatrizAlunoDiploma MatrizAluno { get; set; } = new MatrizAlunoDiploma();
    }
}
