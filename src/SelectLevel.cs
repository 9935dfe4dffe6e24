/*
 * Shows the level selection screen: a background with ten level spots and a back button, with a
 * hider image over each locked level from 2 to 10. Initialize loads the textures and builds every
 * rectangle from fixed coordinates multiplied by m_scalingWidth and m_scalingHeight, with Gap
 * added to each X. Update only records which target a tap hit, in m_RaiseWhite and m_raiseCount.
 * Draw then plays the response over several calls: a white circle over the chosen target, a
 * further wait, and then RaiseCurrentLevelEvent for a level or RaisePlayOptionsEvent for the back
 * button. Draw also reads GameData to unlock levels, so Update sees an unlock only after a Draw
 * has cleared that level's hide flag.
 */
using System;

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
    /// <summary>
    /// A Level subclass with no fields of its own here; the textures, rectangles, flags and
    /// counters it uses are members it inherits.
    /// </summary>
    class SelectLevel:Level
    {
        /// <summary>
        /// The sound flag is kept only so it can be passed on to RaisePlayOptionsEvent once the
        /// back button's animation has finished.
        /// </summary>
        public SelectLevel(bool sound)
        {
            m_sound = sound;
        }
         /// <summary>
         /// Must run before Update or Draw, because every texture and hit rectangle is created
         /// here. base.Initialize is called before any rectangle is computed from the scaling
         /// factors and Gap.
         /// </summary>
         public override void Initialize(SpriteBatch Sprite,ContentManager Content,GraphicsDeviceManager Graphics,double width,double height,int levelNum)
        {
            base.Initialize(Sprite, Content, Graphics, width, height,levelNum);
             ScoreNotShow = true;
             m_levelsScreen = ContentBackup.LoadTexture("Content/levelsscreen");
             m_levelHider= ContentBackup.LoadTexture("Content/levelhider");
             // Levels 2 to 10 start locked on every Initialize. Level 1 has no flag and is always
             // open. Draw rebuilds the unlocked state from GameData, so nothing about unlocks
             // carries over from a previous Initialize.
             m_level2Hide = true;
             m_level3Hide = true;
             m_level4Hide = true;
             m_level5Hide = true;
             m_level6Hide = true;
             m_level7Hide = true;
             m_level8Hide = true;
             m_level9Hide = true;
             m_level10Hide = true;
             // The white circle is the tap feedback image. Draw shows it over the chosen target
             // for a few calls before the screen changes.
             m_circleWhite = ContentBackup.LoadTexture("Content/circlewhite");
             // Positions use a fixed layout multiplied by the scaling factors. With m_scalingWidth
             // 0.5, m_scalingHeight 0.5 and Gap 10, this gives X = 482*0.5+10 = 251, Y = 429 and a
             // 50 by 50 box. Gap shifts only X, never Y.
             m_backCircleWhiteRect = new Rectangle((int)(482 * m_scalingWidth + Gap), (int)(859 * m_scalingHeight), (int)(100 * m_scalingWidth), (int)(100 * m_scalingHeight));

             // The level circles take their size from the hider texture rather than the circle
             // texture, so the feedback circle covers exactly a hider-sized area. The rows sit at
             // Y 180 for level 1, 310 for levels 2 to 5, 485 for levels 6 to 9 and 618 for level
             // 10.
             m_l10CircleWhiteRect = new Rectangle((int)(248 * m_scalingWidth + Gap), (int)(618 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l9CircleWhiteRect = new Rectangle((int)(466 * m_scalingWidth + Gap), (int)(485 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l8CircleWhiteRect = new Rectangle((int)(317 * m_scalingWidth + Gap), (int)(485 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l7CircleWhiteRect = new Rectangle((int)(163 * m_scalingWidth + Gap), (int)(485 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l6CircleWhiteRect = new Rectangle((int)(17 * m_scalingWidth + Gap), (int)(485 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l5CircleWhiteRect = new Rectangle((int)(464 * m_scalingWidth + Gap), (int)(310 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l4CircleWhiteRect = new Rectangle((int)(317 * m_scalingWidth + Gap), (int)(310 * m_scalingHeight), (int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l3CircleWhiteRect = new Rectangle((int)(162 * m_scalingWidth + Gap), (int)(310 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l2CircleWhiteRect = new Rectangle((int)(17 * m_scalingWidth + Gap), (int)(310 * m_scalingHeight), (int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l1CircleWhiteRect = new Rectangle((int)(240 * m_scalingWidth + Gap), (int)(180 * m_scalingHeight), (int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
       
             // The hider rectangles serve two purposes: Draw covers locked levels with them, and
             // Update uses them as tap targets. Level 1's rectangle is never drawn, only
             // hit-tested. Its origin of 250,190 sits 10 units right of and below its circle at
             // 240,180. Levels 2, 4 and 5 are likewise 6 units lower than their circles, and level
             // 3 is 4 units lower.
             m_l1HiderRect =new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(190 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l2HiderRect =new Rectangle((int)(17 * m_scalingWidth + Gap), (int)(316 * m_scalingHeight), (int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l3HiderRect = new Rectangle((int)(162 * m_scalingWidth + Gap), (int)(314 * m_scalingHeight), (int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l4HiderRect = new Rectangle((int)(317 * m_scalingWidth + Gap), (int)(316 * m_scalingHeight), (int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l5HiderRect = new Rectangle((int)(464 * m_scalingWidth + Gap), (int)(316 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l6HiderRect = new Rectangle((int)(17 * m_scalingWidth + Gap), (int)(485 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l7HiderRect = new Rectangle((int)(163 * m_scalingWidth + Gap), (int)(485 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l8HiderRect = new Rectangle((int)(317 * m_scalingWidth + Gap), (int)(485 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l9HiderRect = new Rectangle((int)(466 * m_scalingWidth + Gap), (int)(485 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             m_l10hiderRect = new Rectangle((int)(248 * m_scalingWidth + Gap), (int)(618 * m_scalingHeight),(int)(m_levelHider.Width* m_scalingWidth), (int)(m_levelHider.Height* m_scalingHeight));
             // The back button's tap area is 95 by 95 at X 491. Its feedback circle is 100 by 100
             // at X 482, so the circle extends slightly past the hit area.
             m_backButtonRect =new Rectangle((int)(491 * m_scalingWidth + Gap), (int)(859 * m_scalingHeight), (int)( 95 * m_scalingWidth),(int)(95 * m_scalingHeight));
         
        }

         /// <summary>
         /// Reacts only to Tap gestures and starts nothing by itself. It sets m_RaiseWhite and
         /// stores a target number in m_raiseCount: 1 to 10 for a level, 11 for back. Draw reads
         /// these to animate and dispatch.
         /// </summary>
         public override void Update(GestureSample gesture, GameTime gameTime)
         {
             if (gesture.GestureType == GestureType.Tap) 
             {
                 // The tap box starts at the touch point and extends 50 scaled units right and
                 // down. Because Intersects is used, a touch a little above or to the left of a
                 // target still counts as a hit.
                 Rectangle tapRect = new Rectangle((int)gesture.Position.X, (int)gesture.Position.Y, (int)(50 * m_scalingWidth), (int)(50 * m_scalingHeight));
                // The back button is coded as 11, which both the circle branch and the dispatch
                // branch in Draw map to the back action.
                if (tapRect.Intersects(m_backButtonRect))
                {
                    m_RaiseWhite = true;
                    m_raiseCount =11;
                }
                // Level 1 is checked without a hide flag, so it can be chosen even before anything
                // is unlocked.
                if (tapRect.Intersects(m_l1HiderRect))
                {
                    m_RaiseWhite = true;
                    m_raiseCount = 1;
                }
                // A locked level ignores taps entirely. Its flag changes only in Draw, so a level
                // unlocked in a Draw becomes tappable from the next Update on.
                if (!m_level2Hide)
                {
                     if (tapRect.Intersects(m_l2HiderRect))
                    {
                        m_RaiseWhite = true;
                        m_raiseCount = 2;
                    }
                }
                  if (!m_level3Hide)
                {
                    if (tapRect.Intersects(m_l3HiderRect))
                    {
                        m_RaiseWhite = true;
                        m_raiseCount = 3;
                    }
                }
                  if (!m_level4Hide)
                {
                      if (tapRect.Intersects(m_l4HiderRect))
                    {
                        m_RaiseWhite = true;
                        m_raiseCount = 4;
                    }
                }
                  if (!m_level5Hide)
                {
                     if (tapRect.Intersects(m_l5HiderRect))
                    {
                        m_RaiseWhite = true;
                        m_raiseCount = 5;
                    }
                }
                  if (!m_level6Hide)
                {
                      if (tapRect.Intersects(m_l6HiderRect))
                    {
                        m_RaiseWhite = true;
                        m_raiseCount = 6;
                    }
                }
                  if (!m_level7Hide)
                {
                     if (tapRect.Intersects(m_l7HiderRect))
                    {
                        m_RaiseWhite = true;
                        m_raiseCount = 7;
                    }
                }
                  if (!m_level8Hide)
                {
                     if (tapRect.Intersects(m_l8HiderRect))
                    {
                        m_RaiseWhite = true;
                        m_raiseCount = 8;
                    }
                }
                  if (!m_level9Hide)
                {
                      if (tapRect.Intersects(m_l9HiderRect))
                    {
                        m_RaiseWhite = true;
                        m_raiseCount = 9;
                    }
                }
                  // Every check runs, and each one overwrites m_raiseCount. If one tap box
                  // overlaps several targets, the last match wins: any level beats back, and a
                  // higher level beats a lower one.
                  if (!m_level10Hide)
                  {
                      if (tapRect.Intersects(m_l10hiderRect))
                      {
                          m_RaiseWhite = true;
                          m_raiseCount = 10;
                      }
                  }
             }
         }
        /// <summary>
        /// Runs its phases in a fixed order: background, the feedback circle while m_RaiseWhite is
        /// set, the delayed dispatch, the unlock check against GameData, and finally the hiders.
        /// The hiders are drawn last so they sit on top of the background.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            // The background fills the whole screen and is offset by Gap, matching the Gap added
            // to every X above.
            m_spriteBatch.Draw(m_levelsScreen, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);
            // A target number with no matching branch, including 0, leaves m_RaiseWhite set and
            // draws nothing. Only the values 1 to 11 end this phase.
            if (m_RaiseWhite)
            {
                 // m_delay counts Draw calls while the circle is shown. It goes 1, 2 and so on,
                 // and on the sixth call it exceeds 5. That sixth call still draws the circle,
                 // then resets m_delay and hands the chosen number to m_startCount for the
                 // dispatch phase. So the circle appears on six calls.
                 if( m_raiseCount == 1)
                 {m_delay++;
                     m_spriteBatch.Draw(m_circleWhite, m_l1CircleWhiteRect, Color.White);
                     if (m_delay > 5)
                     {
                         m_delay = 0;
                         m_startAfterWhiteRaise = true;
                         m_RaiseWhite = false;
                         m_startCount = 1;
                     }
                 }
            if (m_raiseCount == 2)
                {
                    m_delay++;
                    m_spriteBatch.Draw(m_circleWhite,m_l2CircleWhiteRect, Color.White);
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 2;
                    }
                }
            if (m_raiseCount == 3)
                {
                    m_delay++;
                    m_spriteBatch.Draw(m_circleWhite, m_l3CircleWhiteRect, Color.White);
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 3;
                    }
                }
            if (m_raiseCount == 4)
            {
                m_delay++;
                m_spriteBatch.Draw(m_circleWhite, m_l4CircleWhiteRect, Color.White);
                if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 4;
                    }
                }
            if (m_raiseCount == 5)
                {
                    m_delay++;
                    m_spriteBatch.Draw(m_circleWhite, m_l5CircleWhiteRect, Color.White);
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 5;
                    }
                }
            if (m_raiseCount == 6)
                {
                    m_delay++;
                    m_spriteBatch.Draw(m_circleWhite, m_l6CircleWhiteRect, Color.White);
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 6;
                    }
                }
            if (m_raiseCount == 7)
                {
                    m_delay++;
                    m_spriteBatch.Draw(m_circleWhite, m_l7CircleWhiteRect, Color.White);
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 7;
                    }
                }
            if (m_raiseCount == 8)
                {
                    m_delay++;
                    m_spriteBatch.Draw(m_circleWhite, m_l8CircleWhiteRect, Color.White);
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 8;
                    }
                }
            if (m_raiseCount == 9)
                {
                    m_delay++;
                    m_spriteBatch.Draw(m_circleWhite, m_l9CircleWhiteRect, Color.White);
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 9;
                    }
                }
            if (m_raiseCount == 10)
            {
                m_delay++;
                m_spriteBatch.Draw(m_circleWhite, m_l10CircleWhiteRect, Color.White);
                if (m_delay > 5)
                    {
                        m_delay = 0;
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 10;
                    }
                }
            // The back target runs the same six-call circle, and its m_startCount of 11 selects
            // RaisePlayOptionsEvent below.
            if (m_raiseCount == 11)
            {
                m_delay++;
                m_spriteBatch.Draw(m_circleWhite, m_backCircleWhiteRect, Color.White);
                if (m_delay > 5)
                {
                    m_delay = 0;
                    m_startAfterWhiteRaise = true;
                    m_RaiseWhite = false;
                    m_startCount = 11;
                }
            }  
            }

            // m_raisedelay grows twice per Draw while it is 20 or less: once here and once in the
            // else branch. Starting from 0, the values seen here are 1, 3 and so on up to 21. So
            // dispatch happens on the eleventh Draw after the circle phase ends.
            if (m_startAfterWhiteRaise)
            {
                m_raisedelay++;
                // Neither m_startAfterWhiteRaise nor m_raisedelay is reset in this method. Once
                // past the threshold, this branch runs on every later Draw while this screen is
                // drawn.
                if (m_raisedelay > 20)
                {
                    // Maps m_startCount to the level number passed to RaiseCurrentLevelEvent,
                    // always with false as the second argument.
                    if (m_startCount == 1)
                    {
                        RaiseCurrentLevelEvent(1, false);

                    }
                    else if (m_startCount == 2)
                    {
                        RaiseCurrentLevelEvent(2, false);
                    }
                    else if (m_startCount == 3)
                    {
                        RaiseCurrentLevelEvent(3, false);
                    }
                    else if (m_startCount == 4)
                    {
                        RaiseCurrentLevelEvent(4, false);
                    }
                    else if (m_startCount == 5)
                    {
                        RaiseCurrentLevelEvent(5, false);
                    }
                    else if (m_startCount == 6)
                    {
                        RaiseCurrentLevelEvent(6, false);
                    }
                    else if (m_startCount == 7)
                    {
                        RaiseCurrentLevelEvent(7, false);
                    }
                    else if (m_startCount == 8)
                    {
                        RaiseCurrentLevelEvent(8, false);
                    }
                    else if (m_startCount == 9)
                    {
                        RaiseCurrentLevelEvent(9, false);
                    }
                    else if (m_startCount == 10)
                    {
                        RaiseCurrentLevelEvent(10, false);
                    }

                    else if (m_startCount == 11)
                    {
                        // The back target passes on the sound flag received by the constructor.
                        RaisePlayOptionsEvent(m_sound);  
                    }
                }
                else
                {
                    // A second increment on each waiting call, which halves the number of Draw
                    // calls needed to pass 20.
                    m_raisedelay++;
                }
            }
            // A branch fires only when LevelCompleted and LevelNumber[0] both equal the same N
            // from 2 to 10, and it clears the hide flags for every level from 2 through N. For
            // example, 4 and 4 unlock levels 2, 3 and 4, while 4 and 3 unlock nothing on this
            // call. No flag is set back to true here, so unlocks last until the next Initialize.
            try{
            if ((GameData.LevelCompleted == 2) && (GameData.LevelNumber[0] == 2))
            {
                m_level2Hide = false;
            }
            if ((GameData.LevelCompleted == 3) && (GameData.LevelNumber[0] == 3))
            {
                m_level2Hide = false;
                m_level3Hide = false;
            }
            if ((GameData.LevelCompleted == 4) && (GameData.LevelNumber[0] == 4))
            {
                m_level2Hide = false;
                m_level3Hide = false;
                m_level4Hide = false;
            }
            if ((GameData.LevelCompleted == 5) && (GameData.LevelNumber[0] == 5))
            {
                m_level2Hide = false;
                m_level3Hide = false;
                m_level4Hide = false;
                m_level5Hide = false;
              
            }
            if ((GameData.LevelCompleted == 6) && (GameData.LevelNumber[0] == 6))
            {
                m_level2Hide = false;
                m_level3Hide = false;
                m_level4Hide = false;
                m_level5Hide = false;
                m_level6Hide = false;
            }
            if ((GameData.LevelCompleted == 7) && (GameData.LevelNumber[0] == 7))
            {
                m_level2Hide = false;
                m_level3Hide = false;
                m_level4Hide = false;
                m_level5Hide = false;
                m_level6Hide = false;
                m_level7Hide = false;
            }
            if ((GameData.LevelCompleted == 8) && (GameData.LevelNumber[0] == 8))
            {
                m_level2Hide = false;
                m_level3Hide = false;
                m_level4Hide = false;
                m_level5Hide = false;
                m_level6Hide = false;
                m_level7Hide = false;
                m_level8Hide = false;
            }
            if ((GameData.LevelCompleted == 9) && (GameData.LevelNumber[0] == 9))
            {
                m_level2Hide = false;
                m_level3Hide = false;
                m_level4Hide = false;
                m_level5Hide = false;
                m_level6Hide = false;
                m_level7Hide = false;
                m_level8Hide = false;
                m_level9Hide = false;
            }
            if ((GameData.LevelCompleted == 10) && (GameData.LevelNumber[0] == 10))
            {
                m_level2Hide = false;
                m_level3Hide = false;
                m_level4Hide = false;
                m_level5Hide = false;
                m_level6Hide = false;
                m_level7Hide = false;
                m_level8Hide = false;
                m_level9Hide = false;
                m_level10Hide = false;
            }
           
            }
            catch(Exception)
            {}
            // These run after the unlock check, so an unlock takes effect in the same Draw call.
            // Level 1 has no hider.
            if (m_level2Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l2HiderRect, Color.White);
            }
             if (m_level3Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l3HiderRect, Color.White);
            }
             if (m_level4Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l4HiderRect, Color.White);
            }
             if (m_level5Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l5HiderRect, Color.White);
            }
             if (m_level6Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l6HiderRect, Color.White);
            }
             if (m_level7Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l7HiderRect, Color.White);
            }
             if (m_level8Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l8HiderRect, Color.White);
            }
             if (m_level9Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l9HiderRect, Color.White);
            }
             // The level 10 hider uses m_l10hiderRect, which is also the rectangle Update tests
             // for taps on level 10.
             if (m_level10Hide)
            {
                m_spriteBatch.Draw(m_levelHider, m_l10hiderRect, Color.White);
            }
            
        }
    }
}
