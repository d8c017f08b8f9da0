/*
 * Edits opening balances for one item, using a grid with one row per currency. The "type" page
 * parameter picks the title, and "typeid" and "type" are written into hidden form fields. Grid
 * events keep each row's original-currency amount (ntotal00) and local-currency amount (total00)
 * in step through the row's rate and basistype, and copy the grid footer into the total field.
 * doOk checks for repeated currencies and missing amounts before SaveIni sends the data to the
 * service.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Collections;
using Galbenia.Windows;
using SelneFen.Service;


namespace CarpaClient.Service
{
    /// <summary>
    /// 初始数据编辑
    /// </summary>
    public class ItemsIniEditAction : PageAction<ItemsIniEditForm, ItemsIniEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.Title = SetTitle();
            Form.DisplayTitle.Text = SetTitle();

            Form.typeid.Value = PageParams.GetValue<string>("typeid");
            Form.type.Value = PageParams.GetValue<string>("type");
            Form.sTypeHPanel.IsVisible = SysData.IfSType;
            Form.total.Focus();

        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <returns></returns>
        private string SetTitle()
        {
            // Only "fixed", "others" and "cashbank" have titles; any other type, including a
            // missing one, produces an empty title.
            string type = PageParams.GetValue<string>("type");

            Dictionary<string, string> titleList = new Dictionary<string, string>();
            titleList.Add("fixed", "固定资产期初");
            titleList.Add("others", "其他业务期初");
            titleList.Add("cashbank", "现金银行期初");

            foreach (KeyValuePair<string, string> item in titleList)
            {
                if (type == item.Key) return item.Value;
            }
            return "";
        }

        public void doOk(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData();
            IList detailList = (IList)data["details"];
            string hascurrencyId = "";
            string[] currencyCount;
            // hascurrencyId builds up the currency ids already seen, separated by ";". If the rows
            // have cids 1, 2, 1, the third row finds "1" in "1;2" and stops the save with 第3行.
            foreach (IHashObject item in detailList)
            {
                currencyCount = hascurrencyId.Split(';');
                UIUtils.CheckError(System.Array.IndexOf(currencyCount, item["cid"].ToString()) >= 0, "第{0}行的币种在上面的行已经存在，请修改！", Convert.ToInt32(item["__rowIndex"]) + 1);
                // A row fails when ntotal00 is absent or zero, so every row must carry a non-zero
                // original amount.
                UIUtils.CheckError(!item.ContainsKey("ntotal00")||AppUtils.IsNullOrZero(Convert.ToDecimal(item["ntotal00"])), "第{0}行原币期初和本币期初不能为空或0！", Convert.ToInt32(item["__rowIndex"]) + 1);
                hascurrencyId += (hascurrencyId == "") ? item["cid"].ToString() : ";" + item["cid"].ToString();
            }
            SaveIni(data);
        }
        private void SaveIni(IHashObject data)
        {
            Service.Save(data, delegate
            {
                // DoOk runs only after the save callback fires and the success message is
                // dismissed.
                MessageBox.Show("期初保存成功！", delegate
                {
                    Form.DoOk();
                });
            });
        }

        public void CurrencyChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // The row's rate and basistype come from the "moneytype" list in ServerContext,
            // matched on cid.
            object[] currencyList = (object[])ServerContext["moneytype"];
            IHashObject currentRow = Form.grid.SelectedRowData;
            foreach (IHashObject currentcy in currencyList)
            {
                if (Convert.ToString(currentRow["cid"]) == Convert.ToString(currentcy["cid"]))
                {
                    currentRow["rate"] = currentcy["rate"];
                    currentRow["basistype"] = currentcy["basistype"];
                }
            }
            if (currentRow.ContainsKey("ntotal00"))
            {
                int basisType = Convert.ToInt32(currentRow["basistype"]);
                // With basistype 0 the local amount is the original amount times the rate;
                // otherwise it is the original amount divided by the rate.
                currentRow["total00"] = basisType == 0 ? Convert.ToDecimal(currentRow["ntotal00"]) * Convert.ToDecimal(currentRow["rate"]) : Convert.ToDecimal(currentRow["ntotal00"]) / Convert.ToDecimal(currentRow["rate"]);

            }
            // The row is written back with ModifyRowData so the grid displays the recalculated
            // values.
            Form.grid.ModifyRowData(e.RowIndex, currentRow);
        }

        public void cellbegin(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject selecteddata = Form.grid.SelectedRowData;
            // Without a selected row, only the currency column can be edited, so a row must have
            // its currency, and therefore its rate, before amounts are entered.
            if (selecteddata == null && e.Column.DataField != "cid") e.Cancel = true;
        }

        public void totalchange(object sender,Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            IHashObject d = Form.grid.SelectedRowData;
            int basisType = Convert.ToInt32(d["basistype"]);
            if (e.Column.DataField == "ntotal00")
                d["total00"] = basisType == 0 ? Convert.ToDecimal(d["ntotal00"]) * Convert.ToDecimal(d["rate"]) : Convert.ToDecimal(d["ntotal00"]) / Convert.ToDecimal(d["rate"]);
            if (e.Column.DataField == "total00")
                d["ntotal00"] = basisType == 1 ? Convert.ToDecimal(d["total00"]) * Convert.ToDecimal(d["rate"]) : Convert.ToDecimal(d["total00"]) / Convert.ToDecimal(d["rate"]);

            Form.grid.ModifyRowData(e.RowIndex, d);
        }

        public void sumchanged(object sender, System.EventArgs e)
        {
            // An empty footer, such as on an empty grid, is shown as "0.00" in the total field.
            Form.total.Value = Form.grid.FindColumn("total00").Footer == "" ? "0.00" : Form.grid.FindColumn("total00").Footer;
        }

        public ItemsIniEditAction(ItemsIniEditForm form)
            : base(form)
        {

        }
        public ItemsIniEditAction() { }
        protected override ItemsIniEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ItemsIniEditForm>("Service/ItemsIniEdit.gaml");
        }

    }
}
