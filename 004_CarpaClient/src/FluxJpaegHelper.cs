using System.IO;
using System.Windows.Media.Imaging;

namespace CarpaClient
{
    /// <summary>
    /// JPEG encoding of a bitmap: into a stream the user chose (QRPanelAction's export), or into
    /// bytes at a given quality for an upload (Base/UpLoadImage).
    /// </summary>
    public static class FluxJpaegHelper
    {
        public static void SaveToFile(WriteableBitmap bitmap, Stream stream)
        {
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }

        /// <summary>
        /// quality is the JPEG quality level, 1 to 100.
        /// </summary>
        public static byte[] GetByte(WriteableBitmap bitmap, int quality)
        {
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.QualityLevel = quality;
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (MemoryStream stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
