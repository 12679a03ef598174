// Stand-in for the phone: no Android or iOS platform runs here, so this console program starts the
// app, prints what a person would see on the screen and hands typing and taps to the app. Nothing
// is drawn or laid out.
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TaradodatApp.Host
{
    public class Phone
    {
        /// <summary>
        /// One element on the screen with the text it shows, and the list item it stands in, if any.
        /// </summary>
        class Shown
        {
            public Element Element;
            public string Text;
            public CollectionView List;
            public object Item;
        }

        // The views made for each list item are kept, so an expanded card stays expanded.
        readonly Dictionary<(CollectionView, object), View> _itemViews = new Dictionary<(CollectionView, object), View>();

        public App App { get; }

        public NavigationPage Navigation => (NavigationPage)App.MainPage;

        public static void Main()
        {
            var phone = new Phone();
            Console.Write(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                phone.Run(line);
                Console.Write(phone.Screen());
            }
        }

        public Phone()
        {
            var platform = new PlatformServices();
            Device.PlatformServices = platform;
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(platform);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine("alert: " + alert.Title + ": " + alert.Message);
                // Every alert is answered at once with true, whereas on a phone DisplayAlert waits
                // for the person to pick a button.
                alert.SetResult(true);
            });

            App = new App();
            // A page sends its alerts only once a platform shows it.
            Navigation.IsPlatformEnabled = true;
            // With no platform, appearing and disappearing are sent here by hand on each push and
            // pop. The page below disappears before the pushed page appears, which a phone's
            // renderers would do themselves.
            Navigation.Pushed += (sender, e) =>
            {
                var stack = Navigation.Navigation.NavigationStack;
                stack[stack.Count - 2].SendDisappearing();
                e.Page.SendAppearing();
            };
            Navigation.Popped += (sender, e) =>
            {
                e.Page.SendDisappearing();
                Navigation.CurrentPage.SendAppearing();
            };
            App.SendStart();
            Navigation.SendAppearing();
        }

        /// <summary>
        /// The open popup if there is one, else the page on top of the navigation stack.
        /// </summary>
        public Page CurrentPage => (Page)PopupNavigation.Instance.PopupStack.LastOrDefault() ?? Navigation.CurrentPage;

        public string Screen()
        {
            var lines = new List<string>();
            object lastItem = null;
            foreach (var shown in Visible(CurrentPage, null, null))
            {
                // A list item's texts stand on one line.
                if (shown.Item != null && shown.Item == lastItem)
                {
                    lines[lines.Count - 1] += " | " + shown.Text;
                }
                else
                {
                    lines.Add(shown.Text);
                }
                lastItem = shown.Item;
            }
            return string.Join(Environment.NewLine, lines) + Environment.NewLine + Environment.NewLine;
        }

        public void Run(string command)
        {
            var parts = command.Split(new[] { ' ' }, 2);
            var text = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            if (parts[0] == "type")
            {
                var searchBar = Visible(CurrentPage, null, null).Select(shown => shown.Element).OfType<SearchBar>().FirstOrDefault();
                if (searchBar == null)
                {
                    Console.WriteLine("no search box on screen");
                    return;
                }
                searchBar.Text = text;
            }
            else if (parts[0] == "tap")
            {
                var target = Visible(CurrentPage, null, null).FirstOrDefault(shown => shown.Text.Trim() == text);
                if (target == null)
                {
                    Console.WriteLine("not on screen: " + text);
                    return;
                }
                Tap(target);
            }
            else
            {
                Console.WriteLine("unknown command: " + command);
            }
        }

        static void Tap(Shown target)
        {
            // A tap goes to the nearest Button, ImageButton or tap gesture at or above the
            // element, not to whatever lies under a touched point as on a screen.
            for (var element = target.Element; element != null; element = element.Parent)
            {
                if (element is Button button)
                {
                    button.SendClicked();
                    return;
                }
                if (element is ImageButton imageButton)
                {
                    imageButton.SendClicked();
                    return;
                }
                var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    tap.SendTapped((View)element);
                    return;
                }
            }
            // An item with no handler on it or above it is selected only when its list allows
            // single selection.
            if (target.List?.SelectionMode == SelectionMode.Single)
            {
                target.List.SelectedItem = target.Item;
            }
        }

        IEnumerable<Shown> Visible(Element element, CollectionView list, object item)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                yield break;
            }
            var text = TextOf(element);
            if (!string.IsNullOrEmpty(text))
            {
                yield return new Shown { Element = element, Text = text, List = list, Item = item };
            }
            if (element is CollectionView collection)
            {
                foreach (var each in collection.ItemsSource ?? new object[0])
                {
                    foreach (var shown in Visible(ItemView(collection, each), collection, each))
                    {
                        yield return shown;
                    }
                }
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                foreach (var shown in Visible(child, list, item))
                {
                    yield return shown;
                }
            }
        }

        View ItemView(CollectionView list, object item)
        {
            if (!_itemViews.TryGetValue((list, item), out var view))
            {
                // Each item view is made once from the ItemTemplate and kept, unlike a phone's
                // CollectionView, which recycles views as items scroll.
                view = (View)list.ItemTemplate.CreateContent();
                view.BindingContext = item;
                _itemViews[(list, item)] = view;
            }
            return view;
        }

        static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label:
                    return label.Text;
                case Button button:
                    return button.Text;
                case SearchBar searchBar:
                    return "search: " + searchBar.Text;
                case ImageButton imageButton:
                    return (imageButton.Source as FileImageSource)?.File;
                default:
                    return null;
            }
        }
    }
}
