/*
 * Drives the page for opening the books: opening the whole system, reversing that opening, and
 * opening or reversing single branches from a grid browsed one level at a time. doStart runs a
 * two-step exchange: CanStart checks the opening stock first, and only a reply code of 0 leads on
 * to Start. Each numeric result code is turned into its own message. Checkbox changes in the grid
 * go through doSaveChange3, which asks for confirmation and then calls the branch service methods,
 * which return their results directly. Grid navigation shares one value, PageParams["parid"],
 * which the selection, previous/next, double-click and pager refresh handlers all read or write.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Carpa.Collections;
using Carpa.Net;
using System.Collections.Generic;
using CarpaServer.Service.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

//【建账】页面

namespace CarpaClient.Service
{
    public class KaiZhangAction : PageAction<KaiZhangForm, KaiZhangServiceProxy>
    {
        public KaiZhangAction(KaiZhangForm form) : base(form)
        {

        }

        public KaiZhangAction()
        {

        }

        protected override KaiZhangForm CreateForm()
        {
            // The layout comes from a gaml resource, so control names such as startdate, btnStart
            // and Grid must match that file.
            return GamlReader.LoadForm<KaiZhangForm>("Service/KaiZhang.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();         
        }

        internal void doStart(object sender, EventArgs e)
        {           
            // The date is copied into a local string before the service calls, and the nested
            // Start callback reuses this same value.
            string startdate = this.Form.startdate.Value.ToString();  
            this.Service.AutoDisableOwningForm = true;

            Service.CanStart(delegate(IHashObject obj)
            {
                // A code of 0 lets opening continue, and -1 to -4 each pick a message. Any other
                // code shows nothing.
                int re = obj.GetValue<int>("re", 0);

                if (re == 0)
                {
                    Service.Start(startdate, delegate(int re1)
                    {
                        switch (re1)
                        {
                            // On success the two buttons swap (Start off, End on), the reverse of
                            // what doEndStart does on its own success.
                            case 0:
                                this.Form.btnStart.IsEnabled = false;
                                this.Form.btnEnd.IsEnabled = true;
                                MessageBox.Show("系统期初建账处理完毕，可以开始过账了！");
                                break;
                            case -1:
                                MessageBox.Show("操作数据库失败，请稍后重试！");
                                break;
                            case -2:
                                MessageBox.Show("系统已经开账，可以作账了，不能再开账！");
                                break;
                            case -3:
                                MessageBox.Show("先进先出法，期初库存中存在有库存但是库存金额为零的商品，不能开账！");
                                break;
                            // Code -4 reports that opening succeeded with a stock warning, but the
                            // buttons are not swapped here, unlike code 0.
                            case -4:
                                MessageBox.Show("系统开账成功，但虚拟库存计算错误，请在库存管理==》可用库存查询处重新配置“草稿配置”并保存，这将会重算可用库存！");
                                break;
                        }
                    });
                }
                else
                {
                    // Odd codes mean the no-negative-stock rule and even codes mean FIFO costing.
                    // Codes -1/-2 concern the stock header and -3/-4 the size detail. kfullname
                    // and pfullname from the same reply name the warehouse and product that
                    // failed.
                    switch (re)
                    {
                        case -1:
                            MessageBox.Show("不允许负库存，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" + 
                                            obj.GetValue<string>("pfullname") + "】期初有负库存或库存金额为负，不能开账！");
                            break;
                        case -2:
                            MessageBox.Show("先进先出法，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" +
                                            obj.GetValue<string>("pfullname") + "】期初有负库存或库存金额为负，不能开账！");
                            break;
                        case -3:
                            MessageBox.Show("不允许负库存，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" +
                                            obj.GetValue<string>("pfullname") + "】期初尺码明细有负库存或库存金额为负，不能开账！");
                            break;
                        case -4:
                            MessageBox.Show("先进先出法，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" +
                                            obj.GetValue<string>("pfullname") + "】期初尺码明细有负库存或库存金额为负，不能开账！");
                            break;
                    }
                    
                }

            });
            
        }

        internal void doEndStart(object sender, EventArgs e)
        {
            string startdate = this.Form.startdate.Value.ToString();  
            this.Service.AutoDisableOwningForm = true;
            // Codes not listed, such as -2 or -4, show no message and leave the buttons as they
            // are.
            this.Service.EndStart(startdate, delegate(int re)
            {
                switch (re)
                {
                    case 0:
                        this.Form.btnStart.IsEnabled = true;
                        this.Form.btnEnd.IsEnabled = false;
                        MessageBox.Show("系统回复到期初状态，可以继续修改期初！");
                        break;
                    case -1:
                        MessageBox.Show("操作数据库失败，请稍后重试！");
                        break;
                    case -3:
                        MessageBox.Show("已经有过账单据，不能回到期初！");
                        break;
                    case -5:
                        MessageBox.Show("系统还未开账！");
                        break;
                    case -6:
                        MessageBox.Show("有使用过VIP支付的POS小票存在，不能反开账！");  
                        break;
                }
            });
        }

        internal void doSaveChange3(object sender, ColumnChangeEventArgs e)
        {            
            // e.Value is the new checkbox state for the row: true asks to open the branch, false
            // asks to reverse the opening.
            bool isOpen = (bool)e.Value;

            HashObject obj = (HashObject)e.RowData;

            string branchID = obj.GetValue<string>("branchid");
            string branchName = obj.GetValue<string>("fullname");

            if (isOpen)
            {
                // This is a direct call that returns at once. When it returns true, the row's
                // iniover flag is reset and written back to the grid before the error check is
                // called with a true condition.
                bool IsSelfIniyear = Service.JmIsSelfiniyear(branchID);
                if (IsSelfIniyear)
                {
                    obj["iniover"] = false;
                    Form.Grid.ModifySelectedRowData(obj);
                    UIUtils.CheckError(true, "开账失败 ！此加盟机构配置不允许总部同时年结、不允许总部同时开账");
                }

                // On OK, CanBranchStart runs first, and StartBranch is reached only when its "re"
                // code is zero or positive. On Cancel, iniover is set back to 0 on the row object.
                MessageBox.Confirm(string.Format("确认对机构〖{0}〗开帐吗?", obj["fullname"]), delegate(bool isOK)
                {
                    if (isOK)
                    {
                        // A negative code is passed on together with the reply object, because the
                        // message needs kfullname and pfullname from it.
                        IHashObject o = Service.CanBranchStart(branchID);
                        int res = o.GetValue<int>("re", 0);
                        if (res < 0)
                        {
                            JudeJMCanStartResFlag(res, o, branchName);
                        }
                        else
                        {
                            res = this.Service.StartBranch(branchID);
                            JudeJMStartResFlag(res, branchName);
                        }
                    }
                    else
                    {
                        obj["iniover"] = 0;
                    }
                });
            }
            else
            {
                MessageBox.Confirm(string.Format("确认对机构〖{0}〗反开帐吗?", obj["fullname"].ToString()), delegate(bool isOK)
                {
                    if (isOK)
                    {
                        // The branch opening is reversed with the same result codes as doEndStart,
                        // each prefixed with the branch name.
                        int res = this.Service.EndBranchStart(branchID);
                        switch (res)
                        {
                            case 0:
                                MessageBox.Show(string.Format("对〖{0}〗反开帐成功！", branchName));
                                break;
                            case -1:
                                MessageBox.Show("操作数据库失败，请稍后重试！");
                                break;
                            case -3:
                                MessageBox.Show(string.Format("〖{0}〗已经有过账单据，不能回到期初！", branchName));
                                break;
                            case -5:
                                MessageBox.Show(string.Format("〖{0}〗还未开账！", branchName));
                                break;
                            case -6:
                                MessageBox.Show(string.Format("〖{0}〗有使用过VIP支付的POS小票存在，不能反开账！", branchName));  
                                break;
                        }
                        // The pager is refreshed after every confirmed reversal, whatever code
                        // came back, so the grid shows the flags the server now holds.
                        Form.Grid.Pager.Refresh();
                    }
                    else
                    {
                        // Cancel sets the checkbox back to its checked value of 1.
                        obj["iniover"] = 1;
                    }

                });
            }
        }

        /// <summary>
        /// 判断加盟机构开账执行结果标识，并弹出相应提示。
        /// </summary>
        private void JudeJMStartResFlag(int res, string branchName)
        {
            // These codes match the whole-system Start callback, but each message names the
            // branch. Codes outside 0 to -4 show nothing.
            switch (res)
            {
                case 0:
                    MessageBox.Show(string.Format("〖{0}〗开帐成功！", branchName));
                    break;
                case -1:
                    MessageBox.Show("操作数据库失败，请稍后重试！");
                    break;
                case -2:
                    MessageBox.Show(string.Format("〖{0}〗已经开账，不能再开账！", branchName));
                    break;
                case -3:
                    MessageBox.Show(string.Format("〖{0}〗先进先出法，期初库存中存在有库存但是库存金额为零的商品，不能开账！", branchName));
                    break;
                case -4:
                    MessageBox.Show(string.Format("〖{0}〗成功，但虚拟库存计算错误，请在库存管理==》可用库存查询处重新配置“草稿配置”并保存，这将会重算可用库存！", branchName));  
                    break;
            }
        }

        /// <summary>
        /// 判断加盟机构能否开账执行结果标识，并弹出相应提示。
        /// </summary>
        private void JudeJMCanStartResFlag(int res, IHashObject obj, string branchName)
        {
            // Only negative codes reach this method. Code -5, branch already opened, is caught at
            // this check stage instead of in StartBranch.
            switch (res)
            {
                case -1:
                    MessageBox.Show("〖" + branchName + "〗不允许负库存，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" +
                                    obj.GetValue<string>("pfullname") + "】期初有负库存或库存金额为负，不能开账！");
                    break;
                case -2:
                    MessageBox.Show("〖" + branchName + "〗先进先出法，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" + 
                                    obj.GetValue<string>("pfullname") + "】期初有负库存或库存金额为负，不能开账！");
                    break;
                case -3:
                    MessageBox.Show("〖" + branchName + "〗不允许负库存，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" +
                                    obj.GetValue<string>("pfullname") + "】期初尺码明细有负库存或库存金额为负，不能开账！");
                    break;
                case -4:
                    MessageBox.Show("〖" + branchName + "〗先进先出法，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" +
                                    obj.GetValue<string>("pfullname") + "】期初尺码明细有负库存或库存金额为负，不能开账！");
                    break;
                case -5:
                    MessageBox.Show("〖" + branchName + "〗已经开账，不能再开账！");
                    break;
            }
        }
      
        public void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
           
        }

        /// <summary>
        ///数据绑定完成
        ///设置是否可复选
        /// </summary>
        internal void OnAfterDataBind(object sender, EventArgs e)
        {
            XWGrid grid = sender as XWGrid;

            // rowIndex counts rows in the order the foreach visits them, and that index is used to
            // address each row's checkbox.
            IList dataList = grid.SaveData();
            int rowIndex = 0;
            foreach (HashObject rowData in dataList)
            {
                // 该节点无子节点,并且不是路点机构，自身
                if ((rowData.GetValue<int>("sonnum") == 0 && rowData.GetValue<int>("branchtype") != 0))
                {
                    // The checkbox in column index 2 is shown only for rows where sonnum is 0 and
                    // branchtype is not 0. All other rows have it hidden.
                    grid.SetRowCheckBoxVisible(rowIndex, grid.Columns[2], true);               
                }
                else
                {
                    grid.SetRowCheckBoxVisible(rowIndex, grid.Columns[2], false);     
                }

                rowIndex++;
            }

            // After each bind the first row is selected and the Prev/Next buttons are set from it.
            grid.SelectedRowIndex = 0;

            IHashObject selectedRowData = grid.GetRowData(0);            
            ControlPrevNextBtn(selectedRowData);
        }

        protected virtual void ControlPrevNextBtn(IHashObject selectedRow)
        {
            if (selectedRow != null)
            {
                
                // Prev is enabled only below the top level. For example, a row with leveal 2 can
                // go up, but a row with leveal 1 cannot.
                int leveal = selectedRow.GetValue<int>("leveal");  
                if (leveal > 1)
                    Form.btnPrev.IsEnabled = true;
                else
                    Form.btnPrev.IsEnabled = false;

                if (selectedRow.GetValue<int>("haschild") == 1)
                    Form.btnNext.IsEnabled = true;
                else
                    Form.btnNext.IsEnabled = false;
            }
            else
            {
                // With no row, only Next is turned off and Prev keeps its last state.
                Form.btnNext.IsEnabled = false; 
            } 
        }

        public void OnPrevLayer(object sender, EventArgs e)
        {
            IHashObject ho = Form.Grid.SelectedRowData;

            // With a selected row, its prevparid becomes the filter. With no row, the last 5
            // characters are cut from the current parid, one level per 5 characters. For example,
            // "0000100002" becomes "00001".
            if (ho != null)
                this.PageParams["parid"] = ho.GetValue<string>("prevparid");
            else
                this.PageParams["parid"] = AppUtils.Left(PageParams.GetValue<string>("parid"), PageParams.GetValue<string>("parid", "").Length - 5);  

            Form.Grid.Pager.Refresh(PageParams);
        }

        public void OnNextLayer(object sender, EventArgs e)
        {
            IHashObject ho = Form.Grid.SelectedRowData;

            if (ho == null) return;
            // Next always moves one level down, using the selected branch's id as the new parent.
            this.PageParams["parid"] = ho.GetValue<string>("branchid");
            Form.Grid.Pager.Refresh(PageParams);
        }

        public void OnRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject selectedRow = Form.Grid.SelectedRowData;

            // A double-click goes down a level only for rows whose haschild is 1. Other rows do
            // nothing.
            if (selectedRow.GetValue<int>("haschild") == 1)
            {
                this.PageParams["parid"] = selectedRow.GetValue<string>("branchid");
                Form.Grid.Pager.Refresh(PageParams);
            }
        }

        internal void OnSelectionChanged(object sender, EventArgs e)
        {    
            IHashObject selectedRow = Form.Grid.SelectedRowData;  
            if (selectedRow != null)
            {
                // parid is updated here without a refresh, so it holds the selected row's id until
                // a navigation handler overwrites it.
                this.PageParams["parid"] = selectedRow.GetValue<string>("branchid"); 
                ControlPrevNextBtn(selectedRow);                  
            }
        }
        /// <summary>
        /// 设置行号
        /// </summary>
        internal void doGetRowNo(object sender, DataGridGetRowNoEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;

            if (row.GetValue<int>("haschild") > 0)
            {
                // A row that has children gets ".." added to its number, so "3" is shown as "3..".
                e.RowNo = e.RowNo + "..";   
            }
        }
    }
}
