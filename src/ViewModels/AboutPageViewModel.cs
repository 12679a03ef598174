/*
 * Backs the about page with commands that open social profiles, compose an email, share or rate
 * the app's store listing, and go back. Each command is built on the first read of its property
 * and then kept in a backing property, so bindings always get the same instance. Depending on the
 * command, a launch failure either shows an Arabic alert with the fallback address or is silently
 * ignored.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using TaradodatApp.Models;
using TaradodatApp.Popups;
using TaradodatApp.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TaradodatApp.ViewModels
{
    public class AboutPageViewModel : BaseModel
    {
        public AboutPageViewModel()
        {

        }
        Command _openInBrowserFacebook { get; set; }
        public Command OpenInBrowserFacebook
        {
            get
            {
                // The ?? assignment creates the command only once, and the second lambda always
                // allows it to execute.
                return _openInBrowserFacebook ?? (_openInBrowserFacebook = new Command(async () =>
                {
                    try
                    {
                        // The Facebook app is opened through its URI scheme, and any exception
                        // from the launch is answered by the alert below instead of being thrown.
                        await Launcher.OpenAsync("fb://profile/000000000000000");
                    }
                    catch (Exception)
                    {
                        await Application.Current.MainPage.DisplayAlert("تواصل", $"تطبيق فيسبوك ليس مثبت على جهازك\nسيتم فتح الرابط مباشرة على التطبيق عند توفره\n https://facebook.com/sample.developer", "حسنا");
                    }

                }, () => true));
            }
        }


        Command _openInBrowserTwitter { get; set; }
        public Command OpenInBrowserTwitter
        {
            get
            {
                return _openInBrowserTwitter ?? (_openInBrowserTwitter = new Command(async () =>
                {
                    try
                    {

                        // This follows the Facebook pattern, using the Twitter app's URI scheme.
                        await Launcher.OpenAsync("twitter://user?user_id=000000000000000000");
                    }
                    catch (Exception)
                    {
                        await Application.Current.MainPage.DisplayAlert("تواصل", $"تطبيق تويتر غير مثبت على جهازك\nسيتم فتح الرابط مباشرة على التطبيق عند توفره\n https://twitter.com/sample_developer", "حسنا");
                    }

                }, () => true));
            }
        }


        Command _openInBrowserGmail { get; set; }
        public Command OpenInBrowserGmail
        {
            get
            {
                return _openInBrowserGmail ?? (_openInBrowserGmail = new Command(async () =>
                {
                    try
                    {
                        // SendEmail has no catch of its own, so its exceptions arrive here and
                        // turn into the alert.
                        await SendEmail();
                    }
                    catch (Exception)
                    {
                        await Application.Current.MainPage.DisplayAlert("تواصل", $"تطبيق Gmail غير مثبت على جهازك\nسيتم فتح المراسلة على التطبيق مباشرة عند توفره\n contact@example.com", "حسنا");
                    }

                }, () => true));
            }
        }

        /// <summary>
        /// This is public and hands a mailto URI to the system launcher, which opens whatever mail
        /// handler is registered.
        /// </summary>
        public async Task SendEmail()
        {

            await Launcher.OpenAsync($"mailto:contact@example.com");
        }




        Command _shareTextLinkApp { get; set; }
        public Command ShareTextLinkApp
        {
            get
            {
                return _shareTextLinkApp ?? (_shareTextLinkApp = new Command(async () =>
                {
                    // The store link is shared as plain text, titled with the app name.
                    await ShareText("https://play.google.com/store/apps/details?id=com.fentelin.taradodat", "ترددات");

                }, () => true));
            }
        }



        /// <summary>
        /// Any failure of the share sheet is swallowed, so the caller gets no feedback on error.
        /// </summary>
        private async Task ShareText(string text, string title)
        {
            try
            {
                await Share.RequestAsync(new ShareTextRequest
                {
                    Text = text,
                    Title = title
                });
            }
            catch (Exception)
            {

            }
        }



        Command _ratingTheApp { get; set; }
        public Command RatingTheApp
        {
            get
            {
                return _ratingTheApp ?? (_ratingTheApp = new Command(async () =>
                {
                    await Rating();

                }, () => true));
            }
        }


        private async Task Rating()
        {
            try
            {
                var storeUrl = "https://play.google.com/store/apps/details?id=com.fentelin.taradodat";
                // When no handler can open the URL nothing happens, and exceptions are swallowed
                // as in ShareText.
                if (await Launcher.CanOpenAsync(storeUrl))
                {
                    await Launcher.OpenAsync(storeUrl);
                }
            }
            catch (Exception)
            {

            }
        }


        Command _backButtonCommand { get; set; }
        public Command BackButtonCommand
        {
            get
            {
                return _backButtonCommand ?? (_backButtonCommand = new Command(async () =>
                 {
                     // This pops the top page of the main page's navigation stack, matching the
                     // push done by OpenAboutPageCommand in the channels view model.
                     await App.Current.MainPage.Navigation.PopAsync();

                 }, () => true));
            }
        }
    }
}
