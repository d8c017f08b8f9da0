/*
 * Supplies event handlers for data grids and selector editors. Row renderers pick text or
 * background colours from fields of the row's IHashObject, a row-number handler marks rows that
 * have children, and mouse-enter handlers set a row's hint text. Most hint classes derive from
 * MouseTipTraveler or MouseTipFatherTraveler: a subclass only supplies its hint array, and the
 * inherited Set picks an entry from a numeric row field. The other hint classes take a flag or
 * fixed text in their constructor and test fields such as "sonnum", "deleted" and "sysrow" in a
 * fixed order. The two selector classes fill a selector's page parameters from its display field
 * and remembered state, then point it at a search page.
 */
namespace CarpaClient
{
    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClient.Vch;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Colours grid rows from values in the row data; every method leaves the event's colours
    /// untouched when the row data is null.
    /// </summary>
    public class ShowRowRenderingTraveler
    {
        /// <summary>
        /// A "redword" value of "2" gives red text and "1" gives blue; any other value, including a
        /// missing one, keeps the colour the grid already had.
        /// </summary>
        public void ShowRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData;
            if (rowData != null)
            {
                string str = rowData.GetValue<string>("redword");
                if (str == "2")
                {
                    e.TextColor = "red";
                }
                else if (str == "1")
                {
                    e.TextColor = "blue";
                }
            }
        }

        /// <summary>
        /// Matches by string, so with flag "1" a row whose field holds the integer 1 still turns
        /// blue.
        /// </summary>
        public void doDraftRowRender(string rowField, string flag, object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData;
            if (rowData != null)
            {
                // A missing or null field ends the handler with no colour change, so the ToString
                // below never runs on null.
                if (rowData[rowField] == null) return;

                if (rowData[rowField].ToString() == flag)
                {
                    e.TextColor = "blue";
                }
            }
        }

        /// <summary>
        /// Uses the row's "bgColor" only when "teamno" is non-null and zlyeVisible is true; every
        /// other row gets an empty background, clearing any colour set earlier.
        /// </summary>
        public void doRowRendering(bool zlyeVisible, object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData;
            if (rowData != null)
            {
                rowData.GetValue<string>("redword");
                string str = rowData["bgColor"].ToString();
                if (rowData["teamno"] != null)
                {
                    if (zlyeVisible)
                    {
                        e.BackColor = str;
                        return;
                    }
                }
                e.BackColor = "";
            }
        }

        /// <summary>
        /// Same matching as doDraftRowRender, but it sets the hex colour "#009933" instead of blue.
        /// </summary>
        public void doDraftRowRendering(string rowField, string flag, object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData;
            if (rowData != null)
            {
                if (rowData[rowField] == null) return;

                if (rowData[rowField].ToString() == flag)
                {
                    e.TextColor = "#009933";
                }
            }
        }
    }

    /// <summary>
    /// Marks rows with children in the row-number column.
    /// </summary>
    public class GetRowNoTraveler
    {
        public void GetRowNo(object sender, DataGridGetRowNoEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData != null)
            {
                // Appends two dots when "sonnum" is above zero, so row number "3" with sonnum 2
                // shows "3..". Row data that is not an IHashObject keeps its number unchanged.
                if (rowData.GetValue<int>("sonnum") > 0)
                {
                    e.RowNo += "..";
                }
            }
        }
    }

    /// <summary>
    /// Base for hint handlers: a subclass supplies Hints and may override decisionKey. Set is the
    /// method to bind to the grid's mouse-enter event.
    /// </summary>
    public abstract class MouseTipTraveler
    {
        /// <summary>
        /// Prepended to every hint; it starts empty and no member here changes it.
        /// </summary>
        private string prefix = "";

        protected abstract string[] Hints { get; }

        /// <summary>
        /// Row field whose integer value chooses between the first and second hint.
        /// </summary>
        protected virtual string decisionKey
        {
            get
            {
                return "sonnum";
            }
        }

        public void Set(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A null or empty Hints array throws on the first mouse-enter instead of showing no
            // hint.
            if (Hints == null || Hints.Length == 0) throw new Exception("开发提示:MouseTipTraveler的继承类没有配置提示信息");
            // With a single hint, every row shows it and the row data is never read.
            if (Hints.Length == 1)
                e.Hint = this.prefix + Hints[0];
            else
            {
                IHashObject wl_ety = e.RowData as IHashObject;
                // A row without the decision field keeps whatever hint it had. Otherwise a value
                // above zero picks Hints[0] and zero or less picks Hints[1]: sonnum 3 gives the
                // first hint, sonnum 0 the second. Entries after the second are never used.
                if (wl_ety.ContainsKey(this.decisionKey))
                {
                    var wl_row_val = wl_ety.GetValue<int>(this.decisionKey);
                    e.Hint = this.prefix + (wl_row_val > 0 ? Hints[0] : Hints[1]);
                }
            }
        }
    }

    /// <summary>
    /// Same logic as MouseTipTraveler, except that the default decision field is "父节点" instead of
    /// "sonnum".
    /// </summary>
    public abstract class MouseTipFatherTraveler
    {
        private string prefix = "";

        protected abstract string[] Hints { get; }

        protected virtual string decisionKey
        {
            get
            {
                return "父节点";
            }
        }

        public void Set(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if (Hints == null || Hints.Length == 0) throw new Exception("开发提示:MouseTipTraveler的继承类没有配置提示信息");
            if (Hints.Length == 1)
                e.Hint = this.prefix + Hints[0];
            else
            {
                IHashObject wl_ety = e.RowData as IHashObject;
                if (wl_ety.ContainsKey(this.decisionKey))
                {
                    var wl_row_val = wl_ety.GetValue<int>(this.decisionKey);
                    e.Hint = this.prefix + (wl_row_val > 0 ? Hints[0] : Hints[1]);
                }
            }
        }
    }

    /// <summary>
    /// Two-entry arrays give the first hint to rows whose "sonnum" is above zero and the second to
    /// all others.
    /// </summary>
    public class ArapMouseTipTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入明细账本" };
            }
        }
    }

    public class CommonMouseTipTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击选中" };
            }
        }
    }

    /// <summary>
    /// With one entry, the same hint appears on every row, whatever its children.
    /// </summary>
    public class ViewBillMouseTipTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "查看原始单据" };
            }
        }
    }

    public class SetTipListTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入明细表" };
            }
        }
    }

    public class SetTipLineTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击进入明细表" };
            }
        }
    }

    public class SetTipDetailTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击查看原始单据" };
            }
        }
    }

    public class SetTipDirectDetailTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击查看明细账本" };
            }
        }
    }

    /// <summary>
    /// Chooses its hint by the "父节点" field inherited from MouseTipFatherTraveler, not by "sonnum".
    /// </summary>
    public class SetTipFatherListTraveler : MouseTipFatherTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入明细表" };
            }
        }
    }

    public class SetTipChartTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入图形分析" };
            }
        }
    }

    public class SetTipDepartmentListTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入往来单位对账" };
            }
        }
    }

    /// <summary>
    /// Shows the text given to the constructor on every row, whatever the row data holds.
    /// </summary>
    public class SetTipCustomerTraveler
    {
        private string hint = string.Empty;

        public SetTipCustomerTraveler(string hint)
        {
            this.hint = hint;
        }

        public void SetTipCustomer(object sender, DataGridRowMouseEnterEventArgs e)
        {
            e.Hint = this.hint;
        }
    }

    public class SetTipSearchOneTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "" };
            }
        }
    }

    /// <summary>
    /// Rows with children get the drill-down hint. Other rows get the edit hint only when the
    /// constructor flag is true; when it is false, e.Hint is left as it was.
    /// </summary>
    public class SetTipPmSetTraveler
    {
        private bool disableEditTip = true;

        public SetTipPmSetTraveler(bool disableEditTip)
        {
            this.disableEditTip = disableEditTip;
        }

        public void SetTipPmSet(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                e.Hint = "鼠标双击即可进入子层";
            else if (this.disableEditTip)
                e.Hint = "鼠标双击可以编辑该信息";
        }
    }

    public class SetTipMLevelTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "父节点", "子节点" };
            }
        }
    }

    /// <summary>
    /// Checks run in a fixed order: children first, then the stopped state, then the edit or view
    /// hint chosen by the constructor flag.
    /// </summary>
    public class SetTipBaseTraveler
    {
        private bool disableEditTip = true;

        public SetTipBaseTraveler(bool disableEditTip)
        {
            this.disableEditTip = disableEditTip;
        }

        public void SetTipBase(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // When the row has "ifhavestop", the stopped hint needs it to equal "true" and
            // "deleted" to be 1. When the key is absent, "deleted" 1 alone is enough. A row with
            // ifhavestop "false" and deleted 1 falls through to the edit or view hint.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                e.Hint = "鼠标双击即可进入子层";
            else if ((e.RowData as IHashObject).ContainsKey("ifhavestop") && (e.RowData as IHashObject).GetValue<string>("ifhavestop").Equals("true") && (e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            else if (!(e.RowData as IHashObject).ContainsKey("ifhavestop") && (e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            else if (this.disableEditTip)
                e.Hint = "鼠标双击可以编辑该信息";
            else
                e.Hint = "鼠标双击可以查看该信息";
        }
    }

    public class SetTipAtypeTraveler
    {
        private bool disableEditTip = true;

        public SetTipAtypeTraveler(bool disableEditTip)
        {
            this.disableEditTip = disableEditTip;
        }

        /// <summary>
        /// Order matters: a deleted system row shows the stopped hint, because "deleted" is tested
        /// before "sysrow" and "ifcanedit".
        /// </summary>
        public void SetTipAtype(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                e.Hint = "鼠标双击即可进入子层";
            else if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            else if ((e.RowData as IHashObject).GetValue<int>("sysrow") == 1 || (e.RowData as IHashObject).GetValue<int>("ifcanedit") == 0)
                e.Hint = "系统科目，不能编辑！";
            else if (this.disableEditTip)
                e.Hint = "鼠标双击可以编辑该信息";
            else
                e.Hint = "鼠标双击可以查看该信息";
        }
    }

    public class SetTipAc_CashMoneyItemsTraveler
    {
        /// <summary>
        /// Only rows with children or with sysrow 1 get a hint; every other row keeps its existing
        /// hint.
        /// </summary>
        public void SetTipAc_CashMoneyItems(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                e.Hint = "鼠标双击即可进入子层";
            else if ((e.RowData as IHashObject).GetValue<int>("sysrow") == 1)
                e.Hint = "系统科目，不能编辑！";
        }
    }

    /// <summary>
    /// All fields live on the instance, so strflag and filterstr carry over from one selector open
    /// to the next.
    /// </summary>
    public class SearchOneBillDataSelectorInitTraveler
    {
        private string strflag = "B";
        private string btypelx = "3";
        private string durl = string.Empty;
        private string filterstr = string.Empty;
        private string dbilltypeflag = "0";
        /// <summary>
        /// A null or empty argument keeps the field's default: "3" for btypelx, empty for durl and
        /// "0" for dbilltypeflag.
        /// </summary>
        public SearchOneBillDataSelectorInitTraveler(string btypelx, string durl, string dbilltypeflag)
        {
            if (!string.IsNullOrEmpty(btypelx)) this.btypelx = btypelx;
            if (!string.IsNullOrEmpty(durl)) this.durl = durl;
            if (!string.IsNullOrEmpty(dbilltypeflag)) this.dbilltypeflag = dbilltypeflag;
        }
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            SelectorEdit selector = ((SelectorEdit)sender);
            // The filter text is replaced only when Enter was pressed and the text changed;
            // otherwise the previous filter is sent again.
            if (((ButtonEdit)selector).IsEnterPressed && selector.IsTextChanged) filterstr = ((EditBase)selector).Text;
            // Maps the display field to a type code. A display field matching none of these keeps
            // the code from the previous call, or "B" on the first call.
            if (selector.DisplayField == "pfullname") strflag = "P";
            if (selector.DisplayField == "bfullname") strflag = "B";
            if (selector.DisplayField == "jfullname") strflag = "J";
            if (selector.DisplayField == "gfullname") strflag = "G";
            if (selector.DisplayField == "efullname") strflag = "E";
            if (selector.DisplayField == "kfullname") strflag = "K";
            if (selector.DisplayField == "dfullname") strflag = "D";
            if (selector.DisplayField == "fyfullname") strflag = "FY";
            if (selector.DisplayField == "fybfullname") strflag = "FYB";
            if (selector.DisplayField == "afullname") strflag = "A";
            if (selector.DisplayField == "gdzcfullname") strflag = "GDZC";
            if (selector.DisplayField == "srfullname") strflag = "SR";
            if (selector.DisplayField == "srbfullname") strflag = "SRB";
            if (selector.DisplayField == "areafullname") strflag = "AREA";
            // All five parameters are rewritten on every call before the page is set, so the page
            // always receives the current values.
            selector.SelectorPageParams["strflag"] = strflag;
            selector.SelectorPageParams["btypelx"] = btypelx;
            selector.SelectorPageParams["durl"] = durl;
            selector.SelectorPageParams["filterstr"] = filterstr;
            selector.SelectorPageParams["dbilltypeflag"] = dbilltypeflag;
            selector.SelectorPage = "~/Common/SearchOne.gaml";
        }
    }
    /// <summary>
    /// 多选的基本信息选择器：参数同 SearchOneBillDataSelectorInitTraveler，选择页为多选的 SearchMoreInfo
    /// </summary>
    public class SearchMoreBillDataSelectorInitTraveler : SearchOneBillDataSelectorInitTraveler
    {
        public SearchMoreBillDataSelectorInitTraveler(string btypelx, string durl, string dbilltypeflag)
            : base(btypelx, durl, dbilltypeflag)
        {
        }
        /// <summary>
        /// Hides the base method with new rather than overriding it, so it runs only when the
        /// handler is bound through this type. It fills the parameters through the base method,
        /// then replaces the page that the base method set.
        /// </summary>
        public new void doBillDataSelectorInit(object sender, EventArgs e)
        {
            base.doBillDataSelectorInit(sender, e);
            ((SelectorEdit)sender).SelectorPage = "~/Common/SearchMoreInfo.gaml";
        }
    }
}
