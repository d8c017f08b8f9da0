/*
 * Drives a form that sets a maximum print count and a print password. Initialize attaches a
 * handler that trims each password box when it loses focus. DoOKClick runs the count and password
 * checks in order through UIUtils.CheckError. The second partial declaration supplies the
 * constructors and loads the form layout from a gaml resource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Other
{
    public partial class FrmPrintBillSetAllAction
    {
        public override void Initialize()
        {
            base.Initialize();
            // One handler serves both boxes; it trims whichever PasswordEdit raised the event.
            Form.PassWordSet.LostFocus += PassWordSet_LostFocus;
            Form.PassWordOK.LostFocus += PassWordSet_LostFocus;
        }

        /// <summary>
        /// The sender must be a PasswordEdit, because the cast fails for any other control.
        /// </summary>
        internal void PassWordSet_LostFocus(object sender, EventArgs e)
        {
           ( (Galbenia.Windows.Controls.PasswordEdit) sender).Text = ((Galbenia.Windows.Controls.PasswordEdit) sender).Text.Trim();
        }

        internal void DoOKClick(object sender, EventArgs e)
        {
            // The checks run in sequence. Convert.ToInt64 throws on non-numeric count text, and
            // both passwords are compared after trimming.
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(Form.MaxPrintNum.Text) || Form.MaxPrintNum.Text=="0", "打印次数不能为空或0！");
            Galbenia.Windows.Common.UIUtils.CheckError(Convert.ToInt64(Form.MaxPrintNum.Text.Trim()) < 0L, "打印次数不能为负数！");
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(Form.PassWordSet.Text.Trim()), "打印密码不能为空，请重新输入！");
            Galbenia.Windows.Common.UIUtils.CheckError(string.Compare(Form.PassWordSet.Text.Trim(), Form.PassWordOK.Text.Trim()) != 0, "两次输入的密码不一致，请重新输入！");
        }
    }

    public partial class FrmPrintBillSetAllAction : PageAction<FrmPrintBillSetAllForm, FrmPrintBillSetAllServiceProxy>
    {
        #region 构造方法

        public FrmPrintBillSetAllAction(FrmPrintBillSetAllForm form)
            : base(form)
        {

        }

        #endregion

        #region 模型构造
        public FrmPrintBillSetAllAction()
        {
        }

        protected override FrmPrintBillSetAllForm CreateForm()
        {
            // The layout is read from the relative resource path "Other/FrmPrintBillSetAll.gaml".
            return GamlReader.LoadForm<FrmPrintBillSetAllForm>("Other/FrmPrintBillSetAll.gaml");
        }
        #endregion
    }
}
