/*
 * Adds a bindable boolean JustifyText flag, defaulting to false, to a Xamarin.Forms Label; the
 * wrapper property stores it through the bindable-property system.
 */
using Xamarin.Forms;

namespace TaradodatApp.Controls
{
    public class ExtendedLabel : Label
    {
        public static readonly BindableProperty JustifyTextProperty =
        BindableProperty.Create("JustifyText", typeof(bool), typeof(ExtendedLabel), false);

        public bool JustifyText
        {
            get { return (bool)GetValue(JustifyTextProperty); }
            set { SetValue(JustifyTextProperty, value); }
        }
    }
}
