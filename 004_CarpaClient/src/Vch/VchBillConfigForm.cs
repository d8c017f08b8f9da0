/*
 * Connects a bill-type selection form to VchBillConfigAction: the override looks up two hidden
 * fields, a CheckBoxList and two buttons, then wires "__button1" to doSelAll and btnOK to
 * doConfirm.
 */
using System; 
using Galbenia.Windows.Controls; 
namespace CarpaClient.Vch 
{ 
    public class VchBillConfigForm : Form
    {
        #region 设计器初始化成员
        internal HiddenField fullname;
        internal HiddenField typeid;
        internal CheckBoxList billType;
        internal Button btnOK;
        protected override void InitializeAction()
        {
            // 查找子控件   
			fullname = GetControl<HiddenField>("fullname");
			typeid = GetControl<HiddenField>("typeid");
			billType = GetControl<CheckBoxList>("billType");
			// This button is kept only in a local; no field holds it.
			Button button1 = GetControl<Button>("__button1");
			btnOK = GetControl<Button>("btnOK");
			// 绑定事件处理器   
			VchBillConfigAction action = (VchBillConfigAction) this.Action;
			button1.Click += new EventHandler(action.doSelAll);
			btnOK.Click += new EventHandler(action.doConfirm);
		}
		#endregion
    } 
}
