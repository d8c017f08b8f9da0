/*
 * Animates an analog clock: the handler reads the current time, turns it into hand angles, sets
 * each hand's animation to sweep one full turn from that angle, and starts the storyboard.
 * Visibility goes through a shared helper.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Controls {
	public partial class ClockControl : UserControl {

		public ClockControl() {
			InitializeComponent();
		}

		/// <summary>
		/// 执行动画
		/// </summary>
		private void SetAndStartClock(object sender, RoutedEventArgs e) {
			DateTime now = DateTime.Now;
			// Example at 14:35: 14/12f*360 = 420, plus 35/2 = 17 by integer division, giving 437;
			// angles past 360 are not wrapped.
			double hourdegree = ((now.Hour / 12f * 360f) + (now.Minute / 2));    //指针时针角度
			double minutedegree = (now.Minute / 60f * 360f);//指针分针角度
			double seconddegree = (now.Second / 60f * 360f);		//指针秒针角度

			//时钟的0度指向的地方不同，所以加或减不同的度数，达到时钟指向的角度正确
			hourAnimation.From = hourdegree - 90 - 84;
			hourAnimation.To = hourdegree + 360 - 90 - 84;
			minuteAnimation.From = minutedegree - 90 + 60;
			minuteAnimation.To = minutedegree + 360 - 90 + 60;
			secondAnimation.From = seconddegree - 180 + 258;
			secondAnimation.To = seconddegree + 360 - 180 + 258;
			clockStoryboard.Begin();
		}

		public bool IsVisible {
			get {
				return Galbenia.Windows.Common.UIUtils.GetElementVisible(this);
			}
			set {
				Galbenia.Windows.Common.UIUtils.SetElementVisible(this, value);
			}
		}
	}
}
