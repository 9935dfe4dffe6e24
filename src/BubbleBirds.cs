/*
 * Starts the game as a portrait, single-instance launcher activity and lays a banner ad over the
 * game's view. OnCreate puts the game view from the core's services and a top-centred layout
 * holding the banner into one frame. It then sets that frame as the content and runs the core.
 * OnStart and OnStop forward lifecycle changes to the core.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content; 
using Android.Gms;
using Android.Gms.Ads;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Content.PM;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using admobDemo;

namespace BubbleBirds
{
    /// <summary>
    /// Listing orientation and keyboard changes here lets the activity handle them itself instead
    /// of being destroyed and recreated, which would run OnCreate again and build a second core and
    /// banner.
    /// </summary>
    [Activity(Label = "BubbleBirds",
        MainLauncher = true,
        Icon = "@drawable/icon", Theme = "@style/Theme.Splash",
        AlwaysRetainTaskState = true,
        LaunchMode = Android.Content.PM.LaunchMode.SingleInstance,
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation
            | Android.Content.PM.ConfigChanges.KeyboardHidden
            | Android.Content.PM.ConfigChanges.Keyboard)]

    public class BubbleBirds : AndroidGameActivity
    {


        private AdView m_bannerAd;
        private Android.Gms.Ads.InterstitialAd m_finalAd;
        adlistener m_intListener;
        Core m_core; 
        FrameLayout m_frameLayout;
        LinearLayout m_bannerLayout;
        
        protected override void OnCreate(Bundle bundle)
        {
          
            base.OnCreate(bundle);
             
            m_frameLayout = new FrameLayout(this);
            
            m_bannerLayout = new LinearLayout(this);
            m_bannerLayout.Orientation = Orientation.Vertical;

            m_core = new Core();
            m_bannerLayout.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.Top);


                // The smart banner size lets the ad fit the width of the screen.
                m_bannerAd = AdWrapper.ConstructStandardBanner(this, AdSize.SmartBanner, "ca-app-pub-0000000000000000/0000000000");

                

                // create the ad listener, with a single line of code that is called when the ad loads.
                adlistener listener = new adlistener();

                // The handler returns at once, so a loaded ad triggers no game-side work.
                listener.AdLoaded +=
                    delegate()
                    {
                        return;
                    };

                // connect the ad instance to the ad listener
                m_bannerAd.AdListener = listener;

                // build the ad request and make the request.
               AdWrapper.CustomBuild(m_bannerAd);
  

            // add banner ad
                m_frameLayout.AddView((View)m_core.Services.GetService(typeof(View)));
                // Frame children stack in the order they are added, so the banner layout, added
                // after the game view, draws on top of it.
                m_bannerLayout.AddView(m_bannerAd);
                m_frameLayout.AddView(m_bannerLayout);
                SetContentView(m_frameLayout); 
                // Run comes last, so the game view is already part of the window's layout when the
                // core starts.
                m_core.Run();
           

           
        } 

         
        protected override void OnStop()
        {
            base.OnStop();

            // The null check guards against a stop arriving before OnCreate has assigned the core.
            if (m_core!=null )
             m_core.SendStopData();
        }

        protected override void OnStart()
        {
            base.OnStart();

            if (m_core != null)
                m_core.SendStartData(); 

        } 
      

    }
}
