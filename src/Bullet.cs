/*
 * Holds a bullet sprite that rises by a scaled step each frame once m_project is set, and is drawn
 * at its current rectangle. Initialize builds the rectangle from ObjectParams and Gap. MoveObject
 * acts only while the params mark the object active; it moves the bullet via SetPosition and then
 * draws it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input; 
using Microsoft.Xna.Framework.Media;

namespace BubbleBirds
{
    class Bullet : GameObject
    {
            public Texture2D m_bulletTex;
            public SpriteBatch m_spriteBatch;

            public Rectangle m_bullRect;
            public bool m_project;
            public ObjectParams m_paramObject;
            /// <summary>
            /// Horizontal offset from PositionX, read only in Initialize, so it must be set before
            /// Initialize runs.
            /// </summary>
            public int Gap;
            /// <summary>
            /// Pixels moved per frame before height scaling.
            /// </summary>
            public int m_speed = 70;


            //Constructor
            public Bullet(ObjectParams objectparams)
                : base(objectparams)
        {
            m_paramObject = objectparams;
            }

            //Importing the values fron main to assist faster object initialization
            public override void Initialize()
            {
                m_bulletTex = m_paramObject.TextureRight;
                m_spriteBatch = m_paramObject.SpriteBatch; 
                // For example, PositionX 100 with Gap 20 puts the left edge at 120; width and
                // height are the texture size times the scale, truncated.
                m_bullRect = new Rectangle(m_paramObject.PositionX + Gap, m_paramObject.PositionY, (int)(m_bulletTex.Width * m_paramObject.ScalingWidth), (int)(m_bulletTex.Height * m_paramObject.ScalingHeight));
            }

            //Game Loop
            public override void MoveObject()
            {

                if (m_paramObject.IsObjectActive == true)
                {
                    // Moving before drawing shows the bullet at its new position in the same
                    // frame.
                    SetPosition();
                   
                    m_spriteBatch.Draw(m_bulletTex, m_bullRect, Color.White);
                     
                }

            }

           //Setting new position
           public override void SetPosition()
            {
                // Until m_project is set the bullet is still drawn but stays at its spawn point.
                // With ScalingHeight 0.5 it rises 35 pixels per call; 0.33 gives 23.1, truncated
                // to 23.
                if (m_project == true)
                { 
                    // Bullets move up by m_speed scaled by the height ratio; the speed parameter
                    // is not used here.
                    m_bullRect.Y -= (int)(m_speed * m_paramObject.ScalingHeight);
                }
            }
     }
}
