namespace AlvorioWinLib.Controls
{
    /// <summary>How a skinned window draws its background image: tiled, stretched, or in nine slices (corners kept, edges and middle stretched).</summary>
    public enum BackgroundDrawMode
    {
        Tile,
        Stretch,
        Img9Slice
    }
}
