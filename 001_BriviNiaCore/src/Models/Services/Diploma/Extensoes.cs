/*
 * An internal class that has only an empty constructor and no members.
 */
using BriviNia.Core.Models.Services.Diploma;

namespace BriviNia.Core.Models.Services.Diploma
{
    class Extensoes
    {
        public Extensoes()
        {
        }
    }
}
