/*
 * Draws an indeterminate progress bar: a rounded outline with a highlight-colored block that steps
 * 10 pixels right every 100 ms and wraps back to the left. Start copies the current size into the
 * end position and block dimensions, so it should run after the control is sized; a later resize
 * takes effect only on the next Start. The timer tick advances the shared _currentX and
 * invalidates, and OnPaint reads it. Stop only disables the timer, leaving the block where it last
 * stood.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElreRia.UpgradePackage
{
    internal class Marquee : Control
    {
        #region Fields
        private Timer _timer;
        private int _endX;
        private int _blockWidth;
        private int _blockHeight;
        private int _startX = 1;
        private int _startY = 1;
        public int _currentX = 1;
        private Brush _brush;
        private int _actualWidth;
        #endregion

        #region Constructors
        public Marquee()
        {
            this.MinimumSize = new Size(80, 10);

            this.Size = new Size(300, 20);
            _timer = new Timer();
            _timer.Tick += _timer_Tick;
            _timer.Interval = 100;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this._brush = new SolidBrush(SystemColors.Highlight);
        }
        #endregion

        #region Methods
        public void Start()
        {
            _endX = this.Width - 1;
            _timer.Enabled = true;
            // The block is one tenth of the width, so a 300-pixel control gets a 30-pixel block.
            _blockWidth = this.Width / 10;
            // Two pixels less than the height, drawn from y=1, keeps the block inside the
            // one-pixel border.
            _blockHeight = this.Height - 2;
        }

        public void Stop()
        {
            _timer.Enabled = false;
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            _currentX += 10;
            // Invalidate only queues a repaint, so when the check below resets _currentX the next
            // paint already shows the wrapped position.
            this.Invalidate();
            // With a width of 300, _endX is 299: a step from 291 to 301 exceeds it and restarts
            // the block at 1.
            if (_currentX > _endX)
            {
                _currentX = 1;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics networked = e.Graphics;
            IntPtr networkdc = networked.GetHdc();
            RoundRect(networkdc, 0, 0, Width, Height, 5, 5);
            // The Graphics object must not be used while its device context is held, so the handle
            // is released before FillRectangle.
            networked.ReleaseHdc(networkdc);
            // Near the right edge the block is cut short: at x=271 with a 30-pixel block on a
            // 300-wide control, 301 >= 297, so the width becomes 299 - 271 = 28.
            if (_currentX + _blockWidth >= (Width - 3))
            {
                _actualWidth = (Width - 1) - _currentX;
            }
            else
            {
                _actualWidth = _blockWidth;
            }
            networked.FillRectangle(_brush, new Rectangle(_currentX, 1, _actualWidth, _blockHeight));
        }

        [DllImport("Gdi32.dll")]
        public static extern bool RoundRect(
        IntPtr hdc,        // handle to device context
        int nLeftRect,     // x-coord of upper-left corner of rectangle
        int nTopRect,      // y-coord of upper-left corner of rectangle
        int nRightRect,    // x-coord of lower-right corner of rectangle
        int nBottomRect,   // y-coord of lower-right corner of rectangle
        int nWidth,        // width of ellipse for rounded corners
        int nHeight        // height of ellipse for rounded corners
        );

        #endregion
        #region Designer
        #region Methods
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Marquee
            // 
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }

}
