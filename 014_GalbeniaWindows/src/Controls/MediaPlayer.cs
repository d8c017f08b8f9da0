using System;
using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Plays the sound or video at Url (a bill's error sound, a notice) when Play is called.
    /// </summary>
    public class MediaPlayer : Control
    {
        readonly MediaElement media = new MediaElement { LoadedBehavior = MediaState.Manual, UnloadedBehavior = MediaState.Stop };

        public MediaPlayer()
        {
            Content = media;
        }

        public string Url
        {
            get { return media.Source == null ? null : media.Source.OriginalString; }
            set { media.Source = string.IsNullOrEmpty(value) ? null : new Uri(value, UriKind.RelativeOrAbsolute); }
        }

        public void Play()
        {
            media.Position = TimeSpan.Zero;
            media.Play();
        }

        public void Stop()
        {
            media.Stop();
        }
    }
}
