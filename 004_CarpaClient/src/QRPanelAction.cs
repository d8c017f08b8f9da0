/*
 * Shows a QR code built from the page parameter "strcontent" and lets the user save it as a PNG
 * file. When the form loads, the action makes Escape close the form and renders a 200 by 200 code
 * into the form's image. The save handler reads that same image back, so it relies on the load
 * handler having run first. CreateForm builds the form from QRPanel.gaml.
 */
namespace CarpaClient {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.Effects;
	using System.Windows.Threading;
	
	using GraspControls;
	
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Web;
	using Galbenia.Windows.Gaml;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Controls;
	
	using System.Windows.Media.Imaging;
	using CarpaClient.Utils;
	public class QRPanelAction : PageAction<QRPanelForm> {
		public override void Initialize() {
			base.Initialize();
		}
		
		internal void DoFormLoaded(object sender, EventArgs e) {
            // A new Escape handler is attached each time this load handler runs.
            Form.KeyUp += (sender1, e1) =>
            {
                if (e1.Key == System.Windows.Input.Key.Escape)
                {
                    Form.Close();
                }
            };

            Form.QRImage.ImageSource = CarpaClient.Utils.QRHandler.GetInstance().makeCode(PageParams.GetValue<string>("strcontent"), 200, 200);
        }
		
		internal void DoSaveQRImage(object sender, EventArgs e) {
            // Takes the bitmap that DoFormLoaded put into the image.
            WriteableBitmap img = Form.QRImage.ImageSource as WriteableBitmap;
            SaveFileDialog sfd = new SaveFileDialog
            {
                DefaultExt = "png",
                Filter = "Png files (*.png)|*.png|All files (*.*)|*.*",
                FilterIndex = 1                
            };
            if ((sfd.ShowDialog()).Value)
            {
                // The stream is closed in the finally block, so it is released even if saving or
                // the message box throws; on success the form also closes.
                System.IO.Stream fileStream = sfd.OpenFile();
                try
                {
                    FluxJpaegHelper.SaveToFile(img, fileStream);
                    Galbenia.Windows.Common.MessageBox.Show("导出成功");
                    Form.Close();
                }
                finally
                {
                    fileStream.Close();
                }
            }
		}
		
		public QRPanelAction(QRPanelForm form) : 
				base(form) {
		}
		
		public QRPanelAction() {
		}
		
		protected override QRPanelForm CreateForm() {
			return GamlReader.LoadForm<QRPanelForm>(@"QRPanel.gaml");
		}
	}
}
