/*
 * Paints a single string at the control's top-left corner in the system default font and a chosen
 * color, repainting whenever the text or color changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia.UpgradePackage
{
    internal class MessageLabel : Control
    {
        #region Fields
        private string _text;
        private Color _textColor;
        #endregion

        #region Constructors
        public MessageLabel()
        {
            this._text = "label";
            this._textColor = Color.Black;
        }
        #endregion

        #region Properties
        /// <summary>
        /// This hides Control.Text rather than overriding it, so callers using a Control reference
        /// see the base Text instead; null is stored as an empty string.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; Invalidate(); }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; Invalidate(); }
        }
        #endregion

        #region Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(_textColor))
            {
                // Drawing at a point rather than into a rectangle means the text never wraps.
                e.Graphics.DrawString(_text, System.Drawing.SystemFonts.DefaultFont, brush, 0, 0);
            }
            base.OnPaint(e);
        }
        #endregion
    }
}
