/// <summary>
/// Names the billboard orientation choices: normal, horizontal or vertical.
/// </summary>
public enum RenderBillBoardType
{
    Normal,
    Horizontal,
    Vertical
}
