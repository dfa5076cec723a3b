// Stand-in for the CSkin skinned-control library (CCWin.SkinClass): the shared enums its controls use.
namespace CCWin.SkinClass
{
    /// <summary>Which corners of a skinned shape are rounded (flags; All = every corner).</summary>
    [System.Flags]
    public enum RoundStyle
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        Left = TopLeft | BottomLeft,
        Right = TopRight | BottomRight,
        Top = TopLeft | TopRight,
        Bottom = BottomLeft | BottomRight,
        All = 15
    }

    /// <summary>The mouse state a skinned control paints.</summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed,
        Focused,
        Default
    }
}
