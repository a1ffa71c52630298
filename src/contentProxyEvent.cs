/*
 * Numbers four proxy event kinds consecutively from zero to three.
 */
namespace BrowseUI
{
    public enum contentProxyEvent
    {
        OnOpenStateChange = 0,
        OnPlayStateChange = 1,
        OnShow = 2,
        OnHide = 3
    }
}
