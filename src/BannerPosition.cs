/// <summary>
/// Where a banner is placed on screen.
/// </summary>
public enum BannerPosition
{
    None
}
