/// <summary>
/// The chosen steering; with both off Inputs keeps the keyboard axis.
/// </summary>
public static class Constants
{
    public static bool isSteeringWheel;
    public static bool isSteertilt;
}
