/*
 * Div popup whose style is forced to absolute position at left -2000 and not hidden, so it is laid
 * out but off screen until moved.
 */
using System;
using System.Web;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 弹出框控件
    /// </summary>
    [ChildType(new Type[] { }, TypeName = "Control")]
    public class PopupBlock : WebControlEx
    {
        protected override string GetScriptTypeName()
        {
            return "PopupBlock";
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginDiv();
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            // The forced style is set before the base end output and the body are produced.
            this.WriteStyle();
            base.EndRender(writer);
            this.InvokeBody(writer);
            writer.WriteEndTag();
        }

        // Virtual, so a subclass can place the block differently.
        protected virtual void WriteStyle()
        {
            this.Style.Position = "absolute";
            this.Style.Left = -2000;
            this.Style.Hidden = false;
        }
    }
}
