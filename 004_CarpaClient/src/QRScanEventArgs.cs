/*
 * Carries the scanned QR text from QRScanAction's Enter handler to OnQRSacned handlers.
 */
using System;

namespace CarpaClient
{
    /// <summary>
    /// 二维扫描码事件类型
    /// </summary>
    public class QRScanEventArgs : System.EventArgs
    {
        public string strQRContent { get; set; }

        public QRScanEventArgs(string content)
        {
            strQRContent = content;
        }
    }
}
