// Stands in for the Silverlight runtime: Silverlight's MediaElement.CurrentState and its
// MediaElementState, which WPF's MediaElement lacks (it keeps its state to itself). The state is
// read from what WPF's element does report: no source, not yet opened, buffering, and whether
// its position moves.
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;

namespace System.Windows.Media
{
    public enum MediaElementState
    {
        Closed,
        Opening,
        Buffering,
        Playing,
        Paused,
        Stopped,
    }
}

// In the global namespace, as the other extension members of this stand-in are.
public static class SilverlightMediaElement
{
    extension(MediaElement element)
    {
        /// <summary>
        /// Closed without a source, Opening until the media is open, Buffering while it buffers;
        /// else Playing when the position moves, Stopped at the start, Paused elsewhere.
        /// </summary>
        public MediaElementState CurrentState
        {
            get
            {
                if (element.Source == null) return MediaElementState.Closed;
                if (!element.NaturalDuration.HasTimeSpan && !element.HasAudio && !element.HasVideo) return MediaElementState.Opening;
                if (element.IsBuffering) return MediaElementState.Buffering;
                TimeSpan position = element.Position;
                Thread.Sleep(40);
                if (element.Position != position) return MediaElementState.Playing;
                return position == TimeSpan.Zero ? MediaElementState.Stopped : MediaElementState.Paused;
            }
        }
    }
}
