using MarcTron.Plugin;
using System;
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
    }
}
