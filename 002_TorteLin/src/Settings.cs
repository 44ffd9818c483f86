/*
 * Holds app-wide session state in one static class. Users, students and the feed are saved as JSON
 * strings under fixed keys through the cross-platform settings plugin, and each getter
 * deserializes them again on every read. Tokens, dates, flags and notification counters are stored
 * as raw values. Screen availability and enrollment data live only in static fields, filled by
 * async calls to AlunosDataAcessService. Screen availability is also cached as JSON in
 * Xamarin.Essentials Preferences. Deslogar wipes the plugin settings but keeps the device token.
 */
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using Xamarin.Essentials;
using Xamarin.Forms;
using System;
using System.Threading.Tasks;


namespace TorteLin
{
    public static class Settings
    {

        #region Setting Constants

        private const string Usuario_Key = "usuario_key";
        private const string Aluno_Key = "aluno_key";
        private const string Alunos_Key = "alunos_key";
        #endregion
        /// <summary>
        /// Sits outside the constants region but is used the same way, as the storage key for the
        /// feed JSON.
        /// </summary>
        private const string Feed_Key = "Feed_key";
        /// <summary>
        /// Propriedade do Usuario. 
        /// </summary>
        public static Usuario Usuario
        {
            get
            {
                // When the key is absent the store returns UsuarioDefault itself, so the equality
                // check below detects "nothing saved" and returns null instead of deserializing.
                string stringValue = AppSettings.GetValueOrDefault(Usuario_Key, UsuarioDefault);
                Usuario user;

                 
                if (stringValue == UsuarioDefault)
                {
                    return null;
                }
                else
                {
                    user = JsonConvert.DeserializeObject<Usuario>(stringValue);
                }

                return user;
            }
            set
            {
                // Serializing a null value produces the JSON text null, which differs from
                // UsuarioDefault, so a later read deserializes it back to null.
                string valor = JsonConvert.SerializeObject(value);
                AppSettings.AddOrUpdateValue(Usuario_Key, valor);
            }
        }

        /// <summary>
        /// Propriedade do Aluno que está tendo os dados exibidos
        /// </summary>
        public static Aluno AlunoSelecionado
        {
            get
            {
                // Uses the same sentinel check as Usuario: an absent key returns AlunoDefault and
                // the getter yields null.
                string stringValue = AppSettings.GetValueOrDefault(Aluno_Key, AlunoDefault);
                Aluno aluno;

                if (stringValue == AlunoDefault)
                {
                    return null;
                }
                else
                {
                    aluno = JsonConvert.DeserializeObject<Aluno>(stringValue);
                }

                return aluno;
            }
            set
            {
                string valor = JsonConvert.SerializeObject(value);
                AppSettings.AddOrUpdateValue(Aluno_Key, valor);
            }
        }

        /// <summary>
        /// Propriedade da Listagem de alunos dos Responsaveis
        /// </summary>
        public static ObservableCollection<Aluno> listaAlunos
        {
            get
            {
                string stringValue = AppSettings.GetValueOrDefault(Alunos_Key, AlunosDefault);
                ObservableCollection<Aluno> alunoResponsaveis;

                if (stringValue == AlunosDefault)
                {
                    return null;
                }
                else
                {
                    // Each read builds a new collection from the stored string, so items added to
                    // the returned list are not saved until the whole list is assigned back
                    // through the setter.
                    alunoResponsaveis = JsonConvert.DeserializeObject<ObservableCollection<Aluno>>(stringValue);
                }

                return alunoResponsaveis;
            }
            set
            {
                string valor = JsonConvert.SerializeObject(value);
                AppSettings.AddOrUpdateValue(Alunos_Key, valor);
            }
        }

        /// <summary>
        /// Propriedade da Listagem do Feed do Aluno Selecionado.
        /// </summary>
        public static ObservableCollection<Informacao> listaFeed
        {
            get
            {
                string stringValue = AppSettings.GetValueOrDefault(Feed_Key, FeedDefault);
                ObservableCollection<Informacao> feed;

                if (stringValue == FeedDefault)
                {
                    return null;
                }
                else
                {
                    // Each read deserializes a fresh collection, so in-place edits to the returned
                    // feed are lost unless it is assigned back.
                    feed = JsonConvert.DeserializeObject<ObservableCollection<Informacao>>(stringValue);
                }

                return feed;
            }
            set
            {
                string valor = JsonConvert.SerializeObject(value);
                AppSettings.AddOrUpdateValue(Feed_Key, valor);
            }
        }


        /// <summary>
        /// Kept in memory only, unlike the JSON-backed lists above, so it is null after the app
        /// restarts until something assigns it.
        /// </summary>
        public static ObservableCollection<Etapa> listEtapas { get; set; }

        #region Defaults Declarations
        /// <summary>
        /// Sentinels that the getters above compare against the stored string to tell a missing key
        /// from saved data.
        /// </summary>
        private static readonly string UsuarioDefault = string.Empty;
        private static readonly string AlunoDefault = string.Empty;
        private static readonly string AlunosDefault = string.Empty;
        private static readonly string FeedDefault = string.Empty;
        #endregion

        private const string Token_Key = "Token_key";
        private static readonly string TokenDefault = string.Empty;

        /// <summary>
        /// Indica o token do usuário. 
        /// </summary>
        public static string Token
        {
            // Returns the stored string as is; a missing key yields TokenDefault rather than null.
            get { return AppSettings.GetValueOrDefault(Token_Key, TokenDefault); }
            set { AppSettings.AddOrUpdateValue(Token_Key, value); }
        }

        /// <summary>
        /// Indica o token da notificação do usuário. 
        /// </summary>
        public static string TokenNotificacao
        {
            // Unlike Token, a missing key here yields null.
            get { return AppSettings.GetValueOrDefault("Token_notificacao", null); }
            set { AppSettings.AddOrUpdateValue("Token_notificacao", value); }
        }

        /// <summary>
        /// Indica a data do token que a notificação foi solicitado. 
        /// </summary>
        public static DateTime DataTokenNotificacao
        {
            // Returns DateTime.MinValue.Date when no date was ever stored, so callers can compare
            // against it to detect absence.
            get { return AppSettings.GetValueOrDefault("Data_Token_notificacao", DateTime.MinValue.Date); }
            set { AppSettings.AddOrUpdateValue("Data_Token_notificacao", value); }
        }

        /// <summary>
        /// Indica o tipo de dispositivo que recebera o token da notificação. 
        /// </summary>
        public static string DispositivoNotificacao
        {
            get { return AppSettings.GetValueOrDefault("Dispositivo_notificacao", null); }
            set { AppSettings.AddOrUpdateValue("Dispositivo_notificacao", value); }
        }

        /// <summary>
        /// This is the only value Deslogar carries across a logout.
        /// </summary>
        public static string DeviceToken
        {
            get { return AppSettings.GetValueOrDefault("Device_Token", null); }
            set { AppSettings.AddOrUpdateValue("Device_Token", value); }
        }

        /// <summary>
        /// This and the counters below are stored as strings and return null when never set, so
        /// callers must handle null before parsing a number.
        /// </summary>
        public static string TotalNotificacoesAlertasNaoLidos
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Alertas_Nao_Lidos", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Alertas_Nao_Lidos", value); }
        }

        public static string TotalNotificacoesAvisosNaoLidos
        {

            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Avisos_Nao_Lidos", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Avisos_Nao_Lidos", value); }
        }

        public static string TotalNotificacoesDebitoDocumentos
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Debito_Documentos", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Debito_Documentos", value); }
        }

        public static string TotalNotificacoesEventosNaoLidos
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Eventos_Nao_Lidos", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Eventos_Nao_Lidos", value); }
        }

        public static string TotalNotificacoesFinanceiro
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Financeiro", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Financeiro", value); }
        }

        public static string TotalNotificacoesOcorrenciasNaoLidos
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Ocorrencia_Nao_Lidos", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Ocorrencia_Nao_Lidos", value); }
        }

        public static string TotalNotificacoesPlanoEnsino
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Plano_Ensino", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Plano_Ensino", value); }
        }

        public static string TotalNotificacoesProfessorNaoLidos
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Professor_Nao_Lidos", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Professor_Nao_Lidos", value); }
        }

        public static string TotalNotificacoesProvasNaoLidas
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Provas_Nao_Lidas", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Provas_Nao_Lidas", value); }
        }

        public static string TotalNotificacoesVideoAulas
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Video_Aula", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Video_Aula", value); }
        }

        public static string TotalNotificacoesNaoLidas
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Nao_Lidos", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Nao_Lidos", value); }
        }

        public static string TotalNotificacoesAgenda
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Agenda", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Agenda", value); }
        }

        public static string TotalNotificacoesComunicacao
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Comunicacao", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Comunicacao", value); }
        }

        public static string TotalNotificacoesAcademico
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Academico", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Academico", value); }
        }

        public static string TotalNotificacoesAdministrativo
        {
            get { return AppSettings.GetValueOrDefault("Total_Notificacoes_Administrativo", null); }
            set { AppSettings.AddOrUpdateValue("Total_Notificacoes_Administrativo", value); }
        }

        public static bool carregou
        {
            // Reads false until first set, and false again after Deslogar clears the settings.
            get { return AppSettings.GetValueOrDefault("Carregou", false); }
            set { AppSettings.AddOrUpdateValue("Carregou", value); }
        }

        public static string IdPeriodoPadraoRenovacao
        {
            get { return AppSettings.GetValueOrDefault("IdPeriodoPadraoRenovacao", null); }
            set { AppSettings.AddOrUpdateValue("IdPeriodoPadraoRenovacao", value); }
        }

        /// <summary>
        /// A fixed value computed on each access, not persisted.
        /// </summary>
        public static Color CorPrimaria => Color.ForestGreen;


        /// <summary>
        /// Every accessor goes through this property, which reads CrossSettings.Current each time
        /// instead of caching it.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        public static void Deslogar()
        {
            // The token must be read before Clear, because afterwards the getter would return null
            // and the restore would write null. Every other key, including Token and the counters,
            // falls back to its default.
            var deviceToken = DeviceToken;
            CrossSettings.Current.Clear();
            DeviceToken = deviceToken;
        }

        /// <summary>
        /// Round-trips obj through XmlSerializer in memory. The copy therefore holds only what
        /// XmlSerializer writes, and the runtime type must be XML-serializable. obj.GetType() uses
        /// the runtime type, so a derived instance is copied as that type, and a null obj throws
        /// there.
        /// </summary>
        public static T CreateDeepCopy<T>(T obj)
        {
            using var memoryStream = new MemoryStream();

            var xmlSerializer = new XmlSerializer(obj.GetType());
            xmlSerializer.Serialize(memoryStream, obj);

            // Rewinds to the start; without this, Deserialize would begin reading at the end of
            // the stream.
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

            return (T)xmlSerializer.Deserialize(memoryStream);

        }

        /// <summary>
        /// In-memory copy filled either from the Preferences cache or from the server by IconesTela
        /// and RecoveryValueTelasDisponiveis.
        /// </summary>
        private static DisponibilidadeTelas _telasDisponiveis;

        public static DisponibilidadeTelas TelasDisponiveis
        {
            get
            {
                return _telasDisponiveis;
            }
            set
            {
                _telasDisponiveis = value;
            }
        }

        /// <summary>
        /// If Preferences holds cached JSON, the cached value is loaded at once and a server
        /// refresh is then started without being awaited. The method therefore returns with cached
        /// data while the refresh later overwrites the field. With no cache, the server call is
        /// awaited instead.
        /// </summary>
        public static async Task IconesTela()
        {
            var funcVerificaTela = 0;

            string telasDisponiveis = Preferences.Get("TelasDisponiveis", String.Empty);

            if (!String.IsNullOrEmpty(telasDisponiveis))
                _telasDisponiveis = JsonConvert.DeserializeObject<DisponibilidadeTelas>(telasDisponiveis);
            else
            {
                await RecoveryValueTelasDisponiveis();
                funcVerificaTela = 1;
            }
            // funcVerificaTela stays 0 only on the cached path, so the extra server request
            // happens only then and is not repeated right after an awaited fetch.
            if (funcVerificaTela < 1)
                RecoveryValueTelasDisponiveis();
        }

        public static async Task RecoveryValueTelasDisponiveis()
        {
            // Serializes the service result to JSON and stores that string in Preferences for the
            // next IconesTela call. It then deserializes the same string into the field, so memory
            // matches exactly what was cached.
            AlunosDataAcessService AlunosRequest = new AlunosDataAcessService();
            var telasDisponiveisSTR = JsonConvert.SerializeObject(await AlunosRequest.TelasDisponiveis());
            Preferences.Set("TelasDisponiveis", telasDisponiveisSTR);

            _telasDisponiveis = JsonConvert.DeserializeObject<DisponibilidadeTelas>(telasDisponiveisSTR);
        }

        private static List<MatriculaOnline> _matriculaOnline;

        public static List<MatriculaOnline> MatriculaOnline {
            get {
                return _matriculaOnline;
            }
            set {
                _matriculaOnline = value;
            }
        }

        /// <summary>
        /// Replaces the in-memory list with the service result. Nothing is persisted, so it is null
        /// after a restart until this runs again.
        /// </summary>
        public static async Task MatriculasOnline()
        {
            AlunosDataAcessService AlunosRequest = new AlunosDataAcessService();
            _matriculaOnline = await AlunosRequest.buscaRenovacaoMatricula();
        }


        private static RematriculaDalsano _matriculaOnlineDalsano;

        public static RematriculaDalsano MatriculaOnlineDalsano
        {
            get
            {
                return _matriculaOnlineDalsano;
            }
            set
            {
                _matriculaOnlineDalsano = value;
            }
        }

        /// <summary>
        /// Follows the same pattern as MatriculasOnline, filling the in-memory field from
        /// RematriculaDalsanoV2 without persisting it.
        /// </summary>
        public static async Task MatriculasOnlineDalsano()
        {
            AlunosDataAcessService AlunosRequest = new AlunosDataAcessService();
            _matriculaOnlineDalsano = await AlunosRequest.RematriculaDalsanoV2();
        }

    }
}
