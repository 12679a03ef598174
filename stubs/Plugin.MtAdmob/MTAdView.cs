// Stand-in for the Plugin.MtAdmob banner, which is not served here. There is no ad network, so
// every load fails.
using System;
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public string AdsId { get; set; }

        public bool PersonalizedAds { get; set; }

        public event EventHandler AdsFailedToLoad;

        public void LoadAds()
        {
            AdsFailedToLoad?.Invoke(this, EventArgs.Empty);
        }
    }
}
