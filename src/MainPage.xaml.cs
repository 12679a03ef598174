using MarcTron.Plugin;
using System;
using System.Collections.Generic;

using System.Net.Http;
using System.Net.Http.Headers;

using System.Linq;

using System.Diagnostics;

using MarcTron.Plugin.Controls;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using TaradodatApp.Models;
using TaradodatApp.ViewModels;
using Xamarin.Forms;


namespace TaradodatApp
{
    public partial class MainPage : ContentPage
    {
        int _adCounter { get; set; }

        /// <summary>
        /// Reading this property has a side effect: each read advances the counter, so it must be
        /// read exactly once per tap. It is true on reads 5, 10, 15 and so on.
        /// </summary>
        public bool showAdd
        {
            get
            {
                _adCounter++;
                if (_adCounter % 5 == 0)
                {
                    return true;
                }
                return false;
            }
        }
        public MainPage()
        {
            InitializeComponent();
            bnnerAdControl.AdsId =
#if __ANDROID__
                   "YOUR_ADMOB_BANNER_UNIT_ID";

#elif __IOS__
                   "YOUR_ADMOB_BANNER_UNIT_ID";
#else
                   "YOUR_ADMOB_BANNER_UNIT_ID";
#endif
            bnnerAdControl.LoadAds();
            chlist.ItemTemplate = CreateChannelTemplate();
        }

        bool _shouldSetEvents = true;
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (BindingContext == null)
            {
                BindingContext = new AllChannelsPageViewModel();
            }

            if (_shouldSetEvents)
            {
                _shouldSetEvents = false;
                // The handler is attached only once because OnAppearing runs on every return to
                // the page. Every later load from a tap also triggers this same handler, which
                // shows the ad.
                CrossMTAdmob.Current.OnInterstitialLoaded += Current_OnInterstitialLoaded;
                CrossMTAdmob.Current.LoadInterstitial(AppConstants.InterstitialAdId);
            }
        }

        private void Current_OnInterstitialLoaded(object sender, EventArgs e)
        {
            CrossMTAdmob.Current.ShowInterstitial();
         }

        private void Expander_Tapped(object sender, EventArgs e)
        {
            if (showAdd)
            {
                CrossMTAdmob.Current.LoadInterstitial(AppConstants.InterstitialAdId); 
            }

        }

        private void MTAdView_AdsFailedToLoad(object sender, EventArgs e)
        {
            // Hides the banner so no empty space is left when the ad fails to load.
            bnnerAdControl.IsVisible = false;
        }

        #region Channel Template
        private DataTemplate CreateChannelTemplate()
        {
            return new DataTemplate(() =>
            {
                // Header: frequency and short summary
                var headerFrequency = new Label
                {
                    FlowDirection = FlowDirection.LeftToRight,
                    Padding = new Thickness(5, 0),
                    FontSize = (double)FindResource("fontSizeNormal"),
                    HorizontalOptions = LayoutOptions.Center
                };
                headerFrequency.SetBinding(Label.TextProperty, "ch_frequency");

                var headerGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                AddColumns(headerGrid, GridLength.Auto, GridLength.Auto, new GridLength(2.8, GridUnitType.Star));
                headerGrid.Children.Add(new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Children = { headerFrequency }
                });
                headerGrid.Children.Add(CreateSeparator());

                var summaryGrid = new Grid { Margin = new Thickness(10) };
                Grid.SetColumn(summaryGrid, 2);
                AddColumns(summaryGrid, GridLength.Auto, GridLength.Star, GridLength.Auto, new GridLength(1.5, GridUnitType.Star));
                AddRows(summaryGrid, 2);

                var arabicName = new Label();
                arabicName.SetBinding(Label.TextProperty, "ch_name_ar");
                Grid.SetColumnSpan(arabicName, 4);
                summaryGrid.Children.Add(arabicName);
                summaryGrid.Children.Add(CreateTextLabel("البلد:", 1, 0));
                summaryGrid.Children.Add(CreateBoundLabel("ch_country", 1, 1));
                summaryGrid.Children.Add(CreateTextLabel("التصنيف:", 1, 2));
                summaryGrid.Children.Add(CreateBoundLabel("ch_category", 1, 3));
                headerGrid.Children.Add(summaryGrid);

                // Content: full details
                var contentFrequency = new Label
                {
                    FlowDirection = FlowDirection.LeftToRight,
                    Padding = new Thickness(5, 0),
                    FontSize = (double)FindResource("fontSizeNormal"),
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = Color.White
                };
                contentFrequency.SetBinding(Label.TextProperty, "ch_frequency");

                var contentGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                AddColumns(contentGrid, GridLength.Auto, GridLength.Auto, new GridLength(2.8, GridUnitType.Star));
                contentGrid.Children.Add(new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Children = { contentFrequency }
                });
                contentGrid.Children.Add(CreateSeparator());

                var detailsPanel = new StackLayout { Spacing = 10 };
                Grid.SetColumn(detailsPanel, 2);

                var detailsTitle = new Label
                {
                    Text = "التفاصيل",
                    Opacity = 0.5,
                    FontSize = (double)FindResource("fontSizeSmall"),
                    Margin = new Thickness(5, 0)
                };
                detailsPanel.Children.Add(detailsTitle);

                var detailsGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(20, 0, 0, 20)
                };
                AddColumns(detailsGrid, GridLength.Auto, GridLength.Star);
                AddRows(detailsGrid, 5);
                detailsGrid.Children.Add(CreateTextLabel("الاسم الانجليزي: ", 0, 0));
                detailsGrid.Children.Add(CreateBoundLabel("ch_name", 0, 1));
                detailsGrid.Children.Add(CreateTextLabel("القمر: ", 1, 0));
                detailsGrid.Children.Add(CreateBoundLabel("ch_sat", 1, 1));
                detailsGrid.Children.Add(CreateTextLabel("التشفير: ", 2, 0));
                detailsGrid.Children.Add(CreateBoundLabel("ch_type", 2, 1));
                detailsGrid.Children.Add(CreateTextLabel("معدل الترميز: ", 3, 0));
                detailsGrid.Children.Add(CreateBoundLabel("ch_coding", 3, 1));
                detailsGrid.Children.Add(CreateTextLabel("معدل الخطأ: ", 4, 0));
                detailsGrid.Children.Add(CreateBoundLabel("ch_ErrorRate", 4, 1));
                detailsPanel.Children.Add(detailsGrid);
                contentGrid.Children.Add(detailsPanel);

                var expander = new Expander
                {
                    Header = headerGrid,
                    Content = contentGrid
                };
                Grid.SetColumn(expander, 1);
                expander.Tapped += Expander_Tapped;

                // Card
                var cardGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                AddColumns(cardGrid, GridLength.Auto, GridLength.Star);
                cardGrid.Children.Add(new BoxView
                {
                    BackgroundColor = (Color)FindResource("Primary"),
                    WidthRequest = 5,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.FillAndExpand
                });
                cardGrid.Children.Add(expander);

                var frame = new Frame
                {
                    CornerRadius = 0,
                    Padding = new Thickness(0),
                    HasShadow = true,
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Content = cardGrid
                };

                return new ScrollView
                {
                    Orientation = ScrollOrientation.Horizontal,
                    Content = frame
                };
            });
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private static void AddColumns(Grid grid, params GridLength[] widths)
        {
            foreach (var width in widths)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
        }

        private static void AddRows(Grid grid, int count)
        {
            for (int i = 0; i < count; i++)
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }

        private static BoxView CreateSeparator()
        {
            var separator = new BoxView
            {
                BackgroundColor = Color.FromHex("#F2F4F8"),
                WidthRequest = 1,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(separator, 1);
            return separator;
        }

        private Label CreateTextLabel(string text, int row, int column)
        {
            var label = new Label
            {
                Text = text,
                FontSize = (double)FindResource("fontSizeSmall")
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            return label;
        }

        private Label CreateBoundLabel(string path, int row, int column)
        {
            var label = new Label { FontSize = (double)FindResource("fontSizeSmall") };
            label.SetBinding(Label.TextProperty, path);
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            return label;
        }
        #endregion
    }
}
