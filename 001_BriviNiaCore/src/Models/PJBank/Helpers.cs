using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models.PJBank
{
    public class Helpers
    {
        /// <summary>
        /// Helper para gerar a requisição de criação de boletos lote gravando o ID do movimento. Ele é interno e deve ser convertido
        /// </summary>
        [Obsolete("HelperGeraReqBoletoLote is deprecated, please use HelperGeraReqBoletoLoteAgrupado instead.", true)]
        public class HelperGeraReqBoletoLote
        {
            public Guid IDMovimento { get; set; } = Guid.Empty;
            public Requisicoes.ReqEmiteBoletoPixSplitPJBank reqEmiteBoleto { get; set; } = new Requisicoes.ReqEmiteBoletoPixSplitPJBank();
            
            public HelperGeraReqBoletoLote() 
            {
            }
        }

        /// <summary>
        /// Helper para gerar a requisição de criação de boletos lote gravando os IDs das parcelas do movimento. Ele é interno e deve ser convertido
        /// </summary>
        public class HelperGeraReqBoletoLoteAgrupado
        {
            /// <summary>
            /// Lets one request carry several movement ids, so a single grouped slip can be traced
            /// back to all of its installments.
            /// </summary>
            public List<Guid> IDsMovimentos { get; set; } = new List<Guid>();
            /// <summary>
            /// Starts as an empty request, never null. Fields not set remain at their defaults.
            /// </summary>
            public Requisicoes.ReqEmiteBoletoPixSplitPJBank reqEmiteBoleto { get; set; } = new Requisicoes.ReqEmiteBoletoPixSplitPJBank();

            public HelperGeraReqBoletoLoteAgrupado()
            {
            }
        }
    }
}
