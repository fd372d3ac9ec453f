/*
 * Screen anchor choices for an ad: edges, corners or center.
 */
namespace GoogleMobileAds.Api
{
  public enum AdPosition
  {
    Top = 0,
    Bottom = 1,
    TopLeft = 2,
    TopRight = 3,
    BottomLeft = 4,
    BottomRight = 5,
    Center = 6
  }
}
