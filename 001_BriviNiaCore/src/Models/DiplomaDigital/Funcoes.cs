using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace BriviNia.Core.Models.DiplomaDigital
{
    /// <summary>
    /// Static helpers used by the diploma models.
    /// </summary>
    public class Funcoes
    {
        /// <summary>
        /// Returns the last element whose runtime type equals tipo exactly; subclasses do not
        /// match. With no match it returns a new plain object, never null, so callers cannot test
        /// for null. A null element throws.
        /// </summary>
        public static object buscaItem(System.Type tipo, object[] lista)
        {
            var obj = new object();
            var total = lista.Count();

            for (int i = 0; i < total; i++)
            {
                if (lista[i].GetType() == tipo)
                {
                    obj = lista[i];
                }
            }
            return obj;
        }

        /// <summary>
        /// Trims the text and throws "Texto Inválido" when any character is outside the allowed
        /// set. A null argument throws on Trim.
        /// </summary>
        public static string validaString(string texto) 
        {
            string textoRetorno = "";

            // Allows punctuation and Latin letters up to Latin Extended-B, excluding control and
            // space characters at both ends. The pattern is anchored, so every character of the
            // text must be allowed.
            String validation =
              @"^([\p{P}]|[\p{IsBasicLatin}\p{IsLatin-1Supplement}\p{IsLatinExtended-A}\p{IsLatinExtended-B}-[\p{C}\p{Zs}]])"
              +
              @"(([\p{P}\p{Zs}]|[\p{IsBasicLatin}\p{IsLatin-1Supplement}\p{IsLatinExtended-A}\p{IsLatinExtended-B}-[\p{C}\p{Zs}]])*"
              +
              @"([\p{P}]|[\p{IsBasicLatin}\p{IsLatin-1Supplement}\p{IsLatinExtended-A}\p{IsLatinExtended-B}-[\p{C}\p{Zs}]]))?$";

            textoRetorno  = texto.Trim();

            // An empty or all-space input fails here, because the first group needs at least one
            // character.
            if (Regex.Match(textoRetorno, validation).Success)
            {
                return textoRetorno;
            }
            else
            {
                throw new Exception("Texto Inválido");
            }
        }
    }
}
