using System;

namespace SelneFen.Stat
{
    /// <summary>
    /// 商品销售分布的条件页（PTypeSaleDistributingInputAction）：按所读的控件写成，控件的写法同
    /// CarpaClient.PtypeSaleAnalysis.PtypeSaleAnalysisInputForm（同样的单据类型勾选框）。
    /// </summary>
    public class PTypeSaleDistributingInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label lblReport;
        internal Galbenia.Windows.Controls.HiddenField nFlag;
        internal Galbenia.Windows.Controls.DateEdit strStartDate;
        internal Galbenia.Windows.Controls.DateEdit strEndDate;
        internal Galbenia.Windows.Controls.VSpacer vstype;
        internal Galbenia.Windows.Controls.HPanel Hstype;
        internal Galbenia.Windows.Controls.HPanel Hbtype;
        internal Galbenia.Windows.Controls.HPanel Hdealbtype;
        internal Galbenia.Windows.Controls.HPanel Hdtype;
        internal Galbenia.Windows.Controls.HPanel Hetype;
        internal Galbenia.Windows.Controls.HPanel Hktype;
        internal Galbenia.Windows.Controls.HPanel Hareatype;
        internal Galbenia.Windows.Controls.CheckBox CheckZero;
        internal Galbenia.Windows.Controls.CheckBox ls;
        internal Galbenia.Windows.Controls.CheckBox xs;
        internal Galbenia.Windows.Controls.CheckBox xt;
        internal Galbenia.Windows.Controls.CheckBox wj;
        internal Galbenia.Windows.Controls.CheckBox xh;
        internal Galbenia.Windows.Controls.CheckBox lsth;
        internal Galbenia.Windows.Controls.HPanel combill;
        internal Galbenia.Windows.Controls.CheckBox cck;
        internal Galbenia.Windows.Controls.CheckBox cth;
        internal Galbenia.Windows.Controls.CheckBox hs;
        internal Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.nFlag = base.GetControl<Galbenia.Windows.Controls.HiddenField>("nFlag");
            this.strStartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("strStartDate");
            this.strEndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("strEndDate");
            this.vstype = base.GetControl<Galbenia.Windows.Controls.VSpacer>("vstype");
            this.Hstype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hstype");
            this.Hbtype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hbtype");
            this.Hdealbtype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hdealbtype");
            this.Hdtype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hdtype");
            this.Hetype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hetype");
            this.Hktype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hktype");
            this.Hareatype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hareatype");
            this.CheckZero = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CheckZero");
            this.ls = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ls");
            this.xs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xs");
            this.xt = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xt");
            this.wj = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wj");
            this.xh = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xh");
            this.lsth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("lsth");
            this.combill = base.GetControl<Galbenia.Windows.Controls.HPanel>("combill");
            this.cck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cck");
            this.cth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cth");
            this.hs = base.GetControl<Galbenia.Windows.Controls.CheckBox>("hs");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            PTypeSaleDistributingInputAction action = (PTypeSaleDistributingInputAction)this.Action;
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
