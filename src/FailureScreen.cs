/*
 * Runs the failure screen with two buttons, retry and home, over birds that get fixed speeds by
 * colour and wrap back to the top. Update records which button was tapped in m_raiseCount and sets
 * m_RaiseWhite. Draw flashes a white circle for that choice and copies the choice into
 * m_startCount. After a wait counted in m_raisedelay, it raises either the retry event or the
 * play-options event. All the flags and counters involved are inherited from Level.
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
    class FailureScreen : Level
    {
        #region Overriden Methods

        public override void Initialize(SpriteBatch Sprite, ContentManager Content, GraphicsDeviceManager Graphics, double  width, double height, int levelNum)
        {
            base.Initialize(Sprite, Content, Graphics, width, height, levelNum);

            InitializeBirds();
            ScoreNotShow = true;

            // Red and gray get speed 1, yellow and skyblue get 2, and blue gets 3. Any other
            // colour keeps the speed InitializeBirds gave it.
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
                    bird.m_paramObject.Speed = 2;
                }
                if (bird.m_paramObject.Color == "gray")
                {
                    bird.m_paramObject.Speed = 1;
                }
            }

            m_background = this.ContentBackup.LoadTexture("Content/retrytransparent");
            // The retry box and its circle share one rectangle. At scale 1 and Gap 0 it spans
            // (250,585) to (351,686).
            m_retryCircleWhiteRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(585 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
            m_retryRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(585 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
            // The home button is a 60-unit square at design (540,916), smaller than the retry
            // button.
            m_homeRect = new Rectangle((int)(540 * m_scalingWidth + Gap), (int)(916 * m_scalingHeight), (int)(60 * m_scalingWidth), (int)(60 * m_scalingHeight));
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            base.Draw(spriteBatch, gameTime);

            foreach (BubbleBird b in BubbleBirdList)
            {
                if (b.m_birdRect.Y >= (int)(976 * m_scalingHeight))
                {
                    b.m_birdRect.Y = 0;
                }
            }

            m_spriteBatch.Draw(m_background, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);
            m_spriteBatch.Draw(m_homeButton, m_homeRect, Color.White);
            if (m_RaiseWhite == true)
            {
                // m_raiseCount picks which circle flashes and is copied into m_startCount when the
                // flash ends. If m_delay starts at 0, that is six frames after the tap.
                if (m_raiseCount == 1)
                {
                    m_delay += 1;
                    m_spriteBatch.Draw(m_circleWhite, m_retryCircleWhiteRect, Color.White);
                    
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                    }
                    if (m_delay == 0)
                    {
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 1;
                    }
                }

                if (m_raiseCount == 2)
                {
                    m_delay += 1;
                    m_spriteBatch.Draw(m_circleWhite, m_homeCircleRect, Color.White);
                    
                    if (m_delay > 5)
                    {
                        m_delay = 0;
                    }
                    if (m_delay == 0)
                    {
                        m_startAfterWhiteRaise = true;
                        m_RaiseWhite = false;
                        m_startCount = 2;
                    }
                }
            }

            if (m_startAfterWhiteRaise == true)
            {
                m_raisedelay += 1;

                // Below the threshold the counter gains 2 per frame. From 0, the chosen event
                // first fires on the eleventh frame and again on every frame after, since nothing
                // here clears m_startAfterWhiteRaise.
                if (m_raisedelay > 20)
                {
                    if (m_startCount == 1)
                    {
                        RaiseRetryEvent();
                    }
                    if (m_startCount == 2)
                    {
                        RaisePlayOptionsEvent(true);
                    }
                }
                else
                {
                    m_raisedelay += 1;
                }
            }
        }

       
        public override void Update(GestureSample gesture, GameTime gameTime)
        {
            if (gesture.GestureType == GestureType.Tap)
            {
                // The 50-unit box grows right and down from the touch point. At scale 1 and Gap 0,
                // a tap at (210,560) reaches (260,610) and overlaps the retry button.
                Rectangle rect = new Rectangle((int)gesture.Position.X, (int)gesture.Position.Y, (int)(50 * m_scalingWidth), (int)(50 * m_scalingHeight));

                if (rect.Intersects(m_retryRect))
                {
                    m_raiseCount = 1;
                    m_RaiseWhite = true;
                }

                // Home is checked after retry, so if one box met both buttons, home would win with
                // m_raiseCount 2.
                if (rect.Intersects(m_homeRect))
                {
                    m_raiseCount = 2;
                    m_RaiseWhite = true;
                   
                }
            }
        }

        #endregion
    }
}
