/// <summary>
/// The two play modes, Career and Free, numbered 0 and 1 by default order.
/// </summary>
public enum eModeState
{
    Career,
    Free
}
