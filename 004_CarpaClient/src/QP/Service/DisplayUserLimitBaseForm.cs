namespace CarpaClient.QP.Service
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Binds the operator/role rights screen (QP/Service/DisplayUserLimitBase.gaml) to fields and routes its
    /// events to this namespace's DisplayUserLimitBaseAction, after Service's DisplayUserLimitBaseForm: the
    /// select-all box to grantAll, the menu buttons (btn0-btn23, as the action walks them) to showTab, every right box to doCheckValueChange, the two
    /// draft rights to doEditOtherDraft/doCheckOtherDraft, __button1/__button2 to billControlRight/save, the
    /// search arrows (《 》) to doFindLimit. The right boxes are named panel_XXYY, as the action reads them.
    /// </summary>
    public class DisplayUserLimitBaseForm : Form
    {
        internal HiddenField etypeid;
        internal HiddenField allEdit;
        internal CheckBox selectAll;
        internal PageControl tabSettings;
        internal VPanel ManageList;
        internal VPanel btn0vpanel;
        internal TextEdit limittextfiled;
        internal Button btn0;
        internal Button btn1;
        internal Button btn2;
        internal Button btn4;
        internal Button btn5;
        internal Button btn6;
        internal Button btn8;
        internal Button btn14;
        internal Button btn15;
        internal Button btn16;
        internal Button btn18;
        internal Button btn21;
        internal Button btn23;
        internal Button btnRepair;
        internal Button btnFperiodRepair;
        internal Control BuyFy;
        internal Control CouponIni;
        internal CheckBox teot_0002;
        internal CheckBox teot_0003;
        internal CheckBox teot_0007;
        internal CheckBox teot_0008;
        internal CheckBox saot_0007;
        internal CheckBox saot_0024;
        internal CheckBox saot_0025;
        internal CheckBox acre_0120;
        internal CheckBox acre_0153;
        internal CheckBox acot_0045;
        internal CheckBox acot_0046;
        internal CheckBox billot_0005;
        internal CheckBox billot_0006;
        internal CheckBox billot_0008;
        internal CheckBox billot_0019;
        internal CheckBox billot_0021;
        internal CheckBox baseinfo_0153;
        internal CheckBox systemre_0021;
        internal CheckBox systemre_0121;
        internal CheckBox systemot_0013;
        internal CheckBox comere_0106;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.etypeid = base.GetControl<HiddenField>("etypeid");
            this.allEdit = base.GetControl<HiddenField>("allEdit");
            this.selectAll = base.GetControl<CheckBox>("selectAll");
            this.tabSettings = base.GetControl<PageControl>("tabSettings");
            this.ManageList = base.GetControl<VPanel>("ManageList");
            this.btn0vpanel = base.GetControl<VPanel>("btn0vpanel");
            this.limittextfiled = base.GetControl<TextEdit>("limittextfiled");
            this.btn0 = base.GetControl<Button>("btn0");
            this.btn1 = base.GetControl<Button>("btn1");
            this.btn2 = base.GetControl<Button>("btn2");
            this.btn4 = base.GetControl<Button>("btn4");
            this.btn5 = base.GetControl<Button>("btn5");
            this.btn6 = base.GetControl<Button>("btn6");
            this.btn8 = base.GetControl<Button>("btn8");
            this.btn14 = base.GetControl<Button>("btn14");
            this.btn15 = base.GetControl<Button>("btn15");
            this.btn16 = base.GetControl<Button>("btn16");
            this.btn18 = base.GetControl<Button>("btn18");
            this.btn21 = base.GetControl<Button>("btn21");
            this.btn23 = base.GetControl<Button>("btn23");
            this.btnRepair = base.GetControl<Button>("btnRepair");
            this.btnFperiodRepair = base.GetControl<Button>("btnFperiodRepair");
            this.BuyFy = base.GetControl<Control>("BuyFy");
            this.CouponIni = base.GetControl<Control>("CouponIni");
            this.teot_0002 = base.GetControl<CheckBox>("teot_0002");
            this.teot_0003 = base.GetControl<CheckBox>("teot_0003");
            this.teot_0007 = base.GetControl<CheckBox>("teot_0007");
            this.teot_0008 = base.GetControl<CheckBox>("teot_0008");
            this.saot_0007 = base.GetControl<CheckBox>("saot_0007");
            this.saot_0024 = base.GetControl<CheckBox>("saot_0024");
            this.saot_0025 = base.GetControl<CheckBox>("saot_0025");
            this.acre_0120 = base.GetControl<CheckBox>("acre_0120");
            this.acre_0153 = base.GetControl<CheckBox>("acre_0153");
            this.acot_0045 = base.GetControl<CheckBox>("acot_0045");
            this.acot_0046 = base.GetControl<CheckBox>("acot_0046");
            this.billot_0005 = base.GetControl<CheckBox>("billot_0005");
            this.billot_0006 = base.GetControl<CheckBox>("billot_0006");
            this.billot_0008 = base.GetControl<CheckBox>("billot_0008");
            this.billot_0019 = base.GetControl<CheckBox>("billot_0019");
            this.billot_0021 = base.GetControl<CheckBox>("billot_0021");
            this.baseinfo_0153 = base.GetControl<CheckBox>("baseinfo_0153");
            this.systemre_0021 = base.GetControl<CheckBox>("systemre_0021");
            this.systemre_0121 = base.GetControl<CheckBox>("systemre_0121");
            this.systemot_0013 = base.GetControl<CheckBox>("systemot_0013");
            this.comere_0106 = base.GetControl<CheckBox>("comere_0106");
            Button __button1 = base.GetControl<Button>("__button1");
            Button __button2 = base.GetControl<Button>("__button2");
            DisplayUserLimitBaseAction action = (DisplayUserLimitBaseAction)this.Action;
            this.Loaded += action.doloading;
            this.selectAll.Change += new EventHandler(action.grantAll);
            for (int i = 0; i <= 23; i++)
            {
                Button menu = base.FindControl<Button>("btn" + i);
                if (menu != null)
                    menu.Click += new EventHandler(action.showTab);
            }
            foreach (IControl control in this.Controls)
            {
                Button button = control as Button;
                if (button != null && (button.Text == "《" || button.Text == "》"))
                    button.Click += new EventHandler(action.doFindLimit);
                CheckBox check = control as CheckBox;
                if (check != null && check != this.selectAll)
                    check.Change += new EventHandler(action.doCheckValueChange);
            }
            this.billot_0005.Click += new EventHandler(action.doEditOtherDraft);
            this.billot_0006.Click += new EventHandler(action.doCheckOtherDraft);
            __button1.Click += new EventHandler(action.billControlRight);
            __button2.Click += new EventHandler(action.save);
        }
    }
}
