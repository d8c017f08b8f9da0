/*
 * Runs a bill-type selection dialog. The action loads its form from the BillConfig layout. On
 * confirm it joins the selected bill types into one comma-separated string and stores that string,
 * with the control's display text, in the page parameters. It then calls the form's DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Common;

namespace CarpaClient.Common
{
    public class BillConfigAction : PageAction<BillConfigForm, BillConfigServiceProxy>
    {
        #region 构造函数
        public BillConfigAction(BillConfigForm form) : base(form) { }
        public BillConfigAction() { }
        #endregion

        #region 初始化界面
        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 确认
        /// <summary>
        /// Reads the selection as an object array and reports an empty one through CheckError. Each
        /// value is then joined with commas and no trailing comma, so values 3 and 7 become "3,7"
        /// under "billType", with the control's text under "billName".
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            string billType = "";
            object[] objs = (object[])this.Form.billType.Value;
            UIUtils.CheckError(objs.Length <= 0, "单据类型不能为空！");
            if (objs.Length > 0)
            {
                for (int i = 0; i < objs.Length; i++)
                {
                    billType += objs[i].ToString();
                    if (i < objs.Length - 1)
                    {
                        billType += ",";
                    }
                }
            }
            this.PageParams["billType"] = billType;
            this.PageParams["billName"] = this.Form.billType.Text;
            this.Form.DoOk();
        }

        #endregion

        #region 覆盖父类方法

        protected override BillConfigForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillConfigForm>("Common/BillConfig.gaml");
        }

        #endregion
    }
}
