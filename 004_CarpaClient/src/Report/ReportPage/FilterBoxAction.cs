/*
 * Drives a filter dialog for a report column: the user picks a column, and the dialog shows a
 * free-text values box, a numeric min/max pair or a begin/end date pair, chosen by that column's
 * isnumber flag. Initialize wires clamping to the numeric boxes and sets default dates from the
 * login date. DoLoaded and DoChange pick the input set and clear all inputs. DoOK checks the
 * numeric range and leaves the assembled filter in PageParams.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    public class FilterBoxAction : PageAction<FilterBoxForm, FilterBoxServiceProxy>
    {
        public FilterBoxAction(FilterBoxForm form)
            : base(form)
        {
        }

        public FilterBoxAction()
        {
        }

        protected override FilterBoxForm CreateForm()
        {
            return GamlReader.LoadForm<FilterBoxForm>("Report/ReportPage/FilterBox.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // 设置标签
            Form.MinValue.Label = "数值>=";
            Form.MaxValue.Label = "数值<=";

            // When the box loses focus, a non-empty value is clamped to ±1,000,000,000, so
            // 2500000000 becomes 1000000000 and -3000000000 becomes -1000000000; the empty-text
            // check keeps double.Parse from running on a blank box.
            Form.MinValue.LostFocus += delegate(object sender1, EventArgs e1)
            {
                if (Form.MinValue.Text != "")
                {
                    if (double.Parse(Form.MinValue.Value.ToString()) > 1000000000)
                    {
                        Form.MinValue.Value = 1000000000;
                    }
                    if (double.Parse(Form.MinValue.Value.ToString()) < -1000000000)
                    {
                        Form.MinValue.Value = -1000000000;
                    }
                }
            };
            // Same clamp as the minimum box, so both bounds stay within ±1,000,000,000.
            Form.MaxValue.LostFocus += delegate(object sender1, EventArgs e1)
            {
                if (Form.MaxValue.Text != "")
                {
                    if (double.Parse(Form.MaxValue.Value.ToString()) > 1000000000)
                    {
                        Form.MaxValue.Value = 1000000000;
                    }
                    if (double.Parse(Form.MaxValue.Value.ToString()) < -1000000000)
                    {
                        Form.MaxValue.Value = -1000000000;
                    }
                }
            };

            // 设置日期值为当前日期
            Form.BeginDate.Value = Form.BeginDate.Date.HasValue ? Form.BeginDate.Date : DateTime.Parse(UserInfo.LoginDate);
            // Each date keeps a value it already has and otherwise falls back to the login date
            // parsed from UserInfo.LoginDate.
            Form.EndDate.Value = Form.EndDate.Date.HasValue ? Form.EndDate.Date : DateTime.Parse(UserInfo.LoginDate);

            Form.DataSource = Form.DataSource;
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // With nothing selected (index -1) the first column is chosen, so DoChange has an item
            // to read.
            Form.ColumnName.SelectedIndex = Form.ColumnName.SelectedIndex == -1 ? 0 : Form.ColumnName.SelectedIndex;
            DoChange(new object(), new EventArgs());
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // The range check applies only when the numeric boxes are shown and both bounds are
            // filled; the bounds are compared as decimals, so a minimum of 5 with a maximum of 3
            // raises the message.
            if (Form.MinValue.IsVisible && Form.MinValue.Value != null && Form.MaxValue.Value != null)
            {
                UIUtils.CheckError(
                    CarpaClient.FormatData.ObjToDecimal(Form.MinValue.Value)
                    > CarpaClient.FormatData.ObjToDecimal(Form.MaxValue.Value), "≥号后面的值应该小于等于≤号后面的值！");
            }

            //组装筛选值
            IHashObject reqObj = new HashObject();
            // The column's cname, cvalue and isnumber come from the selected item's hash, so this
            // code relies on an item being selected.
            IHashObject item = (IHashObject)Form.ColumnName.SelectedItem;
            reqObj["cname"] = item.GetValue<string>("cname");
            reqObj["cvalue"] = item.GetValue<string>("cvalue");
            reqObj["isnumber"] = item.GetValue<string>("isnumber");
            reqObj["values"] = Form.Values.Text;
            // Empty bounds are sent as empty strings and missing dates as null; dates that are set
            // are formatted as yyyy-MM-dd.
            reqObj["minvalue"] = Form.MinValue.Value ?? "";
            reqObj["maxvalue"] = Form.MaxValue.Value ?? "";
            reqObj["datebegin"] = Form.BeginDate.Date == null ? null : Convert.ToDateTime(Form.BeginDate.Date).ToString("yyyy-MM-dd");
            reqObj["dateend"] = Form.EndDate.Date == null ? null : Convert.ToDateTime(Form.EndDate.Date).ToString("yyyy-MM-dd");
            // PageParams is replaced as a whole, so any keys it held before DoOK are dropped.
            PageParams = reqObj;
        }

        internal void DoChange(object sender, EventArgs e)
        {
            Form.ColumnName.SelectedIndex = Form.ColumnName.SelectedIndex == -1 ? 0 : Form.ColumnName.SelectedIndex;
            // A missing isnumber key reads as 0, the free-text mode.
            int num = ((IHashObject)Form.ColumnName.SelectedItem).GetValue<int>("isnumber", 0);
            // 0 shows the values box, 1 the min/max pair and 2 the date pair; any other number
            // leaves visibility as it was.
            switch (num)
            {
                case 0:
                    Form.Values.IsVisible = true;
                    Form.MinValue.IsVisible = false;
                    Form.MaxValue.IsVisible = false;
                    Form.BeginDate.IsVisible = false;
                    Form.EndDate.IsVisible = false;
                    break;
                case 1:
                    Form.Values.IsVisible = false;
                    Form.MinValue.IsVisible = true;
                    Form.MaxValue.IsVisible = true;
                    Form.BeginDate.IsVisible = false;
                    Form.EndDate.IsVisible = false;
                    break;
                case 2:
                    Form.Values.IsVisible = false;
                    Form.MinValue.IsVisible = false;
                    Form.MaxValue.IsVisible = false;
                    Form.BeginDate.IsVisible = true;
                    Form.EndDate.IsVisible = true;
                    break;
            }
            // Every switch, including the first one made from DoLoaded, empties all five inputs,
            // so values typed for the previous column are not carried over.
            Form.Values.Text = "";
            Form.MinValue.Text = "";
            Form.MaxValue.Text = "";
            Form.BeginDate.Text = "";
            Form.EndDate.Text = "";
        }
    }
}
