// Stands in for the Silverlight runtime: Silverlight's MediaElement.SetSource(Stream), which WPF's
// MediaElement lacks (it plays only from a Uri). The stream is kept in a file of its own, which
// the element then plays.
using System;
using System.IO;
using System.Windows.Controls;

public static class SilverlightMediaElementSource
{
    extension(MediaElement element)
    {
        /// <summary>
        /// Plays the media the stream holds; the stream is read at once.
        /// </summary>
        public void SetSource(Stream stream)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (FileStream file = File.Create(path))
            {
                stream.CopyTo(file);
            }
            element.Source = new Uri(path);
        }
    }
}
