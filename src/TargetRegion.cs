/// <summary>
/// The app's publishing region; 0 means not set yet.
/// </summary>
public enum TargetRegion
{
    TapTap = 1,
}
