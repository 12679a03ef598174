using System;
using System.Collections.Generic;

using System.Net.Http;
using System.Net.Http.Headers;

using System.Linq;

using System.Diagnostics;

using Plugin.MtAdmob;
using MarcTron.Plugin.Controls;
using Newtonsoft.Json;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using TaradodatApp.View;
using TaradodatApp.Models;
using TaradodatApp.ViewModels;

namespace TaradodatApp
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            adView.AdsId =
#if __ANDROID__
                   "YOUR_ADMOB_BANNER_UNIT_ID";

#elif __IOS__
                   "YOUR_ADMOB_BANNER_UNIT_ID";
#else
                   "YOUR_ADMOB_BANNER_UNIT_ID";
#endif
            adView.LoadAds();
            DisplayChannels();
        }

        void Expander_Tapped(object sender, EventArgs e)
        {
            expanderPanel.IsVisible = !expanderPanel.IsVisible;
        }

        private void DisplayChannels()
        {

            string urlList = "http://channels.example/channel_list";

            HttpClientHandler httpClientHandler = new HttpClientHandler();

            var _httpClient = new System.Net.Http.HttpClient(httpClientHandler);
            // For production code, you should create the HTTPClient only once, and reuse it.

            List<KeyValuePair<string, string>> keyValues = new List<KeyValuePair<string, string>>();
            keyValues.Add(new KeyValuePair<string, string>("timestamp", DateTime.Now.ToString()));


            var content = new FormUrlEncodedContent(keyValues);

            _httpClient.DefaultRequestHeaders.Accept.Add(
                 new MediaTypeWithQualityHeaderValue("application/json"));

            string responseString = "";
            var response = _httpClient.PostAsync(urlList, content).Result;

            if (response.IsSuccessStatusCode)
            {
                // Get the response
                Console.WriteLine("Response: " + response);
                Console.WriteLine("Response Data: " + response.Content.ReadAsStringAsync().Result);

                responseString = response.Content.ReadAsStringAsync().Result;

            }
            else
            {
                Console.WriteLine("Error List Channel!" + response.Content.ToString());
            }


            ch_vendor ch_Vendors = JsonConvert.DeserializeObject<ch_vendor>(responseString);
            List<Models.Channel> ch_channels = new List<Models.Channel>();
            foreach (var item in ch_Vendors.ch_list)
            {
                Models.Channel _c = new Models.Channel();
                _c.ch_id = item.ch_id;
                _c.ch_name_ar = item.ch_name_ar;
                _c.ch_country = item.ch_country;
                _c.ch_frequency = item.ch_frequency;
                _c.ch_name = item.ch_name;
                _c.ch_sat = item.ch_sat;
                _c.ch_category = item.ch_category;
                _c.ch_type = item.ch_type;
                _c.ch_coding = item.ch_coding;
                _c.ch_ErrorRate = item.ch_ErrorRate;
                _c.ch_logo = item.ch_logo;

                switch (_c.ch_frequency.Length)
                {
                    case 5:
                        break;
                    case 4:
                        _c.ch_frequency = _c.ch_frequency.Substring(0, 4) + "0";
                        break;
                    case 3:
                        _c.ch_frequency = _c.ch_frequency.Substring(0, 3) + "00";
                        break;
                    case 2:
                        _c.ch_frequency = _c.ch_frequency.Substring(0, 2) + "000";
                        break;
                    default:
                        _c.ch_frequency = "00000";
                        break;
                }

                

                // Get Categories
                if (string.IsNullOrWhiteSpace(_c.ch_category)) _c.ch_category = "All";

                if (_Categories.Any(c => c.ch_category == _c.ch_category)) // check directly
                {
                    _Categories.First(c => c.ch_category == _c.ch_category).ch_count++;
                }
                else _Categories.Add(new Models.Categories() { ch_category = _c.ch_category });


                // Get Countries
                if (string.IsNullOrWhiteSpace(_c.ch_country)) _c.ch_country = "All";

                if (_Countries.Any(c => c.ch_country == _c.ch_country))
                {
                    _Countries.First(c => c.ch_country == _c.ch_country).ch_count++;
                }
                else
                    _Countries.Add(new Models.Countries() { ch_country = _c.ch_country });

                _Categories = _Categories.OrderByDescending(c => c.ch_category).ToList();
                _Categories = _Categories.OrderByDescending(c => c.ch_category.Contains("News")).ToList();
                picker.ItemsSource = _Categories;

                _Countries = _Countries.OrderByDescending(c => c.ch_country).ToList();
                _Countries = _Countries.OrderByDescending(c => c.ch_country.Contains("Iraq")).ToList();
                pickerCountry.ItemsSource = _Countries;


                ch_channels.Add(_c);
                if (string.IsNullOrWhiteSpace(_c.ch_sat)) continue;
                if (_SatTypes.Any(c => c == _c.ch_sat)) continue;
                _SatTypes.Add(_c.ch_sat);

            }
            chlist.ItemsSource = ch_channels;
        }

        #region Advance Search
        private void btnAdvanceSearch_Clicked(object sender, EventArgs e)
        {
            if (ch_type.SelectedIndex >= 0 && Convert.ToInt32(ch_type.SelectedValue.ToString()) == -1)
            {
                Search.Text = string.IsNullOrEmpty(Search.Text) == true ? Search.Text : Search.Text.Trim();
                labelMessage.Text = ch_frequency.Text.Trim().Length > 0 ? labelMessage.Text.Trim() : ch_frequency.Text.Trim();
            }
        }


        #endregion

        private void chlist_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as Models.ch_item;
            if (item?.ch_type == "TV")
                Debug.WriteLine("TV:" + item.ch_url);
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
