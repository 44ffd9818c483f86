/*
 * Wraps a list of Header entries; the list starts null.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models.SendGrid
{
    public class BodyContent
    {
        public List<Header> Headers { get; set; }
    }
}
