/*
 * Edits one opening consignment entry. The "type" page parameter selects the mode: "140" shows
 * outgoing consignment labels and cost fields, and any other value shows incoming labels. A
 * missing "type" is treated as "140" for labels and masking. Without the cost-price permission,
 * the cost fields ("140") or the price fields ("144") are masked with "****". Confirm rejects the
 * entry while the relevant field is still masked. The change handlers recompute totals to cents
 * and clear masks as the user enters new prices. Saving sends the form data to the service and
 * closes on a reply of 0.
 */
using System;

using Carpa.Net;
using Carpa.Collections;


using CarpaClient.Buy;

using CarpaServer.Commission.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;


namespace CarpaClient.Commission
{
    public class Js_EditStartBaseAction : PageAction<Js_EditStartBaseForm, Js_EditStartBaseServiceProxy>
    {
        #region 事件

        public override void Initialize()
        {
            base.Initialize();

            // These hidden values default to an empty string, while the labels below default to
            // "140" when "type" is missing.
            Form.typeid.Value = PageParams.GetValue<string>("typeid", "");
            Form.ktypeid.Value = PageParams.GetValue<string>("ktypeid", "");
            Form.type.Value = PageParams.GetValue<string>("type", "");

            Form.Title = PageParams.GetValue<string>("type", "140") == "140" ? "委托代销期初" : "受托代销期初";

            Form.commissionLabel.Text = PageParams.GetValue<string>("type", "140") == "140" ? "委托代销期初" : "受托代销期初";

            Form.qty.Label = PageParams.GetValue<string>("type", "140") == "140" ? "委托代销数量" : "受托代销数量";
            Form.price.Label = PageParams.GetValue<string>("type", "140") == "140" ? "结算单价：" : "单    价：";
            Form.total.Label = PageParams.GetValue<string>("type", "140") == "140" ? "结算金额：" : "金    额：";

            // Cost price and cost total are masked only in "140" mode when the user lacks the
            // cost-price permission.
            Form.costprice.ReplaceText = PageParams.GetValue<string>("type", "140") == "140" && !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            Form.costtotal.ReplaceText = PageParams.GetValue<string>("type", "140") == "140" && !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";

            // Only "144" masks price and total. A type that is neither "140" nor "144" masks
            // nothing.
            Form.price.ReplaceText = PageParams.GetValue<string>("type", "140") == "144" && !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            Form.total.ReplaceText = PageParams.GetValue<string>("type", "140") == "144" && !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";

            // Cost fields exist only in "140" mode.
            Form.costprice.IsVisible = PageParams.GetValue<string>("type", "140") == "140" ? true : false;
            Form.costtotal.IsVisible = PageParams.GetValue<string>("type", "140") == "140" ? true : false;

            // This read has no default and compares the type as an integer.
            if (PageParams.GetValue<int>("type") == 140)
                Form.btypeid.TypeName = UserConfig.BtypeAll ? "rtbtype" : "rtjtype";
            else
                Form.btypeid.TypeName = UserConfig.BtypeAll ? "rtbtype" : "rtgtype";

            // The panel is visible only when SysData.IfSType is set.
            Form.sTypeHPanel.IsVisible = SysData.IfSType;
        }


        public void doConfirm(object sender, EventArgs e)
        {
            // A masked price still shows "****" until the user types one. In "140" mode only
            // doChangeCostPrice clears the cost-price mask, and in other modes doChangePrice
            // clears the price mask.
            if (PageParams.GetValue<string>("type", "140") == "140")
                UIUtils.CheckError(Form.costprice.ReplaceText == "****", "单价无效请重新录入！");
            else
                UIUtils.CheckError(Form.price.ReplaceText == "****", "单价无效请重新录入！");
            


            var dsource = Form.SaveData();
            // The display texts of the two selectors are added so that empty selections can be
            // rejected by name.
            dsource["bFullName"] = Form.btypeid.Text;
            dsource["pFullName"] = Form.ptypeid.Text;
            UIUtils.CheckError(dsource["bFullName"].ToString() == "", "往来单位不能为空！");
            UIUtils.CheckError(dsource["pFullName"].ToString() == "", "商品名称不能为空！");     
            // The length counts the whole string, including sign and decimal point, so
            // "12345678901.50" at 14 characters passes.
            UIUtils.CheckError(dsource["total"].ToString().Length > 14, "金额位数不能超过14位！");
            UIUtils.CheckError(dsource["costtotal"].ToString().Length > 14, "成本金额位数不能超过14位！");


            this.Service.Save(dsource, delegate(IHashObject result)
            {
                // Only a reply of 0 closes the dialog, and only after its message is dismissed.
                // Any other reply shows the message as an alert.
                if (result.GetValue<int>("re") == 0)
                {
                    MessageBox.Show(result["msg"].ToString(), delegate
                    {
                        Form.DoOk();
                    });
                }
                else
                {
                    UIUtils.CheckAlert(true, result["msg"].ToString());
                }
            });               
        }

        public void doChangeQty(object sender, EventArgs e)
        {
            var dsource = Form.SaveData();

            // Rounds to cents: qty 3 × price 1.235 = 3.705, ×100 = 370.5, rounded to a whole number
            // and divided by 100 gives an amount with two decimal places.
            dsource["total"] = (Math.roundTo((dsource.GetValue<decimal>("qty")) * (dsource.GetValue<decimal>("price")) * (new decimal(100)), 0) / (new decimal(100)));
            // The cost total is rounded in the same way, so a quantity change updates both
            // amounts.
            dsource["costtotal"] = (Math.roundTo((dsource.GetValue<decimal>("qty")) * (dsource.GetValue<decimal>("costprice")) * (new decimal(100)), 0) / (new decimal(100)));

            IHashObject obj = dsource.Clone();
            // Assigning a new DataSource pushes the recomputed totals back into the editors.
            Form.DataSource = obj;
        }


        public void doChangePrice(object sender, EventArgs e)
        {
            var dsource = Form.SaveData();

            // Only the selling total is recomputed here. The cost total is left as it was.
            dsource["total"] = (Math.roundTo((dsource.GetValue<decimal>("qty")) * (dsource.GetValue<decimal>("price")) * (new decimal(100)), 0) / (new decimal(100)));

            IHashObject obj = dsource.Clone();

            Form.price.IsReadOnly = false;
            Form.price.ReplaceText = null;

            Form.total.IsReadOnly = false;
            Form.total.ReplaceText = null;

            Form.costprice.IsReadOnly = false;
            // A cost mask set in Initialize is kept, so changing the price alone does not satisfy
            // Confirm in "140" mode.
            if (Form.costprice.ReplaceText != "****")
                Form.costprice.ReplaceText = null;

            Form.costtotal.IsReadOnly = false;
            if (Form.costtotal.ReplaceText != "****")
                Form.costtotal.ReplaceText = null;

            Form.DataSource = obj;
        }


        public void doChangeCostPrice(object sender, EventArgs e)
        {
            var dsource = Form.SaveData();

            // Only the cost total is recomputed here.
            dsource["costtotal"] = (Math.roundTo((dsource.GetValue<decimal>("qty")) * (dsource.GetValue<decimal>("costprice")) * (new decimal(100)), 0) / (new decimal(100)));

            IHashObject obj = dsource.Clone();

            Form.price.IsReadOnly = false;
            Form.price.ReplaceText = null;

            Form.total.IsReadOnly = false;
            Form.total.ReplaceText = null;

            Form.costprice.IsReadOnly = false;
            // Entering a cost price clears every mask, including the cost mask that Confirm checks
            // in "140" mode.
            Form.costprice.ReplaceText = null;

            Form.costtotal.IsReadOnly = false;
            Form.costtotal.ReplaceText = null;

            Form.DataSource = obj;
        }
      
        #endregion

        #region 构造函数

        public Js_EditStartBaseAction(Js_EditStartBaseForm form) : base(form) { }
        public Js_EditStartBaseAction() { }

        #endregion

        #region 实现

        protected override Js_EditStartBaseForm CreateForm()
        {
            // Loads the page layout from the Commission/Js_EditStartBase.gaml definition.
            return GamlReader.LoadForm<Js_EditStartBaseForm>("Commission/Js_EditStartBase.gaml");
        }      

        #endregion


    }
}
