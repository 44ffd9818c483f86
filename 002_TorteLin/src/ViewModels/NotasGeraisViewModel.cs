/*
 * Loads a student's terms and final grades from NotasDataAcessService, rewrites each grade row for
 * display and exposes the result as bindable properties. carregarNotas does all the work in one
 * pass: it fetches the terms and records which of up to four term columns exist. It then walks the
 * sorted grade rows to parse averages with the device's decimal separator, replace blanks with
 * "---", pick text and row colours, and fill the per-row discipline slots of DisciplinasFormatada.
 * A second pass turns numeric term averages into letter codes for two organisations. The service
 * is created inside carregarNotas, so solicitaBoletim and solicitaFichaAproveitamento need that
 * method to have run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    /// <summary>
    /// Screen model for a student's grades by term. All state is filled by carregarNotas and
    /// published in one batch by notificaObjetos, so the properties themselves raise no change
    /// events.
    /// </summary>
    public class NotasGeraisViewModel : BaseViewModel
    {
        //BOLETIMNOTAS
        NotasDataAcessService serviceNotas;

        /// <summary>
        /// Grade rows in display order, filled only by carregarNotas; each call replaces the
        /// collection, and the view sees the new instance only after notificaObjetos.
        /// </summary>
        public ObservableCollection<NotasFinais> listNotas { get; set; }

        /// <summary>
        /// Per-row discipline name, visibility and font, indexed by the same position as the row in
        /// listNotas.
        /// </summary>
        public DisciplinasFormatada DisciplinasFormatada { get; set; }

        /// <summary>
        /// Term names and visibility by position; after loading, its listEtapas is the fetched term
        /// list itself, while listVisivel keeps its eight slots.
        /// </summary>
        public EtapasFormatada EtapasFormatadas { get; set; }
        /// <summary>
        /// After loading this is the same collection instance as Settings.listEtapas, so a change
        /// made through either one is seen through both.
        /// </summary>
        public ObservableCollection<Etapa> listaEtapas { get; set; }

        /// <summary>
        /// After carregarNotas exactly one of these two is true: the grid when at least one grade
        /// row was added, the not-found view otherwise.
        /// </summary>
        public bool notfoundIsVisible { get; set; }
        public bool listaIsVisible { get; set; }

        public EtapasFormatada EtapasFormatada { get; set; }

        /// <summary>
        /// Header text for term columns by Etapa.Ordem 1 to 4; a term with any other Ordem never
        /// sets these.
        /// </summary>
        public string nomeEtapa1 { get; set; }
        public string nomeEtapa2 { get; set; }
        public string nomeEtapa3 { get; set; }
        public string nomeEtapa4 { get; set; }

        /// <summary>
        /// Column flags used when the course type is not "Graduação"; they are only ever set to
        /// true, so on a second load flags from the first load remain.
        /// </summary>
        public bool e1Visivel { get; set; }
        public bool e2Visivel { get; set; }
        public bool e3Visivel { get; set; }
        public bool e4Visivel { get; set; }
        // para Aluno Regular
        public bool e1VisivelAR { get; set; }
        /// <summary>
        /// The same flags for "Graduação" courses; each load raises only one of the two sets,
        /// chosen by Settings.AlunoSelecionado.NomeTipoCurso.
        /// </summary>
        public bool e2VisivelAR { get; set; }
        public bool e3VisivelAR { get; set; }
        public bool e4VisivelAR { get; set; }
        /// <summary>
        /// Set to true in the letter-code pass for the matching organisation id and published
        /// together with the other properties.
        /// </summary>
        public bool legendaGarsanor { get; set; }
        public bool legendaBraneVio { get; set; }

        /// <summary>
        /// Chosen from the number of terms: 442 for one term, plus 92 for each further term, up to
        /// 718 for four or more.
        /// </summary>
        public int ScreenSizeGrade { get; set; }

        public DisponibilidadeTelas TelasDisponiveis { get; set; }

        /// <summary>
        /// Publishes the screen availability from Settings at once, before any grades load; the
        /// list stays hidden until carregarNotas sets listaIsVisible.
        /// </summary>
        public NotasGeraisViewModel()
        {
            TelasDisponiveis = Settings.TelasDisponiveis;
            NotifyPropertyChanged("TelasDisponiveis");
            listaIsVisible = false;
        }

        /// <summary>
        /// Fetches the terms, fetches grades only if at least one term exists, and formats every
        /// grade row in place before adding it to listNotas. Nothing is published until the final
        /// notificaObjetos call, so the view gets one consistent update. A failing service call or
        /// an unparsable grade string throws out of this method before anything is published.
        /// </summary>
        public async Task carregarNotas()
        {
            // Created anew on every load; solicitaBoletim and solicitaFichaAproveitamento use this
            // instance.
            serviceNotas = new NotasDataAcessService();
            EtapasFormatadas = new EtapasFormatada();
            DisciplinasFormatada = new DisciplinasFormatada();
            listaEtapas = new ObservableCollection<Etapa>();
            listNotas = new ObservableCollection<NotasFinais>();

            // The fetched terms become shared state in Settings; a null result would make the
            // ObservableCollection constructor throw ArgumentNullException.
            Settings.listEtapas = new ObservableCollection<Etapa>(await serviceNotas.BuscaEtapasSerie());

            listaEtapas = Settings.listEtapas;
            // Replaces the eight placeholder terms, so insEtapa(e, i) below writes back into e
            // itself at position i and trims its name in place.
            EtapasFormatadas.listEtapas = listaEtapas;

       

            // With no terms the grade service is never called and listNotas stays empty, which
            // leads to the not-found view.
            if (listaEtapas != null && listaEtapas.Count > 0)
            {

         
                ResultadoFinal Notas = await serviceNotas.BuscaMediasGerais();

                // A null result skips all formatting and the size choice, leaving the list empty.
                if (Notas != null)
                {
                    // Rows are sorted by the discipline's Ordem, and OrderBy keeps equal Ordem
                    // values in their original order; this order decides both the row colour
                    // alternation and the DisciplinasFormatada slots.
                    Notas.LstNotasFinais = Notas.LstNotasFinais.OrderBy(s => s.Disciplina.Ordem).ToList();

                    if (listNotas == null)
                    {
                        listNotas = new ObservableCollection<NotasFinais>();
                    }

                    if (DisciplinasFormatada == null)
                    {
                        DisciplinasFormatada = new DisciplinasFormatada();
                    }

                    if (EtapasFormatadas == null)
                    {
                        EtapasFormatadas = new EtapasFormatada();
                    }

                    #region verificao ser etapas estao visiveis

                    // Row background alternates starting with this colour; the toggle sits at the
                    // end of the row loop.
                    string corFundo = "#F7F0F5";
                    // i counts term positions in the loops below and is reset to zero after them,
                    // so the row loop can reuse it as the discipline slot index.
                    int i = 0;
                    
                    // The course type only picks which flag set is raised; term names are filled
                    // the same way in both branches.
                    if (Settings.AlunoSelecionado.NomeTipoCurso != "Graduação")

                    {
                        foreach (Etapa e in listaEtapas)
                        {
                            // Position i must stay below 8, the size of listVisivel; a ninth term
                            // would throw ArgumentOutOfRangeException.
                            EtapasFormatadas.insEtapa(e, i);
                            switch (e.Ordem)
                            {
                                case 1:
                                    // A term whose Ordem is outside 1 to 4 still takes a position
                                    // through insEtapa but sets no name and no flag.
                                    this.nomeEtapa1 = e.Nome.Trim();
                                    this.e1Visivel = true;
                                    break;
                                case 2:
                                    this.nomeEtapa2 = e.Nome.Trim();
                                    this.e2Visivel = true;
                                    break;
                                case 3:
                                    this.nomeEtapa3 = e.Nome.Trim();
                                    this.e3Visivel = true;
                                    break;
                                case 4:
                                    this.nomeEtapa4 = e.Nome.Trim();
                                    this.e4Visivel = true;
                                    break;
                            }
                            i++;
                        }
                        // Discipline slots must start at zero in the row loop.
                        i = 0;

                    }
                    else
                    {
                        // Same walk as above, raising the AR flags instead.
                        foreach (Etapa e in listaEtapas)
                        {
                            EtapasFormatadas.insEtapa(e, i);
                            switch (e.Ordem)
                            {
                                case 1:
                                    this.nomeEtapa1 = e.Nome.Trim();
                                    this.e1VisivelAR = true;
                                    break;
                                case 2:
                                    this.nomeEtapa2 = e.Nome.Trim();
                                    this.e2VisivelAR = true;
                                    break;
                                case 3:
                                    this.nomeEtapa3 = e.Nome.Trim();
                                    this.e3VisivelAR = true;
                                    break;
                                case 4:
                                    this.nomeEtapa4 = e.Nome.Trim();
                                    this.e4VisivelAR = true;
                                    break;
                            }
                            i++;
                        }
                        i = 0;
                    }
                    #endregion


                    // Every row gets the same steps in order: background colour, column
                    // visibility, number parsing, blank placeholders, text colours, result colour,
                    // then it is appended and given its discipline slot.
                    foreach (NotasFinais item in Notas.LstNotasFinais)
                    {

                        // The colour is read before the toggle at the end of the loop, so the
                        // first row gets #F7F0F5, the second #E1DBDF, and so on.
                        item.CorFundoLinha = corFundo;

                        //atribuindo visibilidade para Aluno
                        item.etapa1Visivel = EtapasFormatadas.listVisivel[0] && this.e1Visivel;
                        // A column needs both a term at that list position (listVisivel) and a
                        // term with that Ordem (e1Visivel to e4Visivel). Example: terms with Ordem
                        // 1 and 3 fill positions 0 and 1, so etapa1Visivel is true, but
                        // etapa3Visivel is false because listVisivel[2] is still false.
                        item.etapa2Visivel = EtapasFormatadas.listVisivel[1] && this.e2Visivel;
                        item.etapa3Visivel = EtapasFormatadas.listVisivel[2] && this.e3Visivel;
                        item.etapa4Visivel = EtapasFormatadas.listVisivel[3] && this.e4Visivel;

                        //atribuindo visibilidade para alunos especiais e regulares
                        item.etapa1VisivelAR = EtapasFormatadas.listVisivel[0] && this.e1VisivelAR;
                        // The AR flags follow the same rule; only one flag set was raised above,
                        // so on a first load the other set is false for every row.
                        item.etapa2VisivelAR = EtapasFormatadas.listVisivel[1] && this.e2VisivelAR;
                        item.etapa3VisivelAR = EtapasFormatadas.listVisivel[2] && this.e3VisivelAR;
                        item.etapa4VisivelAR = EtapasFormatadas.listVisivel[3] && this.e4VisivelAR;

                        //FORMATAÇÃO DAS NOTAS PARA PONTO OU VIRGULA
                        decimal mediaResultado = 0;
                        decimal mediaEtapa1 = 0;
                        decimal mediaEtapa2 = 0;
                        decimal mediaEtapa3 = 0;
                        decimal mediaEtapa4 = 0;
                        decimal mediaAnual = 0;
                        decimal mediaFinal = 0;

                        // The current culture's separator decides the rewrite: with "." commas
                        // become dots, otherwise dots become commas, so Convert.ToDecimal, which
                        // parses with the current culture, reads both "6,5" and "6.5" as 6.5. The
                        // property checked is CurrencyDecimalSeparator, not
                        // NumberDecimalSeparator.
                        if (System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator == ".")
                        {
                              // A blank grade keeps its decimal at 0; the colour step below relies
                              // on the "---" text to keep such grades black.
                              if (!string.IsNullOrEmpty(item.B1MediaFinal)) //se notas vierem vazias insere lineanda (---)
                            {

                                // Only the parsed copy is rewritten; the displayed string keeps
                                // its original separator. A non-numeric string makes
                                // Convert.ToDecimal throw FormatException and aborts the whole
                                // load.
                                mediaEtapa1 = Convert.ToDecimal(item.B1MediaFinal.Replace(",", "."));
                            }
                            else if (string.IsNullOrEmpty(item.B1MediaFinal))
                            {
                                item.B1MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.B2MediaFinal))
                            {

                                mediaEtapa2 = Convert.ToDecimal(item.B2MediaFinal.Replace(",", "."));
                            }
                            else if (string.IsNullOrEmpty(item.B2MediaFinal))
                            {
                                item.B2MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.B3MediaFinal))
                            {

                                mediaEtapa3 = Convert.ToDecimal(item.B3MediaFinal.Replace(",", "."));
                            }
                            else if (string.IsNullOrEmpty(item.B3MediaFinal))
                            {
                                item.B3MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.B4MediaFinal))
                            {

                                mediaEtapa4 = Convert.ToDecimal(item.B4MediaFinal.Replace(",", "."));
                            }
                            else if (string.IsNullOrEmpty(item.B4MediaFinal))
                            {
                                item.B4MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.Media))
                            {

                                // The annual and final averages are parsed the same way and feed
                                // corMedia and corMediaFinal below.
                                mediaAnual = Convert.ToDecimal(item.Media.Replace(",", "."));
                            }
                            else if (string.IsNullOrEmpty(item.Media))
                            {
                                item.Media = "---";
                            }
                            if (!string.IsNullOrEmpty(item.MediaFinal))
                            {

                                mediaFinal = Convert.ToDecimal(item.MediaFinal.Replace(",", "."));
                            }
                            else if (string.IsNullOrEmpty(item.MediaFinal))
                            {
                                item.MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.MediaAprovacao))
                            {
                                // This pass mark is the threshold for every red or black choice
                                // below; a blank pass mark leaves it at 0, so no non-negative
                                // grade turns red.
                                mediaResultado = Convert.ToDecimal(item.MediaAprovacao.Replace(",", "."));
                            }
                            else if (string.IsNullOrEmpty(item.MediaAprovacao))
                            {
                                item.MediaAprovacao = "---";
                            }

                        }
                        else
                        {
                            // Cultures with a comma separator take the same steps, turning dots
                            // into commas.
                            if (!string.IsNullOrEmpty(item.B1MediaFinal))
                            {

                                mediaEtapa1 = Convert.ToDecimal(item.B1MediaFinal.Replace(".", ","));
                            }
                            else if (string.IsNullOrEmpty(item.B1MediaFinal))
                            {
                                item.B1MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.B2MediaFinal))
                            {

                                mediaEtapa2 = Convert.ToDecimal(item.B2MediaFinal.Replace(".", ","));
                            }
                            else if (string.IsNullOrEmpty(item.B2MediaFinal))
                            {
                                item.B2MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.B3MediaFinal))
                            {

                                mediaEtapa3 = Convert.ToDecimal(item.B3MediaFinal.Replace(".", ","));
                            }
                            else if (string.IsNullOrEmpty(item.B3MediaFinal))
                            {
                                item.B3MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.B4MediaFinal))
                            {

                                mediaEtapa4 = Convert.ToDecimal(item.B4MediaFinal.Replace(".", ","));
                            }
                            else if (string.IsNullOrEmpty(item.B4MediaFinal))
                            {
                                item.B4MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.Media))
                            {

                                mediaAnual = Convert.ToDecimal(item.Media.Replace(".", ","));
                            }
                            else if (string.IsNullOrEmpty(item.Media))
                            {
                                item.Media = "---";
                            }
                            if (!string.IsNullOrEmpty(item.MediaFinal))
                            {

                                mediaFinal = Convert.ToDecimal(item.MediaFinal.Replace(".", ","));
                            }
                            else if (string.IsNullOrEmpty(item.MediaFinal))
                            {
                                item.MediaFinal = "---";
                            }
                            if (!string.IsNullOrEmpty(item.MediaAprovacao))
                            {
                                mediaResultado = Convert.ToDecimal(item.MediaAprovacao.Replace(".", ","));
                            }
                            else if (string.IsNullOrEmpty(item.MediaAprovacao))
                            {
                                item.MediaAprovacao = "---";
                            }


                        }

                        #region formatacao das notas

                        // Recovery, absence and result fields only get the placeholder and are
                        // never parsed.
                        if (string.IsNullOrEmpty(item.B1Recuperacao))
                        {
                            item.B1Recuperacao = "---";
                        }
                        if (string.IsNullOrEmpty(item.B2Recuperacao))
                        {
                            item.B2Recuperacao = "---";
                        }
                        if (string.IsNullOrEmpty(item.B3Recuperacao))
                        {
                            item.B3Recuperacao = "---";
                        }

                        if (string.IsNullOrEmpty(item.B4Recuperacao))
                        {
                            item.B4Recuperacao = "---";
                        }

                        if (string.IsNullOrEmpty(item.Recuperacao))
                        {
                            item.Recuperacao = "---";
                        }

                        #endregion

                        #region formatacao faltas
                        if (string.IsNullOrEmpty(item.B1Faltas))
                        {
                            item.B1Faltas = "---";
                        }
                        if (string.IsNullOrEmpty(item.B2Faltas))
                        {
                            item.B2Faltas = "---";
                        }
                        if (string.IsNullOrEmpty(item.B3Faltas))
                        {
                            item.B3Faltas = "---";
                        }
                        if (string.IsNullOrEmpty(item.B4Faltas))
                        {
                            item.B4Faltas = "---";
                        }
                        if (string.IsNullOrEmpty(item.Faltas))
                        {
                            item.Faltas = "---";
                        }
                        #endregion

                        #region formatacao resultado
                        // Filling Resultado here also keeps the ToUpper call below from meeting a
                        // null.
                        if (string.IsNullOrEmpty(item.Resultado))
                        {
                            item.Resultado = "---";
                        }
                        #endregion

                        // && binds tighter than ||, so this reads as Ordem != 1 || (org != first id
                        // && org != second id): only course order 1 at those two organisations
                        // skips the colouring.
                        if (Settings.AlunoSelecionado.Curso.Ordem != 1 || Settings.Usuario.IdOrganizacao !="73ffc544-a531-4393-8ba4-8705bbb2df91" && Settings.Usuario.IdOrganizacao !="1173d5c1-3de6-4ec8-ada6-d3072b767d93")
                        {

                            #region formatacao cor notas vermelho
                            // Example with pass mark 6: "5,5" parses to 5.5, which is below 6, so
                            // red; a blank B1MediaFinal is "---" by now and stays black although
                            // its decimal is 0. When the condition above is false, none of these
                            // six colour fields is assigned.
                            if (mediaEtapa1 < mediaResultado && item.B1MediaFinal != "---")
                            {
                                item.corMediaE1 = "Red";
                            }
                            else
                            {
                                item.corMediaE1 = "Black";
                            }
                            if (mediaEtapa2 < mediaResultado && item.B2MediaFinal != "---")
                            {
                                item.corMediaE2 = "Red";
                            }
                            else
                            {
                                item.corMediaE2 = "Black";
                            }
                            if (mediaEtapa3 < mediaResultado && item.B3MediaFinal != "---")
                            {
                                item.corMediaE3 = "Red";
                            }
                            else
                            {
                                item.corMediaE3 = "Black";
                            }
                            if (mediaEtapa4 < mediaResultado && item.B4MediaFinal != "---")
                            {
                                item.corMediaE4 = "Red";
                            }
                            else
                            {
                                item.corMediaE4 = "Black";
                            }
                            // The annual and final averages, like the term ones, stay black when
                            // blank.
                            if (mediaAnual < mediaResultado && item.Media != "---")
                            {
                                item.corMedia = "Red";
                            }
                            else
                            {
                                item.corMedia = "Black";
                            }
                            if (mediaFinal < mediaResultado && item.MediaFinal != "---")
                            {
                                item.corMediaFinal = "Red";
                            }
                            else
                            {
                                item.corMediaFinal = "Black";
                            }
                            #endregion

                        }


                   
                        #region formatacao resultado
                        // Matched after upper-casing: "Aprovado" is green, "Cursando" black, and
                        // anything else, including the "---" placeholder, red.
                        switch ((item.Resultado).ToUpper())
                        {
                            case "APROVADO":
                                item.corResultado = "Green";
                                break;
                            case "CURSANDO":
                                item.corResultado = "Black";
                                break;
                            default:
                                item.corResultado = "Red";
                                break;
                        }
                        #endregion

                        // The row is the same object held in Notas.LstNotasFinais, so the
                        // letter-code pass below still changes what listNotas shows.
                        listNotas.Add(item);
                        // i is the row's position in listNotas, so discipline slot i lines up with
                        // row i; a 52nd row would throw inside insDisciplina.
                        DisciplinasFormatada.insDisciplina(item.Disciplina, i);
                        i++;
                        
                     

                        if (corFundo == "#F7F0F5")
                        {
                            corFundo = "#E1DBDF";
                        }
                        else
                        {
                            corFundo = "#F7F0F5";
                        }

                        // Device.RuntimePlatform is compared with the literal "Android"; every
                        // other platform gets 18.5.
                        if (Device.RuntimePlatform =="Android")
                        {
                            item.ScreenSizeNotaEtapa = 18.9;
                        }
                        else
                        {
                            item.ScreenSizeNotaEtapa = 18.5;
                        }

                    }



                    #region  notas escolas Interssionais

                    // Second pass over the rows already added, only for course Ordem 1: the term
                    // averages B1Media to B4Media, not the B*MediaFinal fields formatted above,
                    // are swapped for letter codes when they match exactly.
                    foreach (NotasFinais item in Notas.LstNotasFinais)
                    {
                        //formatacao das notas quando escolas Interssionais
                        if (alunoSelecionado.Curso.Ordem == 1)
                        {
                            // Matching is exact text, so "1,0" is replaced but "1.0" or "1" is
                            // not, and any unmatched value is left unchanged.
                            if (Settings.Usuario.IdOrganizacao == "73ffc544-a531-4393-8ba4-8705bbb2df91")
                            {
                                legendaBraneVio = true;
                                if (item.B1Media == "1,0")
                                {
                                    item.B1Media = "E";
                                }
                                else if (item.B1Media == "2,0")
                                {
                                    item.B1Media = "B";
                                }
                                else if (item.B1Media == "3,0")
                                {
                                    item.B1Media = "R";
                                }
                                else if (item.B1Media == "4,0")
                                {
                                    item.B1Media = "PM";
                                }

                                if (item.B2Media == "1,0")
                                {
                                    item.B2Media = "E";
                                }
                                else if (item.B2Media == "2,0")
                                {
                                    item.B2Media = "B";
                                }
                                else if (item.B2Media == "3,0")
                                {
                                    item.B2Media = "R";
                                }
                                else if (item.B2Media == "4,0")
                                {
                                    item.B2Media = "PM";
                                }

                                if (item.B3Media == "1,0")
                                {
                                    item.B3Media = "E";
                                }
                                else if (item.B3Media == "2,0")
                                {
                                    item.B3Media = "B";
                                }
                                else if (item.B3Media == "3,0")
                                {
                                    item.B3Media = "R";
                                }
                                else if (item.B3Media == "4,0")
                                {
                                    item.B3Media = "PM";
                                }
                                if (item.B4Media == "1,0")
                                {
                                    item.B4Media = "E";
                                }
                                else if (item.B4Media == "2,0")
                                {
                                    item.B4Media = "B";
                                }
                                else if (item.B4Media == "3,0")
                                {
                                    item.B4Media = "R";
                                }
                                else if (item.B4Media == "4,0")
                                {
                                    item.B4Media = "PM";
                                }
                            }

                            // A separate if rather than else-if, but the two ids differ, so at
                            // most one mapping runs per row; this mapping also accepts "5,0".
                            if (Settings.Usuario.IdOrganizacao == "b784eebb-517c-45ed-b4d5-8bd29a553bff")
                            {
                                legendaGarsanor = true;
                                if (item.B1Media == "1,0")
                                {
                                    item.B1Media = "S";
                                }
                                else if (item.B1Media == "2,0")
                                {
                                    item.B1Media = "AV";
                                }
                                else if (item.B1Media == "3,0")
                                {
                                    item.B1Media = "CD";
                                }
                                else if (item.B1Media == "4,0")
                                {
                                    item.B1Media = "N";
                                }
                                else if (item.B1Media == "5,0")
                                {
                                    item.B1Media = "ED";
                                }

                                if (item.B2Media == "1,0")
                                {
                                    item.B2Media = "S";
                                }
                                else if (item.B2Media == "2,0")
                                {
                                    item.B2Media = "AV";
                                }
                                else if (item.B2Media == "3,0")
                                {
                                    item.B2Media = "CD";
                                }
                                else if (item.B2Media == "4,0")
                                {
                                    item.B2Media = "N";
                                }
                                else if (item.B2Media == "5,0")
                                {
                                    item.B2Media = "ED";
                                }

                                if (item.B3Media == "1,0")
                                {
                                    item.B3Media = "S";
                                }
                                else if (item.B3Media == "2,0")
                                {
                                    item.B3Media = "AV";
                                }
                                else if (item.B3Media == "3,0")
                                {
                                    item.B3Media = "CD";
                                }
                                else if (item.B3Media == "4,0")
                                {
                                    item.B3Media = "N";
                                }
                                else if (item.B3Media == "5,0")
                                {
                                    item.B3Media = "ED";
                                }
                                if (item.B4Media == "1,0")
                                {
                                    item.B4Media = "S";
                                }
                                else if (item.B4Media == "2,0")
                                {
                                    item.B4Media = "AV";
                                }
                                else if (item.B4Media == "3,0")
                                {
                                    item.B4Media = "CD";
                                }
                                else if (item.B4Media == "4,0")
                                {
                                    item.B4Media = "N";
                                }
                                else if (item.B4Media == "5,0")
                                {
                                    item.B4Media = "ED";
                                }
                            }

                        }
                    }
  
                    #endregion

                    // Reached only when at least one term exists, so the final else covers four or
                    // more terms; three terms, for example, give 626.
                    if (listaEtapas.Count ==1)
                    {
                        ScreenSizeGrade = 442;
                    }
                    else if (listaEtapas.Count == 2)
                    {
                        ScreenSizeGrade = 534;
                    }
                    else if (listaEtapas.Count == 3)
                    {
                        ScreenSizeGrade = 626;
                    }
                    else
                    {
                        ScreenSizeGrade = 718;
                    }

                }
            }
            // listNotas is not null here because it was created at the start, even when no terms
            // or grades came back.
            listaIsVisible = listNotas.Count > 0;
            notfoundIsVisible = !listaIsVisible;
            notificaObjetos();
        }

        /// <summary>
        /// Raises change events by name for the properties carregarNotas sets; a newly bound
        /// property must be added here, and a misspelt name raises an event no binding matches.
        /// </summary>
        private void notificaObjetos()
        {
            NotifyPropertyChanged("DisciplinasFormatada");
            NotifyPropertyChanged("listNotas");
            NotifyPropertyChanged("EtapasFormatadas");
            NotifyPropertyChanged("listaEtapas");
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("listaIsVisible");
            NotifyPropertyChanged("nomeEtapa1");
            NotifyPropertyChanged("nomeEtapa2");
            NotifyPropertyChanged("nomeEtapa3");
            NotifyPropertyChanged("nomeEtapa4");
            NotifyPropertyChanged("e1Visivel");
            NotifyPropertyChanged("e2Visivel");
            NotifyPropertyChanged("e3Visivel");
            NotifyPropertyChanged("e4Visivel");
            NotifyPropertyChanged("e1VisivelAR");
            NotifyPropertyChanged("e2VisivelAR");
            NotifyPropertyChanged("e3VisivelAR");
            NotifyPropertyChanged("e4VisivelAR");
            NotifyPropertyChanged("legendaGarsanor");
            NotifyPropertyChanged("legendaBraneVio");
            NotifyPropertyChanged("ScreenSizeGrade");
        }

        /// <summary>
        /// Uses serviceNotas, which exists only after carregarNotas has run, and returns the
        /// service's link string unchanged.
        /// </summary>
        public async Task<string> solicitaBoletim()
        {
           return await serviceNotas.linkBoletim();

        }
        /// <summary>
        /// Passes id straight to the service, with the same dependency on a prior carregarNotas.
        /// </summary>
        public async Task<string> solicitaFichaAproveitamento(string id)
        {
            return await serviceNotas.linkFichaAproveitamento(id);

        }



    }

    /// <summary>
    /// Term slots by position: the constructor makes eight blank-named terms and eight false flags,
    /// and insEtapa fills one position at a time.
    /// </summary>
    public class EtapasFormatada
    {
        public ObservableCollection<Etapa> listEtapas { get; set; }
        public ObservableCollection<bool> listVisivel { get; set; }

        public EtapasFormatada()
        {
            listEtapas = new ObservableCollection<Etapa>();
            listEtapas.Add(new Etapa { Ordem = 1, Nome = "" });
            listEtapas.Add(new Etapa { Ordem = 2, Nome = "" });
            listEtapas.Add(new Etapa { Ordem = 3, Nome = "" });
            listEtapas.Add(new Etapa { Ordem = 4, Nome = "" });
            listEtapas.Add(new Etapa { Ordem = 5, Nome = "" });
            listEtapas.Add(new Etapa { Ordem = 6, Nome = "" });
            listEtapas.Add(new Etapa { Ordem = 7, Nome = "" });
            listEtapas.Add(new Etapa { Ordem = 8, Nome = "" });

            listVisivel = new ObservableCollection<bool>();
            listVisivel.Add(false);
            listVisivel.Add(false);
            listVisivel.Add(false);
            listVisivel.Add(false);
            listVisivel.Add(false);
            listVisivel.Add(false);
            listVisivel.Add(false);
            listVisivel.Add(false);

        }

        /// <summary>
        /// Writes by list position, not by e.Ordem. The caller replaces listEtapas beforehand, so
        /// the name write lands on the fetched term at that position; ordem outside 0 to 7 throws
        /// on listVisivel.
        /// </summary>
        public void insEtapa(Etapa e, int ordem)
        {
            listEtapas[ordem].Nome = e.Nome.Trim();
            listVisivel[ordem] = true;
        }


    }

    /// <summary>
    /// Three parallel lists indexed by grade-row position: name, visibility and font of the
    /// discipline shown on that row.
    /// </summary>
    public class DisciplinasFormatada
    {
        public List<string> lstNomeDisciplinas { get; set; }

        public List<bool> lstVisivelDisciplinas { get; set; }

        public List<FontAttributes> lstFonteAtributos { get; set; }


        public DisciplinasFormatada()
        {
            lstNomeDisciplinas = new List<string>();
            lstVisivelDisciplinas = new List<bool>();
            lstFonteAtributos = new List<FontAttributes>();

            // Pre-filling keeps all three lists at 51 entries so insDisciplina can replace by
            // index.
            for (int i = 0; i < 51; i++)
            {
                lstNomeDisciplinas.Add("");
                lstVisivelDisciplinas.Add(false);
                lstFonteAtributos.Add(FontAttributes.None);
            }

        }

        /// <summary>
        /// A discipline with EhFrente set gets a three-space dash prefix and italics. Example:
        /// "Algebra" with EhFrente true becomes "   - Algebra" in Italic; otherwise the plain name
        /// with no font attributes.
        /// </summary>
        public void insDisciplina(Disciplina disciplina, int ordem)
        {
            string nome = "";
            FontAttributes fonte;
            if (disciplina.EhFrente)
            {
                nome = "   - " + disciplina.Nome;
                fonte = FontAttributes.Italic;
            }
            else
            {
                nome = disciplina.Nome;
                fonte = FontAttributes.None;
            }

            // RemoveAt followed by Insert at the same index replaces the slot and keeps the length
            // at 51; an index of 51 or more throws.
            lstNomeDisciplinas.RemoveAt(ordem);
            lstNomeDisciplinas.Insert(ordem, nome);

            lstVisivelDisciplinas.RemoveAt(ordem);
            lstVisivelDisciplinas.Insert(ordem, true);

            lstFonteAtributos.RemoveAt(ordem);
            lstFonteAtributos.Insert(ordem, fonte);
        }
    }
}
