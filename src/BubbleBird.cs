/*
 * Moves a bird sprite down the screen by a fixed step each frame and draws it, switching between
 * two textures on a counter-driven schedule. Initialize must run before MoveObject, because it
 * copies the textures, scale and sprite batch out of the shared ObjectParams and sizes the
 * rectangle. MoveObject then calls SetPosition to advance the counters, shifts the rectangle and
 * draws.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input; 

namespace BubbleBirds
{
    class BubbleBird:GameObject
    {
        private SpriteBatch m_spriteBatch;

        private Texture2D m_bird1, m_bird2, m_bird;
        public  ObjectParams m_paramObject;

        public int m_birdCount;
        public bool m_otherBirdActive = false;
        
        public Rectangle m_birdRect; 
        public float m_scalingWidth, m_scalingHeight;

        public int m_b2Count;  
        public int Gap;
       
        //Constructor
        public BubbleBird(ObjectParams objectparams)
            : base(objectparams)
        {
            // This is the same ObjectParams instance the base keeps as GameParam, so SetActive and
            // SetSpeed change what MoveObject reads here.
            m_paramObject = objectparams;
        }

        //Importing the values fron main to assist faster object initialization
        public override void Initialize()
        {
            m_bird1 = m_paramObject.TextureRight;
            m_bird = m_paramObject.TextureRight;
            m_bird2 =   m_paramObject.TextureLeft;

            m_scalingWidth = m_paramObject.ScalingWidth;
            m_scalingHeight = m_paramObject.ScalingHeight;
             

            m_spriteBatch = m_paramObject.SpriteBatch; 
            // The size is the right texture's size scaled and truncated, e.g. a 64-pixel width at
            // scale 1.5 gives 96.
            m_birdRect = new Rectangle(m_paramObject.PositionX, m_paramObject.PositionY,  (int)(m_bird.Width * m_scalingWidth), (int)(m_bird.Height * m_scalingHeight));
        }


        public override void SetPosition()
        {
            m_birdCount++;

            // b2Count skips the calls that land here, so the right texture shows from call 80k
            // until call 81k. That is k calls: only call 80, then calls 160 and 161, and so on.
            if (m_birdCount % 80 == 0)
            {
                 
                m_otherBirdActive = true;
            }
            else
            {
                m_b2Count++;

                if (m_b2Count % 80 == 0)
                {
                    m_otherBirdActive = false;
                }

            } 
        }

        public override void MoveObject()
        {

            if (m_paramObject.IsObjectActive == true)
            {
                SetPosition();

                // Screen Y grows downward, so a positive Speed moves the bird down.
                m_birdRect.Y += m_paramObject.Speed;

                if (m_otherBirdActive == true)
                {
                    // Drawing here means MoveObject must be called between the sprite batch's
                    // Begin and End.
                    m_spriteBatch.Draw(m_bird1, m_birdRect, Color.White);
                }
                else
                {
                    m_spriteBatch.Draw(m_bird2, m_birdRect, Color.White);
                }
                 

            }
        }
    }
}
