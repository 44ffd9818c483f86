// Stand-in for the school's web API: the routing table and the handlers, one per endpoint the app calls.
using System.Text;
using System.Text.RegularExpressions;
using BriviNia.Core;
using BriviNia.Core.Models;
using Newtonsoft.Json.Linq;
using static BriviNia.Core.EnumeradoresApi;

namespace WebApi;

public partial class Store
{
    public Dictionary<string, Func<Call, object>> Rotas() => new(StringComparer.OrdinalIgnoreCase)
    {
        ["PUT login"] = c => Login(c.Req<ReqLogin>()),
        ["PUT alteraSenha"] = c => AlteraSenha(c.Req<ReqAlteraSenha>()),
        ["PUT restauraSenha"] = c => RestauraSenha(c.Req<ReqRestauraSenha>()),
        ["PUT AtualizarDispositivoNotificacao"] = c => Dispositivo(c.Req<ReqDispositivoNotificacao>()),
        ["PUT buscaDadosUsuario"] = c => UsuarioDe(U(c.Req<ReqToken>().Token)),
        ["PUT buscaPeriodosLetivos"] = c => PeriodosDe(U(c.Req<ReqToken>().Token)),
        ["PUT buscaAlunosUsuario"] = c => AlunosUsuario(c.Req<ReqPeriodoLetivo>()),
        ["GET liberadaRematriculaDalsanoV2"] = c => Rematricula(c.Q("Token"), c.Q("idMatricula")),
        ["PUT TelasDisponiveis"] = c => TelasDe(c.Req<ReqDisponibilidadeTelas>()),
        ["PUT buscaRenovacaoMatricula"] = c => Renovacao(c.Req<ReqBuscaRenovacaoMatricula>()),
        ["PUT buscaAgenda"] = c => Agenda(c.Req<ReqAgenda>()),
        ["PUT buscaAgendaID"] = c => AgendaId(c.Req<ReqAgenda>()),
        ["PUT buscaNotificacoesPendentes"] = c => Pendentes(c.Req<ReqInformacaoAluno>()),
        ["PUT buscaRespostasPublicacao"] = c => RespostasDe(c.Req<ReqRespondePublicacao>()),
        ["PUT respondePublicacao"] = c => Responde(c.Req<ReqRespondePublicacao>()),
        ["PUT enviaArquivo"] = c => Upload(c.Req<ReqArquivo>()),
        ["PUT alteraStatusPublicacao"] = c => Marcar(c.Req<ReqAlteraStatus>(), id => Informacoes.Any(i => i.Id == id)),
        ["PUT alteraStatusOcorrencia"] = c => Marcar(c.Req<ReqAlteraStatus>(), id => Ocorrencias.Any(o => o.IdOcorrencia == id)),
        ["PUT alteraStatusMensagem"] = c => Marcar(c.Req<ReqAlteraStatus>(), id => true),
        ["PUT buscaEtapasSerie"] = c => EtapasSerie(c.Req<ReqSeries>()),
        ["PUT buscaMediasGerais"] = c => MediasGerais(c.Req<ReqNotas>()),
        ["PUT buscaNotasEtapa"] = c => NotasEtapa(c.Req<ReqNotas>()),
        ["PUT imprimeBoletim"] = c => Boletim(c.Req<ReqInformacaoAluno>()),
        ["PUT imprimeFichaAproveitamento"] = c => Ficha(c.Req<ReqImprimeFichaAproveitamento>()),
        ["PUT buscaHorarioAluno"] = c => HorarioDe(c.Req<ReqInformacaoAluno>(), false),
        ["PUT buscaHorarioAlunoEAD"] = c => HorarioDe(c.Req<ReqInformacaoAluno>(), true),
        ["PUT lancarPresenca"] = c => Presenca(c.Req<ReqLancarPresenca>()),
        ["PUT buscaDiaDoAluno"] = c => DiaDoAluno(c.Req<ReqDiaAluno>()),
        ["PUT buscaDiarioTurma"] = c => Diario(c.Req<ReqDiaTurma>()),
        ["PUT buscaFinanceiroAluno"] = c => FinanceiroDe(c.Req<ReqInformacaoAluno>()),
        ["PUT imprimeDeclaracaoPagamento"] = c => DeclaracaoPagamento(c.Req<ReqContrato>()),
        ["PUT ImprimeBoleto"] = c => Boleto(c.Req<ReqBoleto>()),
        ["PUT imprimeContrato"] = c => Contrato(c.Req<ReqContrato>()),
        ["PUT imprimeContratoPosEad"] = c => ContratoModulo(c.Req<ReqImprimeContratoPosEad>()),
        ["PUT imprimeExtratoAluno"] = c => Extrato(c.Req<ReqDadosPessoais>()),
        ["PUT buscaDebitoDocumento"] = c => { var r = c.Req<ReqDebitoDocumentos>(); A(U(r.Token), r.IdAluno); return Debitos.Where(d => d.IdAluno == r.IdAluno).ToList(); },
        ["PUT solicitarDocumento"] = c => Solicita(c.Req<ReqSolicitarDocumentos>()),
        ["PUT buscaEnquetes"] = c => EnquetesDe(c.Req<ReqInformacaoAluno>()),
        ["PUT buscaGruposEnquete"] = c => GruposDe(c.Req<ReqGrupoEnquete>()),
        ["PUT buscaPerguntasGrupoEnquete"] = c => PerguntasGrupo(c.Req<ReqPerguntasEnquete>()),
        ["PUT alteraRespostaEnquete"] = c => RespondeEnquete(c.Req<ReqResposta>()),
        ["PUT salvaEventosRenovacaoMatricula"] = c => Evento(c.Req<ReqEventosRenovacaoMatricula>(), null),
        ["PUT contratoAceitoRenovacaoMatriculaDalsano"] = c => Evento(c.Req<ReqEventosRenovacaoMatricula>(), "CONTRATO_ACEITO"),
        ["PUT geraTokenMoodle"] = c => { U(c.Req<ReqToken>().Token); return Guid.NewGuid().ToString("N"); },
        ["PUT minhaBibliotecaAutenticaAluno"] = c => MinhaBiblioteca(c.Req<ReqContrato>()),
        ["GET buscaHora"] = c => DateTime.Now,
    };

    // Access
    Usr U(string token) => token != null && Tokens.TryGetValue(token, out var u) ? u : throw new Recusa("Token inválido");
    static bool Ve(Usr u, string idAluno) => u.Id == idAluno || u.Alunos.Contains(idAluno);
    Aluno A(Usr u, string idAluno) => Ve(u, idAluno) ? Alunos.First(a => a.Id == idAluno) : throw new Recusa("Usuário sem permissão");
    Mat M(string idAluno, string idPeriodo) => Matriculas.FirstOrDefault(m => m.IdAluno == idAluno && m.IdPeriodoLetivo == idPeriodo && m.Situacao == "M");
    Mat MatAcesso(Usr u, string idMatricula) => Matriculas.FirstOrDefault(m => m.Id == idMatricula && Ve(u, m.IdAluno)) ?? throw new Recusa("Matrícula não encontrada");
    PeriodoLetivo Per(string id) => Periodos.FirstOrDefault(p => p.Id == id);
    (Curso c, Serie s, Turma t) Turma(string id) => Cursos.SelectMany(c => c.Series.SelectMany(s => s.Turmas.Where(t => t.Id == id).Select(t => (c, s, t)))).First();
    static Disciplina Disc(Curso c, string id) => c.Disciplinas.First(d => d.Id == id);
    static bool Entre(DateTime d, DateTime ini, DateTime fim) => (ini.Year == 1 || d.Date >= ini.Date) && (fim.Year == 1 || d.Date <= fim.Date);
    static string F(decimal? v) => v?.ToString("0.0", Br) ?? "";
    static string Rs(decimal v) => v.ToString("C", Br);
    static JObject With(object o, params (string k, object v)[] kv)
    {
        var j = JObject.FromObject(o);
        foreach (var (k, v) in kv) j[k] = v == null ? JValue.CreateNull() : JToken.FromObject(v);
        return j;
    }
    string Guarda(string nome, string titulo, IEnumerable<string> linhas)
    {
        Arquivos[nome] = SchoolApi.Pdf(titulo, linhas);
        return "/files/" + nome;
    }

    // Session
    object Login(ReqLogin r)
    {
        var login = r.Usuario?.Trim() ?? "";
        var cpf = Regex.Replace(login, @"\D", "");
        var u = r.IdOrganizacao == Organizacao ? Usuarios.FirstOrDefault(x => x.Senha == r.Senha &&
            (string.Equals(x.Email, login, StringComparison.OrdinalIgnoreCase) || cpf.Length == 11 && Regex.Replace(x.CPF ?? "", @"\D", "") == cpf)) : null;
        if (u == null) return new LoginResultado { ResultadoMensagem = "Usuário ou Senha Inválidos" };
        if (PeriodosDe(u).Count == 0) return new LoginResultado { ResultadoMensagem = "Usuário sem permissão" };
        var token = Guid.NewGuid().ToString();
        Tokens[token] = u;
        return new LoginResultado { LoginSucesso = true, ResultadoMensagem = "Login efetuado", Token = token, Usuario = UsuarioDe(u) };
    }

    Usuario UsuarioDe(Usr u)
    {
        var ps = PeriodosDe(u);
        return new Usuario { Id = u.Id, IdOrganizacao = Organizacao, Nome = u.Nome, CPF = u.CPF, Foto = u.Foto, PeriodosLetivos = ps,
            PeriodoLetivoPadrao = ps.FirstOrDefault(p => Entre(DateTime.Today, p.DataInicio, p.DataFim)) ?? ps.LastOrDefault() };
    }

    List<PeriodoLetivo> PeriodosDe(Usr u) => Periodos.Where(p => Matriculas.Any(m => m.IdPeriodoLetivo == p.Id && Ve(u, m.IdAluno))).OrderBy(p => p.DataInicio)
        .Select(p => new PeriodoLetivo { Id = p.Id, NomePeriodo = p.NomePeriodo, DataInicio = p.DataInicio, DataFim = p.DataFim, LinkContratoAluno = p.LinkContratoAluno,
            TiposUsuario = [new TiposUsuarios { TipoUsuario = u.Tipo }] }).ToList();

    object AlteraSenha(ReqAlteraSenha r)
    {
        var u = U(r.Token);
        if (u.Senha != r.SenhaAtual) return "Senha atual incorreta";
        if ((r.NovaSenha ?? "").Length < 6) return "A nova senha deve ter ao menos 6 caracteres";
        u.Senha = r.NovaSenha;
        return "Senha Alterada com sucesso";
    }

    object RestauraSenha(ReqRestauraSenha r)
    {
        var u = Usuarios.FirstOrDefault(x => string.Equals(x.Email, r.Usuario?.Trim(), StringComparison.OrdinalIgnoreCase));
        if (u == null) return "Usuário Inválido";
        u.Senha = Guid.NewGuid().ToString("N")[..8];
        Emails.Add(new(u.Email, $"Sua nova senha de acesso: {u.Senha}"));
        return $"Uma nova senha foi enviada para {u.Email}";
    }

    object Dispositivo(ReqDispositivoNotificacao r)
    {
        var u = U(r.Token);
        Dispositivos.RemoveAll(d => d.TokenDispositivo == r.TokenDispositivo);
        if (!r.removerDispositivo) { r.IdUsuario = u.Id; Dispositivos.Add(r); }
        return "OK";
    }

    // Students, screens, re-enrolment
    object AlunosUsuario(ReqPeriodoLetivo r)
    {
        var u = U(r.Token);
        var ms = Matriculas.Where(m => m.IdPeriodoLetivo == r.IdPeriodoLetivo && Ve(u, m.IdAluno)).ToList();
        if (ms.Count > 0 && ms.All(m => m.Situacao != "M")) return "aluno bloqueado";
        return ms.Where(m => m.Situacao == "M").Select(AlunoDe).ToList();
    }

    JObject AlunoDe(Mat m)
    {
        var (c, s, t) = Turma(m.IdTurma);
        var curso = new Curso { Id = c.Id, Ordem = c.Ordem, Nome = c.Nome, Abreviatura = c.Abreviatura, TipoCurso = c.TipoCurso, Disciplinas = c.Disciplinas,
            Series = [new Serie { Id = s.Id, Ordem = s.Ordem, Nome = s.Nome, Abreviatura = s.Abreviatura, NotaAprovacao = s.NotaAprovacao, Turmas = [t] }] };
        return With(Alunos.First(a => a.Id == m.IdAluno), ("IdMatricula", m.Id), ("Matricula", m.Numero), ("Situacao", m.Situacao),
            ("TurmaAluno", $"{s.Nome} {t.Apelido}"), ("Curso", curso));
    }

    SituacaoRematriculaOnline Situacao(Mat m) =>
        m.Situacao != "M" ? SituacaoRematriculaOnline.BLOQUEADO
        : Financeiro.Any(f => f.IdAluno == m.IdAluno && !f.Pago && f.DataVencimento.Date < DateTime.Today) ? SituacaoRematriculaOnline.DEBITO_FINANCEIRO
        : Debitos.Any(d => d.IdAluno == m.IdAluno && d.TipoDebito != "S" && d.DataHoraEnvioDocumento == null) ? SituacaoRematriculaOnline.DEBITO_DOCUMENTOS
        : Matriculas.Any(x => x.IdAluno == m.IdAluno && Per(x.IdPeriodoLetivo).DataInicio > Per(m.IdPeriodoLetivo).DataFim) ? SituacaoRematriculaOnline.CONCLUIDO
        : SituacaoRematriculaOnline.LIBERADO;

    object Rematricula(string token, string idMatricula)
    {
        var m = MatAcesso(U(token), idMatricula);
        return new { IdMatricula = m.Id, TipoSistemaMatricula = TipoSistemaMatricula.RENOVACAO_MATRICULA_VETERANOS, Situacao = Situacao(m) };
    }

    object TelasDe(ReqDisponibilidadeTelas r)
    {
        if (r.Cliente != Cliente) throw new Recusa("Cliente inválido");
        return With(Telas, ("MatriculaOnline", Telas.MatriculaOnline && r.ReMatriculaSituacao == SituacaoRematriculaOnline.LIBERADO));
    }

    object Renovacao(ReqBuscaRenovacaoMatricula r)
    {
        var u = U(r.Token);
        return Matriculas.Where(m => m.IdPeriodoLetivo == r.IDPeriodoLetivoPadrao && Ve(u, m.IdAluno)).Select(m => new MatriculaOnline
        {
            IdOrganizacao = Organizacao, NomeOrganizacao = NomeEscola, IdAluno = m.IdAluno, IdMatricula = m.Id, IdPeriodoLetivo = m.IdPeriodoLetivo,
            NomePeriodoLetivo = Per(m.IdPeriodoLetivo).NomePeriodo,
            SituacaoMatriculaOnline = Situacao(m) switch
            {
                SituacaoRematriculaOnline.BLOQUEADO => SituacaoMatriculaOnline.BloqueadoPreMatricula,
                SituacaoRematriculaOnline.DEBITO_FINANCEIRO => SituacaoMatriculaOnline.DebitoFinanceiro,
                SituacaoRematriculaOnline.DEBITO_DOCUMENTOS => SituacaoMatriculaOnline.DebitoDocumentos,
                SituacaoRematriculaOnline.CONCLUIDO => SituacaoMatriculaOnline.Concluida,
                _ => SituacaoMatriculaOnline.LiberadoPreMatricula,
            },
        }).ToList();
    }

    // Notices, statuses, replies
    static List<string> Lista(IEnumerable<string> x) => x?.ToList() ?? [];

    /// <summary>Notices of the period meant for the student (or for any of the user's students): by student, by class, or for all.</summary>
    IEnumerable<(Info i, List<string> alunos)> Visiveis(Usr u, string idPeriodo, string idAluno)
    {
        var so = idAluno == null ? null : A(u, idAluno).Id;
        var ms = Matriculas.Where(m => m.IdPeriodoLetivo == idPeriodo && m.Situacao == "M" && (so == null ? Ve(u, m.IdAluno) : m.IdAluno == so)).ToList();
        foreach (var i in Informacoes.Where(i => i.IdPeriodoLetivo == idPeriodo))
        {
            var alvo = ms.Where(m => Lista(i.IdAluno).Contains(m.IdAluno) || Lista(i.ListaTurmas).Contains(m.IdTurma)
                || Lista(i.IdAluno).Count == 0 && Lista(i.ListaTurmas).Count == 0).Select(m => m.IdAluno).ToList();
            if (alvo.Count > 0) yield return (i, alvo);
        }
    }

    List<StatusNotificacao> StatusDe(string id, Usr u) => Marcas.Where(m => m.Id == id && m.IdUsuario == u.Id)
        .Select(m => new StatusNotificacao { Status = m.Status, DataHoraStatus = m.DataHora }).ToList();
    bool Lido(string id, Usr u) => Marcas.Any(m => m.Id == id && m.IdUsuario == u.Id && m.Status >= TipoStatusNotificacao.Lido);

    JObject InfoDe((Info i, List<string> alunos) x, Usr u) => With(x.i,
        ("ListaStatus", StatusDe(x.i.Id, u)), ("ListaArquivos", x.i.ListaArquivos ?? []), ("IdAluno", Lista(x.i.IdAluno)),
        ("NomesAlunos", Alunos.Where(a => x.alunos.Contains(a.Id)).Select(a => a.Nome).ToList()),
        ("DataHoraFormatada", x.i.DataHoraFim.Date > x.i.DataHoraInicio.Date ? $"{x.i.DataHoraInicio:dd/MM/yyyy} a {x.i.DataHoraFim:dd/MM/yyyy}" : $"{x.i.DataHoraInicio:dd/MM/yyyy HH:mm}"),
        ("QuantidadeRespostasRespondidas", Respostas.Count(r => r.IdPublicacao == x.i.Id && r.IdUsuario == u.Id)));

    object Agenda(ReqAgenda r)
    {
        var u = U(r.Token);
        return Visiveis(u, r.IdPeriodoLetivo, r.idAluno).Where(x =>
                (r.TipoInformacao == TipoInformacao.Todos || x.i.Tipo == r.TipoInformacao) && (r.ListaTipos == null || r.ListaTipos.Count == 0 || r.ListaTipos.Contains(x.i.Tipo))
                && (r.DataInicio.Year == 1 || (x.i.DataHoraFim.Year == 1 ? x.i.DataHoraInicio : x.i.DataHoraFim).Date >= r.DataInicio.Date)
                && (r.DataFim.Year == 1 || x.i.DataHoraInicio.Date <= r.DataFim.Date))
            .OrderBy(x => x.i.DataHoraInicio).Select(x => InfoDe(x, u)).ToList();
    }

    object AgendaId(ReqAgenda r)
    {
        var u = U(r.Token);
        var x = Periodos.SelectMany(p => Visiveis(u, p.Id, null)).FirstOrDefault(x => x.i.Id == r.ID);
        return x.i == null ? throw new Recusa("Informação não encontrada") : InfoDe(x, u);
    }

    object Pendentes(ReqInformacaoAluno r)
    {
        var u = U(r.Token);
        var nl = Visiveis(u, r.IdPeriodoLetivo, r.IdAluno).Select(x => x.i).Where(i => !Lido(i.Id, u)).ToList();
        int N(params TipoInformacao[] t) => nl.Count(i => t.Contains(i.Tipo));
        int alertas = N(TipoInformacao.Alerta), avisos = N(TipoInformacao.Comunicado, TipoInformacao.Noticia, TipoInformacao.Aviso, TipoInformacao.Publicacao),
            eventos = N(TipoInformacao.Evento, TipoInformacao.Feriado, TipoInformacao.Calendario, TipoInformacao.AtividadeExtracurricular),
            provas = N(TipoInformacao.Prova), professor = N(TipoInformacao.Professor, TipoInformacao.Tarefa), plano = N(TipoInformacao.Plano_Ensino),
            video = N(TipoInformacao.Video_Aula, TipoInformacao.Aula_Zoom, TipoInformacao.AulaEad, TipoInformacao.AulaPresencial), financeiro = N(TipoInformacao.Financeiro),
            ocorrencias = Ocorrencias.Count(o => o.IdAluno == r.IdAluno && o.Grupo == "DISCIPLINAR" && !Lido(o.IdOcorrencia, u)),
            documentos = Debitos.Count(d => d.IdAluno == r.IdAluno && d.TipoDebito != "S" && d.DataHoraEnvioDocumento == null);
        int agenda = eventos + provas, comunicacao = alertas + avisos + professor, academico = ocorrencias + plano + video, administrativo = financeiro + documentos;
        return new { Alertas = alertas, Avisos = avisos, Eventos = eventos, Provas = provas, Professor = professor, PlanoEnsino = plano, VideoAulas = video,
            Financeiro = financeiro, Ocorrencias = ocorrencias, DebitoDocumentos = documentos, Agenda = agenda, Comunicacao = comunicacao,
            Academico = academico, Administrativo = administrativo, total = agenda + comunicacao + academico + administrativo };
    }

    object Marcar(ReqAlteraStatus r, Func<string, bool> existe)
    {
        var u = U(r.Token);
        foreach (var id in Lista(r.Ids).Where(existe).Where(id => !Marcas.Any(m => m.Id == id && m.IdUsuario == u.Id && m.Status >= r.Status)))
            Marcas.Add(new(id, u.Id, r.Status, DateTime.Now));
        return "OK";
    }

    object RespostasDe(ReqRespondePublicacao r)
    {
        var u = U(r.Token);
        return Respostas.Where(x => x.IdPublicacao == r.IdPublicacao && x.IdUsuario == u.Id).OrderBy(x => x.DataHoraResposta).Select(x =>
        {
            var autor = Usuarios.First(v => v.Id == x.IdUsuario);
            return With(x, ("UsuarioRespondeu", new Contato { Id = autor.Id, Nome = autor.Nome, Foto = autor.Foto }), ("Arquivos", x.Arquivos ?? []));
        }).ToList();
    }

    object Responde(ReqRespondePublicacao r)
    {
        var u = U(r.Token);
        var i = Periodos.SelectMany(p => Visiveis(u, p.Id, null)).Select(x => x.i).FirstOrDefault(i => i.Id == r.IdPublicacao);
        if (i == null || !i.PossuiRespostas) return "Esta publicação não aceita respostas";
        if (string.IsNullOrWhiteSpace(r.Resposta) && (r.Arquivos?.Count ?? 0) == 0) return "Resposta vazia";
        if (i.DataHoraLimiteResposta.Year > 1 && DateTime.Now > i.DataHoraLimiteResposta) return "Prazo de resposta encerrado";
        if (i.QtdMaxRespostaPorUsuario > 0 && Respostas.Count(x => x.IdPublicacao == i.Id && x.IdUsuario == u.Id) >= i.QtdMaxRespostaPorUsuario) return "Limite de respostas atingido";
        Respostas.Add(new Resp { Id = Guid.NewGuid().ToString(), IdPublicacao = i.Id, IdUsuario = u.Id, DataHoraResposta = DateTime.Now, Resposta = r.Resposta,
            Arquivos = r.Arquivos ?? [], StatusConfirmacaoProfessor = TipoStatusNotificacao.Enviado });
        Marcas.Add(new(i.Id, u.Id, TipoStatusNotificacao.Respondida, DateTime.Now));
        return "OK";
    }

    object Upload(ReqArquivo r)
    {
        U(r.Token);
        byte[] dados;
        try { dados = Convert.FromBase64String(r.Arquivo?.Conteudo ?? ""); } catch (FormatException) { return ""; }
        if (dados.Length == 0) return "";
        var nome = $"{Guid.NewGuid():N}.{Regex.Replace(r.Arquivo.Extensao ?? "", @"[^A-Za-z0-9]", "").ToLowerInvariant()}";
        Arquivos[nome] = dados;
        return "/files/" + nome;
    }

    // Grades
    List<EtapaP> EtapasDe(string idPeriodo, string idSerie) =>
        Etapas.Where(e => e.IdPeriodoLetivo == idPeriodo && (e.IdSerie == null || e.IdSerie == idSerie)).OrderBy(e => e.Ordem).ToList();

    object EtapasSerie(ReqSeries r)
    {
        U(r.Token);
        return EtapasDe(r.IdPeriodoLetivo, r.IdSerie).Select(e => With(e, ("Padrao", Entre(DateTime.Today, e.Inicio, e.Fim)))).ToList();
    }

    /// <summary>One subject's year: stage grades, make-up grades (the higher one counts), averages and result.</summary>
    JObject Final(NotaD n, Mat m)
    {
        var (c, s, _) = Turma(m.IdTurma);
        var etapas = EtapasDe(m.IdPeriodoLetivo, s.Id);
        var aprov = decimal.Parse(s.NotaAprovacao ?? "6", Br);
        var j = new JObject { ["Disciplina"] = JObject.FromObject(Disc(c, n.IdDisciplina)), ["MediaAprovacao"] = F(aprov), ["Recuperacao"] = "" };
        var finais = new List<decimal>();
        foreach (var e in etapas)
        {
            decimal? nota = n.Notas.ElementAtOrDefault(e.Ordem - 1), rec = n.Rec.ElementAtOrDefault(e.Ordem - 1), fim = rec > nota ? rec : nota;
            if (fim != null) finais.Add(fim.Value);
            (j[$"B{e.Ordem}Media"], j[$"B{e.Ordem}Recuperacao"], j[$"B{e.Ordem}MediaFinal"], j[$"B{e.Ordem}Faltas"]) = (F(nota), F(rec), F(fim), n.Faltas.ElementAtOrDefault(e.Ordem - 1));
        }
        decimal? media = finais.Count > 0 ? Math.Round(finais.Average(), 1) : null;
        (j["Media"], j["MediaFinal"], j["Faltas"]) = (F(media), F(media), n.Faltas.Sum());
        j["Resultado"] = finais.Count < etapas.Count ? "CURSANDO" : media >= aprov ? "APROVADO" : "REPROVADO";
        return j;
    }

    List<JObject> Finais(Mat m) => m == null ? [] : Notas.Where(n => n.IdMatricula == m.Id).Select(n => Final(n, m)).ToList();

    object MediasGerais(ReqNotas r)
    {
        A(U(r.Token), r.IdAluno);
        var f = Finais(M(r.IdAluno, r.IdPeriodoLetivo));
        // Before any subject is entered the school's API answers with a message, not the grades.
        return f.Count == 0 ? "Nenhuma disciplina encontrada" : new { LstNotasFinais = f };
    }

    object NotasEtapa(ReqNotas r)
    {
        A(U(r.Token), r.IdAluno);
        var e = Etapas.FirstOrDefault(x => x.Id == r.IdEtapa);
        return e == null ? [] : Finais(M(r.IdAluno, r.IdPeriodoLetivo)).Select(f => new JObject
        {
            ["Disciplina"] = f["Disciplina"], ["Etapa"] = e.Nome, ["Nota"] = f[$"B{e.Ordem}Media"], ["Recuperacao"] = f[$"B{e.Ordem}Recuperacao"],
            ["MediaFinal"] = f[$"B{e.Ordem}MediaFinal"], ["Faltas"] = f[$"B{e.Ordem}Faltas"], ["MediaAprovacao"] = f["MediaAprovacao"],
        }).ToList();
    }

    string Cabecalho(Aluno a, Mat m)
    {
        var (c, s, t) = Turma(m.IdTurma);
        return $"Aluno(a): {a.Nome} - Matrícula {m.Numero} - {c.Nome}, {s.Nome} {t.Apelido} - {Per(m.IdPeriodoLetivo).NomePeriodo}";
    }

    object Boletim(ReqInformacaoAluno r)
    {
        var a = A(U(r.Token), r.IdAluno);
        var m = M(a.Id, r.IdPeriodoLetivo) ?? throw new Recusa("Aluno sem matrícula no período");
        return Guarda($"boletim-{m.Id}.pdf", $"{NomeEscola} - Boletim Escolar", new[] { Cabecalho(a, m), "" }.Concat(Finais(m).Select(f =>
            $"{f["Disciplina"]["Nome"]}: 1ª {f["B1MediaFinal"]} | 2ª {f["B2MediaFinal"]} | 3ª {f["B3MediaFinal"]} | 4ª {f["B4MediaFinal"]} | Média {f["Media"]} | Faltas {f["Faltas"]} | {f["Resultado"]}")));
    }

    object Ficha(ReqImprimeFichaAproveitamento r)
    {
        var a = A(U(r.Token), r.IdAluno);
        var m = M(a.Id, r.IdPeriodo) ?? throw new Recusa("Aluno sem matrícula no período");
        var e = Etapas.FirstOrDefault(x => x.Id == r.IdEtapa) ?? throw new Recusa("Etapa não encontrada");
        return Guarda($"ficha-{m.Id}-{e.Ordem}.pdf", $"{NomeEscola} - Ficha de Aproveitamento - {e.Nome}", new[] { Cabecalho(a, m), "" }.Concat(Finais(m).Select(f =>
            $"{f["Disciplina"]["Nome"]}: nota {f[$"B{e.Ordem}Media"]} | recuperação {f[$"B{e.Ordem}Recuperacao"]} | final {f[$"B{e.Ordem}MediaFinal"]} | faltas {f[$"B{e.Ordem}Faltas"]} | mínimo {f["MediaAprovacao"]}")));
    }

    // Timetable, attendance, diary
    object HorarioDe(ReqInformacaoAluno r, bool online)
    {
        var m = M(A(U(r.Token), r.IdAluno).Id, r.IdPeriodoLetivo);
        if (m == null) return new List<JObject>();
        var (c, _, _) = Turma(m.IdTurma);
        return Horarios.Where(h => h.IdTurma == m.IdTurma && (!online || !string.IsNullOrEmpty(h.Link))).OrderBy(h => h.DiaSemana).ThenBy(h => h.Inicio).Select(h =>
        {
            var d = Disc(c, h.IdDisciplina);
            return With(h, ("Disciplina", With(d, ("LinkAulaOnline", h.Link))), ("Professor", d.Professor), ("NomeDiaSemana", Br.DateTimeFormat.GetDayName((DayOfWeek)h.DiaSemana)));
        }).ToList();
    }

    object Presenca(ReqLancarPresenca r)
    {
        MatAcesso(U(r.Token), r.IdMatricula);
        if (!Presencas.Any(p => p.IdMatricula == r.IdMatricula && p.DataPresenca.Date == r.DataPresenca.Date && p.TipoAula == r.TipoAula))
            Presencas.Add(new ReqLancarPresenca { IdMatricula = r.IdMatricula, DataPresenca = r.DataPresenca.Date, TipoAula = r.TipoAula });
        return "OK";
    }

    object DiaDoAluno(ReqDiaAluno r)
    {
        var u = U(r.Token);
        A(u, r.IdAluno);
        var grupos = Lista(r.ListaGrupos);
        return Ocorrencias.Where(o => o.IdAluno == r.IdAluno && (grupos.Count == 0 || grupos.Contains(o.Grupo, StringComparer.OrdinalIgnoreCase)) && Entre(o.DataHora, r.DataInicio, r.DataFim))
            .OrderBy(o => o.DataHora).Select(o => With(o, ("DataFormatada", $"Data: {o.DataHora:dd/MM/yyyy}"), ("ListaStatus", StatusDe(o.IdOcorrencia, u)))).ToList();
    }

    object Diario(ReqDiaTurma r)
    {
        var u = U(r.Token);
        if (!Matriculas.Any(m => m.IdTurma == r.IdTurma && m.IdPeriodoLetivo == r.IdPeriodoLetivo && Ve(u, m.IdAluno))) throw new Recusa("Usuário sem permissão");
        var (c, _, _) = Turma(r.IdTurma);
        return Conteudos.Where(x => x.IdTurma == r.IdTurma && (r.IdDisciplina == null || x.IdDisciplina == r.IdDisciplina)
                && (Entre(x.Data, r.DataInicio, r.DataFim) || x.DataEntregaTarefa.Year > 1 && Entre(x.DataEntregaTarefa, r.DataInicio, r.DataFim)))
            .OrderBy(x => x.Data).Select(x =>
            {
                var d = Disc(c, x.IdDisciplina);
                return With(x, ("Disciplina", d), ("Professor", d.Professor), ("ListaArquivos", x.ListaArquivos ?? []));
            }).ToList();
    }

    // Finance
    /// <summary>Overdue charges carry a 2% fine and 1% a month of interest.</summary>
    JObject Parcela(Fin f)
    {
        var dias = f.Pago ? 0 : Math.Max(0, (DateTime.Today - f.DataVencimento.Date).Days);
        return With(f, ("NomePeriodoLetivoMovimento", Per(f.IdPeriodoLetivo).NomePeriodo),
            ("Multa", dias > 0 ? Math.Round(f.Valor * 0.02m, 2) : 0m), ("Juros", Math.Round(f.Valor * 0.01m / 30 * dias, 2)));
    }

    object FinanceiroDe(ReqInformacaoAluno r)
    {
        A(U(r.Token), r.IdAluno);
        return Financeiro.Where(f => f.IdAluno == r.IdAluno).OrderBy(f => f.DataVencimento).Select(Parcela).ToList();
    }

    object DeclaracaoPagamento(ReqContrato r)
    {
        var u = U(r.Token);
        var a = A(u, r.IdAluno);
        var p = Per(r.IdPeriodo) ?? throw new Recusa("Período não encontrado");
        var pagos = Financeiro.Where(f => f.IdAluno == a.Id && f.IdPeriodoLetivo == p.Id && f.Pago).OrderBy(f => f.DataPagamento).ToList();
        return Guarda($"declaracao-pagamento-{a.Id}-{p.Id}.pdf", $"{NomeEscola} - Declaração de Pagamento",
            new[] { $"Declaramos que foram pagas as parcelas abaixo, referentes ao período letivo {p.NomePeriodo}", $"do(a) aluno(a) {a.Nome}:", "" }
            .Concat(pagos.Select(f => $"{f.Descricao} - pago em {f.DataPagamento:dd/MM/yyyy} - {Rs(f.ValorPago)}"))
            .Concat(["", $"Total pago: {Rs(pagos.Sum(f => f.ValorPago))}", $"Emitida em {DateTime.Today:dd/MM/yyyy} para {u.Nome}."]));
    }

    object Boleto(ReqBoleto r)
    {
        var u = U(r.Token);
        var f = Financeiro.FirstOrDefault(x => x.IdBoleto != null && x.IdBoleto == r.IdBoleto && Ve(u, x.IdAluno)) ?? throw new Recusa("Boleto não encontrado");
        var p = Parcela(f);
        return Guarda($"boleto-{f.IdBoleto}.pdf", $"{NomeEscola} - Boleto Bancário", [
            $"Pagador: {u.Nome}", $"Aluno(a): {Alunos.First(a => a.Id == f.IdAluno).Nome}", $"Referente a: {f.Descricao}",
            $"Vencimento: {f.DataVencimento:dd/MM/yyyy}", $"Valor do documento: {Rs(f.Valor)}",
            $"Multa: {Rs((decimal)p["Multa"])}   Juros: {Rs((decimal)p["Juros"])}   Total: {Rs(f.Valor + (decimal)p["Multa"] + (decimal)p["Juros"])}",
            f.Pago ? $"PAGO em {f.DataPagamento:dd/MM/yyyy}" : $"Linha digitável: {f.LinhaDigitavelBoleto}"]);
    }

    // Documents
    object Contrato(ReqContrato r)
    {
        var u = U(r.Token);
        var a = A(u, r.IdAluno);
        var m = Matriculas.FirstOrDefault(x => x.Id == r.IdMatricula && x.IdAluno == a.Id) ?? M(a.Id, r.IdPeriodo);
        // Model 5 is the additive term; the other models are the contract.
        var termo = r.Modelo == 5;
        return m == null || string.IsNullOrEmpty(Per(m.IdPeriodoLetivo).LinkContratoAluno) ? (termo ? "Termo Aditivo" : "Contrato") + " indisponivel no momento"
            : termo ? Guarda($"termo-aditivo-{m.Id}.pdf", "Termo Aditivo ao Contrato de Prestação de Serviços Educacionais", [$"Contratada: {NomeEscola}", Cabecalho(a, m),
                "Termo aditivo: autoriza o uso da imagem do(a) aluno(a) em atividades pedagógicas da escola."]) : DocContrato(m, null);
    }

    object ContratoModulo(ReqImprimeContratoPosEad r)
    {
        var m = r.IdOrganizacao == Organizacao ? Matriculas.FirstOrDefault(x => x.Id == r.IdMatricula) : null;
        return m == null || r.Modulo is not (1 or 2) || string.IsNullOrEmpty(Per(m.IdPeriodoLetivo).LinkContratoAluno) ? "Contrato indisponivel no momento" : DocContrato(m, r.Modulo);
    }

    string DocContrato(Mat m, int? modulo)
    {
        var a = Alunos.First(x => x.Id == m.IdAluno);
        var p = Per(m.IdPeriodoLetivo);
        var parcelas = Financeiro.Where(f => f.IdAluno == a.Id && f.IdPeriodoLetivo == p.Id).ToList();
        var resp = Usuarios.Where(x => x.Alunos.Contains(a.Id)).Select(x => $"{x.Nome} (CPF {x.CPF})").DefaultIfEmpty(a.Nome);
        return Guarda($"contrato-{m.Id}{(modulo == null ? "" : $"-modulo{modulo}")}.pdf",
            $"Contrato de Prestação de Serviços Educacionais{(modulo == null ? "" : $" - Módulo {modulo}")}", [
            $"Contratada: {NomeEscola}", $"Contratante(s): {string.Join(", ", resp)}", Cabecalho(a, m),
            $"Vigência: {p.DataInicio:dd/MM/yyyy} a {p.DataFim:dd/MM/yyyy}",
            $"Valor: {parcelas.Count} parcela(s), total de {Rs(parcelas.Sum(f => f.Valor))}."]);
    }

    object Extrato(ReqDadosPessoais r)
    {
        var a = A(U(r.Token), r.IdAluno);
        var linhas = new List<string>();
        foreach (var m in Matriculas.Where(m => m.IdAluno == a.Id).OrderBy(m => Per(m.IdPeriodoLetivo).DataInicio))
        {
            linhas.Add(Cabecalho(a, m) + $" - situação: {new Aluno { Situacao = m.Situacao }.SituacaoCompleto}");
            linhas.AddRange(Finais(m).Select(f => $"    {f["Disciplina"]["Nome"]}: média {f["Media"]}, faltas {f["Faltas"]} - {f["Resultado"]}"));
        }
        return Guarda($"extrato-{a.Id}.pdf", $"{NomeEscola} - Extrato Escolar", linhas);
    }

    object Solicita(ReqSolicitarDocumentos r)
    {
        A(U(r.Token), r.IdAluno);
        if (string.IsNullOrWhiteSpace(r.DescricaoDocumento)) return "Informe o documento";
        if (Debitos.Any(d => d.IdAluno == r.IdAluno && d.TipoDebito == "S" && d.DescricaoDebito == r.DescricaoDocumento && d.DataHoraEnvioDocumento == null))
            return "Este documento já foi solicitado e está em preparo";
        Debitos.Add(new Deb { IdAluno = r.IdAluno, IdDebito = Guid.NewGuid().ToString(), IdMatriculaxDebito = Guid.NewGuid().ToString(), TipoDebito = "S",
            IdMatricula = Matriculas.FirstOrDefault(m => m.IdAluno == r.IdAluno && m.IdTurma == r.IdTurma)?.Id, DescricaoDebito = r.DescricaoDocumento,
            QuantidadeDebito = 1, DataCriacaoDebito = DateTime.Now, DataPromessaDebito = DateTime.Today.AddDays(5) });
        return "OK";
    }

    // Surveys
    /// <summary>Questions of a group with the student's answers; groups "por disciplina/professor" repeat each question per subject of the class.</summary>
    List<JObject> PerguntasDe(GrupoEnquete g, Mat m) =>
        (g.perguntas ?? []).SelectMany(q => (g.PorDisciplinaProfessor ? Turma(m.IdTurma).c.Disciplinas : [null]).Select(d =>
        {
            var rs = RespostasEnquete.Where(x => x.IdAluno == m.IdAluno && x.IdPergunta == q.Id && x.IdDisciplina == d?.Id).Select(x => RespostaDe(q, x)).ToList();
            return With(q, ("disciplina", d), ("resposta", q.MultiplaEscolha ? null : rs.FirstOrDefault()), ("respostaMultipla", q.MultiplaEscolha ? rs : null));
        })).ToList();

    static RespostaEnquete RespostaDe(PerguntaEnquete q, RespEnq x) => x == null ? new RespostaEnquete() :
        new RespostaEnquete { Id = x.Id, textoResposta = x.Texto, opcao = q.opcoes?.FirstOrDefault(o => o.Ordem == x.Opcao) ?? new OpcaoEnquete { Ordem = x.Opcao } };

    static int Respondidas(List<JObject> ps) => ps.Count(p => p["resposta"].HasValues || p["respostaMultipla"].HasValues);

    IEnumerable<Enq> EnquetesDoAluno(Usr u, string idAluno, string idPeriodo) =>
        Enquetes.Where(e => e.IdPeriodoLetivo == idPeriodo && M(A(u, idAluno).Id, idPeriodo) != null);

    object EnquetesDe(ReqInformacaoAluno r) => EnquetesDoAluno(U(r.Token), r.IdAluno, r.IdPeriodoLetivo).Select(e =>
    {
        var ps = e.Grupos.SelectMany(g => PerguntasDe(g, M(r.IdAluno, r.IdPeriodoLetivo))).ToList();
        return new Enquete { Id = e.Id, Nome = e.Nome, EhCPA = e.EhCPA, QtdPerguntas = ps.Count, QtdRespondidas = Respondidas(ps) };
    }).ToList();

    object GruposDe(ReqGrupoEnquete r)
    {
        var e = EnquetesDoAluno(U(r.Token), r.IdAluno, r.IdPeriodoLetivo).FirstOrDefault(x => x.Id == r.IdEnquete);
        return e == null ? [] : e.Grupos.OrderBy(g => g.Ordem).Select(g =>
        {
            var ps = PerguntasDe(g, M(r.IdAluno, r.IdPeriodoLetivo));
            return With(g, ("perguntas", r.Completo ? ps : null), ("QtdPerguntas", ps.Count), ("QtdRespondidas", Respondidas(ps)));
        }).ToList();
    }

    object PerguntasGrupo(ReqPerguntasEnquete r)
    {
        var g = EnquetesDoAluno(U(r.Token), r.IdAluno, r.IdPeriodoLetivo).SelectMany(e => e.Grupos).FirstOrDefault(x => x.Id == r.IdGrupoEnquete);
        return g == null ? [] : PerguntasDe(g, M(r.IdAluno, r.IdPeriodoLetivo));
    }

    object RespondeEnquete(ReqResposta r)
    {
        A(U(r.Token), r.IdAluno);
        var q = Enquetes.SelectMany(e => e.Grupos).SelectMany(g => g.perguntas ?? []).FirstOrDefault(p => p.Id == r.IdPergunta);
        if (q == null || r.Opcao != 0 && q.opcoes?.Any(o => o.Ordem == r.Opcao) != true) return new RespostaEnquete();
        var x = RespostasEnquete.FirstOrDefault(x => x.IdAluno == r.IdAluno && x.IdPergunta == q.Id && x.IdDisciplina == r.IdDisciplina && (!q.MultiplaEscolha || x.Opcao == r.Opcao));
        if (r.Excluir) { RespostasEnquete.Remove(x); return RespostaDe(q, x); }
        if (x == null) RespostasEnquete.Add(x = new RespEnq { Id = Guid.NewGuid().ToString(), IdAluno = r.IdAluno, IdPergunta = q.Id, IdDisciplina = r.IdDisciplina, IdProfessor = r.IdProfessor });
        (x.Opcao, x.Texto) = (r.Opcao, r.Resposta);
        return RespostaDe(q, x);
    }

    // Re-enrolment events, libraries
    object Evento(ReqEventosRenovacaoMatricula r, string evento)
    {
        var u = U(r.Token);
        MatAcesso(u, r.IdMatricula ?? r.IdMatriculaAnteriorRenovacaoMatriculaDalsano);
        (r.IdUsuario, r.Evento, r.Token) = (u.Id, r.Evento ?? evento, null);
        Eventos.Add(r);
        return "OK";
    }

    string Pagina(string nome, string titulo, string texto)
    {
        Arquivos[nome] = Encoding.UTF8.GetBytes($"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{titulo}</title></head><body><h1>{titulo}</h1><p>{texto}</p></body></html>");
        return "/files/" + nome;
    }

    object MinhaBiblioteca(ReqContrato r)
    {
        var a = A(U(r.Token), r.IdAluno);
        var m = M(a.Id, r.IdPeriodo);
        return m == null ? "Erro: aluno sem matrícula no período" : Pagina($"minhabiblioteca-{m.Id}.html", "Minha Biblioteca", $"Acervo digital liberado para {a.Nome} ({Cabecalho(a, m)}).");
    }

    /// <summary>The virtual-library sign-on: login = a student's enrolment number, token = an MD5 key (32 hex digits).</summary>
    public string BibliotecaVirtual(string login, string token)
    {
        var m = Matriculas.FirstOrDefault(x => x.Numero == login && x.Situacao == "M");
        return m == null || !Regex.IsMatch(token ?? "", "^[0-9a-fA-F]{32}$") ? null
            : Pagina($"biblioteca-virtual-{m.Id}.html", "Biblioteca Virtual", $"Sessão aberta para {Alunos.First(a => a.Id == m.IdAluno).Nome}, matrícula {m.Numero}.");
    }
}
