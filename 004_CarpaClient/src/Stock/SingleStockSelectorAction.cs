/*
 * Confirms a single warehouse choice for a stock report. doConfirm copies the selected warehouse's
 * value and display text into the form's ktypeid and ktypename fields, then closes the form with
 * DoOk so the caller can read them.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using SelneFen.Stock;

namespace CarpaClient.Stock {
    public class SingleStockSelectorAction : PageAction<SingleStockSelectorForm, SingleStockSelectorServiceProxy> {
        #region Action事件方法

        public override void Initialize() {
            base.Initialize();
        }


        public void doConfirm(object sender, EventArgs e) {
            string sstr = Form.singleStock.Text;
            // When mutistock is 1, meaning the multi-level stock report, choosing the
            // all-warehouses entry raises an error before any field is copied.
            if (Form.mutistock.Value.ToString()== "1" && sstr == "全部仓库")
            {
                UIUtils.CheckError(true, "多级库存状况表不允许选择全部仓库！");
            }
            // A null selection is stored as an empty string, so ktypeid is never null after this
            // step; ktypename always takes the displayed text.
            if (Form.singleStock.Value == null)
                Form.ktypeid.Value = "";
            else
                Form.ktypeid.Value = Form.singleStock.Value;
            Form.ktypename.Value = sstr;
            Form.DoOk();
        }

        #endregion
        #region  构造函数

        public SingleStockSelectorAction(SingleStockSelectorForm form)
            : base(form) {
        }

        public SingleStockSelectorAction() {
        }
        #endregion

        #region 用户代码

        protected override SingleStockSelectorForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SingleStockSelectorForm>("Stock/SingleStockSelector.gaml");
        }

        #endregion
    }
}
