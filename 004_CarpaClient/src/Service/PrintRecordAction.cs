/*
 * Shows a grid of print records and opens the source bill behind a selected row. A non-empty
 * billnumberid page parameter switches Initialize into a single-bill view, which hides the bill
 * code and name columns, the search area and the show-bill button and shows a close button.
 * doShowBill asks the service whether the selected record can still be opened and only then calls
 * ShowBill, which picks a viewer by bill type. doQuery gathers criteria in a separate input dialog
 * and reloads the grid with them.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient.AC;
using CarpaClient.Plug;
using System.ComponentModel;
using System.Windows;
using CarpaClient.Vch;

namespace CarpaClient.Service
{
    /// <summary>
    /// 打印记录
    /// </summary>
    public class PrintRecordAction : PageAction<PrintRecordForm, PrintRecordServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The parameter is copied to the form even when empty, because doShowBill reads this
            // field to tell the single-bill view from the normal one.
            Form.billnumberid.Value = (PageParams.GetValue<String>("billnumberid", ""));
            if (PageParams.GetValue<String>("billnumberid", "") != "")
            {
                Form.hpanel.HAlign = HorizontalAlignment.Center;

                Form.btnClose.IsVisible = true;
                Form.btnShowBill.IsVisible = false;
                Form.grid.Columns["billcode"].IsVisible = false;
                Form.grid.Columns["billname"].IsVisible = false;
                Form.Search.IsVisible = false;
            }
            
        }

        /// <summary>
        /// 查看原始单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            // A non-empty billnumberid on the form marks the single-bill view set up in
            // Initialize, and in that view this handler does nothing.
            if ((Form.billnumberid.Value).ToString() != "")
                return;  

            IHashObject rowData = Form.grid.SelectedRowData;
            if(rowData == null)
                return;
            // The viewer is opened only inside this asynchronous callback, after the service
            // check; a result of 0 shows the not-found alert and stops. billstate defaults to null
            // here, while the other two values default to an empty string.
            Service.selectRecord(rowData.GetValue<string>("billtype", ""), rowData.GetValue<string>("billnumberid", ""), rowData.GetValue<string>("billstate", null), delegate(int result)
                {
                    if (result == 0)
                    {
                        UIUtils.CheckAlert(true, "不能查看该单据的原始单据,可能已经删除该单据，请刷新后重试");
                        return;
                    }

                        if (rowData.GetValue<string>("billtype", "") == "")
                            return;
                        // Bill types 306 and 127 pass the existence check but still only get an
                        // alert instead of a viewer.
                        if ((rowData.GetValue<string>("billtype", "") == "306") || ((rowData.GetValue<string>("billtype", "") == "127")))
                        {
                            UIUtils.CheckAlert(true, "不能查看该单据的原始单据");
                        }
                        else
                            ShowBill(Form.grid);
                });

            
            
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="grid"></param>
        public void ShowBill(DataGrid grid)
        {
            // The selection is read from the grid passed in rather than from Form.grid, so any
            // grid whose rows carry billtype and billnumberid can use this method.
            IHashObject rowData = grid.SelectedRowData;
            if (rowData == null)
                return;

            // The url, width and height used by the generic modal below come from this lookup
            // keyed by bill type.
            IHashObject data = CommonUtils.doReturnVchUrl(rowData.GetValue<int>("billtype"));
            UIUtils.CheckError(data["url"] == null, "没有找到单据链接地址！");

            HashObject pageParams = new HashObject();
            pageParams.Add("BillnumberId", rowData["billnumberid"]);
            // These parameters reach every viewer except type 311, which sets its own
            // billnumberid, ischeck and showsourcebill on the new action.
            pageParams.Add("showsourcebill", "1");
            pageParams.Add("ischeck", "1");
            pageParams.Add("billtype", rowData.GetValue<int>("billtype",-1));

            // Type 210 adds isquerymodify -1, and SysData.NewVoucherShow then chooses between the
            // modeless SpecialtyUIVoucherBill window and the modal VoucherBillAction page.
            if (rowData.GetValue<int>("billtype").Equals(210))
            {
                pageParams.Add("isquerymodify", "-1");
                if (SysData.NewVoucherShow)
                {
                    SpecialtyUIVoucherBill button2 = new SpecialtyUIVoucherBill();
                    button2.PageParams = pageParams;
                    button2.Width = 1024;
                    button2.Height = 600;
                    button2.ShowModaless();
                }
                else
                {
                    PageAction voucherBill = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.VoucherBillAction));
                    voucherBill.PageParams = pageParams;
                    voucherBill.Form.Width = 970;
                    voucherBill.Form.Height = 600;
                    voucherBill.ExecuteModal();
                }
            }
            else
            {
                // Type 192 still opens through the generic URL viewer, but as read-only.
                if (rowData.GetValue<int>("billtype") == 192)
                    pageParams.Add("IsReadOnly", 1);
                if (rowData.GetValue<int>("billtype") == 311)
                {
                    PageAction voucherBill = ObjectFactory.Create<PageAction>(typeof(NewTcBillDataAction));
                    voucherBill.PageParams["billnumberid"] = rowData["billnumberid"];
                    voucherBill.PageParams["ischeck"] = "1";
                    voucherBill.PageParams["showsourcebill"] = "1";
                    voucherBill.ExecuteModal();
                }
                else
                    PageManager.ShowModal(data["url"].ToString(), pageParams, Convert.ToDouble(data["width"]), Convert.ToDouble(data["height"]));
            }

        }


        /// <summary>
        /// 设置相关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            ShowRowRenderingTraveler tr = new ShowRowRenderingTraveler();
            tr.ShowRowRendering(sender, e);
        }

        /// <summary>
        /// 查询打印记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PrintRecordInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // When the dialog's Ok fires, its saved field values become the query that
            // GridPagerRefresh uses to reload Form.grid.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    IHashObject queryParams = action.Form.SaveData();
                    GridPagerRefresh.doGridPagerRefresh(queryParams, null, null, Form.grid);
                };


        }
       
        /// <summary>
        /// 初始化 CarpaClient.Service.PrintRecordAction 类的新实例。
        /// </summary>
        /// <param name="form">窗体</param>
        public PrintRecordAction(PrintRecordForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 初始化 CarpaClient.Service.PrintRecordAction 类的新实例。
        /// </summary>
        public PrintRecordAction()
            : base()
        {
        }

        /// <summary>
        /// 创建窗体的抽象方法。
        /// </summary>
        /// <returns>创建好的窗体实例</returns>
        protected override PrintRecordForm CreateForm()
        {
            return GamlReader.LoadForm<PrintRecordForm>("Service/PrintRecord.gaml");
        }
    }
}
