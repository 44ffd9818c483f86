/*
 * Pairs a key with a list of values, so one key can carry several.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models.SendGrid
{
    public class Header
    {
        public string Key { get; set; }
        public List<string> Value { get; set; }
    }
}
