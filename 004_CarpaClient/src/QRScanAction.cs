/*
 * Wraps the QR scan form loaded from QRScan.gaml. After Initialize, pressing Enter on the form
 * passes the text in its QRData box to the OnQRSacned handler, and pressing Escape closes the
 * form.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Threading;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public class QRScanAction : PageAction<QRScanForm>
    {
        /// <summary>
        /// Receives the scanned text on each Enter press. The key handler invokes it directly, so a
        /// handler has to be assigned before the user presses Enter.
        /// </summary>
        public EventHandler<QRScanEventArgs> OnQRSacned;

		public override void Initialize()
        {
            base.Initialize();

            Form.KeyUp += (sender, e) =>
            {
                // 响应回车事件
                if (e.Key == Key.Enter)
                {
                    // 获取二维码扫描内容
                    string strQRContent = Form.QRData.Text;

                    // 通过事件返回扫描值
                    OnQRSacned(sender, new QRScanEventArgs(strQRContent));
                }
                else if (e.Key == Key.Escape)
                {
                    Form.Close();
                }
            };
        }

        public QRScanAction(QRScanForm form) : base(form) 
		{
		}
	    public QRScanAction()
	    {
	    } 

		/// <summary>
        /// 对象创建方法
        /// </summary>
        protected override QRScanForm CreateForm()
        {
		return Galbenia.Windows.Gaml.GamlReader.LoadForm<QRScanForm>("QRScan.gaml");
        }
		}
}
