/*
 * Lists files by URL. Each UrlZipFiles entry pairs a source Url with the NomeArquivo to use, and
 * LstUrls is null unless assigned.
 */
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqZipFiles
    {
        public string Token { get; set; }
        public List<UrlZipFiles> LstUrls { get; set; }

        public class UrlZipFiles
        {
            public string Url { get; set; }
            public string NomeArquivo { get; set; }
        }
    }
}
