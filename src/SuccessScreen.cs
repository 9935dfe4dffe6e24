/*
 * Shows the screen after a level is won: birds moving behind a transparent overlay, a play button
 * and a home button. Initialize places the birds and sets their speeds by colour. Update only
 * turns taps into the m_play and m_home flags. Draw runs each button's two-stage sequence through
 * its own counter: a white circle over the button for six calls, then five more calls, after which
 * RaiseNextLevelEvent or RaisePlayOptionsEvent fires.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace BubbleBirds
{
    class SuccessScreen:Level
    {
        /// <summary>
        /// Set by a tap and cleared by Draw once the home circle has been shown.
        /// </summary>
        bool m_home;
        bool m_play;
        /// <summary>
        /// 0 means the play sequence is idle. A positive value counts Draw calls in the current
        /// stage.
        /// </summary>
        int m_playFreezeCount;
        int m_homeFreezeCount;
         public override void Initialize(SpriteBatch Sprite, ContentManager Content, GraphicsDeviceManager Graphics, double width, double height,int levelNum)
        {
            base.Initialize(Sprite, Content, Graphics, width, height, levelNum);
            InitializeBirds();
              ScoreNotShow = true;
            // Speeds depend only on the colour string. Red and sky blue get 1, yellow and gray get
            // 2, and blue gets 3. Any other colour keeps the speed set by InitializeBirds.
            foreach (BubbleBird bird in BubbleBirdList)
            {
                 if (bird.m_paramObject.Color == "red")
                      {
                          bird.m_paramObject.Speed = 1;
                      }
                       if (bird.m_paramObject.Color == "yellow")
                      {
                          bird.m_paramObject.Speed = 2;
                      }
                        if (bird.m_paramObject.Color == "blue")
                      {
                          bird.m_paramObject.Speed = 3;
                      }
                        if (bird.m_paramObject.Color == "skyblue")
                      {
                          bird.m_paramObject.Speed = 1;
                      }
                        if (bird.m_paramObject.Color == "gray")
                      {
                          bird.m_paramObject.Speed = 2;
                      }
            }
            m_background = ContentBackup.LoadTexture("Content/playtransparent");
            m_playCircleWhiteRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(585 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
            m_playRect = new Rectangle((int)(250 * m_scalingWidth + Gap),(int)(585 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
             // The home button's tap area is 60 by 60 near the bottom right. Its circle is drawn
             // at m_homeCircleRect, which this Initialize does not assign.
             m_homeRect = new Rectangle((int)(540 * m_scalingWidth + Gap), (int)(916 * m_scalingHeight), (int)(60 * m_scalingWidth), (int)(60 * m_scalingHeight));
        }

         public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {

             base.Draw(spriteBatch, gameTime);
         
             // After base.Draw, each bird whose Y has reached 976 scaled units is moved back to Y
             // 0. This loops the birds from bottom to top across Draw calls.
             foreach (BubbleBird bird in BubbleBirdList)
            {
                if ( bird.m_birdRect.Y >= (int)(976* m_scalingHeight))
                {
                    bird.m_birdRect.Y = 0;
                }
            }
            // The overlay and home button are drawn after the base content, so they cover the
            // birds.
            m_spriteBatch.Draw(m_background, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);
             m_spriteBatch.Draw(m_homeButton, m_homeRect, Color.White);
             // Play sequence trace: the counter goes 1 to 6 while the circle is drawn. At 6 it is
             // reset to 1, so the else branch takes over on the next call. There it counts 2 to 6,
             // and at 6 RaiseNextLevelEvent fires and the counter returns to 0.
             if (m_play)
             {
                 m_playFreezeCount++;
                 m_spriteBatch.Draw(m_circleWhite, m_playCircleWhiteRect, Color.White);
                 if (m_playFreezeCount > 5)
                 {
                     m_play = false;
                     m_playFreezeCount = 0;
                     // Leaving the counter at 1 rather than 0 is what moves the sequence into the
                     // second stage. A 0 here would end it without raising the event.
                     m_playFreezeCount++;
                    
                 }
             }
             else
                 if (m_playFreezeCount > 0)
                 {
                     m_playFreezeCount++;
                     if (m_playFreezeCount > 5)
                     {
                         RaiseNextLevelEvent();
                         m_playFreezeCount = 0;
                     }
                 }
             // The home sequence uses the same two stages and counts as play, with its own
             // counter, so both sequences can run at once if both flags are set.
             if (m_home)
             {
                 m_homeFreezeCount++;
                 m_spriteBatch.Draw(m_circleWhite, m_homeCircleRect, Color.White);
                 if (m_homeFreezeCount > 5)
                 {
                     m_home = false;
                     m_homeFreezeCount = 0;
                     m_homeFreezeCount++;
                     return;
                 }
             }
             else
                 if (m_homeFreezeCount > 0)
                 {
                     m_homeFreezeCount++;
                     if (m_homeFreezeCount > 5)
                     {
                         // Home leads to the play options, as on the other screens.
                         RaisePlayOptionsEvent(true);
                         m_homeFreezeCount = 0;
                     }
                 }
        }

         /// <summary>
         /// One tap can set both flags if its 50 by 50 box overlaps both buttons. The actual screen
         /// change happens later, in Draw.
         /// </summary>
         public override void Update(GestureSample gesture, GameTime gameTime)
         {
             if (gesture.GestureType == GestureType.Tap)
             {
                 Rectangle tapRect = new Rectangle((int)gesture.Position.X, (int)gesture.Position.Y, (int)(50 * m_scalingWidth), (int)(50 * m_scalingHeight));
                 if (tapRect.Intersects(m_playRect))
                 {
                     m_play = true;
                 }
                 if (tapRect.Intersects(m_homeRect))
                 {
                     m_home = true;
                 }
             }
         }
    }
}
