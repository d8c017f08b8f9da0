// Stands in for the Silverlight runtime: Silverlight's BitmapImage.SetSource(Stream), which WPF's
// BitmapImage lacks (it takes its stream between BeginInit and EndInit).
using System.IO;
using System.Windows.Media.Imaging;

public static class SilverlightBitmapImage
{
    extension(BitmapImage image)
    {
        /// <summary>
        /// Shows the picture the stream holds; the stream is read at once.
        /// </summary>
        public void SetSource(Stream streamSource)
        {
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = streamSource;
            image.EndInit();
        }
    }
}
