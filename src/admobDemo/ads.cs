/*
 * Wraps the Gms Ads library. adlistener turns the ad's load, open and close callbacks into C#
 * events. AdWrapper creates banner and interstitial ads and loads them with a default request. A
 * caller creates an ad through AdWrapper, subscribes handlers on an adlistener, assigns it as the
 * ad's listener and then calls CustomBuild, so the events fire as the ad loads, opens and closes.
 */
using System;
using System.Collections.Generic;

using Android.Gms;
using Android.Gms.Ads;
using Android.Content; 
using Android.Gms.Ads.Doubleclick;
using Android.Gms.Ads.Reward; 

namespace admobDemo
{
    /*
     Adlistener class extends the basic listener to include events that can be found useful for devs.
     */
    class adlistener : AdListener
    {

        
        /// <summary>
        /// One parameterless delegate type per event, so handlers receive no details about the ad.
        /// </summary>
        public delegate void AdLoadedEvent();
        public delegate void AdClosedEvent();
        public delegate void AdOpenedEvent();

        
        /// <summary>
        /// Backing fields holding each event's combined handler list; each is null while nothing is
        /// subscribed.
        /// </summary>
        AdLoadedEvent adloaded;
        AdClosedEvent adclosed;
        AdOpenedEvent adopened; 

        //Event section
        public event AdLoadedEvent AdLoaded
        {
            // Subscribes without a lock by building a combined delegate from a snapshot and
            // publishing it with CompareExchange only if the field still holds that snapshot. If
            // another thread changed the field in between, the loop retries with the value it
            // found, so concurrent subscriptions are not lost.
            add
            {
                AdLoadedEvent handler = adloaded;
                AdLoadedEvent original;
                do
                {
                    original = handler;
                    AdLoadedEvent updated = (AdLoadedEvent)Delegate.Combine(original, value);
                    handler = System.Threading.Interlocked.CompareExchange<AdLoadedEvent>(ref adloaded, updated, original);
                } while (handler != original);
            }
            // Uses the same retry loop with Delegate.Remove. Removing a handler that isn't
            // subscribed leaves the list unchanged, and removing the last one sets the field back
            // to null.
            remove
            {
                AdLoadedEvent handler = adloaded;
                AdLoadedEvent original;
                do
                {
                    original = handler;
                    AdLoadedEvent updated = (AdLoadedEvent)Delegate.Remove(original, value);
                    handler = System.Threading.Interlocked.CompareExchange<AdLoadedEvent>(ref adloaded, updated, original);
                } while (handler != original);

            }
        }


        /// <summary>
        /// Same lock-free pattern as AdLoaded, for close notifications.
        /// </summary>
        public event AdClosedEvent AdClosed
        {
            add
            {
                AdClosedEvent handler = adclosed;
                AdClosedEvent original;
                do
                {
                    original = handler;
                    AdClosedEvent updated = (AdClosedEvent)Delegate.Combine(original, value);
                    handler = System.Threading.Interlocked.CompareExchange<AdClosedEvent>(ref adclosed, updated, original);
                } while (handler != original);
            }
            remove
            {
                AdClosedEvent handler = adclosed;
                AdClosedEvent original;
                do
                {
                    original = handler;
                    AdClosedEvent updated = (AdClosedEvent)Delegate.Remove(original, value);
                    handler = System.Threading.Interlocked.CompareExchange<AdClosedEvent>(ref adclosed, updated, original);
                } while (handler != original);
            }
        }


        /// <summary>
        /// Same lock-free pattern again, for open notifications.
        /// </summary>
        public event AdOpenedEvent AdOpened
        {
            add
            {
                AdOpenedEvent handler = adopened;
                AdOpenedEvent original;
                do
                {
                    original = handler;
                    AdOpenedEvent updated = (AdOpenedEvent)Delegate.Combine(original, value);
                    handler = System.Threading.Interlocked.CompareExchange<AdOpenedEvent>(ref adopened, updated, original);
                } while (handler != original);
            }
            remove
            {
                AdOpenedEvent handler = adopened;
                AdOpenedEvent original;
                do
                {
                    original = handler;
                    AdOpenedEvent updated = (AdOpenedEvent)Delegate.Remove(original, value);
                    handler = System.Threading.Interlocked.CompareExchange<AdOpenedEvent>(ref adopened, updated, original);
                } while (handler != original);
            }
        }

        /// <summary>
        /// Subscribers run before the base callback, and the null check skips the call when nobody
        /// has subscribed.
        /// </summary>
        public override void OnAdLoaded()
        {
            if (adloaded != null)
            {
                adloaded();
            }
            base.OnAdLoaded();
        }

        /// <summary>
        /// Raises AdClosed the same way as AdLoaded.
        /// </summary>
        public override void OnAdClosed()
        {
            if (adclosed != null)
            {
                adclosed();
            }
            base.OnAdClosed();
        }


        /// <summary>
        /// Raises AdOpened the same way as AdLoaded.
        /// </summary>
        public override void OnAdOpened()
        {
            if (adopened != null)
            {
                adopened();
            }
            base.OnAdOpened();
        }
    }

    /*
     Helper methods that construct ads and build their requests.
     */
    public static class AdWrapper
    {
        /// <summary>
        /// Creates an interstitial bound to the unit id without loading it; CustomBuild must be
        /// called to request an ad.
        /// </summary>
        public static  Android.Gms.Ads.InterstitialAd  ConstructFullPageAdd(Context con, string UnitID)
        {
            var adView = new Android.Gms.Ads.InterstitialAd(con)
            {
                AdUnitId = UnitID,

            };

            return adView;

        }
       
        /// <summary>
        /// Sets the size and unit id, places the view at 0,0 within its parent and returns it
        /// without loading an ad.
        /// </summary>
        public static  AdView ConstructStandardBanner(Context con, AdSize adsize, string UnitID)
        {
                AdView adView = new AdView (con); 

                adView.AdSize = adsize;
                adView.AdUnitId = UnitID;
                adView.SetX(0);
				adView.SetY(0);
                   
                return adView; 
        } 


        /*
         Builds a default ad request and loads the ad with it.
         */
        public static AdView CustomBuild(this AdView ad)
        {
            // A builder with no options added gives a default request, and the same ad is returned
            // so calls can be chained.
            AdRequest.Builder builder = new AdRequest.Builder(); 
            ad.LoadAd(builder.Build()); 
            return ad;
        }

        /// <summary>
        /// Interstitial overload with the same behaviour as the banner version.
        /// </summary>
        public static InterstitialAd CustomBuild(this InterstitialAd ad)
        {
            AdRequest.Builder builder = new AdRequest.Builder();  
            ad.LoadAd(builder.Build());
            return ad; 
        }
    }
}
