namespace CarpaClient.Base
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Department edit form with a base-info tab and a custom-field tab.
    /// </summary>
    public class DeptEditForm : Form
    {
        internal HiddenField edParId;
        internal HiddenField edAction;
        internal HiddenField typeid;
        internal PageControl pageControl;
        internal TabPage tabBaseinfo;
        internal VPanel baseinfo;
        internal TextEdit edUserCode;
        internal TextEdit edFullName;
        internal TextEdit edName;
        internal TextEdit edPinyin;
        internal TextEdit edTel;
        internal TextEdit edFax;
        internal TextEdit edLinkMan;
        internal MemoEdit edComment;
        internal TabPage tbCostom;
        internal VPanel vpCostom;
        internal VPanel VpanelCostom;
        internal Button btnAddCustom;
        internal HSpacer hsCustom;
        internal Button btnOk;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.edParId = this.GetControl<HiddenField>("edParId");
            this.edAction = this.GetControl<HiddenField>("edAction");
            this.typeid = this.GetControl<HiddenField>("typeid");
            this.pageControl = this.GetControl<PageControl>("pageControl");
            this.tabBaseinfo = this.GetControl<TabPage>("tabBaseinfo");
            this.baseinfo = this.GetControl<VPanel>("baseinfo");
            this.edUserCode = this.GetControl<TextEdit>("edUserCode");
            this.edFullName = this.GetControl<TextEdit>("edFullName");
            this.edName = this.GetControl<TextEdit>("edName");
            this.edPinyin = this.GetControl<TextEdit>("edPinyin");
            this.edTel = this.GetControl<TextEdit>("edTel");
            this.edFax = this.GetControl<TextEdit>("edFax");
            this.edLinkMan = this.GetControl<TextEdit>("edLinkMan");
            this.edComment = this.GetControl<MemoEdit>("edComment");
            this.tbCostom = this.GetControl<TabPage>("tbCostom");
            this.vpCostom = this.GetControl<VPanel>("vpCostom");
            this.VpanelCostom = this.GetControl<VPanel>("VpanelCostom");
            this.btnAddCustom = this.GetControl<Button>("btnAddCustom");
            this.hsCustom = this.GetControl<HSpacer>("hsCustom");
            this.btnOk = this.GetControl<Button>("btnOk");
            DeptEditAction a = (DeptEditAction)(this.Action);
            // Wired to Loaded, not Loading, so doLoaded runs once the form's controls are in
            // place.
            this.Loaded += new System.EventHandler(a.doLoaded);
            // The handler is named like an exit handler but is attached to Change, so it runs on
            // every edit of the full name, not only when focus leaves.
            this.edFullName.Change += new System.EventHandler(a._fullNameExit);
            this.btnAddCustom.Click += new System.EventHandler(a.doAddCustom);
            this.btnOk.Click += new System.EventHandler(a.doOk);
        }
    }
}
