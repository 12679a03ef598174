/*
 * Supplies the interstitial and rewarded-video ad unit IDs as read-only static properties.
 */
namespace TaradodatApp
{
    public class AppConstants
    {
        public static string InterstitialAdId { get { return "ca-app-pub-0000000000000000/0000000000"; } }
        public static string RewardedVideoAdId { get { return "ca-app-pub-0000000000000000/0000000001"; } }

    }
}
