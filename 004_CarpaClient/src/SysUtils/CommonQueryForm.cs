/*
 * Looks up the query view's panels, tab pages, buttons and message memo by their layout names and
 * keeps every one in a field. Only the form's Loaded event and six of its buttons are wired to the
 * action. Loaded goes to Form_Loaded, Del to DeleteQuerySchema, BtnClear to ClearQueryValue, Save
 * to SaveQuery and ExtBtn to ExtBtn_Click, and the two confirm buttons go to Ok_Click and
 * Ok_Click2. The panels, tab pages, the QuerySchema drop-down and the message controls get no
 * handlers here.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SysUtils
{
    #region CommonQueryForm
    /// <summary>
    ///  通用查询 View
    /// </summary>
    public class CommonQueryForm : Form
    {
        /// <summary>
        /// The panels and tab pages are kept as internal fields even though nothing is subscribed
        /// on them, so code in the same assembly can reach them through the form.
        /// </summary>
        internal VPanel MainPanel;
        internal DropDownEdit QuerySchema;
        internal Button Del;
        internal VPanel QueryPanel;
        internal PageControl pcNav;
        internal TabPage tpage1;
        internal VPanel QueryC;
        internal TabPage tpage2;
        internal VPanel AssistantC;
        internal TabPage tpage3;
        internal VPanel TableC;
        internal HPanel LeftPanel;
        internal Button BtnClear;
        internal Button Save;
        internal Button ExtBtn;
        internal Button ConfirmBtn2;
        internal Button ConfirmBtn;
        internal HPanel hpMsg;
        internal HrefMessageMemo Msg;

        /// <summary>
        /// Initializes the action.
        /// </summary>
        protected override void InitializeAction()
        {
            this.MainPanel = GetControl<VPanel>("MainPanel");
			this.QuerySchema = GetControl<DropDownEdit>("QuerySchema");
			this.Del = GetControl<Button>("Del");
			this.QueryPanel = GetControl<VPanel>("QueryPanel");
			this.pcNav = GetControl<PageControl>("pcNav");
			this.tpage1 = GetControl<TabPage>("tpage1");
			this.QueryC = GetControl<VPanel>("QueryC");
			this.tpage2 = GetControl<TabPage>("tpage2");
			this.AssistantC = GetControl<VPanel>("AssistantC");
			this.tpage3 = GetControl<TabPage>("tpage3");
			this.TableC = GetControl<VPanel>("TableC");
			this.LeftPanel = GetControl<HPanel>("LeftPanel");
			this.BtnClear = GetControl<Button>("BtnClear");
			this.Save = GetControl<Button>("Save");
			this.ExtBtn = GetControl<Button>("ExtBtn");
			this.ConfirmBtn2 = GetControl<Button>("ConfirmBtn2");
			this.ConfirmBtn = GetControl<Button>("ConfirmBtn");
			
			this.hpMsg = GetControl<HPanel>("hpMsg");
			this.Msg = GetControl<HrefMessageMemo>("Msg");
            var __action = (CommonQueryAction)Action;
                // This handler is subscribed on the form itself, not on a child control.
                this.Loaded += __action.Form_Loaded;
                this.Del.Click += __action.DeleteQuerySchema;
                this.BtnClear.Click += __action.ClearQueryValue;
                this.Save.Click += __action.SaveQuery;
                this.ExtBtn.Click += __action.ExtBtn_Click;
                // The suffixes cross over: ConfirmBtn2 calls Ok_Click, while ConfirmBtn calls
                // Ok_Click2.
                this.ConfirmBtn2.Click += __action.Ok_Click;
                this.ConfirmBtn.Click += __action.Ok_Click2;
                
                
        }

    }
    #endregion
}
