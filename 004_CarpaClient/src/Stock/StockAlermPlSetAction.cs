/*
 * Collects batch stock alert settings and hands them to the page that opened the dialog. There are
 * three groups, for the upper limit, the lower limit and the alert level, and each has a value, a
 * method and a coefficient. doConfirm first checks that no method 4 is paired with a zero
 * coefficient. It then asks for confirmation and, on yes, stores the nine values as the form's
 * data source and closes with Ok.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Stock
{
    public class StockAlermPlSetAction : PageAction<StockAlermPlSetForm, CarpaServer.Stock.Proxy.StockAlermPlSetServiceProxy>
    {
        public StockAlermPlSetAction(StockAlermPlSetForm form)
            : base(form)
        {
        }

        public StockAlermPlSetAction()
        {
        }

        protected override StockAlermPlSetForm CreateForm()
        {
            return GamlReader.LoadForm<StockAlermPlSetForm>("Stock/StockAlermPlSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

        }
        public void doConfirm(object sender, EventArgs e)
        {
            // Method 4 divides by the coefficient, so a zero coefficient with it raises the
            // divide-by-zero message. The same check is repeated for the lower limit and alert
            // groups.
            if (Convert.ToInt32(Form.d12.Value) == 4 && Convert.ToDecimal(Form.d13.Value) == 0)
            {
                UIUtils.CheckError(true, "除数不能为零！");
            }
            if (Convert.ToInt32(Form.d22.Value) == 4 && Convert.ToDecimal(Form.d23.Value) == 0)
            {
                UIUtils.CheckError(true, "除数不能为零！");
            }
            if (Convert.ToInt32(Form.d32.Value) == 4 && Convert.ToDecimal(Form.d33.Value) == 0)
            {
                UIUtils.CheckError(true, "除数不能为零！");
            }
            MessageBoxConfirm.ConfirmOk("本操作会应用到当前列表的所有商品\n\n是否确定设置！", delegate()
               {
                   IHashObject paramJson = new HashObject();
                   paramJson["d11"] = Form.d11.Value;//上限
                   paramJson["d12"] = Form.d12.Value;//上限方式
                   paramJson["d13"] = Form.d13.Value;//上限系数
                   paramJson["d21"] = Form.d21.Value;//下限
                   paramJson["d22"] = Form.d22.Value;//下限方式
                   paramJson["d23"] = Form.d23.Value;//下限系数
                   paramJson["d31"] = Form.d31.Value;//报警库存
                   paramJson["d32"] = Form.d32.Value;//报警产生方式
                   paramJson["d33"] = Form.d33.Value;//报警产生系数
                   // Replacing DataSource before DoOk means the keys d11 to d33 are what the
                   // opener's Ok handler reads through SaveData.
                   Form.DataSource = paramJson;
                   Form.DoOk();
               });
        }
    }
}
