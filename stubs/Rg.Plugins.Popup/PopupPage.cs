// Stand-in for the Rg.Plugins.Popup plug-in, which is not served here: a popup page is a ContentPage
// shown over the current page.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        /// <summary>
        /// Whether a tap outside the popup closes it; this host has no background to tap.
        /// </summary>
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;
    }
}
