/*
 * Sets up the Level1 stage. After the shared Level setup it stores the level number, an m_maxScore
 * of 100 and an m_lSpeedCount of 3, then calls InitializeBirds.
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
    class Level1 : Level
    {
        #region Overriden Methods

        public override void Initialize(SpriteBatch Sprite, ContentManager Content, GraphicsDeviceManager Graphics, double width, double height, int levelNum)
        {
            base.Initialize(Sprite, Content, Graphics, width, height, levelNum);
            // The level number and target have to be set before InitializeBirds, which may read
            // them.
            m_levelNumber = levelNum;
            // These are assigned after base.Initialize, so they replace anything that call set on
            // the same fields. 100 is the smallest m_maxScore among Level1 to Level10.
            m_maxScore = 100;
            m_lSpeedCount = 3;
            InitializeBirds();
        }
        
        #endregion
    }
}
