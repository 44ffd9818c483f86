using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using BriviNia.Core;

/// <summary>
/// String, base64, JSON and cast helpers used as extension methods throughout the library.
/// </summary>
public static class Extensoes
{
    /// <summary>
    /// Metodo para limpar e formatar a string do CPF
    /// </summary>
    /// <param name="comZeros">Informa se o metodo deve retornar o CPF com padding na esquerda pra verificar se o CPF está com 11 digitos</param>
    /// <returns>Texto apenas com os números retirando os caracteres que não sejam número</returns>
    public static string CPF_Numeros(this string texto, bool comZeros = false)
    {
        // Null or empty is returned unchanged, so the caller may get null back; CNPJ and CEP
        // helpers below have no such guard and throw on null.
        if (texto.IsNullOrEmpty())
            return texto;

        string cpfFiltrado = texto.Replace(" ", "").Replace(".", "").Replace("-", "").Trim();

        if (comZeros)
            cpfFiltrado = cpfFiltrado.PadLeft(11, '0');

        return cpfFiltrado;
    }

    /// <summary>
    ///  Metodo para limpar e formatar a string do CPF para o formato XXX.XXX.XXX-XX
    /// </summary>
    /// <param name="texto">string original</param>
    /// <returns>Retorna a string com no formato para CPF XXX.XXX.XXX-XX</returns>
    public static string CPF_Formatado(this string texto)
    {
        if (texto.IsNullOrEmpty())
            return texto;

        // Padding to 11 guarantees the Substring calls below do not run past the end for short
        // input; more than 11 digits gives a misplaced layout rather than an error.
        string cpfFiltrado = texto
            .Replace(" ", "")
            .Replace(".", "")
            .Replace("-", "")
            .Trim().PadLeft(11,'0');

        // Separators are inserted from right to left so earlier indexes stay valid: "12345678901"
        // becomes "123456789-01", then "123456.789-01", then "123.456.789-01".
        cpfFiltrado = cpfFiltrado.Substring(0, 9) + "-" + cpfFiltrado.Substring(9);
        cpfFiltrado = cpfFiltrado.Substring(0, 6) + "." + cpfFiltrado.Substring(6);
        cpfFiltrado = cpfFiltrado.Substring(0, 3) + "." + cpfFiltrado.Substring(3);

        return cpfFiltrado;
    }

    /// <summary>
    /// Metodo para limpar e formatar a string do CNPJ
    /// </summary>
    /// <param name="comZeros">Informa se o metodo deve retornar o CNPJ com padding na esquerda pra verificar se o CNPJ está com 14 digitos</param>
    /// <returns>Texto apenas com os números retirando os caracteres que não sejam número</returns>
    public static string CNPJ_Numeros(this string texto, bool comZeros = false)
    {
        // Null input throws here because no null check precedes Replace.
        string cnpjFiltrado = texto.Replace(" ", "").Replace(".", "").Replace("/", "").Replace("-", "").Trim();

        if (comZeros)
            cnpjFiltrado = cnpjFiltrado.PadLeft(14, '0');

        return cnpjFiltrado;
    }

    /// <summary>
    /// Metodo para limpar e formatar a string do CNPJ para o formato XX.XXX.XXX/XXXX-XX
    /// </summary>
    /// <param name="texto">string original</param>
    /// <returns>Retorna a string com no formato para CNPJ XX.XXX.XXX/XXXX-XX</returns>
    public static string CNPJ_Formatado(this string texto)
    {
        string cnpjFiltrado = texto
            .Replace(" ", "")
            .Replace(".", "")
            .Replace("/", "")
            .Replace("-", "")
            .Trim().PadLeft(14, '0');

        // Inserted right to left as in CPF_Formatado: "12345678000190" ends as
        // "12.345.678/0001-90".
        cnpjFiltrado = cnpjFiltrado.Substring(0, 12) + "-" + cnpjFiltrado.Substring(12);
        cnpjFiltrado = cnpjFiltrado.Substring(0, 8) + "/" + cnpjFiltrado.Substring(8);
        cnpjFiltrado = cnpjFiltrado.Substring(0, 5) + "." + cnpjFiltrado.Substring(5);
        cnpjFiltrado = cnpjFiltrado.Substring(0, 2) + "." + cnpjFiltrado.Substring(2);

        return cnpjFiltrado;
    }

    /// <summary>
    /// Metodo para limpar e formatar a string do CEP
    /// </summary>
    /// <param name="comZeros">Informa se o metodo deve retornar o CEP com padding na esquerda (8 digitos)</param>
    public static string CEP_Numeros(this string texto, bool comZeros = false)
    {
        // ajusta cep de 5 dígitos
        string cepFiltrado = texto.Replace(" ", "").Replace(".", "").Replace("-", "").Trim();
        
        // A 5-digit CEP is completed with "000" before any padding, so "12345" becomes "12345000"
        // rather than "00012345".
        if (cepFiltrado.Length == 5)
            cepFiltrado = cepFiltrado + "000";

        if (comZeros)
            cepFiltrado = cepFiltrado.PadLeft(8, '0');

        return cepFiltrado;
    }

    /// <summary>
    /// Metodo para limpar e formatar a string do CEP para o formato XX.XXX-XXX
    /// </summary>
    /// <param name="texto">string original</param>
    /// <returns>Retorna a string com no formato para CEP XX.XXX-XXX</returns>
    public static string CEP_Formatado(this string texto)
    {
        // ajusta cep de 5 dígitos
        string cepFiltrado = texto.Replace(" ", "").Replace(".", "").Replace("-", "").Trim();

        if (cepFiltrado.Length == 5)
            cepFiltrado = cepFiltrado + "000";

        // Padding guarantees at least 8 characters so the Substring at index 5 is in range;
        // "12345678" becomes "12.345-678".
        cepFiltrado = cepFiltrado.PadLeft(8, '0');

        // Hyphen goes in first at index 5, then the dot at index 2, so the hyphen index is not
        // shifted.
        cepFiltrado = cepFiltrado.Substring(0, 5) + "-" + cepFiltrado.Substring(5);
        cepFiltrado = cepFiltrado.Substring(0, 2) + "." + cepFiltrado.Substring(2);

        return cepFiltrado;
    }

    /// <summary>
    /// Verifica se há algum CPF no texto e o retorna.
    /// </summary>
    /// <param name="text">String para procura</param>
    /// <returns>Retorna o primeiro CPF que encontrar</returns>
    public static string Get_CPF_FromText(this string text)
    {
        // Formatted pattern is tried before the bare 11-digit run, so a dotted CPF wins even if a
        // plain one appears earlier in the text.
        List<string> lstPadroes = new List<string>();
        lstPadroes.Add(@"\d{3}\.\d{3}\.\d{3}-\d{2}");
        lstPadroes.Add(@"\d{11}");

        // Returns an empty string, not null, when nothing is found.
        string cpfCnpj = string.Empty;

        foreach (string padrao in lstPadroes)
        {
            var pattern = new Regex(padrao);
            var match = pattern.Match(text);
            if (match.Success)
                cpfCnpj = match.Value;

            if (match.Success)
                break;
        }

        return cpfCnpj;
    }

    /// <summary>
    /// Verifica se há algum CNPJ no texto e o retorna.
    /// </summary>
    /// <param name="text">String para procura</param>
    /// <returns>Retorna o primeiro CNPJ que encontrar</returns>
    public static string Get_CNPJ_FromText(this string text)
    {
        List<string> lstPadroes = new List<string>();
        lstPadroes.Add(@"\d{2}\.\d{3}\.\d{3}\/\d{4}-\d{2}");
        // A bare 14-digit run is only tried when no formatted CNPJ is present.
        lstPadroes.Add(@"\d{14}");

        string cpfCnpj = string.Empty;

        foreach (string padrao in lstPadroes)
        {
            var pattern = new Regex(padrao);
            var match = pattern.Match(text);
            if (match.Success)
                cpfCnpj = match.Value;

            if (match.Success)
                break;
        }

        return cpfCnpj;
    }

    /// <summary>
    /// Verifica se há algum CPF ou CNPJ no texto e o retorna.
    /// </summary>
    /// <param name="text">String para procura</param>
    /// <returns>Retorna o primeiro CPF ou CNPJ que encontrar</returns>
    public static string Get_CPF_CNPJ_FromText(this string text)
    {
        List<string> lstPadroes = new List<string>();
        // CNPJ patterns are tried before CPF ones because the first 11 digits of a bare 14-digit
        // CNPJ would also match \d{11}.
        lstPadroes.Add(@"\d{2}\.\d{3}\.\d{3}\/\d{4}-\d{2}");
        lstPadroes.Add(@"\d{14}");
        lstPadroes.Add(@"\d{3}\.\d{3}\.\d{3}-\d{2}");
        // This pattern also matches the first 11 digits of any longer digit run, so a 12- or
        // 13-digit number yields a partial value.
        lstPadroes.Add(@"\d{11}");

        string cpfCnpj = string.Empty;

        foreach (string padrao in lstPadroes)
        {
            var pattern = new Regex(padrao);
            var match = pattern.Match(text);
            if (match.Success)
                cpfCnpj = match.Value;

            if (match.Success)
                break;
        }

        return cpfCnpj;
    }

    #region MÉTODOS
    /// <summary>
    /// Método para verificar se a string é nula ou vazia
    /// </summary>
    /// <param name="text">String a ser checada</param>
    /// <returns>bool informando se a string é nula ou vazia</returns>
    /// <remarks>IsNullOrEmpty()</remarks>
    public static bool IsNullOrEmpty(this string text)
    {
        return string.IsNullOrEmpty(text);
    }

    /// <summary>
    /// Método para converter uma string para Guid
    /// </summary>
    /// <param name="id">string a ser convertida</param>
    /// <returns>Guid da string passada</returns>
    /// <remarks>ToGuid()</remarks>
    public static Guid ToGuid(this string id)
    {
        // Throws FormatException on text that is not a valid Guid and ArgumentNullException on
        // null.
        return new Guid(id);
    }

    /// <summary>
    /// Converte uma string que está em base64 para byte[]
    /// </summary>
    /// <param name="b4">string em base64</param>
    /// <returns>Byte[] da string</returns>
    public static byte[] base64ToByteArray(this string b4)
    {
        // Throws FormatException on invalid base64 input.
        return Convert.FromBase64String(b4);
    }

    /// <summary>
    /// Converte um Byte[] para uma string no formato base64
    /// </summary>
    /// <param name="bt">Byte[] a ser convertido</param>
    /// <returns>string convertida</returns>
    public static string byteArrayToBase64String(this byte[] bt)
    {
        return Convert.ToBase64String(bt);
    }

    /// <summary>
    /// Método para converter um objeto para o seu formato em Json
    /// </summary>
    /// <param name="obj">Qualquer tipo de objeto</param>
    /// <returns>Retorna uma string no formato Json</returns>
    public static string ToJson(this object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }

    public static string ToJson(this object obj, bool formatIndented)
    {
        // formatIndented true gives indented multi-line JSON; false gives the same output as the
        // one-argument overload.
        return JsonConvert.SerializeObject(obj, formatIndented ? Newtonsoft.Json.Formatting.Indented : Newtonsoft.Json.Formatting.None);
    }

    /// <summary>
    /// Método para converter uma string do formato Json para um objeto do tipo passado como parâmetro
    /// </summary>
    /// <typeparam name="T">Tipo a ser utilizado na conversão do objeto</typeparam>
    /// <param name="obj">String originalmente com sua representação em formato Json</param>
    /// <returns>Retorn um objeto do tipo passado como parâmetro</returns>
    public static T FromJsonToObject<T>(this string obj)
    {
        return JsonConvert.DeserializeObject<T>(obj);
    }

    /// <summary>
    /// Converte a string Json em um objeto do tipo informado
    /// </summary>
    /// <typeparam name="T">Tipo do objeto a ser criado</typeparam>
    /// <param name="obj">String Json a ser convertida</param>
    /// <param name="tipo">Objeto modelo do tipo a ser criado</param>
    public static T FromJsonToObject<T>(this string obj, T tipo)
    {
        // The tipo argument only supplies the target type, which lets an anonymous-type template
        // be used; its values are not read into the result.
        return Newtonsoft.Json.JsonConvert.DeserializeAnonymousType<T>(obj, tipo);
    }

    /// <summary>
    /// Método para converter um objeto para outro tipo
    /// </summary>
    /// <typeparam name="T">Tipo esperado como retorno</typeparam>
    /// <param name="o">Objeto a ser convertido para outro tipo</param>
    /// <returns>retorna um objeto do tipo passado como parâmetro</returns>
    /// <remarks>CastTo()</remarks>
    public static T CastTo<T>(this object o)
    {
        // Throws InvalidCastException when o is not a T; a null o throws only when T is a
        // non-nullable value type.
        return (T)o;
    }

    /// <summary>
    /// Método para converter um objeto para outro tipo, utilizando a instrução as
    /// </summary>
    /// <typeparam name="T">classe a ser convertida</typeparam>
    /// <param name="o">Objeto a ser convertido</param>
    /// <returns>objeto convertido, caso não seja possível converter retornará null</returns>
    public static T As<T>(this object o) where T : class
    {
        // Restricted to reference types; returns null instead of throwing when the cast fails.
        return o as T;
    }

    /// <summary>
    /// True as soon as any element is a substring of s; an empty array returns false, and a null
    /// element throws.
    /// </summary>
    public static bool Contains(this string s, string[] param)
    {
        foreach (var item in param)
        {
            if (s.Contains(item))
            {
                return true;
            }
        }
        return false;
    } 
    #endregion


}
