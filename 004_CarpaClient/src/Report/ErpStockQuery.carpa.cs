/*
 * Shows a paged grid of warehouse and product stock beside e-commerce quantities, and lets the
 * user push the checked rows' stock to the e-commerce side. InitPage hides Print and Help, adds
 * the query and sync buttons, and hooks the grid and form events. AppendGridColumns sets up the
 * grid and builds its columns. The query button copies a modal dialog's parameters into the page
 * parameters and reloads the current page. The sync button sends the checked rows to the service
 * and branches on the returned code.
 */
using Carpa.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Other.SelveLio;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using GraspControls;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
namespace CarpaClient.Report
{
    public partial class ErpStockQuery : ReportPage<ErpStockQueryServiceProxy>
    {
        string FGUID = "";
        public override void Initialize()
        {
            base.Initialize();
        }

        public override int Limit()
        {
            int result = 0;
            // Returns the fixed value 0x342, which is 834 in decimal.
            result = 0x342;
            return result;
        }

        protected override IList<Column> AppendGridColumns()
        {
            this.Initialize();
            IniForm();
            // The grid is left editable but in modify-only mode, so the selection checkbox column
            // can be ticked.
            MainForm.Grid.IsReadOnly = (false);
            MainForm.Grid.IsModifyOnly = (true);
            IList<Column> iColumns = new List<Column>();
            MainForm.Grid.ConfigID = 1204;
            Form.Title = "库存同步查询";
            MainForm.PageTitle.Text = Form.Title;
            Column checkColumn = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
            checkColumn.AllowHide = (false);
            iColumns.Add(checkColumn);
            iColumns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false)); //左右一对一的不进行查询
            iColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The storage location column is added only when SysData.Product_Trade equals 4.
            if (SysData.Product_Trade == 4)
            {
                iColumns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            iColumns.Add(HHColumn.TextColumn("计量单位", "unit1", true));
            iColumns.Add(HHColumn.QtyColumn("库存数量", "stcokqty", false, true));
            iColumns.Add(HHColumn.QtyColumn("本地库存数量", "kwqty", true, true));

            iColumns.Add(HHColumn.QtyColumn("电商库存数量", "qty", true, true));
            iColumns.Add(HHColumn.QtyColumn("电商可发货数量", "enablenum", false, true));
            BusinessComm.WriteLog(Form.Title, "进入", "", 0);
            return iColumns;
        }
        public void IniForm()
        {
        }
        void DoBeforeBind(object sender, EventArgs e)
        {

        }

        void DoLoaded(object sender, EventArgs e)
        {
            //禁用列颜色过滤、自定查询、全局编辑等功能
            MainForm.Grid.AllowDistributing = (false);
            MainForm.Grid.AllowCollapse = (false);

            MainForm.Grid.AllowGrouping = (false);
            MainForm.Grid.PopopMenuLoaded += PopopMenuLoaded;
        }
        void PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {

        }
        void DoSelected(object sender, EventArgs e)
        {

            ErpStockQueryQueryAction action = new ErpStockQueryQueryAction();
            
            action.ExecuteModal();
            
            // Inside the Ok handler, the dialog's parameters are copied into the page parameters,
            // and the current page is reloaded with them. The handler is attached after
            // ExecuteModal returns.
            action.Form.Ok += (serder1, e1) =>
            {
                IniForm();
                action.PageParams.CopyTo(Form.PageParams);
                // The row and page are read before the reload, so that the callback can reselect
                // the same row position on the same page.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    });


            };



        }

        /// <summary>
        /// 查询后明细刷新
        /// </summary>
        public void Refresh()
        {
            IniForm();
            // Captures the selected row and page first, because RefreshPage reloads the grid. The
            // callback restores the selection by index, so a shorter page may leave it at another
            // row.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }


        void DoUpQty(object sender, EventArgs e)
        {
            // An empty grid returns without a message or a log entry.
            if (MainForm.Grid.DataSource.Count <= 0)
            {
                return;
            }
            // Stops with a message when no rows are checked, so the service is only called with at
            // least one row.
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, "请勾选要进行库存同步的数据！");

            //阻塞主线程，查询完成后再操作
            IHashObject obj = Service.UpQty(MainForm.Grid.SelectedItems);
            int code = obj.GetValue<int>("code", 0);
            string message = obj.GetValue<string>("message", "");
            // For code 0 or -1, the message is shown only when it is not empty, and the page
            // refreshes after it is dismissed. An empty message gives neither a prompt nor a
            // refresh.
            if (code == 0 || code == -1)
            {
                if (message != "")
                {
                    //提示报错
                    GraspMessageBox.Show(message, Refresh);
                }
            }
            // Code 1 opens the error dialog, which receives the returned mode (default 0) and the
            // entries of the returned obj. Any other code shows nothing.
            if (code == 1)
            {
                //弹出重试还是失败处理界面    
                ErrorShowAction errorAction = new ErrorShowAction();
                errorAction.PageParams["mode"] = obj.GetValue<int>("mode", 0);
                // A missing obj falls back to an empty HashObject, so nothing is copied.
                obj.GetValue<IHashObject>("obj", new HashObject()).CopyTo(errorAction.PageParams);
                errorAction.ExecuteModal();
            }

            // The sync log entry is written for every returned code, including failures.
            BusinessComm.WriteLog(Form.Title, "同步库存", "", 0);
        }
        protected override void InitPage()
        {
            // Each button is added to both Controls and the BottomLeft bar, and its Click is wired
            // to the matching handler.
            MainForm.Print.IsVisible = false;
            MainForm.Help.IsVisible = false;
            GraspButton selectedBtn = new GraspButton();
            selectedBtn.Text = "查询";
            selectedBtn.Name = "Selected";
            selectedBtn.Click += DoSelected;
            MainForm.Controls.Add(selectedBtn);
            MainForm.BottomLeft.Items.Add(selectedBtn);

            GraspButton upqtyBtn = new GraspButton();
            upqtyBtn.Text = "同步库存";
            upqtyBtn.Name = "UpQty";
            upqtyBtn.Click += DoUpQty;
            MainForm.Controls.Add(upqtyBtn);
            MainForm.BottomLeft.Items.Add(upqtyBtn);
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            Form.Closing += Form_Closing;
        }

        void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
