/*
 * Runs a dialog for editing one lent or borrowed goods entry. The form is loaded from a gaml file,
 * and InitForm fills quantity, cost price, business unit and goods from PageParams, then picks the
 * title from the "islend" flag. On confirm, DoConfirmClick validates the input and CopyData writes
 * the edited values back into PageParams under qty, costprice, newbid and newpid before Form.DoOk,
 * so the caller reads the results from the same parameter collection. DoFormLoading narrows the
 * goods selector for borrowed goods when SysData.MenType is 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Newtonsoft.Json.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Init;
using CarpaClient;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Init
{
    public class InitModLendEAction : PageAction<InitModLendEForm, CarpaServer.Init.Proxy.InitModLendEServiceProxy>
    {
        #region 构造函数
        public InitModLendEAction(InitModLendEForm form)
            : base(form)
        {

        }
        /// <summary>
        /// 为了解析gaml文件使用
        /// </summary>
        public InitModLendEAction()
        {

        }

        protected override InitModLendEForm CreateForm()
        {
            return GamlReader.LoadForm<InitModLendEForm>("Init/InitModLendE.gaml");
        }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            //绑定数据
            InitForm();
        }

        #region 实现窗体
        private void InitForm()
        {
            // Decimal places come from the global quantity and price settings, while the precision
            // allows up to 18 digits in total.
            Form.Qty.DecimalScale = DitDefInfo.DitQty;
            Form.CostPrice.DecimalScale = DitDefInfo.DitPrice;
            Form.Qty.DecimalPrecision = 18;
            Form.CostPrice.DecimalPrecision = 18; 
            //数量和单价
            Form.Qty.Value = PageParams["qty"];
            Form.CostPrice.Value = PageParams["costprice"];
            //往来单位和商品
            string btypeId = PageParams["btypeid"].ToString();
            string ptypeId = PageParams["ptypeid"].ToString();
            string btypefullName = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeId, "bfullname").ToString();
            string ptypefullName = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeId, "pfullname").ToString();

            // Each id and its full name go both into the control and into the data controller
            // under its data and display fields, so the two stay consistent.
            Form.Btype.Value = btypeId;
            Form.Btype.Text = btypefullName;
            Form.DataController.SetValue(Form.Btype.DataField, btypeId);
            Form.DataController.SetValue(Form.Btype.DisplayField, btypefullName);

            Form.Ptype.Value = ptypeId;
            Form.Ptype.Text = ptypefullName;
            Form.DataController.SetValue(Form.Ptype.DataField, ptypeId);
            Form.DataController.SetValue(Form.Ptype.DisplayField, ptypefullName);


            // Only "0" and "1" set a title, and any other value leaves the gaml title in place.
            // Either way the label then shows Form.Title.
            string isLend = (PageParams.GetValue<string>("islend")).ToUpper();

            if (isLend == "0")
            {
                Form.Title = "修改借出商品";
            }
            else if (isLend == "1")
            {
                Form.Title = "修改借进商品";
            }

            Form.TitleLabel.Text = Form.Title;
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            //校验 
            // 往来单位 不能为空
            // 商品 不能为空
            // 数量和单价 不能为 0
            UIUtils.CheckError(String.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)), "请录入往来单位。");
            UIUtils.CheckError(String.IsNullOrEmpty(Convert.ToString(Form.Ptype.Value)), "请录入库存商品。");
            IHashObject data = Form.SaveData();

            double qty = data.GetValue<double>("qty");
            double costprice = data.GetValue<double>("costprice");

            // This rejects zero and negative values alike: quantity 0 or a price of -1 both fail
            // here.
            UIUtils.CheckError(qty < 1e-09 || costprice < 1e-09, "商品的期初数量、单价不能为零！");

            // For example, 2 × 3.5 gives 7 before formatting. A formatted total of at least
            // 1,000,000,000, or one that rounds to 0, only alerts and refocuses cost price,
            // leaving the dialog open.
            double totalprice = qty * costprice;
            decimal dTotal = FormatData.FormatTotal(Convert.ToDecimal(totalprice));

            if (dTotal >= 1000000000m || dTotal == 0m)
            {
                UIUtils.CheckAlert(true, "金额(数量*单价)只能在0与1000000000之间。");
                Form.CostPrice.Focus();
                return;
            }
            // PageParams must hold the new values before DoOk closes the form.
            CopyData(data);
            Form.DoOk();
        }

        private void CopyData(IHashObject data)
        {
            PageParams["qty"] = data.GetValue<double>("qty");
            PageParams["costprice"] = data.GetValue<double>("costprice");
            // New ids go under separate keys, so the incoming btypeid and ptypeid stay unchanged
            // for comparison.
            PageParams["newbid"] = Form.Btype.Value;
            PageParams["newpid"] = Form.Ptype.Value;
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {
            //借进的商品如果是门市的，只能在本门市添加。
            string isLend = (PageParams.GetValue<string>("islend")).ToUpper();
            if (isLend == "1" && SysData.MenType == 1)
            {
                // mentype is set on the mode returned by Clone, not on the one FindSelector
                // returned.
                GraspControls.Tc.SelectorMode mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "ptypenewnoserver").Clone();

                mode.Param["mentype"] = 1;
                Form.Ptype.Mode = mode;
            } 
        }
        #endregion
    }
}
