/*
 * Sets up the Level3 stage. After the shared Level setup it stores the level number, an m_maxScore
 * of 400 and an m_lSpeedCount of 4, then calls InitializeBirds.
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
    class Level3 : Level
    {
        #region Overriden Methods

        public override void Initialize(SpriteBatch Sprite, ContentManager Content, GraphicsDeviceManager Graphics, double width, double height,int levelNum)
        {
            
            base.Initialize(Sprite, Content, Graphics, width, height, levelNum);
            // Must be set before InitializeBirds so the birds are built with this level's values.
            m_levelNumber = levelNum;
            // This is the first level in the series to raise m_lSpeedCount from 3, and m_maxScore
            // doubles again from Level2's 200.
            m_maxScore = 400;
            m_lSpeedCount = 4;
            InitializeBirds();
        }

        #endregion
    }
}
