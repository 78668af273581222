/// <summary>
/// Item colors, item states that add None, and UI pointer event kinds.
/// </summary>
public enum GameItemColor
{
    White,
    Black,
}

public enum GameItemState
{
    None,
    White,
    Black,
}

public enum UIEvent
{
    Click,
    Pressed,
    PointerDown,
    PointerUp,
}
