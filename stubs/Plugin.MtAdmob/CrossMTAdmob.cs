// Stand-in for the Plugin.MtAdmob ad service, which is not served here. There is no ad network:
// an interstitial loads at once, and showing it writes one line naming its ad unit.
using System;

namespace MarcTron.Plugin
{
    public class CrossMTAdmob
    {
        public static CrossMTAdmob Current { get; } = new CrossMTAdmob();

        string _loadedAdId;

        public event EventHandler OnInterstitialLoaded;

        public void LoadInterstitial(string adId)
        {
            _loadedAdId = adId;
            OnInterstitialLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void ShowInterstitial()
        {
            Console.WriteLine("[interstitial ad: " + _loadedAdId + "]");
        }
    }
}
