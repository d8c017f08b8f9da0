/*
 * WebControlEx is the base for controls whose client scripts live in the extension script
 * resource; it includes that script after the base InitScript.
 */
namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 使用扩展控件脚本的控件基类
    /// </summary>
    public class WebControlEx : WebControl
    {
        internal const string ControlsExJs = "js/controlsEx.js";

        protected override void InitScript()
        {
            base.InitScript();
            this.Page.RegisterGalbeniaScriptResourceInclude(ControlsExJs);
        }
    }
}
