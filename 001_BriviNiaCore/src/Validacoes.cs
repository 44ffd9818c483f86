using System;
using System.Text.RegularExpressions;

/// <summary>
/// Every validator here trims or strips its input and then either returns the cleaned string or
/// throws a plain Exception; none returns null or false, and a null input throws from the first
/// call on it.
/// </summary>
public static class Validacoes
{
    #region GENERICOS
    /// <summary>
    /// Metodo para validar se um determinado texto tem caracteres inválidos
    /// </summary>
    /// <param name="texto">Texto a ser validado</param>
    /// <param name="maximoCaracteres">Quantidade máxima de caracteres permitido, usar 0 para não limitar (default=0)</param>
    /// <returns>Retorna o texto validado ou Exception com erro</returns>
    public static string ValidaStringDiplomaDigital(this string texto, int maximoCaracteres = 0)
    {
        string textoFiltrado = texto.Trim();

        // Truncation happens before the pattern check, so a long text is cut to maximoCaracteres
        // and then validated; zero or a negative value leaves the length unlimited.
        if (maximoCaracteres > 0)
            if (textoFiltrado.Length > maximoCaracteres)
                textoFiltrado = textoFiltrado.Substring(0, maximoCaracteres);
        // The pattern is anchored, so every character of the text must be a Latin-block letter,
        // punctuation or an inner space; an empty or all-whitespace string fails.
        string padrao = @"^([\p{P}]|[\p{IsBasicLatin}\p{IsLatin-1Supplement}\p{IsLatinExtended-A}\p{IsLatinExtended-B}-[\p{C}\p{Zs}]])(([\p{P}\p{Zs}]|[\p{IsBasicLatin}\p{IsLatin-1Supplement}\p{IsLatinExtended-A}\p{IsLatinExtended-B}-[\p{C}\p{Zs}]])*([\p{P}]|[\p{IsBasicLatin}\p{IsLatin-1Supplement}\p{IsLatinExtended-A}\p{IsLatinExtended-B}-[\p{C}\p{Zs}]]))?$";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Texto Inválido");
    }
    #endregion

    #region DIPLOMA DIGITAL
    /// <summary>
    /// Metodo para validar o identificador único do registro digital do diploma
    /// </summary>
    public static string ValidaIDDiploma(this string texto)
    {
        string textoFiltrado = texto.Trim();

        // Unanchored, so "VDip" followed by 44 digits anywhere in the text is enough; surrounding
        // characters are kept in the returned string.
        string padrao = @"VDip[0-9]{44}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("ID do Diploma Inválido");
    }

    /// <summary>
    /// Metodo para validar o identificador único do registro digital dos dados do diploma
    /// </summary>
    public static string ValidaIDDadosDiploma(this string texto)
    {
        string textoFiltrado = texto.Trim();

        // Anchored, so a "VDip...", "RDip..." or "ReqDip..." identifier, which holds "Dip" plus
        // 44 digits, does not pass.
        string padrao = @"^Dip[0-9]{44}$";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("ID do Registro do Diploma Inválido");
    }

    /// <summary>
    /// Metodo para validar o identificador único do registro digital dos dados do registro do diploma
    /// </summary>
    public static string ValidaIDDadosRegistroDiploma(this string texto)
    {
        string textoFiltrado = texto.Trim();

        string padrao = @"RDip[0-9]{44}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("ID do Registro do Diploma Inválido");
    }

    /// <summary>
    /// Metodo para validar o identificador único do registro digital da documentação acadêmica do diploma
    /// </summary>
    public static string ValidaIDDocumentacaoAcademicaDiploma(this string texto)
    {
        string textoFiltrado = texto.Trim();

        // For example "ReqDip" followed by 44 digits passes; the same string also satisfies the
        // "Dip" pattern above.
        string padrao = @"ReqDip[0-9]{44}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("ID do Registro do Diploma Inválido");
    }

    /// <summary>
    /// Metodo para validar o Código de Autenticidade do Documento Oficial do Diploma
    /// </summary>
    public static string ValidaCodigoValidacaoDiploma(this string texto)
    {
        // Runs the generic text check first, so an empty or whitespace-only code throws "Texto
        // Inválido" before this pattern is tried.
        string textoFiltrado = ValidaStringDiplomaDigital(texto);

        // Requires two dot-separated digit groups and at least 12 lowercase hex characters, e.g.
        // "1.2.abcdef012345"; uppercase hex does not match the hex part.
        string padrao = @"\d{1,}\.\d{1,}\.[a-f0-9]{12,}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Código de Validação Inválido");
    }

    /// <summary>
    /// Metodo para validar o Código de Autenticidade do Documento Oficial do Histórico Escolar Final
    /// </summary>
    public static string ValidaCodigoValidacaoHistorico(this string texto)
    {
        string textoFiltrado = ValidaStringDiplomaDigital(texto);

        // One digit group then a dot and 12 or more lowercase hex characters; a diploma code of
        // the form "1.2.hex" also passes here because the match is not anchored.
        string padrao = @"\d{1,}\.[a-f0-9]{12,}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Código de Validação do Histórico Inválido");
    }

    /// <summary>
    /// Metodo para validar o Código de Autenticidade do Documento Oficial do Curriculo Escolar
    /// </summary>
    public static string ValidaCodigoValidacaoCurriculo(this string texto)
    {
        string textoFiltrado = ValidaStringDiplomaDigital(texto);

        string padrao = @"\d{1,}\.[a-f0-9]{12,}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Código de Validação do Currículo Inválido");
    }

    /// <summary>
    /// Metodo para validar o código do curso
    /// </summary>
    public static uint ValidaCodigoCurso(this int codigo)
    {
        // Convert.ToUInt32 throws OverflowException for a negative code, so that error surfaces
        // instead of "Código do Curso Inválido"; any non-negative int always has digits and
        // passes.
        uint retorno = Convert.ToUInt32(codigo);
        string padrao = @"[0-9]+";

        if (Regex.Match(retorno.ToString(), padrao).Success)
            return retorno;

        throw new Exception("Código do Curso Inválido");
    }

    /// <summary>
    /// Metodo para validar o código da IES
    /// </summary>
    public static uint ValidaCodigoIES(this int codigo)
    {
        // A negative int throws OverflowException here; every non-negative value passes the digit
        // pattern.
        uint retorno = Convert.ToUInt32(codigo);
        string padrao = @"[0-9]+";

        if (Regex.Match(retorno.ToString(), padrao).Success)
            return retorno;

        throw new Exception("Código da IES Inválido");
    }

    /// <summary>
    /// Metodo para validar o código do polo
    /// </summary>
    public static uint ValidaCodigoPolo(this int codigo)
    {
        // A negative int throws OverflowException here; every non-negative value passes the digit
        // pattern.
        uint retorno = Convert.ToUInt32(codigo);
        string padrao = @"[0-9]+";

        if (Regex.Match(retorno.ToString(), padrao).Success)
            return retorno;

        throw new Exception("Código do Polo Inválido");
    }

    /// <summary>
    /// Metodo para validar o código da unidade curricular
    /// </summary>
    public static string ValidaCodigoUnidadeCurricular(this string texto)
    {
        string textoFiltrado = texto.Trim();

        // \w already covers digits and underscore, so any string with one word character, hyphen
        // or dot passes.
        string padrao = @"[\w\d\-\.]{1,}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Código da Unidade Curricular Inválido");
    }

    /// <summary>
    /// Metodo para validar o número do processo judicial de autorização de funcionamento
    /// </summary>
    public static string ValidaNumeroProcessoJudicial(this string texto)
    {
        string textoFiltrado = ValidaStringDiplomaDigital(texto);

        // Expected layout is 7 digits, hyphen, 2 digits, then groups of 4, 1, 2 and 4 digits
        // separated by dots, e.g. "0000000-00.0000.0.00.0000".
        string padrao = @"\d{7}\-\d{2}\.\d{4}\.\d\.\d{2}\.\d{4}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Número do Processo Judicial Inválido");
    }

    /// <summary>
    /// Metodo para validar o número do ato regulatório
    /// </summary>
    public static string ValidaNumeroAtoRegulatorio(this string texto)
    {
        string textoFiltrado = ValidaStringDiplomaDigital(texto);

        // Accepts the literal "S/N" or anything containing a digit, because the trailing character
        // class may match zero characters.
        string padrao = @"(S/N)|((\d)[-\d\w_/]*)";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Número do Ato Regulatório Inválido");
    }
    #endregion

    #region DOCUMENTOS
    /// <summary>
    /// Metodo para validar CPF
    /// </summary>
    /// <param name="texto">Texto a ser validado</param>
    /// <returns>Retorna o texto validado ou Exception com erro</returns>
    public static string ValidaCPF(this string texto)
    {
        // PadLeft runs after stripping separators, so a short number such as "1234567890" becomes
        // "01234567890"; input longer than 11 digits is not cut and fails below.
        string cpfFiltrado = texto
            .Replace(" ", "")
            .Replace(".", "")
            .Replace("-", "")
            .Trim()
            .PadLeft(11, '0');

        // Exactly 11 digits, not all zeros (an empty input pads to zeros); check digits are not
        // computed.
        string padrao = @"^(?!0{11}$)[0-9]{11}$";

        if (Regex.Match(cpfFiltrado, padrao).Success)
            return cpfFiltrado;

        throw new Exception("CPF Inválido");
    }

    /// <summary>
    /// Metodo para validar CNPJ
    /// </summary>
    /// <param name="texto">Texto a ser validado</param>
    /// <returns>Retorna o texto validado ou Exception com erro</returns>
    public static string ValidaCNPJ(this string texto)
    {
        // Spaces are not removed here, unlike ValidaCPF, so inner spaces stay in the string;
        // padding to 14 happens after the separators are stripped.
        string cnpjFiltrado = texto
             .Replace(".", "")
             .Replace("/", "")
             .Replace("-", "")
             .Trim()
             .PadLeft(14, '0');

        // Exactly 14 digits, not all zeros (an empty input pads to zeros).
        string padrao = @"^(?!0{14}$)[0-9]{14}$";

        if (Regex.Match(cnpjFiltrado, padrao).Success)
            return cnpjFiltrado;

        throw new Exception("CNPJ Inválido");
    }

    /// <summary>
    /// Metodo para validar RG
    /// </summary>
    /// <param name="texto">Texto a ser validado</param>
    /// <returns>Retorna o texto validado ou Exception com erro</returns>
    public static string ValidaRG(this string texto)
    {
        string rgFiltrado = texto
            .Replace(" ", "")
            .Replace(".", "")
            .Replace("/", "")
            .Replace("-", "")
            .Trim();

        // Cut to 15 characters before matching, so the {4,15} upper bound never rejects anything;
        // only fewer than 4 consecutive letters or digits fails.
        if (rgFiltrado.Length > 15)
            rgFiltrado = rgFiltrado.Substring(0, 15);
        
        string padrao = @"[a-zA-Z0-9]{4,15}";

        if (Regex.Match(rgFiltrado, padrao).Success)
            return rgFiltrado;

        throw new Exception("RG Inválido");
    }

    /// <summary>
    /// Metodo para validar o código do município brasileiro
    /// </summary>
    public static string ValidaCodigoMunicipio(this string texto)
    {
        string textoFiltrado = texto.Trim();

        // Any run of 7 digits passes, including inside a longer number.
        string padrao = @"[0-9]{7}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Código Município Inválido");
    }

    /// <summary>
    /// Metodo para validar CEP
    /// </summary>
    public static string ValidaCEP(this string texto)
    {
        string textoFiltrado = texto.Trim();

        // No separators are stripped here, so "12345-678" fails while "12345678" passes.
        string padrao = @"[0-9]{8}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("CEP Inválido");
    }
    #endregion

    /// <summary>
    /// Any text containing 4 consecutive digits passes; the value is not range-checked.
    /// </summary>
    public static string ValidaAno(this string texto)
    {
        string textoFiltrado = texto.Trim();

        string padrao = @"[0-9]{4}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Ano Inválido");
    }

    /// <summary>
    /// Month digits are not range-checked, so "2024-13" passes.
    /// </summary>
    public static string ValidaAnoMes(this string texto)
    {
        string textoFiltrado = texto.Trim();

        string padrao = @"[0-9]{4}-[0-9]{2}";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Ano/Mês Inválido");
    }

    /// <summary>
    /// Metodo para validar a hora no formato HH:mm:ss
    /// </summary>
    public static string ValidaHora(this DateTime dataHora)
    {
        // Formatted with the invariant culture, so the separator is always a colon and the throw
        // below is never reached.
        string textoFiltrado = dataHora.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

        string padrao = @"(([0-1][0-9])|([2][0-3])):([0-5][0-9]):([0-5][0-9])";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Hora Inválida");
    }

    /// <summary>
    /// Metodo para validar a data e hora de acordo com o Padrão ISO 8601 (YYYY-MM-DDThh:mm:ssTZD)
    /// </summary>
    public static string ValidaHoraISO8601(this string texto)
    {
        string textoFiltrado = texto.Trim();

        // Accepts only years 2000 to 2099, treats 29 February as valid in years whose last two
        // digits are divisible by 4, and allows offsets from -11:00 to +12:00 in whole hours only;
        // the "Z" suffix and fractional seconds are rejected.
        string padrao = @"(((20(([02468][048])|([13579][26]))-02-29))|(20[0-9][0-9])-((((0[1-9])|(1[0-2]))-((0[1-9])|(1\d)|(2[0-8])))|((((0[13578])|(1[02]))-31)|(((0[1,3-9])|(1[0-2]))-(29|30)))))T(20|21|22|23|[0-1]\d):[0-5]\d:[0-5]\d([\-,\+](0[0-9]|10|11):00|([\+](12):00))";

        if (Regex.Match(textoFiltrado, padrao).Success)
            return textoFiltrado;

        throw new Exception("Hora ISO8601 Inválida");
    }
}
