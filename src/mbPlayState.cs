/*
 * Numbers playback states consecutively, from undefined at zero through ready at ten.
 */
namespace BrowseUI
{
    public enum mbPlayState
    {
        mbpsUndefined = 0,
        mbpsStopped = 1,
        mbpsPaused = 2,
        mbpsPlaying = 3,
        mbpsScanForward = 4,
        mbpsScanReverse = 5,
        mbpsBuffering = 6,
        mbpsWaiting = 7,
        mbpsMediaEnded = 8,
        mbpsTransitioning = 9,
        mbpsReady = 10
    }
}
