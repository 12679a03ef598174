using Xamarin.Forms;

namespace TaradodatApp
{
    public partial class MainPage : ContentPage
    {
    }
}
