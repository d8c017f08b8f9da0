/*
 * Wraps ZXing for QR codes. A single, lazily created QRHandler encodes text into a WPF
 * WriteableBitmap with no margin and high error correction, and it runs the QR reader on a binary
 * bitmap.
 */
using System.Collections.Generic;
using Carpa;
using System.Windows.Media.Imaging;
using ZXing;
using ZXing.Common;
using ZXing.Presentation;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using BarcodeWriter = ZXing.Presentation.BarcodeWriter;

namespace CarpaClient.Utils
{
    /// <summary>
    /// 二维码辅助类
    /// </summary>
    public sealed class QRHandler
    {
        /// <summary>
        /// Created on the first GetInstance call; the private constructor leaves that method as the
        /// only way to get an instance.
        /// </summary>
        private static QRHandler _instance;

        private QRHandler()
        {
        }
        private static object _lock = new object();

        /// <summary>
        /// 获得实例
        /// </summary>
        /// <returns></returns>
        public static QRHandler GetInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each creating
            // an instance.
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                        _instance = new QRHandler();
                }
            }
            return _instance;
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="content">Content to encode(Encoded content: qrcode medium capacity 45 characters)</param>
        /// <param name="width">2D code width</param>
        /// <param name="height">2D code height</param>
        /// <returns></returns>
        public WriteableBitmap makeCode(string content, int width = 200, int height = 200)
        {
            BarcodeWriter writer = new BarcodeWriter();
            QRCodeWriter qrCodeWriter = new QRCodeWriter();
            IDictionary<EncodeHintType, object> dic = new Dictionary<EncodeHintType, object>();
            // A margin of 0 removes the white border, so the code fills the requested size. Level
            // H can recover from damage to about 30% of the code, at the cost of how much text
            // fits.
            dic.Add(EncodeHintType.MARGIN, 0);//设置白边
            dic.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);
            // QRCodeWriter turns the content into a module matrix scaled to width by height, and
            // BarcodeWriter then renders that matrix as a bitmap.
            BitMatrix bitMatrix = qrCodeWriter.encode(content, BarcodeFormat.QR_CODE, width, height, dic);
            return writer.Write(bitMatrix);
        }

        /// <summary>
        /// 二维码解码
        /// </summary>
        /// <param name="image"></param>
        public void deCode(BinaryBitmap image)
        {
            QRCodeReader reader = new QRCodeReader();
            Result rs = reader.decode(image);//这种方式可以使用
        }
    }
}
