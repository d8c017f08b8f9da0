using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;
using Math = CarpaClient.Math;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Price adjustment settings (PriceAdjustmentSet.gaml), opened by the price table query on the
    /// chosen details (PageParams["source"]): each of the quote, discount and tax groups changes its
    /// value by an operator (+ - * /) and a number, rounded to its decimals, and the quote mode and
    /// price control can be set for all. With type "adjust" the changed details open in the price
    /// adjustment page to be saved; with "generate" they open as the rows of a new price table.
    /// </summary>
    public class PriceAdjustmentSetAction : PageAction<PriceAdjustmentSetForm, PriceAdjustmentSetServiceProxy>
    {
        public PriceAdjustmentSetAction(PriceAdjustmentSetForm form) : base(form) { }

        public PriceAdjustmentSetAction() { }

        protected override PriceAdjustmentSetForm CreateForm()
        {
            return GamlReader.LoadForm<PriceAdjustmentSetForm>("Vch/PriceAdjustmentSet.gaml");
        }

        private IList Source
        {
            get { return PageParams.GetValue<IList>("source") ?? new HashObjectList(); }
        }

        public override void Initialize()
        {
            base.Initialize();
            // The discount and tax groups only show when a chosen detail's table sets them
            // (isdiscount / israte), as the adjustment page lets only those be edited.
            bool discount = false, tax = false;
            foreach (IHashObject row in Source)
            {
                discount |= row.GetValue<string>("isdiscount") == "1";
                tax |= row.GetValue<string>("israte") == "1";
            }
            Form.klPanel.IsVisible = Form.klSpacer.IsVisible = discount;
            Form.slPanel.IsVisible = Form.slSpacer.IsVisible = tax;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IList rows = new HashObjectList();
            decimal minDiscount = Service.GetMinDisCount();
            foreach (IHashObject src in Source)
            {
                IHashObject row = src.Clone();
                Adjust(row, minDiscount);
                rows.Add(row);
            }
            if (PageParams.GetValue<string>("type") == "generate")
                Generate(rows);
            else
                OpenAdjustment(rows);
        }

        /// <summary>
        /// Sets the quote mode and price control chosen, changes the discount, the tax and the
        /// quoted price of the row's mode (0 price, 1 discounted price, 2 price with tax) by their
        /// groups, and prices the other two from it as the adjustment page does.
        /// </summary>
        private void Adjust(IHashObject row, decimal minDiscount)
        {
            string style = Convert.ToString(Form.PriceStyle.Value);
            if (!string.IsNullOrEmpty(style))
            {
                // The quote mode needs the header's discount or tax, as PriceAdjustmentAction's
                // DoPriceStypeChange refuses it.
                UIUtils.CheckError(style == "1" && row.GetValue<string>("isdiscount") != "1", "该条信息表头不包含指定扣率不能切换！");
                UIUtils.CheckError(style == "2" && row.GetValue<string>("israte") != "1", "该条信息表头不包含指定税率不能切换！");
                row["pricestyle"] = style;
            }
            string control = Convert.ToString(Form.PriceControlStyle.Value);
            if (!string.IsNullOrEmpty(control)) row["ispricecontrol"] = control;

            if (row.GetValue<string>("isdiscount") == "1")
            {
                decimal? discount = Operate(row, Form.DiscountPriceStyle, Form.DiscountFlag, Form.DiscountValues, Form.DiscountFloat, "discount");
                if (discount != null)
                {
                    UIUtils.CheckError(discount < minDiscount, string.Format("通过加减后的折扣值小于您的最低折扣{0},不能保存,请确认后重试!", minDiscount.ToDiscountDisplay()));
                    row["discount"] = discount;
                }
            }
            if (row.GetValue<string>("israte") == "1")
            {
                // The pages the rows open in check the tax range when they save.
                decimal? tax = Operate(row, Form.TaxPriceStyle, Form.TaxFlag, Form.TaxValues, Form.TaxFloat, "tax");
                if (tax != null) row["tax"] = tax;
            }

            string quoted = QuotedField(row.GetValue<string>("pricestyle", "0"));
            decimal? price = Operate(row, Form.QuotePriceStyle, Form.QuoteFlag, Form.QuoteValues, Form.QuoteFloat, quoted);
            // A price below zero is kept at zero, as the generated price tables are.
            if (price != null) row[quoted] = price < 0 ? 0m : price;

            row["baojiamode"] = row["pricestyle"];
            row["curmdiscountprice"] = row["discountprice"];
            row["curmtaxprice"] = row["taxprice"];
            PriceBaseDataRunner.GetPriceByBaojiaMode(row, true, true);
            row["discountprice"] = row["curmdiscountprice"];
            row["taxprice"] = row["curmtaxprice"];
        }

        private static string QuotedField(string pricestyle)
        {
            return pricestyle == "1" ? "discountprice" : pricestyle == "2" ? "taxprice" : "price";
        }

        /// <summary>
        /// One group's new value: the row's value of the field the group's style names (its own
        /// field when none), changed by the operator and number and rounded to the decimals; null
        /// when the group has no number.
        /// </summary>
        private static decimal? Operate(IHashObject row, DropDownEdit style, DropDownEdit flag, NumberEdit values, DropDownEdit round, string field)
        {
            if (values.Value == null || Convert.ToString(values.Value) == "") return null;
            decimal value = Convert.ToDecimal(values.Value);
            string op = Convert.ToString(flag.Value);
            UIUtils.CheckError(op == "/" && value == 0, "不能被零除!");
            string from = Convert.ToString(style.Value);
            decimal old = row.GetValue<decimal>(string.IsNullOrEmpty(from) ? field : from, 0);
            decimal result;
            switch (op)
            {
                case "+": result = old + value; break;
                case "-": result = old - value; break;
                case "*": result = old * value; break;
                case "/": result = old / value; break;
                default: return null;
            }
            int digits = round.Value == null || Convert.ToString(round.Value) == "" ? 4 : Convert.ToInt32(round.Value);
            return Math.roundTo(result, digits);
        }

        /// <summary>
        /// Opens the price adjustment page on the changed details, where they are checked and
        /// saved.
        /// </summary>
        private void OpenAdjustment(IList rows)
        {
            var action = ObjectFactory.Create<PriceAdjustmentAction>(typeof(PriceAdjustmentAction));
            action.Form.Loaded += (s, a) => action.Form.grid.DataSource = rows;
            action.ExecuteMDI();
            Form.DoOk();
        }

        /// <summary>
        /// Opens a new price table in the currency of the chosen details, with one new row for each
        /// detail, completed with its goods' units and custom items.
        /// </summary>
        private void Generate(IList rows)
        {
            List<string> ptypeids = new List<string>();
            foreach (IHashObject row in rows)
            {
                string ptypeid = row.GetValue<string>("ptypeid");
                if (!ptypeids.Contains(ptypeid)) ptypeids.Add(ptypeid);
            }
            IList infos = Service.GetCustomItemAndUnitInfo(string.Join(",", ptypeids.ToArray()));
            bool discount = false, tax = false, free = false, unit = false;
            IList details = new HashObjectList();
            foreach (IHashObject row in rows)
            {
                IHashObject detail = new HashObject();
                foreach (IHashObject info in infos)
                {
                    if (info.GetValue<string>("typeid") == row.GetValue<string>("ptypeid")) { info.CopyTo(detail, true); break; }
                }
                detail["datastate"] = "新增";
                detail["typeid"] = row["ptypeid"];
                detail["fullname"] = row["ptypeid_fullname"];
                detail["itemid"] = row["freeid"];
                detail["munitid"] = row["unitid"];
                detail["baojiamode"] = row.GetValue<string>("pricestyle", "0");
                detail["price"] = row["price"];
                detail["discount"] = row.GetValue<string>("isdiscount") == "1" ? row["discount"] : 1;
                detail["curmdiscountprice"] = row["discountprice"];
                detail["tax"] = row.GetValue<string>("israte") == "1" ? row["tax"] : 0;
                detail["curmtaxprice"] = row["taxprice"];
                detail["xianjiamode"] = row.GetValue<string>("ispricecontrol", "1");
                detail["checke"] = UserInfo.UserID;
                detail["checkename"] = UserInfo.UserName;
                detail["createdate"] = DateTime.Today.ToString("yyyy-MM-dd");
                discount |= row.GetValue<string>("isdiscount") == "1";
                tax |= row.GetValue<string>("israte") == "1";
                free |= !string.IsNullOrEmpty(row.GetValue<string>("freeid"));
                unit |= !string.IsNullOrEmpty(row.GetValue<string>("unitid"));
                details.Add(detail);
            }
            IHashObject first = (IHashObject)rows[0];
            IHashObject bill = new HashObject();
            bill["id"] = "";
            bill["cid"] = first["cid"];
            bill["freeprice"] = free ? "1" : "0";
            bill["unitprice"] = unit ? "1" : "0";
            bill["discountprice"] = discount ? "1" : "0";
            bill["taxprice"] = tax ? "1" : "0";

            var action = ObjectFactory.Create<PriceBaseDataAction>(typeof(PriceBaseDataAction));
            action.Form.Loaded += (s, a) => action.Form.grid.DataSource = details;
            action.PageParams["source"] = bill;
            action.ExecuteMDI();
            Form.DoOk();
        }
    }
}
