/*
 * Lets the user attach photos to an answer, either taken with the camera or picked from the
 * gallery, and then submit the answer text with those photos for the id given to the constructor.
 * Chosen photos are held in the view model's lstImagens list, and carregaGrade rebuilds the
 * on-screen rows from that list after every add or remove. On submit, each photo is uploaded one
 * at a time through the view model, and the resulting links are sent with the text to the data
 * access service. Each action sets vm.IsBusy while it runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorteLin.ViewModels;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using BriviNia.Core.Models;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RespostaPage : ContentPage
    {
        private RespostaViewModel vm;

        /// <summary>
        /// Identifier received from the caller; it is passed as the first argument when the answer
        /// is submitted.
        /// </summary>
        private string _Id;

        public RespostaPage(string Id)
        {
            InitializeComponent();
            BindingContext = vm = new RespostaViewModel();
            _Id = Id;
        }

        async void TirarFoto(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await CrossMedia.Current.Initialize();
            if (!CrossMedia.Current.IsTakePhotoSupported || !CrossMedia.Current.IsCameraAvailable)
            {
                await DisplayAlert("Ops", "Nenhuma câmera detectada.", "OK");
                vm.IsBusy = false;
                return;
            }
            // Photos are scaled to at most 1024 pixels on their longer side and also saved to the
            // device album.
            var _MediaFile = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
            {
                SaveToAlbum = true,
                Directory = "Demo",
                PhotoSize = PhotoSize.MaxWidthHeight,
                MaxWidthHeight = 1024,
            });
            // A null result means no photo came back, for example when the user cancels the
            // camera, so nothing is added.
            if (_MediaFile == null)
            {
                vm.IsBusy = false;
                return;
            }

            vm.incluiImagem(_MediaFile);

            carregaGrade();
            vm.IsBusy = false;
        }

        async void EscolherFoto(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await CrossMedia.Current.Initialize();

            var opt = new PickMediaOptions();
            opt.PhotoSize = PhotoSize.MaxWidthHeight;
            opt.MaxWidthHeight = 1024;
            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                await DisplayAlert("Ops", "Galeria de fotos não suportada.", "OK");
                vm.IsBusy = false;
                return;
            }
            var _MediaFile = await CrossMedia.Current.PickPhotoAsync(opt);
            if (_MediaFile == null)
            {
                vm.IsBusy = false;
                return;
            }

            vm.incluiImagem(_MediaFile);

            await carregaGrade();
            vm.IsBusy = false;
        }

        /// <summary>
        /// Clears every row and recreates one row per image, so the screen always matches
        /// vm.lstImagens after any change.
        /// </summary>
        async Task carregaGrade()
        {
            stkPrincipal.Children.Clear();

            foreach (MediaFile i in vm.lstImagens)
            {
                StackLayout stk = new StackLayout();
                stk.HorizontalOptions = LayoutOptions.End;
                stk.Orientation = StackOrientation.Horizontal;
                Image img = new Image();
                img.Scale = 2;
                img.Margin = 5;
                img.VerticalOptions = LayoutOptions.Start;
                img.HorizontalOptions = LayoutOptions.Start;
                // The source reopens the stream through this factory whenever the image is loaded.
                img.Source = ImageSource.FromStream(() =>
                {
                    return i.GetStream();
                });
                ImageButton btn = new ImageButton();
                btn.Source = App.Instance.GetStyleImage("iconx.png");
                // The handler captures this row's image and layout, so each X button removes only
                // its own photo.
                btn.Clicked += (sender, args) =>
                {
                    removeImagem(i, stk);
                };

                // The button goes in first, so in the horizontal row the X sits to the left of the
                // image.
                stk.Children.Add(btn);

                stk.Children.Add(img);

                stkPrincipal.Children.Add(stk);
            }


            return;
        }

        async void removeImagem(MediaFile image, StackLayout stk)
        {
            vm.IsBusy = true;
            vm.removeImagem(image);

            await carregaGrade();

            vm.IsBusy = false;
        }

        public async void EnviarResposta(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            var lstArquivos = new List<Arquivo>();
            var contador = 0;
            // The send button is greyed out and disabled for the whole upload so the answer cannot
            // be sent twice.
            vm.enviandoImagens = true;
            vm.notificarPropriedade("enviandoImagens");
            btEnviar.BackgroundColor = Color.LightGray;
            btEnviar.IsEnabled = false;
            foreach (MediaFile i in vm.lstImagens)
            {
                // The counter names files in order with two digits, so the third photo becomes
                // "Arquivo03".
                contador++;
                // For a path ending in "foto.jpg", Extensao is "jpg", and the upload name is a new
                // GUID followed by ".jpg".
                var arquivo = new Arquivo
                {
                    Nome = "Arquivo" + contador.ToString("00"),
                    Extensao = i.Path.Substring(i.Path.LastIndexOf(".")).Replace(".", ""),
                    Link = await vm.EnviarImagem(i, Guid.NewGuid().ToString() + "." + i.Path.Substring(i.Path.LastIndexOf(".")).Replace(".", ""))
                };
                // An empty link means that upload returned nothing, so that file is left out and
                // the answer still goes with the others.
                if (arquivo.Link != "")
                {
                    lstArquivos.Add(arquivo);
                }
            }
            vm.enviandoImagens = false;
            vm.notificarPropriedade("enviandoImagens");
            var dataAcessService = new InformacoesDataAcessService();
            var retorno = await dataAcessService.EnviaRespostasPublicacao(_Id, Resposta.Text, lstArquivos);
            // Only "OK" leads back to the previous page; anything else shows the error message.
            if (retorno == "OK")
            {
                await Navigation.PopAsync();
            }
            else
            {
                var mensagem = new TorteLin.Services.Mensagem.MensagemService();
                await mensagem.MostrarMensagemAsync("Erro", "Houve algum erro no envio da resposta. Favor tente novamente.");
                // On failure the button gets its normal color back and is enabled again so the
                // user can retry.
                btEnviar.BackgroundColor = (Color)Application.Current.Resources["PrimaryColorBackGround"];
                btEnviar.IsEnabled = true;
            }
            vm.IsBusy = false;
        }
    }
}
