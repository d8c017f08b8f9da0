/*
 * Runs a sales order summary page with a branch filter, a date range and drill-downs from the
 * selected grid row. Initialize sets the branch group and the sBtype select type by operator kind.
 * doStat checks the filters and refreshes the grid. The chart, detail, quantity-detail and
 * branch-detail handlers open other pages from the selected row and the current form values. Most
 * of these handlers first require a chosen branch.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Selector;

using CarpaServer.SaleSystem.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 销售订单按商品汇总查询页面操作类
    /// </summary>
    public class UQryBPEKSaleOrderPAction : PageAction<UQryBPEKSaleOrderPForm, UQryBPEKSaleOrderPServiceProxy>
    {

        /// <summary>
        /// Found by name in Initialize; doStat and most drill-down handlers check its Text and
        /// Value first.
        /// </summary>
        XWSelectorEdit Branch;

        /// <summary>
        /// Holds the branch radio list, the selector and their container so defaults and enabled
        /// state are set in one place.
        /// </summary>
        private BCGroupControl _BCGroup;

        public UQryBPEKSaleOrderPAction(UQryBPEKSaleOrderPForm form)
            : base(form) { }
        
        public UQryBPEKSaleOrderPAction() { }

        protected override UQryBPEKSaleOrderPForm CreateForm()
        {
            return GamlReader.LoadForm<UQryBPEKSaleOrderPForm>("SaleSystem/UQryBPEKSaleOrderP.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            var formData = Form.SaveData().Clone();
            var ctypeid = formData.GetValue<string>("ctypeid");
            var cfullname = formData.GetValue<string>("cfullname");

            this._BCGroup = new BCGroupControl(this.Form, this.Form.BranchGroup, "BranchType", "Branch");

            //界面进来先清理
            string fieldName = this.Form.sBtype.Name + "," + this.Form.sKtype.Name + "," + this.Form.Employee.Name;

            this._BCGroup.TCControl_SetClearControls(0, fieldName);
            this._BCGroup.TCControl_SetClearControls(1, fieldName);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Here the radio change only switches the sBtype select type: index 0 gives "30" and
            // any other index gives "32". The branch value is left as it is.
            rdo.Change += delegate
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }

            };

            // Internal operators get a fixed branch value and text and the select type "30", which
            // matches what index 0 of the radio handler sets. No page params are read.
            if (!AppUtils.IsJmOperator)//内部经营户
            {
                this._BCGroup.TCControl_SetValueAndText("00001", "内部机构");  
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");

            }
            else   //加盟经营户
            {
                // Franchise operators are locked to radio index 1 with the radio and that branch
                // control disabled. The defaults come from ctypeid and cfullname in the form data.
                this._BCGroup.RdoControl_SetIsEnabled(false);
                this._BCGroup.RdoControl_SetSelectIndex(1);
                this._BCGroup.TCControl_SetIsEnabled(1, false);
                this._BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                this._BCGroup.TCControl_SetDefaultText(1, cfullname);

                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }
        }


        //统计
        internal void doStat(object sender, EventArgs e)
        {
            // The checks stop at the first failure: both dates must be set, the start must not be
            // later than the end, and a branch must be chosen.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                Form.GetControl<XWGrid>("grid").Clear();
                var queryData = Form.SaveData().Clone();
                Form.grid.Pager.Refresh(queryData);
            }
        }


        //图表
        internal void doShowLine(object sender, EventArgs e)
        { 
            // The chart action gets the grid and the "ptype", "parid", "ptypeid" and "00000"
            // arguments. doShowMonth passes the same arguments with a different action and
            // "Modaless".
            new LineTwoTraveler("ptype", "parid", "ptypeid", "00000").ShowLine(Form.grid, new UQrySaleListPAction());
        }

        //统计图表
        internal void doShowMonth(object sender, EventArgs e)
        {
            new LineTwoTraveler("ptype", "parid", "ptypeid", "00000").ShowLine(Form.grid, new UGetDrawBarAction(),"Modaless");           
        }

        //明细
        internal void doShowMx(object sender, EventArgs e)
        {
            // The branch check runs before the row check, so a missing branch is reported even
            // when no row is selected.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构！");
                Branch.Focus();
                return;
            }
            var pageAction = new UQryBPEKSaleOrderPforDetailAction();
            var data = Form.grid.SelectedRowData;
            if (data == null) return;
            var queryData = Form.SaveData().Clone();
            // The detail page gets the whole current form plus the selected row's ptypeid.
            queryData["ptypeid"] = data["ptypeid"].ToString();

            pageAction.PageParams = queryData;
            pageAction.ExecuteMDI();
        }

        //数量明细
        internal void doShowQtyMx(object sender, EventArgs e)
        {
            var formData = Form.SaveData().Clone();
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构！");
                Branch.Focus();
                return;
            }
            var data = Form.grid.SelectedRowData;
            if (data == null) return;

            // Only rows whose ptypeid_psonnum is 0 can be opened. For example, a value of "3"
            // shows the message and stops.
            if (Convert.ToInt32(data["ptypeid_psonnum"].ToString())!= 0) {
                MessageBox.Show("该记录含有子类，不能查看数量明细！");
                return;
            }

            // Seven values are copied one by one into the new action's params: the row's ptypeid
            // and six filter fields from the form. The page then opens modally.
            var pageAction = new ZalbenixQuantityDetailAction();
            pageAction.PageParams["ptypeid"] = data["ptypeid"].ToString();
            pageAction.PageParams["btypeid"] = formData["btypeid"].ToString();
            pageAction.PageParams["etypeid"] = formData["etypeid"].ToString();
            pageAction.PageParams["ktypeid"] = formData["ktypeid"].ToString();
            pageAction.PageParams["ctypeid"] = formData["ctypeid"].ToString();
            pageAction.PageParams["startdate"] = formData["startdate"].ToString();
            pageAction.PageParams["enddate"] = formData["enddate"].ToString();

            pageAction.ExecuteModal();
        }

        //分支机构明细
        internal void doShowDetail(object sender, EventArgs e)
        {
            // The SaveData result is used as the page params directly, and ptypeid and pfullname
            // are written into it further down.
            var formData = Form.SaveData();
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构！");
                Branch.Focus();
                return;
            }
            var pageAction = new UQryBPEKSaleOrderPDetailAction();
            var data = Form.grid.SelectedRowData;
            
            pageAction.PageParams = formData;
            // With no row selected, both values are empty strings and the page still opens.
            pageAction.PageParams["ptypeid"] = data == null ? "" : data.GetValue<string>("ptypeid");
            pageAction.PageParams["pfullname"] = data == null ? "" : data.GetValue<string>("ptypeid_pfullname");

            pageAction.ExecuteMDI();         
        }

    }
}
