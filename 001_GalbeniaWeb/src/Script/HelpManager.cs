using System.Xml.Serialization;
using System.Web;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 接口：获取帮助信息
    /// </summary>
    public interface IHelpManager
    {
        /// <summary>
        /// 获取帮助信息
        /// </summary>
        /// <param name="helpID">帮助对象ID</param>
        HelpInfo GetHelpInfo(string helpID);
    }

    /// <summary>
    /// 位置
    /// </summary>
    public enum Position
    {
        /// <summary>
        /// 左中
        /// </summary>
        Left,
        /// <summary>
        /// 左上
        /// </summary>
        LeftTop,
        /// <summary>
        /// 上中
        /// </summary>
        Top,
        /// <summary>
        /// 右上
        /// </summary>
        RightTop,
        /// <summary>
        /// 右中
        /// </summary>
        Right,
        /// <summary>
        /// 右下
        /// </summary>
        RightBottom,
        /// <summary>
        /// 下中
        /// </summary>
        Bottom,
        /// <summary>
        /// 左下
        /// </summary>
        LeftBottom,
        /// <summary>
        /// 默认
        /// </summary>
        Default
    }
}
