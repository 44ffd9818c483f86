/*
 * Models one reply to a communication: who replied, when, the text, the attached files, and the
 * professor's confirmation status and note. Display values are computed on each read: TemArquivos
 * inspects the attachment list, and two pairs of icon and text properties map
 * StatusConfirmacaoProfessor through two private switch methods, one returning image file names
 * and one returning single-character icon strings. The constructor creates the attachment list and
 * the replying contact, and TemArquivos depends on that list existing. Unknown statuses or
 * selector strings produce an empty string.
 */
#region .NET Core
using System;
using System.Collections.Generic;
#endregion

namespace BriviNia.Core.Models
{
    /// <summary>
    /// Classe que representa as possíveis respostas que existem para uma determinada comunicação.
    /// </summary>
    public class PublicacaoResposta
    {
        /// <summary>
        /// Id
        /// </summary>
        public String Id { get; set; }

        /// <summary>
        /// Id da Publicacao
        /// </summary>
        public String IdPublicacao { get; set; }

        /// <summary>
        /// Data Hora da Resposta
        /// </summary>
        public DateTime DataHoraResposta { get; set; }

        /// <summary>
        /// Resposta
        /// </summary>
        public String Resposta { get; set; }

        /// <summary>
        /// Arquivos da Resposta
        /// </summary>
        public List<Arquivo> Arquivos { get; set; }

        /// <summary>
        /// Indica se existe arquivos na conversa
        /// </summary>
        public Boolean TemArquivos
        {
            get
            {
                // Computed on every read, so it follows later changes to Arquivos; if Arquivos is
                // set to null, this getter throws.
                return this.verificaArquivos();
            }
        }

        /// <summary>
        /// Informações do Contato que Respondeu a Notificacao
        /// </summary>
        public Contato UsuarioRespondeu { get; set; }

        /// <summary>
        /// Observação do professor
        /// </summary>
        public String ObservacaoProfessor { get; set; }

        /// <summary>
        /// Status da Confirmação
        /// </summary>
        public EnumeradoresApi.TipoStatusNotificacao StatusConfirmacaoProfessor { get; set; }

        /// <summary>
        /// Ícone da Confirmação
        /// </summary>
        public String IconeStatusConfirmacao
        {
            get
            {
                // The selector must be exactly "Icone" (the comparison is case-sensitive) to get
                // an image file name.
                return this.verificaStatusConfirmacao("Icone");
            }
        }

        /// <summary>
        /// Texto da Confirmação
        /// </summary>
        public String TextoStatusConfirmacao
        {
            get
            {
                return this.verificaStatusConfirmacao("Texto");
            }
        }

        /// <summary>
        /// Icone da Confirmação
        /// </summary>
        public String IconStateConfirm
        {
            get
            {
                // Uses the English selector "Icon" because verifyStateConfirm matches only "Icon"
                // and "Text"; the Portuguese words would return an empty string here.
                return this.verifyStateConfirm("Icon");
            }
        }

        /// <summary>
        /// Texto da Confirmação
        /// </summary>
        public String TextStateConfirm
        {
            get
            {
                return this.verifyStateConfirm("Text");
            }
        }

        /// <summary>
        /// Usuário liberado para fazer alguma observação
        /// </summary>
        public Boolean LiberadoFazerObservacao { get; set; }

        /// <summary>
        /// Construtor vazio da Classe PublicacaoResposta
        /// </summary>
        public PublicacaoResposta()
        {
            // Starting with an empty list makes TemArquivos return false for a reply with no
            // attachments, instead of failing.
            this.Arquivos = new List<Arquivo>();
            this.UsuarioRespondeu = new Contato();
        }

        private Boolean verificaArquivos()
        {
            Boolean retorno = false;

            // Example: one attachment gives Count 1 and so true; an empty list gives false.
            if (this.Arquivos.Count > 0)
            {
                retorno = true;
            }

            return retorno;
        }

        /// <summary>
        /// Selects the display value by tipo: "Icone" returns an image file name and "Texto"
        /// returns a label. Any other tipo skips both checks in every case and returns "".
        /// </summary>
        private String verificaStatusConfirmacao(String tipo)
        {
            String retorno = "";

            switch (this.StatusConfirmacaoProfessor)
            {
                case EnumeradoresApi.TipoStatusNotificacao.Enviado:
                    if (tipo == "Icone")
                    {
                        retorno = "enviado.png";
                    }
                    if (tipo == "Texto")
                    {
                        retorno = "Enviado";
                    }
                    break;
                // Recebido reuses Enviado's icon and label, so received and sent replies look the
                // same.
                case EnumeradoresApi.TipoStatusNotificacao.Recebido:
                    if (tipo == "Icone")
                    {
                        retorno = "enviado.png";
                    }
                    if (tipo == "Texto")
                    {
                        retorno = "Enviado";
                    }
                    break;
                case EnumeradoresApi.TipoStatusNotificacao.Lido:
                    if (tipo == "Icone")
                    {
                        retorno = "lido.png";
                    }
                    if (tipo == "Texto")
                    {
                        retorno = "Lido";
                    }
                    break;
                // Example: status Aceito with tipo "Texto" returns "Correta", and with "Icone" it
                // returns "ok.png".
                case EnumeradoresApi.TipoStatusNotificacao.Aceito:
                    if (tipo == "Icone")
                    {
                        retorno = "ok.png";
                    }
                    if (tipo == "Texto")
                    {
                        retorno = "Correta";
                    }
                    break;
                case EnumeradoresApi.TipoStatusNotificacao.Nao_Aceito:
                    if (tipo == "Icone")
                    {
                        retorno = "nao_ok.png";
                    }
                    if (tipo == "Texto")
                    {
                        retorno = "Incorreta";
                    }
                    break;
                // Statuses not listed keep retorno as "", so both properties built on this method
                // show nothing.
                default:
                    break;
            }

            return retorno;
        }

        /// <summary>
        /// Uses the same status-to-label mapping as verificaStatusConfirmacao, but returns a
        /// one-character escape string as the icon instead of a file name, and takes the English
        /// selectors "Icon" and "Text".
        /// </summary>
        private String verifyStateConfirm(String tipo)
        {
            String retorno = "";

            switch (this.StatusConfirmacaoProfessor)
            {
                case EnumeradoresApi.TipoStatusNotificacao.Enviado:
                    if (tipo == "Icon")
                    {
                        retorno = "\ue5ca";
                    }
                    if (tipo == "Text")
                    {
                        retorno = "Enviado";
                    }
                    break;
                // As in the other mapper, Recebido shares Enviado's icon and label.
                case EnumeradoresApi.TipoStatusNotificacao.Recebido:
                    if (tipo == "Icon")
                    {
                        retorno = "\ue5ca";
                    }
                    if (tipo == "Text")
                    {
                        retorno = "Enviado";
                    }
                    break;
                case EnumeradoresApi.TipoStatusNotificacao.Lido:
                    if (tipo == "Icon")
                    {
                        retorno = "\ue877";
                    }
                    if (tipo == "Text")
                    {
                        retorno = "Lido";
                    }
                    break;
                case EnumeradoresApi.TipoStatusNotificacao.Aceito:
                    if (tipo == "Icon")
                    {
                        retorno = "\ue817";
                    }
                    if (tipo == "Text")
                    {
                        retorno = "Correta";
                    }
                    break;
                case EnumeradoresApi.TipoStatusNotificacao.Nao_Aceito:
                    if (tipo == "Icon")
                    {
                        retorno = "\ue816";
                    }
                    if (tipo == "Text")
                    {
                        retorno = "Incorreta";
                    }
                    break;
                // Unlisted statuses return "" for both selectors.
                default:
                    break;
            }

            return retorno;
        }
    }
}
