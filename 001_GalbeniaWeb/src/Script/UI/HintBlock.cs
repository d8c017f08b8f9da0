/*
 * HintBlock is a block control whose client type is HintBlock. It wraps its body in a div, sends
 * its For and Wait strings to the client and includes the extension script through WebControlEx.
 * Visible is forced to false while the end of the tag is processed.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// Summary description for HintBlock.
    /// </summary>
    [ChildType(new Type[] { }, TypeName = "Control")]
    public class HintBlock : WebControlEx
    {
        private string _for;
        private string _wait;

        protected override string GetScriptTypeName()
        {
            return "HintBlock";
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);

            // The div opened here is closed only at the end of EndRender, after the body has been
            // written.
            writer.WriteBeginDiv();
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            // Cleared before base.EndRender runs, whatever value the tag gave.
            Visible = false;

            base.EndRender(writer);

            // Child content is written inside the still-open div.
            InvokeBody(writer);

            writer.WriteEndTag();
        }


        public string For
        {
            get { return _for; }
            set { _for = value; }
        }

        public string Wait
        {
            get { return _wait; }
            set { _wait = value; }
        }

        protected override void InitScript()
        {
            base.InitScript();

            AddScriptProperty("for", _for);
            AddScriptProperty("wait", _wait);
        }
    } 
}
