// Stand-in for the Expander of Xamarin.Forms 4.x, which 5.0 dropped: a header that shows or hides
// its content when tapped.
using System;

namespace Xamarin.Forms
{
    public class Expander : StackLayout
    {
        public event EventHandler Tapped;

        View _header;
        public View Header
        {
            get { return _header; }
            set
            {
                _header = value;
                _header.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(OnHeaderTapped) });
                Children.Insert(0, _header);
            }
        }

        View _content;
        /// <summary>
        /// Hidden until the header is tapped.
        /// </summary>
        public View Content
        {
            get { return _content; }
            set
            {
                _content = value;
                _content.IsVisible = false;
                Children.Add(_content);
            }
        }

        void OnHeaderTapped()
        {
            if (Content != null)
            {
                Content.IsVisible = !Content.IsVisible;
            }
            Tapped?.Invoke(this, EventArgs.Empty);
        }
    }
}
