/*
 * Holds the settings for one game object as public properties with no logic. LevelIntroduction
 * fills one per bird with an object initializer and passes it to the BubbleBird constructor. The
 * screens read Color and set Speed through a bird's m_paramObject. Path is the only member that
 * starts with a non-default value, as an empty list for each instance.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BubbleBirds
{
    public class ObjectParams
    {
        /// <summary>
        /// This field is separate from the SpriteBatch property below; LevelIntroduction sets only
        /// the property.
        /// </summary>
        public SpriteBatch Sprite;

        public SpriteBatch SpriteBatch { get; set; }

        public int PositionX { get; set; }

        public int PositionY { get; set; }

        public string[] Images { get; set; }

        public bool IsObjectActive { get; set; }

        public GraphicsDeviceManager GraphicsDeviceManager { get; set; }

        public ContentManager ContentManager { get; set; }

        public int Speed { get; set; }

        public Vector2 Vector { get; set; }

        public Rectangle Rectangle { get; set; }

        public Direction Direction { get; set; }

        public int ObjectId { get; set; }

        public int HitScore { get; set; }
        
        public int Count { get; set; }

        public bool Freeze { get; set; }

        public double Rotation { get; set; }

        public float m_x { get; set; }
        public float m_y { get; set; }

        public float ScalingWidth { get; set; }

        public float ScalingHeight { get; set; }

        public double ScreenWidth { get; set; }

        public double ScreenHeight { get; set; }

        /// <summary>
        /// The screens compare this with exact, case-sensitive string equality against values such
        /// as "red" and "skyblue", so the spelling must match.
        /// </summary>
        public string Color { get; set; }

        public List<Vector2> Path = new List<Vector2>();

        public Texture2D TextureLeft { get; set; }

        public Texture2D TextureRight { get; set; }

        public ContentBackup BackUp { get; set; }
       
    }
}
