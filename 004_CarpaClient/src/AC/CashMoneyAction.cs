/*
 * Edits the cash-flow allocation rows for the entries of a voucher in a grid. Initialize takes the
 * entry details from its own page params or from the previous page params in ServerContext. It
 * keeps a copy in detailsdata and the unallocated amount per entry in balance, then narrows the
 * grid to rows matching those details. Edits, added or deleted rows and restores set _ismodified,
 * which makes doFormClose ask before closing. doSave runs doSaveCheck, which stores the grid rows
 * in Returndate and compares their totals with balance; it then either saves through the service
 * or just confirms the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;

using CarpaServer.AC.Proxy;
using CommonAttribute;

using CarpaClient;
using agc = CarpaClient.AC;
namespace CarpaClient.AC
{
    [ExtendMap()]
    public class CashMoneyAction : PageAction<CashMoneyForm, CashMoneyServiceProxy>
    {
        #region 声明成员变量

        /// <summary>
        /// Holds "details" (the original rows) and "balance"; this class reads it only through
        /// Clone(true) copies, so grid edits work on copies.
        /// </summary>
        private IHashObject detailsdata;
        /// <summary>
        /// Keys are entry rowindex values as strings and values are amounts left to allocate;
        /// doSaveCheck subtracts row totals from a copy of it.
        /// </summary>
        private IHashObject balance;//尚未分配完成的主附表金额

        #endregion


        #region 构造函数
        public CashMoneyAction(CashMoneyForm form)
            :base(form)
        { 
        }

        public CashMoneyAction()
        {
        }
        #endregion

        #region 创建UI实体
        protected override CashMoneyForm CreateForm()
        {
            return GamlReader.LoadForm<CashMoneyForm>("AC/CashMoney.gaml");
        }
        #endregion

        #region Initialize
        public override void Initialize()
        {
            base.Initialize();

            // The isreadonly flag locks the grid and the restore, add and delete buttons; showsave
            // changes the OK caption and makes doSave call the service.
            Form.grid.IsReadOnly = PageParams.GetValue<bool>("isreadonly", false);
            bool b = !( PageParams.GetValue<bool>("isreadonly", false));
            Form.Reduction.IsEnabled = b;
            Form.AddRow.IsEnabled = b;
            Form.deleteRow.IsEnabled = b;
            Form.ok.Text = PageParams.GetValue<bool>("showsave", false) ? "保 存" : "确 定";

            // When "details" is in the page params they are cloned; otherwise the previous page
            // params stored in ServerContext are reused.
            detailsdata = PageParams.ContainsKey("details") ? PageParams.Clone(true) : (IHashObject)ServerContext["oldpageparams"];
            balance = detailsdata.Clone(true).GetValue<IHashObject>("balance");
            doUpadateDetailsData();
        }
        #endregion

        #region 生成还原按钮的点击事件
        public void doReduction(object sender, EventArgs e)
        {
            // Replaces the grid rows with a fresh copy of the original details and resets balance;
            // it still counts as a change, so closing asks first.
            Form.grid.DataSource = detailsdata.Clone(true).GetValue<IList>("details", null);
            balance = detailsdata.Clone(true).GetValue<IHashObject>("balance");
            _ismodified = true;
        }

        /// <summary>
        /// Keeps only grid rows whose usercode and rowindex both match a detail row, adding a row
        /// once for each match; if nothing matches, the grid shows the original details instead.
        /// </summary>
        private void doUpadateDetailsData()
        {
            IList griddata = Form.grid.DataSource;
            IList detailsdatatemp = detailsdata.Clone(true).GetValue<IList>("details", null);
            IList details = new List<HashObject>();
            foreach (IHashObject item in griddata)
            {
                foreach (IHashObject item1 in detailsdatatemp)
                {
                    if (item.GetValue<string>("usercode", "").Equals(item1.GetValue<string>("usercode", "")) && item.GetValue<int>("rowindex").Equals(item1.GetValue<int>("rowindex")))
                    {
                        details.Add(item);
                    }
                }
            }
            if (details.Count > 0)
                Form.grid.DataSource = details;
            else
                Form.grid.DataSource = detailsdatatemp;
        }
        #endregion

        #region 科目名称值改变时，主附表科目自动填好
        public void doACChange(object sender, ColumnChangeEventArgs e)
        {
            // listitem on the selected row indexes into details, and the row is replaced by a copy
            // of that entry; listitem 2 copies details[2], and a missing listitem gives entry 0.
            int listItem = Form.grid.SelectedRowData.GetValue<int>("listitem", 0);

            IHashObject selfDetailsData = (IHashObject)detailsdata.Clone(true).GetValue<IList>("details")[listItem];
            Form.grid.ModifySelectedRowData(selfDetailsData);
            _ismodified = true;
        }
        #endregion

        #region 保存按钮的点击事件
        public void doSave(object sender, EventArgs e)
        {
            #region  保存检查

            string cansave = "";
            string hasitem = "";
            string isbalance = "";
            doSaveCheck(ref cansave, ref hasitem, ref isbalance);

            #endregion

            if (cansave != "")
            {
                MessageBox.Show(cansave);
                Returndate = null;
            }
            else
                if (isbalance != "" || hasitem != "")
                    MessageBox.Confirm(string.Format("提示:\n  {0}{1}是否继续？", isbalance, hasitem), result =>
                    {
                        if (!result) return;
                        doSave();
                    });
                else
                    doSave();
        }

        private void doSaveCheck(ref string cansave, ref string hasitem, ref string isbalance)
        {
            // Returndate is set before any check; an empty or read-only grid returns with all
            // three messages empty, so doSave goes straight on.
            Returndate = Form.grid.SaveData();
            if (Returndate.Count < 1 || Form.grid.IsReadOnly) return;

            //主附表ID检查
            hasitem = ","; //先赋值为,跟下面的表示号码一起看
            IHashObject balancenew = balance.Clone(true);
            string rows;
            foreach (IHashObject form in Returndate)
            {
                rows = form.GetValue<string>("rowindex");
                // Each row's total is taken from its entry's remaining amount; balance 100 with
                // rows of 60 and 30 leaves 10.
                balancenew[rows] = balancenew.GetValue<decimal>(rows) - form.GetValue<decimal>("total");
                // Rows with neither a main nor an addition item id are listed once per entry
                // number; the surrounding commas make Contains match whole numbers, so ",1," is
                // not found in ",12,".
                if (string.IsNullOrEmpty(form.GetValue<string>("mainitemsid")) && string.IsNullOrEmpty(form.GetValue<string>("additionitemsid")) && !hasitem.Contains("," + rows + ","))
                    hasitem += rows + ",";
            }
            hasitem = hasitem.Trim(',');

            foreach (KeyValuePair<string, object> kv in balancenew)
            {
                // The sign of the original balance normalises the test for negative entries:
                // original -100 with rows totalling -120 leaves 20, times -1 gives -20, so it
                // counts as over-allocated.
                int n = (balance.GetValue<decimal>(kv.Key, 0) < 0) ? -1 : 1;
                decimal ss = Convert.ToDecimal(kv.Value) * n;
                if (ss < 0)
                    cansave += kv.Key + ",";
                else if (ss > 0)
                    isbalance += kv.Key + ",";
            }

            // Over-allocation blocks saving in doSave; unallocated amounts and incomplete item
            // data only ask for confirmation.
            if (cansave != "")
                cansave = cansave.TrimEnd(',') + " 号分录金额总额超出，不能保存！";
            if (isbalance != "")
                isbalance = isbalance.TrimEnd(',') + " 号分录金额未分配完\n  ";
            if (hasitem != "")
                hasitem = hasitem + " 号分录主附表信息不完整\n  ";
        }

        private void doSave()
        {
            var griddata = Form.grid.SaveData();
            // With the Acpitdataflow setting on, an empty grid cannot be saved at all.
            if (SysData.Acpitdataflow && (griddata == null || griddata.Count < 1))
            {
                MessageBox.Show("没有流量，不能保存！");
                return;
            }
            // With showsave, the rows are saved against BillNumberId, and the form completes only
            // when the service returns a positive count; without it, the form completes at once
            // with Returndate holding the checked rows.
            if (PageParams.GetValue<bool>("showsave", false))
                Service.Save(Convert.ToInt32(Form.BillNumberId.Value), Form.grid.SaveData(), onSuccess =>
                {
                    MessageBox.Show(onSuccess > 0 ? "保存成功！" : "保存失败，请检查后重试！", () =>
                    {
                        if (onSuccess > 0)
                        {
                            _ismodified = false;
                            Form.DoOk();
                        }
                    });
                });
            else
            {
                _ismodified = false;
                Form.DoOk();
            }
        }
        #endregion

        #region 表单关闭事件

        private bool _ismodified = false;

        /// <summary>
        /// Closing is cancelled while changes are unsaved, and the form closes through Close(true)
        /// only after the user confirms.
        /// </summary>
        public void doFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_ismodified == true)
            {
                e.Cancel = true;
                MessageBox.Confirm("是否确认退出(不保存流量)？", close =>
                    {
                        if (close)
                        {
                            Form.Close(true);
                        }
                    });

            }

        }

        #endregion

        #region 单元格之前事件
        public void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject seldata = Form.grid.SelectedRowData;
            if (seldata == null)
            {
                seldata = new HashObject();
            }
            var data = seldata;
            // Edits are refused for mainitemsid on isloss rows, and for every column except
            // listitem while rowindex is 0 or missing. A new row must therefore pick its entry
            // through listitem first, which doACChange then fills.
            if ((e.Column.DataField == "mainitemsid" && data.GetValue<bool>("isloss", false)) || (e.Column.DataField != "listitem" && data.GetValue<int>("rowindex", 0) == 0))
            {
                e.Cancel = true;
            }
            else
                _ismodified = !Form.grid.IsReadOnly;

        }

        #endregion

        #region 添加行
        public void doAddRow(object sender, EventArgs e)
        {
            // The new row is empty, so it has rowindex 0 and only listitem can be edited until an
            // entry is picked.
            Form.grid.AppendRowData(new HashObject(), true);
            _ismodified = true;
        }
        #endregion
        #region 删除行
        public void deleteRow(object sender, EventArgs e)
        {
            Form.grid.DeleteSelectedRow();
            _ismodified = true;
        }
        #endregion
        #region 资金分录保存返回列表重新赋值
        private IList returnData;
        /// <summary>
        /// Rows from the last doSaveCheck; set to null when saving is refused for over-allocation.
        /// </summary>
        public IList Returndate
        {
            get { return returnData; }
            set { returnData = value; }
        }
        #endregion

    }
}
