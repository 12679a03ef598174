/*
 * Builds the about page from its XAML and binds it to a new AboutPageViewModel.
 */
using TaradodatApp.ViewModels;
using Xamarin.Forms;

namespace TaradodatApp.Views
{
    public partial class AboutPageView : ContentPage
    {
        public AboutPageView()
        {
            InitializeComponent();
            BindingContext = new AboutPageViewModel();
        }
    }
}
