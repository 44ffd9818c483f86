/*
 * Observable list of Informacao items that also carries a single DataHora value.
 */
using System;
using System.Collections.ObjectModel;

namespace BriviNia.Core.Models
{
    public class GrupoInformacao : ObservableCollection<Informacao>
    {
        public DateTime DataHora { get; set; }
    }
}
