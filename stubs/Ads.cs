// Stand-in for the Google Mobile Ads SDK. No network and no ad content: loading an ad with a
// built request only tells the ad's listener that it loaded.
using Android.Content;
using Android.Views;

namespace Android.Gms
{
}

namespace Android.Gms.Ads.Doubleclick
{
}

namespace Android.Gms.Ads.Reward
{
}

namespace Android.Gms.Ads
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdListener
    {
        public virtual void OnAdLoaded()
        {
        }

        public virtual void OnAdClosed()
        {
        }

        public virtual void OnAdOpened()
        {
        }
    }

    public class AdView : View
    {
        public AdView(Context context)
        {
        }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        public void LoadAd(AdRequest request)
        {
            if (request != null && AdListener != null)
            {
                AdListener.OnAdLoaded();
            }
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }

        // No listener can be set on an interstitial here, so a load has no one to tell.
        public void LoadAd(AdRequest request)
        {
        }
    }
}
