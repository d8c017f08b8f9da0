/*
 * Drives a fake, decelerating progress bar with two dispatcher timers started in the constructor
 * and restarted by Start. The slow timer grows pbar and pbar2 by a percentage step that shrinks as
 * the bar fills, pausing near 60, 70, 80 and 90 percent and stopping at 96. The fast timer sweeps
 * a white highlight across the filled part and waits a second between sweeps. Completed(false)
 * resets all widths and restarts both timers, and Completed(true) stops them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using System.Windows.Threading;

namespace GProgressBar
{
    public partial class GProgressBar : UserControl, IWaitingControl
    {
        System.Windows.Threading.DispatcherTimer time = new System.Windows.Threading.DispatcherTimer();
        System.Windows.Threading.DispatcherTimer time2 = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Left offset of the white highlight inside the filled bar, not the control's size.
        /// </summary>
        double Width = 0;
        /// <summary>
        /// True while the highlight is still growing at the start of a sweep.
        /// </summary>
        bool start = true;
        /// <summary>
        /// Lets the first progress tick after a reset pass with root kept invisible.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Early fast-fill threshold in percent; Random.Next(20, 40) gives 20 to 39.
        /// </summary>
        double startvalue = 0;

        public GProgressBar()
        {
            InitializeComponent();
            OnApply();
        }

        public void Start(string status, string title)
        {
            caption.Text = title;

            if (!string.IsNullOrEmpty(title))
            {
                // Margins shift up less when a title is shown, presumably to leave room for the
                // caption.
                form.Margin = new Thickness(-18, -10, -5, -22);
                form2.Margin = new Thickness(-18, -10, -3, -20);                
            }
            else
            {
                form.Margin = new Thickness(-18, -5, -5, -22);
                form2.Margin = new Thickness(-18, -5, -3, -20);
            }

            Completed(false);
        }

        public void Stop()
        {
            Completed(true);
        }

        public void Completed(bool Completeflag)
        {
            if (!Completeflag)
            {               
                startvalue = new Random().Next(20, 40);
                count = 0;
                pbar.Width = 0;
                pbar2.Width = 0;
                Width = 0;
                white.Width = 0;

                time.Interval = new System.TimeSpan(0, 0, 0, 0, 600);
                // Hidden until the second progress tick, when time_Tick sets it back to 1.
                root.Opacity = 0;
                time.Start();
                time2.Start();
            }
            else
            {
                time.Stop();
                time2.Stop();
                white.Width = 0;
            }
        }

        private void OnApply()
        {
            time.Interval = new System.TimeSpan(0, 0, 0, 0, 600);
            time.Tick += new EventHandler(time_Tick);

            time.Start();

            time2.Interval = new System.TimeSpan(0, 0, 0, 0, 20);
            time2.Tick += new EventHandler(time2_Tick);
            time2.Start();
        }

        void time2_Tick(object sender, EventArgs e)
        {
            // No sweep until the filled bar is at least 20 wide.
            if (pbar.Width < 20) return;

            // The offset only advances once the highlight has grown to 20 or has begun shrinking
            // at the end.
            if (!start || white.Width >= 20) Width += 10;
            if (start && white.Width < 30) white.Width += 5;

            if (Width >= pbar.Width)
            {
                white.Width = 0;
                Width = pbar.Width;
            }

            // Near the right end the highlight is cut to the remaining width, so it shrinks as the
            // offset keeps moving.
            if (Width + white.Width >= pbar.Width && Width < pbar.Width)
            {
                start = false;
                white.Width = pbar.Width - Width;
            }

            if (white.Width <= 0)
            {
                Width = 0;
                start = true;
            }

            white.Margin = new Thickness(Width, 0, 0, 2);

            // An empty highlight means a sweep just ended, so the next one waits a second.
            if (white.Width <= 0)
                time2.Interval = new System.TimeSpan(0, 0, 0, 0, 1000);
            else
                time2.Interval = new System.TimeSpan(0, 0, 0, 0, 20);
        }

        void time_Tick(object sender, EventArgs e)
        {
            if (count > 0)
            {
                if (root.Opacity == 0)
                    root.Opacity = 1;

                // Percentage filled; the 4 is left out of the track width.
                double p = (pbar.Width / (background.Width - 4)) * 100;

                double v = 0.005;
                // Example: startvalue 30 gives v = 3 points per tick, so on a 204-wide background
                // the bar grows 6 units each tick.
                if (p < startvalue)
                    v = startvalue / 10;
                else if (p <= 50)
                    v = 0.05;
                else if (p <= 60)
                    v = 0.04;
                else if (p <= 70)
                    v = 0.03;
                else if (p <= 80)
                    v = 0.02;
                else if (p <= 90)
                    v = 0.01;

                if ((p >= 60 && p < 60.4) || (p >= 70 && p < 70.3) ||
                        (p >= 80 && p < 80.2) || (p >= 90 && p < 90.1))
                {
                    time.Interval = new System.TimeSpan(0, 0, 0, 0, 300);
                }
                else
                    time.Interval = new System.TimeSpan(0, 0, 0, 0, 10);

                // At 96 percent the bar stops moving until Completed resets it.
                if ((p) >= 96)
                {
                    time.Stop();
                    return;
                }

                pbar.Width += ((background.Width - 4) * v) / 100;
                pbar2.Width = pbar.Width;

                // The label shows the percentage after this tick's step, rounded to a whole
                // number.
                p += v;
                Progress.Text = " " + Convert.ToInt32(p).ToString() + "%";
            }
            else
                count++;
        }
    }
}
