// Stand-in for the Rg.Plugins.Popup plug-in, which is not served here: a small stack of open popups.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> _popupStack = new List<PopupPage>();

        /// <summary>
        /// The open popups, the top one last.
        /// </summary>
        public IReadOnlyList<PopupPage> PopupStack => _popupStack;

        /// <summary>
        /// Shows the page on top and sends its appearing, as the plug-in does on a phone.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate)
        {
            _popupStack.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAllAsync()
        {
            var pages = _popupStack.ToArray();
            _popupStack.Clear();
            foreach (var page in pages)
            {
                page.SendDisappearing();
            }
            return Task.CompletedTask;
        }
    }
}
