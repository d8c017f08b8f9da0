/*
 * Two splitter commands, and HideLeft is zero, so an unset value means HideLeft.
 */
namespace Galbenia.Web.Script.UI {
    public enum SplitterMode { HideLeft, HideRight }	//没有定义显示左右.因为该枚举是作为一个命令让分隔条做相应的收缩,如果收缩隐藏左侧,则右侧就会自然显示
}
