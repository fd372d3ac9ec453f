/*
 * Native ad kinds; CustomTemplate is the only one listed.
 */
namespace GoogleMobileAds.Api
{
  public enum NativeAdType
  {
    CustomTemplate = 0
  }
}
