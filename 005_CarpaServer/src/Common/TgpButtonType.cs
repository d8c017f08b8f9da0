/*
 * Holds the display settings of one button: name, caption, image index, hot key and shortcut. Each
 * property passes its value straight through, with no validation or conversion.
 */
namespace CarpaServer.Common
{
    /// <summary>
    /// 按钮类型
    /// </summary>
    public class TgpButtonType
    {
        private string name;
        private string caption;
        /// <summary>
        /// Starts at 0, so a button whose image index is never set reads as index 0. The string
        /// fields start as null.
        /// </summary>
        private int imageIndex = 0;
        private string hotKey;
        private string shortCut;

        public string Name
        {
            set { this.name = value; }
            get { return this.name; }
        }

        public string Caption
        {
            set { this.caption = value; }
            get { return this.caption; }
        }

        public int ImageIndex
        {
            set { this.imageIndex = value; }
            get { return this.imageIndex; }
        }

        /// <summary>
        /// HotKey and ShortCut are kept as separate free-form strings, and nothing here parses or
        /// checks them.
        /// </summary>
        public string HotKey
        {
            set { this.hotKey = value; }
            get { return this.hotKey; }
        }

        public string ShortCut
        {
            set { this.shortCut = value; }
            get { return this.shortCut; }
        }
    }
}
