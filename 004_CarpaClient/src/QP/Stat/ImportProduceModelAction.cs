/*
 * Drives a pick dialog for produce templates, with a master grid (grid) of templates and a detail
 * grid (grid2) of bill rows. A query refreshes the master grid and resets the detail side. Ticking
 * rows builds a comma-separated bill-id list in strBillIds, which reloads grid2 and re-marks rows
 * on rebind. Quantity edits and detail binding scale each detail qty from its oldqty by a
 * multiplier. Confirming copies the selections onto the form and ReturnRowData, then closes the
 * dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
    public class ImportProduceModelAction : PageAction<ImportProduceModelForm, ImportProduceModelServiceProxy>
    {
        #region 事件处理

        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Comma-separated billnumberid values of the ticked rows; it is rebuilt on every tick
        /// change, cleared by doQuery, and read by doRefreshMx and doBindHistoryData.
        /// </summary>
        String strBillIds = "";

        /// <summary>
        /// The template row that was current when the dialog was confirmed.
        /// </summary>
        public IHashObject ReturnRowData { get; set; }

        public ImportProduceModelAction(ImportProduceModelForm form)
            : base(form)
        {
        }

        public ImportProduceModelAction() { }

        protected override ImportProduceModelForm CreateForm()
        {
            // Builds the form from its gaml layout; the relative path is resolved by GamlReader.
            return GamlReader.LoadForm<ImportProduceModelForm>("QP/Stat/ImportProduceModel.gaml");
        }

        //确认选择
        internal void doConfim(object sender, EventArgs e)
        {
            // The selections are stored before DoOk so the caller can still read them from
            // Form.SelectedItems and ReturnRowData after the dialog closes.
            var items = Form.grid2.SelectedItems;
            Form.SelectedItems.Value = items;
            ReturnRowData = Form.grid.SelectedRowData;
            Form.DoOk();
        }

        //查询

        internal void doQuery(object sender, EventArgs e)
        {

            // The template name text and product id become the master grid's page parameters;
            // stale ticks and detail rows are dropped first so they don't carry over to the new
            // result set.
            IHashObject para = new HashObject();

            para["TempName"] = Form.modelName.Text;
            para["PtypeId"] = Form.ptypeFullName.Value;

            strBillIds = "";
            Form.grid2.Clear();
            Form.grid.Pager.Refresh(para);
        }

        /// <summary>
        /// Pager position seen by the previous SelectAll call; both start at -1, so the first call
        /// never counts as a repeat.
        /// </summary>
        int lastpager = -1;
        int lastpagesize = -1;
        //複選單據
        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject pageParams = Form.PageParams.Clone();
            var list = Form.grid2.SelectedItems;
            IHashObject checkData = e.RowData as IHashObject;
            // Only ticking is limited: when the detail grid already holds more than 500 selected
            // items, the tick is cancelled and a message is shown. Unticking is never blocked.
            if (checkData.GetValue<bool>("selected"))
            {
                if (list.Count > 500)
                {
                    e.Cancel = true;
                    MessageBox.Show("选中后单据超过了500行，请确认！");
                }
            }
        }
        //複選單據
        internal void doCheckBoxIndex(object sender, ColumnChangeEventArgs e)
        {
            // While grid2 is still loading, the change is undone by restoring the old value, so
            // the id list stays in step with what is shown.
            if (Form.grid2.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }
            int i = 0;
            String strBillIdNew = "";
            IHashObject checkData = e.RowData as IHashObject;
            if (checkData == null) return;
            if (checkData.GetValue<bool>("selected"))
            {
                if (strBillIds != "")
                    strBillIds += "," + checkData["billnumberid"].ToString();
                else
                    strBillIds = checkData["billnumberid"].ToString();
            }
            else
            {
                // Unticking rebuilds the list with a leading comma for each kept id, and the
                // removed id leaves an empty entry. For example, "1,2,3" with 2 unticked becomes
                // ",1,,3".
                String[] arrTag = strBillIds.Split(',');
                for (i = 0; i < arrTag.Length; i++)
                {
                    if (arrTag[i] != "")
                    {
                        if (arrTag[i] == checkData["billnumberid"].ToString())
                            strBillIdNew += ",";
                        else
                            strBillIdNew += "," + arrTag[i];
                    }
                }
                strBillIds = strBillIdNew;
            }
            // The details are reloaded only when the rebuilt string is not empty.
            if (!string.IsNullOrEmpty(strBillIds))
            {
                doRefreshMx();
            }
        }

        /// <summary>
        /// 刷新明细资料方法
        /// </summary>
        public void doRefreshMx()
        {
            IHashObject pageParams = new HashObject();
            pageParams["nbillids"] = strBillIds;
            // The branch id is taken from the page parameters the dialog was opened with.
            // SelectAll runs in the refresh callback so it acts on the rows that were just loaded.
            pageParams["stypeid"] = PageParams.GetValue<string>("stypeid");
            Form.grid2.Pager.Refresh(pageParams, () =>
            {
                Form.grid2.SelectAll();
            });
        }
        //复选数量变化，更新被选择的行数据
        internal void doNumChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject checkData = e.RowData as IHashObject;
            // The edited value is a multiplier for every detail row with the same producemodelid.
            // An empty string resets qty to oldqty; any other text must parse as a decimal (for
            // example oldqty 4 and "2.5" give 10); null clears qty.
            if (e.Value != null)
            {
                if (e.Value.ToString() == "")
                {
                    var list = Form.grid2.SaveData();
                    for (int i = 0; i < list.Count; i++)
                    {
                        IHashObject data = list[i] as IHashObject;
                        if (checkData.GetValue<Int32>("producemodelid") == data.GetValue<Int32>("producemodelid"))
                        {
                            data["qty"] = data.GetValue<decimal>("oldqty", 0);
                            Form.grid2.ModifyRowData(i, data, true);
                        }
                    }
                }
                else
                {
                    var list = Form.grid2.SaveData();
                    for (int i = 0; i < list.Count; i++)
                    {
                        IHashObject data = list[i] as IHashObject;
                        if (checkData.GetValue<Int32>("producemodelid") == data.GetValue<Int32>("producemodelid"))
                        {
                            data["qty"] = data.GetValue<decimal>("oldqty", 0) * decimal.Parse(e.Value.ToString());
                            Form.grid2.ModifyRowData(i, data, true);
                        }
                    }
                }
            }
            else
            {
                var list = Form.grid2.SaveData();
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject data = list[i] as IHashObject;
                    if (checkData.GetValue<Int32>("producemodelid") == data.GetValue<Int32>("producemodelid"))
                    {
                        if (e.Value == null)
                            data["qty"] = null;
                        else
                            data["qty"] = data.GetValue<decimal>("oldqty", 0);
                        Form.grid2.ModifyRowData(i, data, true);
                    }
                }
            }
        }
        //绑定复选
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            IList list = (sender as DataGrid).DataSource;
            // On rebind, rows whose bill id is in the list get selected set to true.
            if (strBillIds != "")
            {
                String[] arrTag = strBillIds.Split(',');
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject data = list[i] as IHashObject;
                    for (int j = 0; j < arrTag.Length; j++)
                    {
                        if (data["billnumberid"].ToString() == arrTag[j].ToString())
                        {
                            data["selected"] = true;
                        }
                    }
                }
            }
        }




        public void SelectAll(object sender, EventArgs e)
        {
            try
            {

                HashObject pageParams = new HashObject();

                // A second call for the same page index and page size sets nbillId to empty and
                // clears the id list, so grid2 is emptied.
                if (Form.grid.Pager.PageIndex == lastpager && lastpagesize == Form.grid.Pager.PageSize)
                {
                    pageParams["nbillId"] = "";
                    strBillIds = "";
                }
                lastpagesize = Form.grid.Pager.PageSize;
                lastpager = Form.grid.Pager.PageIndex;
                if (pageParams.GetValue<String>("nbillId").Length == 0)
                    Form.grid2.Clear();
                else
                {
                    Form.grid2.Pager.Refresh(pageParams);
                    Form.grid2.SelectAll();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 明细绑定完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doGrid2Binded(object sender, EventArgs e)
        {

  
            // After the details bind, each detail row of the current template gets qty = oldqty ×
            // the template's num; for example oldqty 2 and num 3 give 6.
            IHashObject data = Form.grid.SelectedRowData;
            var list = Form.grid2.SaveData();

            decimal num = data.GetValue<decimal>("num");
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject data1 = list[i] as IHashObject;
                if (data.GetValue<Int32>("producemodelid") == data1.GetValue<Int32>("producemodelid"))
                {
                    data1["qty"] = data1.GetValue<decimal>("oldqty", 0) * data.GetValue<decimal>("num", 0);
                    Form.grid2.ModifyRowData(i, data1, true);
                }
            }
        }
        #endregion
        private void ebw() { Form.grid2.SelectAll(); }
    }
}
