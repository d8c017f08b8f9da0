/*
 * Serializable settings for a help popup: URL, size with a default of 300 by 200, and position.
 * ToObject copies them into an IHashObject under the keys helpUrl, width, height and position.
 */
using System;
using System.Web;
using System.Web.UI;
using Galbenia.Web.Common;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 帮助信息
    /// </summary>
    [Serializable]
    public class HelpInfo
    {
        private string helpUrl;

        private int width = 300;
        private int height = 200;

        /// <summary>
        /// Default is the last member of Position.
        /// </summary>
        private Position position = Position.Default;



        /// <summary>
        /// 构造函数
        /// </summary>
        public HelpInfo() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public HelpInfo(string helpUrl)
        {
            this.helpUrl = helpUrl;
        }
        /// <summary>
        /// 转化为IHashObject
        /// </summary>
        public IHashObject ToObject()
        {
            // A new hash is built on every call, so later changes to this object do not reach
            // hashes returned earlier.
            IHashObject o = new HashObject();

            o.Add("helpUrl", helpUrl);

            o.Add("width", width);
            o.Add("height", height);

            // Stores the enum value itself, not its name.
            o.Add("position", position);

            return o;
        }

        /// <summary>
        /// 帮助Url
        /// </summary>
        public string HelpUrl
        {
            get
            {
                return helpUrl;
            }
            set
            {
                helpUrl = value;
            }
        }

        /// <summary>
        /// 帮助信息的宽
        /// </summary>
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                // Zero or negative values are ignored and the previous width is kept. Example:
                // setting 0 leaves 300.
                if (value > 0)
                    width = value;
            }
        }

        /// <summary>
        /// 帮助信息的高
        /// </summary>
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                // Zero or negative values are ignored in the same way, keeping the previous
                // height.
                if (value > 0)
                    height = value;
            }
        }

        /// <summary>
        /// 帮助信息的位置
        /// </summary>
        public Position Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
    }
}
