/*
 * Shows a grid of documents for a date range and two status choices, lets the user tick rows, and
 * sends the ticked rows to the service for syncing. DoLoading builds the grid columns and hooks
 * the form's Loaded event, so the first query runs through DoSelected once the form is shown.
 * Every query stores its filters in PageParams, rebinds the grid from Service.DoSelected and puts
 * the cursor back on the row index it had before. DoUpdata reruns that query when the service
 * returns code 0 or -1 with a message, and opens an error page for code 1.
 */
using CarpaServer.Other.SelveLio.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
namespace CarpaClient.Other.SelveLio
{
    public class OrderPostAction : PageAction<OrderPostForm,OrderPostServiceProxy>
    {
        public OrderPostAction(OrderPostForm form):base(form) { }
        public OrderPostAction() { }
        protected override OrderPostForm CreateForm()
        {  
            return GamlReader.LoadForm<OrderPostForm>("Other/SelveLio/OrderPost.gaml");
        }
        public override void Initialize()
        {
            // Both dates start as today, so the first automatic query covers the current day only.
            base.Initialize();
            this.Form.Query1.IsVisible = false;
            this.Form.BeginDate.Value = DateTime.Now;
            this.Form.EndDate.Value = DateTime.Now;
        }
        internal void DoLoading(object sender, EventArgs e)
        {
            this.Form.Grid.IsReadOnly = false;
            this.Form.Grid.IsModifyOnly = true;
            this.Form.Grid.ShowFooter = false;
            this.Form.Grid.ConfigID = 1198;
            // The tick box column is bound to the "selected" key, which DoReverse flips on each
            // row, and AllowHide is off so the column stays available.
            Column selectcolumn = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
            selectcolumn.AllowHide = false;
            this.Form.Grid.Columns.Add(selectcolumn);
            this.Form.Grid.Columns.Add(HHColumn.TextColumn("生成单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.Grid.Columns.Add(HHColumn.TextColumn("电商单据编号", "erpnumber", true, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.Grid.Columns.Add(HHColumn.TextColumn("单据日期", "date", true, true, System.Windows.HorizontalAlignment.Left, 0));
            this.Form.Grid.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            this.Form.Grid.Columns.Add(HHColumn.TextColumn("订单状态", "billsort", true, true, System.Windows.HorizontalAlignment.Left, 0));
            TextColumn menu = (TextColumn)HHColumn.TextColumn("是否结存", "isorderpos", true, true, System.Windows.HorizontalAlignment.Left, 0);
            menu.GetDisplayText += Doisprint;
            this.Form.Grid.Columns.Add(menu);
            // The query is hooked to Loaded rather than run here, so it runs only once the form
            // has loaded.
            this.Form.Loaded += Form_Loaded;
            BusinessComm.WriteLog(this.Form.Title, "进入");
        }
        private void Form_Loaded(object sender, EventArgs e)
        {
            DoSelected(sender, e);
        }
        internal void Doisprint(object sender,ColumnGetDisplayTextEventArgs e)
        {
            // Maps the stored flag to text: "1" shows 已结存, "0" shows 未结存, and any other value,
            // including an empty one, shows nothing.
            e.Text= e.Text=="1"?"已结存":e.Text=="0"?"未结存":"";
        }
        internal void DoAllChoose(object sender, EventArgs e)
        {
            Form.Grid.SelectAll();
        }
        internal void DoReverse(object sender, EventArgs e)
        {
           // The cursor row is read before the grid is rebound, so SelectOldIndex can restore it
           // on the new data.
           int index = Form.Grid.SelectedRowIndex;
           IList list=Form.Grid.SaveData();
           bool selected;
           foreach (IHashObject i in list)
           {
               // A row without the "selected" key counts as unticked, so it becomes ticked.
               selected = i.GetValue("selected",false);
               i["selected"] = !selected;
           }
           Form.Grid.DataSource = list;
           CarpaClient.Common.ReportCommon.SelectOldIndex(Form.Grid,index);
        }
        /// <summary>
        /// 同步事件
        /// </summary>
        internal void DoUpdata(object sender, EventArgs e)
        {
            // Nothing is sent when no row has the cursor; otherwise the selected items and the
            // ErpStatue position go to the service.
            if (Form.Grid.SelectedRowIndex < 0)
                return;
            IHashObject tr=Service.UpdateMoneInfo(Form.Grid.SelectedItems, Form.ErpStatue.SelectedIndex);
            int code = tr.GetValue("code",0);
            string msg = tr.GetValue("message","");
            // For codes 0 and -1 the query reruns only after a non-empty message box is closed; an
            // empty message leaves the grid unchanged.
            if (code == 0 || code == -1)
            {
                if(msg!="") GraspMessageBox.Show(msg, () => { DoSelected(sender, e); });
                
            }
            else if (code == 1)
            {
                // Code 1 opens a modal error page with the returned mode (0 if absent) and every
                // entry of the returned obj copied into its page parameters; other codes show
                // nothing, and the log entry is written in every case.
                ErrorShowAction action = new ErrorShowAction();
                action.PageParams["mode"] = tr.GetValue("mode", 0);
                tr.GetValue("obj",new HashObject()).CopyTo(action.PageParams);
                action.ExecuteModal();
            }
            BusinessComm.WriteLog(this.Form.Title, "同步");
        }
        /// <summary>
        /// 查询
        /// </summary>
        internal void DoSelected(object sender, EventArgs e)
        {
            if(Form.BeginDate.Date>Form.EndDate.Date)
            {
                Form.BeginDate.Focus(true);
                UIUtils.CheckError(true, "开始日期不能大于结束日期");
            }
            // Dates are sent as yyyy-MM-dd text without time; the two combo boxes send their
            // selected positions, not their texts.
            PageParams["begindate"] = Form.BeginDate.Date.Value.ToString("yyyy-MM-dd");
            PageParams["enddate"] = Form.EndDate.Date.Value.ToString("yyyy-MM-dd");
            PageParams["erpstatue"] = Form.ErpStatue.SelectedIndex;
            PageParams["posstatue"]=Form.PosStatue.SelectedIndex;
            int index = Form.Grid.SelectedRowIndex;
            Form.Grid.DataSource = Service.DoSelected(PageParams);
            CarpaClient.Common.ReportCommon.SelectOldIndex(Form.Grid, index);
        }
    }
}
