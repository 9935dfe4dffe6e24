/*
 * Keeps a running score per level in a dictionary keyed by level number, sums it into Points, and
 * draws it with a font chosen from the screen width. Initialize must run after ContentBackup is
 * set and before Draw, because it loads the font and computes the scaling that Draw uses.
 * CalculateScore passes each score change to AddScore, which updates that level's entry and
 * recomputes Points. Level 10 also accumulates into NewPoints. Draw shows NewPoints as the best
 * score once either total reaches 1800, and otherwise shows Points.
 */
#region Using Statements
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace BubbleBirds
{
    public class Score : IScoring
    {
        /// <summary>
        /// Ratios of the screen to a 600 by 976 layout, set in Initialize and applied to the text
        /// position in Draw.
        /// </summary>
        float m_scalingWidth;
        float m_scalingHeight;

        protected string m_scorefont;
        protected SpriteFont m_font;
        protected bool m_endGame;
        public int m_levelNumber;

        Dictionary<int, int> m_levelDictionary = new Dictionary<int, int>();

        public bool m_enableScoreIncrement { get; set; }
        public bool m_scoreNew { get; set; }
        public bool m_nxtLevel { get; set; }
        public bool m_enableSounds { get; set; }

        public ContentBackup ContentBackup { get; set; }

        public bool EndOfGame { get; set; }

        public int Gap { get; set; }

        public void CalculateScore(int score, int level, bool endLevel)
        {
            m_levelNumber = level;

            // When the level has ended, only the level number is recorded and the score is
            // ignored.
            if (endLevel)
            {
                return;
            }

            AddScore(score, level);

            // A score of -10 is still added first, so Points keeps that sum after the dictionary
            // is emptied until UpdateScore or another AddScore recomputes it.
            if (score == -10)
            {
                m_levelDictionary.Clear();
            }
        }

        public void AddScore(int score, int level)
        {
            if (m_levelDictionary.ContainsKey(level))
            {
                int newlevelvalue = 0;
                m_levelDictionary.TryGetValue(level, out newlevelvalue);
                m_levelDictionary.Remove(level);
                // The old entry is always removed. A score of -1 leaves the level with no entry,
                // while any other score is added to it, so 30 plus 20 stores 50.
                if (score != -1)
                {
                    newlevelvalue = newlevelvalue + score;
                    m_levelDictionary.Add(level, newlevelvalue);
                }
            }
            else if (score != -1 && score != -11)
            {
                // A level without an entry gets one unless the score is -1 or -11.
                m_levelDictionary.Add(level, score);
            }
            Points = m_levelDictionary.Sum(a => a.Value);
            // Level 10 adds every score, including -1 and -11, to NewPoints, which is never
            // rebuilt from the dictionary.
            if (level == 10)
            {
                NewPoints = NewPoints + score;
            }
        }

        public int Points { get; set; }
        public bool EnableSound { get; set; }
        public int NewPoints { get; set; }

        public Dictionary<int, int> ScoreDictionary
        {
            get { return m_levelDictionary; }
            set { m_levelDictionary = value; }
        }

        public void Initialize(GraphicsDevice GraphicsDevice, float screenwidth, float screenheight)
        {
            if (screenwidth >= 0 && screenwidth <= 600)
            {
                m_scorefont = "small";
            }

            else if (screenwidth >= 601 && screenwidth <= 2560)
            {
                m_scorefont = "big";
            }
            else if (screenwidth >= 2560)
            {
                m_scorefont = "big";
            }


            m_font = ContentBackup.LoadFont("Content/" + m_scorefont);

            // For a 1200 by 1952 screen both ratios are 2, so Draw places the text at x 620 plus
            // Gap and y 1310.
            m_scalingWidth = screenwidth / 600;
            m_scalingHeight = screenheight / 976;
        }

        public void UpdateScore()
        {
            Points = m_levelDictionary.Sum(a => a.Value);
        }

        public void NewScore()
        {
            Points = 0;
        }

        public void Draw(SpriteBatch sprite)
        {
            if (Points >= 1800 || NewPoints >= 1800)
            {
                m_endGame = true;
            }

            // This second check resets m_endGame once both totals fall back below 1800.
            if (Points < 1800 && NewPoints < 1800)
            {
                m_endGame = false;
            }

            if (m_endGame == true)
            {
                sprite.DrawString(m_font, "BEST SCORE:" +NewPoints.ToString(), new Vector2(((310 * m_scalingWidth) + Gap), 655 * m_scalingHeight), Color.White);
            }
            else
                if (m_endGame == false)
                    sprite.DrawString(m_font, "YOUR SCORE:" + Points.ToString(), new Vector2(((310 * m_scalingWidth) + Gap), 655 * m_scalingHeight), Color.White);
        }
    }
}
