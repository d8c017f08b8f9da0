/*
 * Collects the options for drafting a bill automatically from stock alerts. When the form loads,
 * it fills the warehouse from the page parameters unless the caller passed the all-warehouses
 * value. doConfirm requires a warehouse and turns the checked radio buttons into a numeric type
 * code and a unit code. It puts these, with the warehouse id, employee id and a check-box flag,
 * into the form's DataSource and then calls DoOk.
 */
using System;
using System.Windows.Browser;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Stock;
using CarpaServer.Stock.Proxy;

using CarpaClient.Common;
using CarpaClient.Sale;
using CarpaClient.Utils;
using System.Windows.Controls;
using System.Windows;
namespace CarpaClient.Stock
{
    public class StockAlermAutoCaoGaoBillAction : PageAction<StockAlermAutoCaoGaoBillForm, StockAlermAutoCaoGaoBillServiceProxy>
    {
        public StockAlermAutoCaoGaoBillAction(StockAlermAutoCaoGaoBillForm form)
            : base(form)
        {
        }

        public StockAlermAutoCaoGaoBillAction()
        {
        }

        protected override StockAlermAutoCaoGaoBillForm CreateForm()
        {
            return GamlReader.LoadForm<StockAlermAutoCaoGaoBillForm>("Stock/StockAlermAutoCaoGaoBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //20130425设置货位管理不支持时隐藏控件
            Form.rad17.IsVisible = SysData.IfSType;
            Form.rad17hs.IsVisible = SysData.IfSType;
        }

        private void ktypeSelectDataBind()
        {
            // "00000" or the name "全部仓库" (all warehouses) leaves the selector blank, and doConfirm
            // will then reject it.
            if (PageParams.GetValue<string>("ktypeid") == "00000" || PageParams.GetValue<string>("kfullname") == "全部仓库")
            {
                return;
            } 
            Form.ktypeFullName.Value= PageParams.GetValue<string>("ktypeid");
            Form.ktypeFullName.Text = PageParams.GetValue<string>("kfullname");
        }

        public void doConfirm(object sender, EventArgs e) 
        {
            // Confirmation stops here unless a real warehouse is chosen; both the empty value and
            // "00000" count as none.
            UIUtils.CheckError(Form.ktypeFullName.Value.ToString() == "00000" || Form.ktypeFullName.Value.ToString() == "", "请选择仓库！");
            int typepara = 0;
            // With ntype "2", rad1–rad4 and rad13 give codes 1–4 and 9; any other ntype uses
            // rad5–rad8 and rad14–rad17, which give codes 5–8 and 10–13. The first checked button
            // in order wins, and if none is checked the code stays 0.
            if (Form.ntype.Value.ToString() == "2"){
                if (Form.rad1.IsChecked)
                {
                    typepara = 1;
                }
                else if (Form.rad2.IsChecked)
                {
                    typepara = 2;
                }
                else if (Form.rad3.IsChecked)
                {
                    typepara = 3;
                }
                else if (Form.rad4.IsChecked)
                {
                    typepara = 4;
                }
                else if (Form.rad13.IsChecked)
                {
                    typepara = 9;
                }
            }
            else{
                if (Form.rad5.IsChecked)
                {
                    typepara = 5;
                }
                else if (Form.rad6.IsChecked)
                {
                    typepara = 6;
                }
                else if (Form.rad7.IsChecked)
                {
                    typepara = 7;
                }
                else if (Form.rad8.IsChecked)
                {
                    typepara = 8;
                }
                else if (Form.rad14.IsChecked)//20120320,新增仓库管理可包含作废单据
                {
                    typepara = 10;
                }
                else if (Form.rad15.IsChecked)//20120402,新增仓库管理可包含零位商品
                {
                    typepara = 11;
                }
                else if (Form.rad16.IsChecked)//20130221新增包中包
                {
                    typepara = 12;
                }
                else if (Form.rad17.IsChecked)//20130425新增货位管理
                {
                    typepara = 13;
                }
            }
            // unittype is 1 for main unit, 2 for small unit, 3 for best unit and 4 for no base
            // price. If none of these buttons is checked, the key is left out.
            IHashObject para = new HashObject();
            if (Form.rad9.IsChecked)//主单位
            {
                para["unittype"] = 1;
            }
            else if (Form.rad10.IsChecked)// 小单位
            {
                para["unittype"] = 2;
            }
            else if (Form.rad11.IsChecked)//最佳单位 add 20120405
            {
                para["unittype"] = 3;
            }
            else if (Form.rad12.IsChecked)// 无底价  add 20120405
            {
                para["unittype"] = 4;
            }


         
                para["etypeid"] = Form.etypeFullName.Value;
   
            para["ktypeid1"] = Form.ktypeFullName.Value;
            para["value"] = typepara;

            // chkvalue is "1" only when chk is checked and the code is 2, 5 or 8. For example,
            // rad6 (code 6) with chk checked still gives "0".
            para["chkvalue"] = Form.chk.IsChecked && ( typepara==2 || typepara== 5 || typepara==8) ? "1" :"0";
            // The collected values become the form's DataSource before DoOk, so they are in place
            // when the form completes.
            Form.DataSource = para;
            Form.DoOk();
        }

        public void DoFormLoaded(object sender, EventArgs e)
        {
            // Prefilling waits until the form has loaded, because it writes to the warehouse
            // selector control.
            this.ktypeSelectDataBind();
        }

       
    }
}
