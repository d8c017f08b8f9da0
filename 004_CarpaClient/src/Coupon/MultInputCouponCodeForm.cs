/// <summary>
///
/// 导入的Form
/// </summary>
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System;
using CarpaServer.Proxy;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// Collects the inputs for entering many coupon codes at once: a prefix, postfix, start code
    /// and count, an uploaded file, a free-text memo and a radio choice. Three button clicks are
    /// handed to MultInputCouponCodeAction.
    /// </summary>
    public class MultInputCouponCodeForm : Form
    {
        internal TextEdit Prefix;
        internal TextEdit Postfix;
        internal TextEdit StartCode;
        internal NumberEdit Count;
        internal FileUpload CouponCodeFile;
        internal Button BtLoad;
        internal Button BtHelp;
        internal MemoEdit MultText;
        internal RadioButtonList RadioSelect;
        internal Button DoConfirm;

        protected override void InitializeAction()
        {
            Prefix = GetControl<TextEdit>("Prefix");
            Postfix = GetControl<TextEdit>("Postfix");
            StartCode = GetControl<TextEdit>("StartCode");
            Count = GetControl<NumberEdit>("Count");
            CouponCodeFile = GetControl<FileUpload>("CouponCodeFile");
            BtLoad = GetControl<Button>("BtLoad");
            BtHelp = GetControl<Button>("BtHelp");
            MultText = GetControl<MemoEdit>("MultText");
            RadioSelect = GetControl<RadioButtonList>("RadioSelect");
            DoConfirm = GetControl<Button>("DoConfirm");
            MultInputCouponCodeAction action = (MultInputCouponCodeAction)Action;
            // Each of the three buttons has exactly one handler. The button field named DoConfirm
            // runs action.GenCode, not a method of the same name, while BtLoad and BtHelp run
            // LoadFile and ShowHelp.
            BtLoad.Click += action.LoadFile;
            BtHelp.Click += action.ShowHelp;
            DoConfirm.Click += action.GenCode;
        }
    }

}
