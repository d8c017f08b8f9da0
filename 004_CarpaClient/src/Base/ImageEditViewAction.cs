/*
 * Shows a bitmap passed in under "image" and scales it to fit a box that starts at 450 by 390.
 * Each wheel step changes both sides of the box by 5, up to 550 by 480. OK renders the Photo
 * element as it is shown and encodes it with FluxJpaegHelper.GetByte at 90. It uploads the bytes
 * with the "fileInfo" hash and raises OnCreateFileSuccess from the upload callback. The form
 * closes at once, without waiting for that callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Carpa.Collections;
using CarpaClient.Common;
using System.Windows.Media.Imaging;
using Carpa.Net;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
	public class ImageEditViewAction : PageAction<ImageEditViewForm>
	{
		double minWidth = 450;
		double minHeight = 390;
		WriteableBitmap writeableBitmap = null;
		/// <summary>
		/// The number of pixels added to both box sides. It starts at 0 and moves in steps of 5.
		/// </summary>
		int count = 0;
		/// <summary>
		/// The upload callback calls Invoke on this field directly, so a handler has to be attached
		/// before OK is pressed.
		/// </summary>
		public EventHandler<OnCreateFileSuccessEventArgs> OnCreateFileSuccess;

		public ImageEditViewAction(ImageEditViewForm form)
			: base(form)
		{ }

		public ImageEditViewAction() : base() { }

		protected override ImageEditViewForm CreateForm()
		{
			return GamlReader.LoadForm<ImageEditViewForm>("Base/ImageEditView.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		internal void DoLoaded(object sender, EventArgs e)
		{
			writeableBitmap = this.FormParams.GetValue<WriteableBitmap>("image");
			this.SetImageSource(minWidth,minHeight);
		}

		private void SetImageSource(double minWidth,double minHeigth)
		{
			// Box sizes over 550 wide or 480 high leave the picture as it is.
			if (minWidth > 550 || minHeigth > 480)
				return;
			double rate = 1;
			// Height is checked first. For 1200 by 600 in a 450 by 390 box, rate is about 1.54,
			// which gives 780 by 390. That is too wide, so it is divided by about 1.73 to reach
			// 450 by 225.
			if (writeableBitmap.PixelHeight > minHeigth)
			{
				rate = writeableBitmap.PixelHeight / minHeigth;
				this.Form.Photo.Height = writeableBitmap.PixelHeight / rate;
				this.Form.Photo.Width = writeableBitmap.PixelWidth / rate;
				if (this.Form.Photo.Width > minWidth)
				{
					var temp = this.Form.Photo.Width / minWidth;
					this.Form.Photo.Height =  this.Form.Photo.Height/ temp;
					this.Form.Photo.Width = this.Form.Photo.Width/ temp;
				}
			}
			else if (writeableBitmap.PixelWidth > minWidth)
			{
				rate = writeableBitmap.PixelWidth / minWidth;
				this.Form.Photo.Height = writeableBitmap.PixelHeight / rate;
				this.Form.Photo.Width = writeableBitmap.PixelWidth / rate;
				if (this.Form.Photo.Height > minHeigth)
				{
					var temp = this.Form.Photo.Height / minHeigth;
					this.Form.Photo.Height = this.Form.Photo.Height / temp;
					this.Form.Photo.Width = this.Form.Photo.Width / temp;
				}
			}
			else
			{
				// Images that already fit are shown at their pixel size and are never enlarged.
				this.Form.Photo.Height = writeableBitmap.PixelHeight;
				this.Form.Photo.Width = writeableBitmap.PixelWidth;
			}
			// Centres the photo vertically. A 480-high panel with a 225-high photo gets a top
			// margin of 127.5.
			var m = (this.Form.MainPanel.Height - this.Form.Photo.Height) / 2;
			this.Form.Photo.Margin = new Thickness(0, m, 0, 0);
			this.Form.Photo.ImageSource = writeableBitmap;
		}

		internal void OnBtnOk(object sender, EventArgs e)
		{
			// The capture is taken from the on-screen element, so the uploaded image has the
			// displayed size rather than the source size.
			var image = WriteableBitmap.FromElement(this.Form.Photo, new ScaleTransform());
			var file = this.FormParams.GetValue<IHashObject>("fileInfo");

			var byarray = FluxJpaegHelper.GetByte(image, 90);
			var proxy = new UploadImageServiceProxy();
			proxy.CreateCompressFile(file, byarray, (IHashObject result) =>
			    {
					this.OnCreateFileSuccess.Invoke(this, new OnCreateFileSuccessEventArgs(result));

			    });

			this.Form.Close();
		}

		/// <summary>
		/// 鼠标滑动
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void OnForm_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			// Positive delta enlarges the box and other values shrink it. Growth stops at count
			// 90, a 540 by 480 box, because the next step would make the height 485.
			if (e.Delta > 0)//放大
			{
				// Growth stops once the next step would pass 550 by 480, the cap of SetImageSource.
				if (minWidth + count + 5 <= 550 && minHeight + count + 5 <= 480)
				{
					count = count + 5;
				}
				else
					return;
			}
			else
			{
				// At 0 a downward scroll does nothing, so the box never gets smaller than 450 by
				// 390.
				if (count == 0)
					return;
				else
					count = count - 5;
			}
			this.SetImageSource(minWidth + count, minHeight + count);
		}
	}
}
