/*
 * A grid column preset to be 16 wide, read-only, disabled, skipped by tabbing and named
 * "__rowDelete". Its content is centered, and its only script addition is the click handler name
 * sent to the client RowDeleteColumn type.
 */
using Galbenia.Web.Script;

namespace Galbenia.Web.Script.UI
{
    public class RowDeleteColumn : Column
    {
        private string onClick;

        public RowDeleteColumn()
        {
            Width = 16;
            ReadOnly = true;
            Enabled = false;
            TabStop = false;
            Name = "__rowDelete";
        }


        protected override string GetScriptTypeName()
        {
            return "RowDeleteColumn";
        }

        protected override string GetTextAlign()
        {
            return "center";
        }

        protected override void InitScript()
        {
            base.InitScript();
            AddScriptEvent("click", onClick);
        }

        #region Properties

        public string OnClick
        {
            get { return onClick; }
            set { onClick = value; }
        }

        #endregion
    }
}
