/*
 * Lets the user adjust prices by applying an arithmetic operation and amount to existing prices.
 * doOk validates the entered amount and builds a parameter set from the form and the page
 * parameters. It then asks the service for the recalculated prices and stores the result in the
 * form's returndata field before closing with OK. OnSaved shows the outcome alert for a save
 * result string.
 */
using System;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Common
{
    /// <summary>
    /// 价格调整
    /// </summary>
    public class PriceAdjustAction : PageAction<PriceAdjustForm, PriceAdjustServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 确定
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            // An empty amount is replaced with "0" before the checks, so the later decimal reads
            // always have a value.
            var data = Form.SaveData();

            // 增幅参数默认为 0
            if(string.IsNullOrEmpty(data.GetValue<string>("values")))
                data["values"] = "0";

            // 检查除零异常
            if(data.GetValue<string>("flag") == "/" && data.GetValue<decimal>("values") == 0)
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "不能被零除!");

            // 检查超大数字
            else if(data.GetValue<decimal>("values") > 100000)
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "价格调整的参数不能超过100000!");
            else
            {
                var _params = new HashObject();
                _params["typeids"] = PageParams.GetValue<string>("typeids");

                // 取原价
                _params["oldprice"] = PageParams.GetValue<string>(data["newpricetype"].ToString());

                _params["flag"] = data.GetValue<string>("flag");
                _params["values"] = data.GetValue<decimal>("values");
                // The cast truncates the edfloat value to an integer.
                _params["d_float"] = (int)Form.edfloat.Value;
                _params["stypeid"] = PageParams.GetValue<string>("stypeid");
                _params["pricetype"] = data.GetValue<string>("pricetype");
                _params["cid"] = PageParams.GetValue<string>("cid", "0");

                // 单位
                _params["unitids"] = PageParams.GetValue<string>("unitid", string.Empty);

                // A pricetype of exactly "oldprice" selects GetOldPrices; any other value uses
                // GetPrePrices.
                Form.returndata.Value = data.GetValue<string>("pricetype") == "oldprice" ? Service.GetOldPrices(_params) : Service.GetPrePrices(_params);
                Form.DoOk();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void OnSaved(string result)
        {
            // Only the exact string "ok" counts as success and closes the form; any other result
            // keeps it open.
            if (result == "ok")
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "价格调整成功!");
                Form.Close();
            }
            else
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "价格调整失败!");
            }
        }

        public PriceAdjustAction(PriceAdjustForm form)
            : base(form)
        {
        }

        public PriceAdjustAction()
        {
        }

        protected override PriceAdjustForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PriceAdjustForm>("Common/PriceAdjust.gaml");
        }
    }
}
