// written after AdvantageBillAction: the action that AdvantageGetBillForm wires and that stands in no file
using System;
using CarpaServer.Common.Proxy;
using CarpaClient.Vch.Extensions;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 返利获取单 (page ~/Vch/AdvantageGetBill.gaml)
    /// </summary>
    public class AdvantageGetBillAction : GoodsBillAction<AdvantageGetBillForm, AdvantageGetBillServiceProxy>
    {
        public AdvantageGetBillAction(AdvantageGetBillForm form)
            : base(form)
        {
        }

        public AdvantageGetBillAction()
        {
        }

        protected override AdvantageGetBillForm CreateForm()
        {
            return GamlReader.LoadForm<AdvantageGetBillForm>("Vch/AdvantageGetBill.gaml");
        }

        /// <summary>载入采购单 (AdvantageBillAction's LoadSaleBill, on the buy side).</summary>
        public void LoadBuyBill(object sender, EventArgs e)
        {
            this.AdvantageLoadBill(BillType.BUY_VCHTYPE);
        }

        /// <summary>期初获得返利单导入 (AdvantageBillAction's ImportData).</summary>
        public void ImportData(object sender, EventArgs e)
        {
            SendImportTemplate(Service.IfValidateAccount(), "期初获得返利单导入模板.xml");
        }

        /// <summary>
        /// The row's rebate quantity and amount for its unit, product, standard and dates
        /// (CalcTotal, as AdvantageBillAction's doDateChange and _doAdvantageChange ask it); a
        /// message from the server clears the amounts.
        /// </summary>
        private void CalcRow(IHashObject data, object qty)
        {
            if (data == null || data["typeid"] == null || data["standardcode"] == null) return;
            if (UIUtils.CheckAlert(Form.Btype.Value == null, "请先选择往来单位！")) return;
            if (UIUtils.CheckAlert(data["startdate"] == null, "请先选择开始日期！")) return;
            if (UIUtils.CheckAlert(data["enddate"] == null, "请先选择截止日期！")) return;
            IHashObject param = new HashObject();
            param["btypeid"] = Form.Btype.Value;
            param["ptypeid"] = data["typeid"];
            param["standardcode"] = data["standardcode"];
            param["startdate"] = data["startdate"];
            param["enddate"] = data["enddate"];
            param["billtype"] = Form.BillType.Value;
            param["qty"] = qty;
            int index = Form.Grid.SelectedRowIndex;
            Service.CalcTotal(param, result =>
            {
                bool failed = UIUtils.CheckAlert(!string.IsNullOrEmpty(result.GetValue<string>("msg")), result.GetValue<string>("msg"));
                data["qty"] = failed ? data["qty"] : result["qty"];
                data["total"] = failed ? null : result["total"];
                data["nqty"] = data["qty"];
                data["ntotal"] = data["total"];
                Form.Grid.ModifyRowData(index, data, true);
            });
        }

        /// <summary>开始/截止日期改变: quantity and amount are worked out again for the new range.</summary>
        public void doDateChange(object sender, ColumnChangeEventArgs e)
        {
            CalcRow(Form.Grid.SelectedRowData, null);
        }

        /// <summary>返利标准选择: the unit and both dates come first; the standards of the branch are offered.</summary>
        public void doAdvantageSelectorInit(object sender, SelectorButtonClickEventArgs e)
        {
            IHashObject data = Form.Grid.SelectedRowData;
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)), "请先选择往来单位！"))
            {
                Form.Btype.Focus();
                return;
            }
            foreach (string date in new[] { "startdate", "enddate" })
            {
                if (UIUtils.CheckAlert(data.GetValue<object>(date, null) == null, date == "startdate" ? "请先选择开始日期！" : "请先选择截止日期！"))
                {
                    Column column = Form.Grid.FindColumn(date);
                    if (column != null) column.Focus();
                    return;
                }
            }
            e.Edit.SelectorPageParams["stypeid"] = Pack.Subsite.Value;
            e.Edit.SelectorPageParams["sfullname"] = Pack.Subsite.Text;
            e.Edit.SelectorPage = "~/Advantage/SelectAdvantage.gaml";
        }

        /// <summary>Enter on an unchanged standard does not look it up again.</summary>
        public void doSelectAdvantage(object sender, SelectorEnterPressEventArgs e)
        {
            if (e.Edit.Text != "" && !e.Edit.IsTextChanged)
                e.Cancel = true;
        }

        /// <summary>返利标准清空: the row's standard, quantity and amount go with it.</summary>
        public void doAdvantageChange(object sender, ColumnChangeEventArgs e)
        {
            if (Convert.ToString(e.Value) != "") return;
            IHashObject data = Form.Grid.SelectedRowData;
            data["standardcode"] = null;
            data["qty"] = null;
            data["total"] = null;
            Form.Grid.ModifyRowData(Form.Grid.SelectedRowIndex, data, true);
        }

        /// <summary>返利标准选中: the standard goes into the row, then the row is worked out again.</summary>
        public void doAdvantageSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject selected = (e.Form.Action as CarpaClient.Advantage.SelectAdvantageAction).selecteddata;
            if (selected == null) return;
            IHashObject data = Form.Grid.SelectedRowData;
            data["standardcode"] = selected["standardcode"];
            data["standardname"] = selected["standardname"];
            data["standardtype"] = selected["type"];
            Form.Grid.ModifySelectedRowData(data);
            CalcRow(data, data["qty"]);
        }

        /// <summary>序列号: the product of a serial bought from the unit fills the row (GetSerial).</summary>
        public void doSerialSearchEnterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            string serial = Convert.ToString(e.Edit.Value);
            if (serial == "") return;
            if (UIUtils.CheckAlert(SysData.IfSType && string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)), "请先选择分支机构！")) return;
            if (UIUtils.CheckAlert(Form.Btype.Value == null, "请先选择往来单位，以便跟踪历史序列号！")) return;
            IHashObject param = new HashObject();
            param["btypeid"] = Form.Btype.Value;
            param["bfullname"] = Form.Btype.Text;
            param["stypeid"] = Form.Subsite.Value;
            param["serial"] = serial;
            param["type"] = 1;
            Service.GetSerial(param, result =>
            {
                if (result.ContainsKey("msg") && UIUtils.CheckAlert(result["msg"] != null, Convert.ToString(result["msg"]))) return;
                IHashObject data = Form.Grid.SelectedRowData ?? new HashObject();
                data["serial"] = serial;
                foreach (string key in new[] { "typeid", "usercode", "fullname", "itemid", "itemname", "iscombined", "customitemid", "customitemfrom", "customitemname", "customitemrefid" })
                    data[key] = result[key];
                Form.Grid.ModifySelectedRowData(data);
            });
        }
    }
}
