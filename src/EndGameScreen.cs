/*
 * Runs the end-game screen. Birds from InitializeBirds get fixed speeds by colour and wrap back to
 * the top, and a full-screen image is drawn after them. Update only records a tap on the home
 * button by setting m_RaiseWhite. Draw then plays the response across later frames: it flashes a
 * white circle on the button and, after a wait counted in m_raisedelay, raises the play-options
 * event. The flags and counters for this sequence are inherited from Level.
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
    class EndGameScreen : Level
    {
        #region Overriden Methods

        /// <summary>
        /// Birds must exist before the colour loop below, so InitializeBirds runs first; the loop
        /// then overrides each bird's speed by colour, ignoring the level's speed setting.
        /// </summary>
        public override void Initialize(SpriteBatch Sprite, ContentManager Content, GraphicsDeviceManager Graphics, double width, double height, int levelNum)
        {
            base.Initialize(Sprite, Content, Graphics, width, height, levelNum);

            InitializeBirds();

            // Colours not listed here keep whatever speed InitializeBirds gave them.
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

            m_endGameScreen = this.ContentBackup.LoadTexture("Content/endgame");
            // Design units are scaled, and Gap is added to X only. At scale 1 and Gap 0 the button
            // spans (250,744) to (351,845), and m_homeCircleRect below is the same box.
            m_homeRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(744 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
            m_homeCircleRect = new Rectangle((int)(250 * m_scalingWidth + Gap), (int)(744 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight)); 
        }

        public override void Update(GestureSample gesture, GameTime gameTime)
        {
            if (gesture.GestureType == GestureType.Tap)
            {
                // The tap is widened into a 70-by-70 design-unit box, so a near miss still counts.
                Rectangle rect = new Rectangle((int)gesture.Position.X, (int)gesture.Position.Y, (int)(70 * m_scalingWidth), (int)(70 * m_scalingHeight));

                // The box grows right and down from the touch point only. At scale 1 and Gap 0, a
                // tap at (200,700) reaches (270,770) and hits the button, while a tap just past
                // the button's right edge misses.
                if (rect.Intersects(m_homeRect))
                {
                    m_RaiseWhite = true;
                }
            }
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

            m_spriteBatch.Draw(m_endGameScreen, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);

            if (m_RaiseWhite == true)
            {
                m_delay += 1;
                m_spriteBatch.Draw(m_circleWhite, m_homeCircleRect, Color.White);
                
                // Starting from 0, m_delay runs 1 to 6 with the circle drawn each frame. At 6 it
                // resets to 0 and the check below moves on, so the circle shows for six frames.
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

            if (m_startAfterWhiteRaise == true)
            {
                m_raisedelay += 1;

                // With the else branch's second increment, the counter climbs by 2 per frame. From
                // 0 it is 20 after ten frames and 21 on the eleventh, when the event fires.
                if (m_raisedelay > 20)
                {
                    // Once past the threshold this fires on every later frame, as nothing resets
                    // m_startAfterWhiteRaise here.
                    if (m_startCount == 1)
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

        #endregion
    }
}
