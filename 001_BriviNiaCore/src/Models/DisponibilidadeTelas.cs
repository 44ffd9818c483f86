/*
 * Holds one on/off flag per app screen or feature and lets callers read a flag by its name through
 * an indexer. The indexer hands the name to getPropertyValue, which scans the object's properties
 * with reflection and returns the matching value. Because of that scan, a flag added as a new bool
 * property is readable by name with no other change.
 */
using System.Reflection;

namespace BriviNia.Core.Models
{
    public class DisponibilidadeTelas
    {
        /// <summary>
        /// Every flag starts true, so a new object reports all features available until a flag is
        /// cleared.
        /// </summary>
        public bool Agenda { get; set; } = true;
        public bool Comunicacao { get; set; } = true;
        public bool Academico { get; set; } = true;
        public bool Administrativo { get; set; } = true;
        public bool Integracao { get; set; } = true;
        public bool Inicio { get; set; } = true;
        public bool Notas { get; set; } = true;
        public bool Tarefas { get; set; } = true;
        public bool Calendario { get; set; } = true;
        public bool CronogramaProvas { get; set; } = true;
        public bool Eventos { get; set; } = true;
        public bool Alerta { get; set; } = true;
        public bool Informativo { get; set; } = true;
        public bool Mensagens { get; set; } = true;
        public bool Enquete { get; set; } = true;
        public bool UltimasNotificacoes { get; set; } = true;
        public bool Faltas { get; set; } = true;
        public bool Ocorrencia { get; set; } = true;
        public bool MuralProfessor { get; set; } = true;
        public bool VideoAula { get; set; } = true;
        public bool PlanoEnsino { get; set; } = true;
        public bool Documentos { get; set; } = true;
        public bool DocumentosLista { get; set; } = true;
        public bool DocumentosSolicitacao { get; set; } = true;
        public bool DocumentosPendentes { get; set; } = true;
        public bool Configuracao { get; set; } = true;
        public bool SobreApp { get; set; } = true;
        public bool TarefasAula { get; set; } = true;
        public bool TarefasEntrega { get; set; } = true;
        public bool CPA { get; set; } = true;
        public bool Financeiro { get; set; } = true;
        public bool NotasGerais { get; set; } = true;
        public bool NotasDetalhada { get; set; } = true;
        public bool Boletim { get; set; } = true;
        public bool FichaAproveitamento { get; set; } = true;
        public bool SalaAula { get; set; } = true;
        public bool Horario { get; set; } = true;
        public bool Catraca { get; set; } = true;
        public bool Contrato { get; set; } = true;
        public bool TermoAditivo { get; set; } = true;
        public bool TermoImagem { get; set; } = true;
        public bool Historico { get; set; } = true;
        public bool FaleConosco { get; set; } = true;
        public bool FaleConoscoGoogleMeet { get; set; } = true;
        public bool FaleConoscoNumero { get; set; } = true;
        public bool FaleConoscoWhatssap { get; set; } = true;
        public bool FaleConoscoDuvidas { get; set; } = true;
        public bool Contrato1 { get; set; } = true;
        public bool Contrato2 { get; set; } = true;
        public bool MatriculaOnline { get; set; } = true;
        public bool ConteudoFuncionario { get; set; } = true;
        public bool FichaAproveitamentoFuncionario { get; set; } = true;
        public bool FrequenciaPorDia { get; set; } = true;
        public bool Grupos { get; set; } = true;
        public bool BannersFuncionario { get; set; } = true;
        public bool PositivoON { get; set; } = true;
        public bool EAD { get; set; } = true;

        /// <summary>
        /// Compares names by exact, case-sensitive match over GetRuntimeProperties, a linear scan
        /// on each call. Example: prop "Financeiro" returns the Financeiro flag. "financeiro" or an
        /// unknown name matches nothing and yields true, so a misspelled flag reads as enabled.
        /// </summary>
        public bool getPropertyValue(string prop)
        {
            foreach (var propertyInfo in GetType().GetRuntimeProperties())
            {
                if (propertyInfo.Name == prop)
                {
                    // The cast relies on the matched property being a bool, which holds for every
                    // flag declared here.
                    return (bool)propertyInfo.GetValue(this);
                }
            }
            // Fallback for names that match no property. It is also the result for a null name,
            // since no property name equals null.
            return true;
        }

        public bool this[string prop]
        {
            get { return getPropertyValue(prop); }
        }

        /// <summary>
        /// Declared after the indexer but still found by getPropertyValue, because reflection sees
        /// every property wherever it sits in the class.
        /// </summary>
        public bool MinhaBiblioteca { get; set; } = true;
        public bool BibliotecaVirtual { get; set; } = true;
        public bool GSuite { get; set; } = true;
    }
}
