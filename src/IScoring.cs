using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace BubbleBirds
{
    /// <summary>
    /// The game's score as Core and the levels use it; Score implements it.
    /// </summary>
    public interface IScoring
    {
        ContentBackup ContentBackup { get; set; }

        int Gap { get; set; }

        bool EnableSound { get; set; }

        /// <summary>
        /// Each level's own points, by level number.
        /// </summary>
        Dictionary<int, int> ScoreDictionary { get; set; }

        void Initialize(GraphicsDevice GraphicsDevice, float screenwidth, float screenheight);

        void CalculateScore(int score, int level, bool endLevel);

        void Draw(SpriteBatch sprite);
    }
}
