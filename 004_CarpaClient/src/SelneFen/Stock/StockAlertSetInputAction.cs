/*
 * Validates the stock upper-limit (sx), lower-limit (xx) and kc inputs of a small dialog, then
 * returns them as the form's data source and closes with DoOk. The checks run in order: nulls,
 * limit ordering, negatives, then ordering again with a strict comparison. Each check calls
 * UIUtils.CheckError with true, which raises its message whenever the condition holds.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Stock;

namespace SelneFen.Stock
{
	/// <summary>
	/// 设置库存上下限-业务动作
	/// </summary>
	public class StockAlertSetInputAction : PageAction<StockAlertSetInputForm, StockAlertSetInputServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 确定事件
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // Nulls are rejected first because Convert.ToDecimal turns a null into 0. The later
            // checks could not tell that from an entered zero.
            if (Form.sx.Value == null || Form.xx.Value == null || Form.kc.Value == null)
                UIUtils.CheckError(true, "输入空值，本次设置无效！");
            // A zero on either side skips this comparison. For example, sx=10 and xx=10 is
            // reported, while sx=0 and xx=10 passes this step.
            if (Convert.ToDecimal(Form.sx.Value) != 0 && Convert.ToDecimal(Form.xx.Value) != 0)
            {
                if (Convert.ToDecimal(Form.xx.Value) >= Convert.ToDecimal(Form.sx.Value))
                    UIUtils.CheckError(true, "下限设置值大于等于了上限设置值！");
            }
            if (Convert.ToDecimal(Form.sx.Value) < 0 || Convert.ToDecimal(Form.xx.Value) < 0 || Convert.ToDecimal(Form.kc.Value) < 0)
            {
                UIUtils.CheckError(true, "库存上下限与订货库存设置不能小于零！");
            }
            // With sx non-zero, this compares strictly. For example, sx=5 and xx=0 passes, while
            // sx=5 and xx=8 is reported.
            if (Convert.ToDecimal(Form.sx.Value) != 0)
            {
                if (Convert.ToDecimal(Form.sx.Value) < Convert.ToDecimal(Form.xx.Value))
                    UIUtils.CheckError(true, "下限设置值大于上限设置值！");
            }
            // A new HashObject holding only sx, xx and kc is set as the DataSource before DoOk is
            // called.
            IHashObject h = new HashObject();
            h["sx"] = Form.sx.Value;
            h["xx"] = Form.xx.Value;
            h["kc"] = Form.kc.Value;
            Form.DataSource = h;
            Form.DoOk();
        }

		public StockAlertSetInputAction(StockAlertSetInputForm form )
			: base(form)
		{
		}
		public StockAlertSetInputAction()
		{
		}
		protected override StockAlertSetInputForm CreateForm()
		{
			return GamlReader.LoadForm<StockAlertSetInputForm>("Stock/StockAlertSetInput.gaml");
		}
	}
}
