/*
 * Pairs a reCAPTCHA v3 response string with a CaptchaV3AppName value.
 */
using System;

namespace BriviNia.Core.Models.Services
{
    public class ReqRecaptchaV3
    {
        public String Resposta { get; set; }

        public EnumeradoresApi.CaptchaV3AppName AppCaptcha { get; set; }
    }
}
