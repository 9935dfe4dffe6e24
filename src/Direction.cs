namespace BubbleBirds
{
    /// <summary>
    /// The way an object faces, as the Left and Right textures of ObjectParams.
    /// </summary>
    public enum Direction
    {
        Left,
        Right
    }
}
