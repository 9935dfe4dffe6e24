/*
 * Shows an options screen with start-game, select-level and sound buttons placed from design
 * coordinates scaled to the screen. Update turns a tap into a pending button flash (m_RaiseWhite
 * with m_raiseCount) or a sound toggle reported by RaiseSoundEvent. Draw then runs a frame-counted
 * sequence: it paints a white highlight over the chosen button, sets m_startAfterWhiteRaise,
 * counts m_raisedelay up, and raises the introduction, current-level or level-list event.
 * Initialize must run first, since it loads the textures and builds the rectangles both methods
 * use.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace BubbleBirds
{
    class PlayOptions : Level
    {
        /// <summary>
        /// Update flips this starting state on each sound tap, so the icon and the first toggle
        /// follow it.
        /// </summary>
        public PlayOptions(bool sound)
        {
            m_sound = sound;
        }

        public override void Initialize(SpriteBatch Sprite, ContentManager Content, GraphicsDeviceManager Graphics, double width, double height, int levelNum)
        {
            
            base.Initialize(Sprite, Content, Graphics, width, height, levelNum);
            ScoreNotShow = true;
            m_background = ContentBackup.LoadTexture("Content/playoptionscreen");
            m_rectWhite = ContentBackup.LoadTexture("Content/rectanglewhite");
            m_soundOn = ContentBackup.LoadTexture("Content/soundon");
            m_soundOff = ContentBackup.LoadTexture("Content/soundoff");
            // Sizes and positions are scaled per axis, and Gap is added to x after scaling,
            // matching the background's offset; at a width scale of 0.5 the sound button starts
            // 121 pixels plus Gap from the left.
            m_soundRect = new Rectangle((int)(243 * m_scalingWidth + Gap), (int)(796 * m_scalingHeight), (int)(101 * m_scalingWidth), (int)(101 * m_scalingHeight));
            m_startGameRect = new Rectangle((int)(193 * m_scalingWidth + Gap), (int)(592 * m_scalingHeight), (int)(226 * m_scalingWidth), (int)(53 * m_scalingHeight));
            m_selectLevelRect = new Rectangle((int)(193 * m_scalingWidth + Gap), (int)(696 * m_scalingHeight), (int)(226 * m_scalingWidth), (int)(53 * m_scalingHeight));
            // Each highlight starts 10 units left of its button and is 4 units wider, spanning 183
            // to 413 instead of 193 to 419.
            m_startGameWhiteRect = new Rectangle((int)(183 * m_scalingWidth + Gap), (int)(592 * m_scalingHeight), (int)(230 * m_scalingWidth), (int)(53 * m_scalingHeight));
            m_selectLevelWhiteRect = new Rectangle((int)(183 * m_scalingWidth + Gap), (int)(696 * m_scalingHeight), (int)(230 * m_scalingWidth), (int)(53 * m_scalingHeight));
        }

        public override void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
            m_spriteBatch.Draw(m_background, new Rectangle(Gap, 0, (int)m_screenWidth, (int)m_screenHeight), Color.White);
            if (m_RaiseWhite)
            {
                if (m_raiseCount == 1)
                {
                    // Once m_delay passes 5 it is reset to 0 on the same frame, which ends the
                    // flash; counting from zero, the highlight is drawn six times.
                    m_delay++;
                    m_spriteBatch.Draw(m_rectWhite, m_startGameWhiteRect, Color.White);
                    if (m_delay > 5f)
                        m_delay = 0f;
                    if (m_delay == 0f)
                    {
                        m_RaiseWhite = false;
                        m_startAfterWhiteRaise = true;
                        m_startCount = 1;
                    }
                }
                if (m_raiseCount == 2)
                {
                    m_delay++;
                    m_spriteBatch.Draw(m_rectWhite, m_selectLevelWhiteRect, Color.White);
                    if (m_delay > 5f)
                        m_delay = 0f;
                    if (m_delay == 0f)
                    {
                        m_RaiseWhite = false;
                        m_startAfterWhiteRaise = true;
                        m_startCount = 2;
                    }
                }
            }
            if (m_startAfterWhiteRaise)
            {

                // While m_raisedelay is at most 20 it goes up twice per frame, here and in the
                // else, so counting from zero the events first fire on the eleventh frame, at 21.
                m_raisedelay++;

                if (m_raisedelay > 20f)
                {
                    if (m_startCount == 1)
                    {
                        // A LevelCompleted of 0 opens the introduction, 1 or more opens that
                        // level, and a negative value raises nothing.
                        if (GameData.LevelCompleted == 0)
                        {
                            RaiseIntroductionEvent();
                        }
                        if (GameData.LevelCompleted > 1)
                        {
                            RaiseCurrentLevelEvent(GameData.LevelCompleted, false);
                        }
                        if (GameData.LevelCompleted == 1)
                        {
                            RaiseCurrentLevelEvent(GameData.LevelCompleted, false);
                        }
                    }
                    if (m_startCount == 2)
                    {


                        RaiseShowlevelsevent();

                    }

                }
                else
                {
                    m_raisedelay++;
                }
            }

            if (m_sound)
            {
                m_spriteBatch.Draw(m_soundOn, m_soundRect, Color.White);
            }
            else if (!m_sound)
            {
                m_spriteBatch.Draw(m_soundOff, m_soundRect, Color.White);
            }

        }
        /// <summary>
        /// A tap sets one button's flash or toggles the sound; of two buttons it reaches, the higher wins.
        /// </summary>
        public override void Update(GestureSample gesture, GameTime gameTime)
        {
            if (gesture.GestureType == GestureType.Tap)
            {
                // The hit box is button-sized and grows right and down from the touch point. A tap
                // counts when this box overlaps a button, so a tap up to 226 units left of or 53
                // units above a button still hits it. A tap near a button's lower edge also reaches
                // the button below, so the else-ifs give it to the button tapped.
                Rectangle tapRect = new Rectangle((int)gesture.Position.X, (int)gesture.Position.Y, (int)(226 * m_scalingWidth), (int)(53 * m_scalingHeight));
                if (tapRect.Intersects(m_startGameRect))
                {

                    // Only flags are set here; Draw runs the flash and the delayed event.
                    m_RaiseWhite = true;
                    m_raiseCount = 1;
                }
                else if (tapRect.Intersects(m_selectLevelRect))
                {

                    m_RaiseWhite = true;
                    m_raiseCount = 2;

                }
                else if (tapRect.Intersects(m_soundRect) && m_sound)
                {
                    // The m_sound test sends each tap to exactly one of the two branches, so one
                    // tap flips the state once and reports the new value.
                    m_sound = false;
                    RaiseSoundEvent(m_sound);
                }
                else if (tapRect.Intersects(m_soundRect) && !m_sound)
                {
                    m_sound = true;
                    RaiseSoundEvent(m_sound);
                }


            }
        }
    }
}
