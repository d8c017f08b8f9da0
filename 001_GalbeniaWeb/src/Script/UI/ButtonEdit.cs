/*
 * Adds three settings to the base's script setup for the client-side ButtonEdit type: whether the
 * button is visible, and the handler names for button click and double click.
 */
namespace Galbenia.Web.Script.UI
{
    public class ButtonEdit : ButtonEditBase
    {
        bool buttonVisible = true;
        string onButtonClick;
        string onDblClick;
        
        protected override string GetScriptTypeName()
        {
            return "ButtonEdit";
        }

        protected override void InitScript()
        {
            base.InitScript();
            // The third argument, true, matches the field's initial value; the handler names below
            // are passed without one.
            AddScriptProperty("buttonVisible", buttonVisible, true);
            AddScriptEvent("buttonClick", onButtonClick);
            AddScriptEvent("dblClick", onDblClick);
        }

        public string OnButtonClick
        {
            get { return onButtonClick; }
            set { onButtonClick = value; }
        }

        public string OnDblClick
        {
            get { return onDblClick; }
            set { onDblClick = value; }
        }


        public bool ButtonVisible
        {
            get { return buttonVisible; }
            set { buttonVisible = value; }
        }
    }
}
