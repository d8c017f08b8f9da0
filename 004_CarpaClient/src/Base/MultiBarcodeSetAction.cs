/*
 * Drives a grid dialog where several barcodes are entered for one item, and hands back the row
 * ticked as default. Initialize reads a server-supplied table of barcodes already assigned
 * elsewhere, plus this item's key, and locks the grid when opened for viewing. doOk drops blank
 * rows and renumbers sortid. It then rejects semicolons, more than 50 codes, codes repeated in the
 * grid, a missing default, and codes found under other keys of that table before closing with OK.
 * SelectChange keeps at most one row ticked as default.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class MultiBarcodeSetAction : PageAction<MultiBarcodeSetForm, MultiBarcodeSetServiceProxy>
    {
        #region InitializeForm

        /// <summary>
        /// Empty after doOk found no barcodes; otherwise a clone of the row whose defaultselected
        /// is 1, taken when doOk runs.
        /// </summary>
        public IHashObject ReturnDefaultRowData
        {
            get
            {
                return _returnrowdata;
            }
        }
        public override void Initialize()
        {
            base.Initialize();
            // The field is static, so this assignment replaces the table seen by every instance of
            // this action.
            ptypeEditMultiBarcode = ServerContext["ptypeeditmultibarcode"] as HashObject;
            // Identifies the current item's own entry in ptypeEditMultiBarcode, which doOk skips
            // so the item's own codes are not reported as clashes.
            key = ServerContext["key"].ToString();
            // Either the view flag or ifptypedetail equal to "1" opens the dialog read-only: grid
            // editing, Delete and OK are all disabled.
            if (PageParams.GetValue<bool>("view", false) || PageParams.GetValue<string>("ifptypedetail", "0") == "1")
            {
                Form.grid.IsReadOnly = true;
                Form.btnDelete.IsEnabled = false;
                Form.btnOk.IsEnabled = false;
            }
        }
        #endregion InitializeForm
        #region Operation

        internal void DoSelectionChanged(object sender, System.EventArgs e)
        {

        }
        internal void doDelete(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            int index = Form.grid.SelectedRowIndex;
            // Nothing happens when no row is selected.
            if (data == null)
                return;
            Form.grid.DeleteRow(index);
        }

        internal void doOk(object sender, System.EventArgs e)
        {
            IList data = Form.grid.SaveData();
            IList datalist = new List<HashObject>();
            int i = 0;
            // Kept rows get consecutive sortid values: for rows "A", "", "B", A gets 0 and B gets
            // 1. The semicolon test runs on every row before blanks are dropped and stops at the
            // first hit, since ';' also separates codes in the table values checked below.
            foreach (HashObject row in data)//将为空的行数排除掉
            {
                if (row.GetValue<string>("entrycode", "").Contains(";"))
                {
                    MessageBox.Show("请勿在条码中输入特殊字符【;】！");
                    return;
                }
                if (!string.IsNullOrEmpty(row.GetValue<string>("entrycode", "")))
                {
                    row["sortid"] = i;
                    datalist.Add(row);
                    i++;
                }
            }
            if (datalist.Count > 50)
            {
                MessageBox.Show("多条码录入框录入条码不能超过50条！");
                return;
            }
            else if (datalist.Count <= 0)//如果没有录入任何条码就直接关闭窗口
            {
                // The default is cleared so a caller reading ReturnDefaultRowData sees no barcode.
                _returnrowdata.Clear();
                Form.DoOk();
                return;
            }
            IList list = datalist;
            bool isdefaultselect = false;
            _returnrowdata.Clear();
            // list is the same list as datalist, so each row is compared with every kept row;
            // sortid tells a row apart from itself, so "A" at sortid 0 and again at sortid 2 is
            // reported. If several rows are ticked as default, the last one wins.
            foreach (HashObject row in datalist)//将默认勾选的数据返回
            {
                if (row.GetValue<int>("defaultselected", 0) == 1)
                {
                    _returnrowdata = row.Clone();
                    isdefaultselect = true;
                }
                foreach (HashObject row2 in list)
                {
                    if (row2.GetValue<string>("entrycode") == row.GetValue<string>("entrycode") && row2.GetValue<string>("sortid") != row.GetValue<string>("sortid"))
                    {
                        MessageBox.Show(string.Concat("您所录入的多条码里,条码【", row2.GetValue<string>("entrycode"), "】重复,请检查后再保存！"));
                        return;
                    }
                }
            }
            if (datalist.Count == 0) { _returnrowdata["entrycode"] = ""; }
            if (!isdefaultselect)
            {
                MessageBox.Show("多条码设置必须要有一个默认条码，请设置并勾选！");
                return;
            }
            //如果不允许多商品同一条码则检查
            if (!UserConfig.EqualEntryCode)
                Service.CheckBarcodeReduplicate(datalist);
            // Each value holds ';'-separated entries, and only the text before the first '_' is
            // compared. "111_x;222_y" yields "111" and "222", and Trim removes outer semicolons so
            // no empty piece appears. A nonzero fourth '_' segment of the key makes the message
            // say the clash sits in the multi-unit setting.
            foreach (KeyValuePair<string, object> item in ptypeEditMultiBarcode)
            {
                if (item.Key != key)
                {
                    foreach (HashObject row in datalist)
                    {
                        foreach (string str in item.Value.ToString().Trim(';').Split(';'))
                        {
                            if (row.GetValue<string>("entrycode") == str.Split('_')[0])
                            {
                                MessageBox.Show(string.Format("您所录入的多条码【" + row.GetValue<string>("entrycode", "") + "】与商品{0}多条码重复，不能保存，请确认后再试！",
                                    item.Key.Split('_')[3].ToString() != "0" ? "多单位处的" : ""));
                                return;
                            }
                        }
                    }
                }
            }
            Form.DoOk();
        }
        /// <summary>
        /// i and j advance together, so every row except e.RowIndex is unticked; if unticking
        /// throws, the loop ends silently.
        /// </summary>
        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            //多条码录入框 只能默认选择一条
            int i = 0;
            for (int j = 0; j < Form.grid.RowCount; j++)
            {
                if (i != e.RowIndex)
                {
                    try
                    {
                        Form.grid.SetRowSelected(i, false);
                    }
                    catch
                    {
                        return;
                    }
                }
                i++;
            }
        }
        #endregion Operation
        #region Constructors

        private IHashObject _returnrowdata = new HashObject();
        /// <summary>
        /// Static and shared across instances, and refilled by each Initialize.
        /// </summary>
        private static HashObject ptypeEditMultiBarcode = new HashObject();
        private string key = string.Empty;
        public MultiBarcodeSetAction(MultiBarcodeSetForm form)
            : base(form)
        {
        }


        public MultiBarcodeSetAction()
        {
        }
        protected override MultiBarcodeSetForm CreateForm()
        {
            return GamlReader.LoadForm<MultiBarcodeSetForm>("Base/MultiBarcodeSet.gaml");
        }
        #endregion Constructors
    }
}
