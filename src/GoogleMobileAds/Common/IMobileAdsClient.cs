/*
 * Platform hooks: initialize with an app id, set volume or mute, and set iOS background pause.
 */
namespace GoogleMobileAds.Common 
{ 
  public interface IMobileAdsClient 
  { 
    void Initialize(string appId); 

    void SetApplicationVolume(float volume);

    void SetApplicationMuted(bool muted); 

    void SetiOSAppPauseOnBackground(bool pause); 
  }
}
