/*
 * Holds status code, success flag, body and headers; both object properties stay null until set.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models.SendGrid
{
    public class Response
    {
        public int StatusCode { get; set; }
        public bool IsSuccessStatusCode { get; set; }
        public BodyContent Body { get; set; }
        public List<Header> Headers { get; set; }
    }
}
