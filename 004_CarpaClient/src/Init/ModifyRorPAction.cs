/*
 * Edits four opening balances held in PageParams: yrtotal, yptotal, artotal and aptotal, which the
 * messages call advance receipts, advance payments, receivables and payables. Initialize gives the
 * editors the shared total decimal scale and fills them from PageParams. Confirm validates the
 * values and copies them back before the form closes.
 */
using CarpaServer.Init.Proxy;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;


namespace CarpaClient.Init
{
    public class ModifyRorPAction : PageAction<ModifyRorPForm, ModifyRorPServiceProxy>
    {
        #region 窗口初始化

        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }


        private void InitForm()
        {
            this.Form.yrTotal.DecimalScale = DitDefInfo.DitTotal;
            this.Form.ypTotal.DecimalScale = DitDefInfo.DitTotal;
            this.Form.arTotal.DecimalScale = DitDefInfo.DitTotal;
            this.Form.apTotal.DecimalScale = DitDefInfo.DitTotal;


            this.Form.yrTotal.Value = this.PageParams.GetValue<string>("yrtotal");
            this.Form.ypTotal.Value = this.PageParams.GetValue<string>("yptotal");
            this.Form.arTotal.Value = this.PageParams.GetValue<string>("artotal");
            this.Form.apTotal.Value = this.PageParams.GetValue<string>("aptotal");
        }


        #endregion 窗口初始化


        #region 界面事件

        /// <summary>
        /// After the iniover check, neither pair may have both values positive: yrtotal 100 with
        /// yptotal 0 passes, 100 with 50 fails, and a zero or negative value never triggers the
        /// check. Every saved entry is copied into PageParams before DoOk.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            var data = this.Form.SaveData();
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");
            UIUtils.CheckError(data.GetValue<double>("yrtotal") > 0 && data.GetValue<double>("yptotal") > 0, "期初预收款和期初预付款不能同时有值。");
            UIUtils.CheckError(data.GetValue<double>("artotal") > 0 && data.GetValue<double>("aptotal") > 0, "期初应收款和期初应付款不能同时有值。");
            data.CopyTo(this.PageParams);
            this.Form.DoOk();
        }

        #endregion 界面事件
        public ModifyRorPAction(ModifyRorPForm form) : base(form)
        {
        }


        public ModifyRorPAction()
        {
        }


        #region 重写基类方法
        protected override ModifyRorPForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyRorPForm>("Init/ModifyRorP.gaml");
        }
        #endregion
    }
}
