/*
 * A paged list of bills for performance distribution, with a second grid, gridmx, that shows
 * details of the clicked row. The page parameters zt and redword decide which actions appear:
 * quick distribution and row check boxes when zt is 0 and redword is 1, and clearing when zt is 1.
 * Users can open a bill, run a new query through an input dialog that reapplies those visibility
 * rules, or clear one bill's distribution. They can also quick-distribute the checked bills in one
 * service call, with checking capped by doCheckSelect.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Account
{
    public class PerformanceDistributionBillAction : ReportBasePager<PerformanceDistributionBillForm, PerformanceDistributionBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // startdate, enddate, zt and redword must all be present in PageParams, because each
            // one is read through ToString().
            Form.startdate.Text =PageParams["startdate"].ToString() ;
            Form.enddate.Text = PageParams["enddate"].ToString() ;

            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            //是否显示快速分配按钮
            Form.quickfp.IsVisible = PageParams["zt"].ToString() == "0" && PageParams["redword"].ToString() == "1"; //是没有分配的单据未红冲单据
            //清除的相关内容

            Form.clearBtn.IsVisible = PageParams["zt"].ToString() == "1";
            // The check box column follows the same zt 0 and redword 1 rule as the quick
            // distribution button, because quick distribution acts on the checked rows.
            Form.grid.FindColumn("chkCol").IsVisible = PageParams["zt"].ToString() == "0" && PageParams["redword"].ToString() == "1";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_YEJI_FENPEI_EXPORT;
            
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_YEJI_FENPEI_PRINT;
        }



        //鼠标经过显示
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("鼠标双击进行业绩分配").SetTipCustomer(sender, e);
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            // Does nothing when no row is selected; otherwise the bill must pass the
            // view-permission check and have redword equal to 0 before it is opened.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            //判断有无调阅权限
            Galbenia.Windows.Common.UIUtils.CheckError(!AppUtils.GetLoadBillLimit(row.GetValue<int>("billtype")), "你没有此单据的调阅权限！");
           //红冲单据不能参与业绩分配
            Galbenia.Windows.Common.UIUtils.CheckError(row["redword"].ToString() != "0", "红冲单据不能参与业绩分配！");
             

            // The bill page address and its window size come from the bill type; without a url the
            // bill is not opened.
            IHashObject urlobj = CarpaClient.Common.CommonUtils.doReturnVchUrl(row.GetValue<int>("billtype"));

            Galbenia.Windows.Common.UIUtils.CheckError(urlobj["url"] == null, "没有找到单据链接地址！");

            HashObject param = new HashObject();
            param.Add("BillnumberId", row["billnumberid"]); //单据编号
            param.Add("showsourcebill", "1");//查看单据
            param.Add("ischeck", 1);
            Galbenia.Windows.Controls.Form tform = Galbenia.Windows.Controls.PageManager.ShowModal(urlobj["url"].ToString(), param, Convert.ToDouble(urlobj["width"]), Convert.ToDouble(urlobj["height"]));
            // When the modal bill closes, the list is refreshed, so changes made in the bill show
            // up in the grid.
            tform.FormParams["ifClose"] = true;
            tform.Closed += (sender1, e1) =>
            {
                Form.grid.Pager.Refresh();
            };
        }

        /// <summary>
        /// 分配业绩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.PerformanceDistributionBillInputAction));
            action.PageParams["notre"] = "1";//加上此参数标记只能单张分配
            action.ExecuteModal();
            
            
            // On Ok, the dialog's data becomes the new query; once the grid has reloaded, the
            // callback redoes the date display and the visibility rules from Initialize, using the
            // new zt and redword values.
            action.Form.Ok += (sender1, e1) =>
            {
              
                IHashObject shdata = action.Form.SaveData();
                Form.grid.Pager.Refresh(shdata, () =>
                {
                    Form.startdate.IsVisible = true;
                    Form.startdate.Text = shdata["startdate"].ToString();
                    Form.enddate.IsVisible = true;
                    Form.enddate.Text = shdata["enddate"].ToString();
                    Form.quickfp.IsVisible = shdata["zt"].ToString() == "0" && shdata["redword"].ToString() == "1"; //是没有分配的单据未红冲单据
                //清除的相关内容

                    Form.clearBtn.IsVisible = shdata["zt"].ToString() == "1";
                    Form.grid.FindColumn("chkCol").IsVisible = shdata["zt"].ToString() == "0" && shdata["redword"].ToString() == "1";
                });
            };
        }


        public void doFormLoaded(object sender, EventArgs e){

           
            
        }



        //单击刷新明细
        public void doRowClick(object sender, EventArgs e)
        {

            IHashObject data = Form.grid.SelectedRowData;
            IHashObject param = new HashObject();
            // With no selected row, the detail grid is queried with billnumberid -1; otherwise
            // every field of the row is copied into the detail query.
            if (data == null)
            {
                param["billnumberid"] = "-1";
            }
            else
            {
                data.CopyTo(param);
            }

            Form.gridmx.Pager.Refresh(param);

        }

        /// <summary>
        /// 行显示时处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            //红冲单据上色(原单据和红字单据及其轧差的,轧差的肯定是没有分配的)

            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);

            
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            string billstate = (e.RowData as IHashObject).GetValue<string>("billzt");
            IHashObject data = (IHashObject)e.RowData;
            // Only the billzt column is coloured: green for the text 未摊 and black for any other
            // value.
            if (e.Column.DataField == "billzt")
            {
                if (data["billzt"].ToString() == "未摊") e.TextColor = "green";
                else e.TextColor = "black";
            }

            
        }

        public void doDelBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Requires a selected row, asks for confirmation, then clears that bill's distribution
            // through Service.ClearData and refreshes the grid after a success message.
            UIUtils.CheckError(row == null, "请选择需要清除分配的单据！");
            MessageBoxConfirm.ConfirmOk("您确定要清除本张单据的分配数据？", () => {
                int deltype = Service.ClearData(row["billnumberid"].ToString());
                new MessageBoxDelegate().doMessageBoxRefreshGrid("清除数据成功！", Form.grid);
            });
        }

        public void doQuickFp(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // The current row serves only as a guard; the bills actually sent are all the
            // SequenceSelectedItems.
            if (row == null) return;
            string billnumberid="";
            //批量分配
            System.Collections.IList data = Form.grid.SequenceSelectedItems;
            UIUtils.CheckError(data.Count == 0, "请选择需要快速分配的单据！");
            // Joins the bill ids with commas: for example, rows with ids 101, 102 and 103 give
            // 101,102,103, which QuickFpData receives as one string.
            if (Convert.ToDecimal(data.Count) > 0)
            {
                //变量赋值
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject _data = (IHashObject)data[i];
                    if (billnumberid == "") billnumberid = _data["billnumberid"].ToString();
                    else billnumberid = billnumberid + "," + _data["billnumberid"].ToString();
                }
            }
            MessageBoxConfirm.ConfirmOk("您确定要将选中的单据的业绩分配到默认的经手人上？", () => {
                int _count = Service.QuickFpData(billnumberid);
                new MessageBoxDelegate().doMessageBoxRefreshGrid("分配数据成功！", Form.grid);
            });
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Acts only when a box is being checked: if the grid's selected list already holds
            // more than 150 rows, a message is shown and the change is cancelled; unchecking is
            // never limited.
            if ((bool)e.Value)
            {
                DataGrid grid = Form.grid;
                System.Collections.IList selectedItems = grid.SequenceSelectedItems;
                if (selectedItems.Count > 150)
                {
                    Galbenia.Windows.Common.MessageBox.Show("只能选择最多150条记录！");
                    e.Cancel = true;
                }
            }
        }

        public PerformanceDistributionBillAction(PerformanceDistributionBillForm form) : base(form) { }
        public PerformanceDistributionBillAction() { }
        protected override PerformanceDistributionBillForm CreateForm()
        {
            PerformanceDistributionBillForm form = Galbenia.Windows.Gaml.GamlReader.LoadForm<PerformanceDistributionBillForm>("Account/PerformanceDistributionBill.gaml");
            return form;
        }

    }
}
