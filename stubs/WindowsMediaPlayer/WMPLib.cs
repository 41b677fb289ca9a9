// Stands in for the Windows Media Player ActiveX control's type library (no ActiveX off Windows).
namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsScanForward = 4,
        wmppsScanReverse = 5,
        wmppsBuffering = 6,
        wmppsWaiting = 7,
        wmppsMediaEnded = 8,
        wmppsTransitioning = 9,
        wmppsReady = 10,
        wmppsReconnecting = 11,
        wmppsLast = 12
    }

    /// <summary>
    /// Only two of the real IWMPSettings members are here; others, such as volume, are absent.
    /// </summary>
    public interface IWMPSettings
    {
        bool autoStart { get; set; }
        bool mute { get; set; }
    }

    public interface IWMPControls
    {
        void play();
        void pause();
        void stop();
        void fastForward();
        void fastReverse();
        double currentPosition { get; set; }
        string currentPositionString { get; }
        bool this[string action] { get; }
    }

    public interface IWMPMedia
    {
        double duration { get; }
        string durationString { get; }
    }
}
