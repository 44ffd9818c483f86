using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models.Fintechs
{
    /// <summary>
    /// Classe para ajudar as operações com as Fintechs
    /// </summary>
    public class Helpers
    {
        /// <summary>
        /// Helper para gerar a requisição de criação de boletos lote gravando o ID do movimento. Ele é interno e deve ser convertido
        /// </summary>
        [Obsolete("HelperGeraReqBoletoLote is deprecated, please use HelperGeraReqBoletoLoteAgrupado instead.", true)]
        public class HelperGeraReqBoletoLote
        {
            /// <summary>
            /// This helper is Obsolete with error set to true, so any use fails to compile.
            /// </summary>
            public Guid IDMovimento { get; set; } = Guid.Empty;
            public Requisicoes.ReqEmiteBoletoPixSplitFintech reqEmiteBoleto { get; set; } = new Requisicoes.ReqEmiteBoletoPixSplitFintech();
        }
        /// <summary>
        /// Helper para gerar a requisição de criação de boletos lote gravando os IDs das parcelas do movimento. Ele é interno e deve ser convertido
        /// </summary>
        public class HelperGeraReqBoletoLoteAgrupado
        {
            /// <summary>
            /// Several movement ids are tied to one request, so one grouped slip can be traced back
            /// to all of its installments.
            /// </summary>
            public List<Guid> IDsMovimentos { get; set; } = new List<Guid>();
            /// <summary>
            /// Starts as a non-null empty request. Unset fields keep their default values.
            /// </summary>
            public Requisicoes.ReqEmiteBoletoPixSplitFintech reqEmiteBoleto { get; set; } = new Requisicoes.ReqEmiteBoletoPixSplitFintech();
        }
    }
}
