/*
 * Drives a grid-cell selector for choosing card and coupon rows on a goods bill. Init checks the
 * subsite and exchange rate, decides between single and multi selection and whether the user typed
 * a filter, then fills SelectorPageParams and picks one of two selector pages. DoButtonClick runs
 * Init, and DoEnterPress hands typed codes to AtypeUserCodeEnterPressRunner. DoSelectorSelected
 * reads the result from the page action that matches filterstr, locks or unlocks the Currency edit
 * according to nid "34" rows, and passes the rows to AfterRunner. ifMult and filterstr are shared
 * between Init and DoSelectorSelected, so Init must run before a selection is handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    /// <summary>
    /// 普通卡券选择器(支持Grid编辑时调用)
    /// </summary>
    public class AtypeColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        /// <summary>
        /// Called at the end of DoSelectorSelected with the grid, the chosen rows and ifMult, so it
        /// must be set before any selection is handled.
        /// </summary>
        public DAfterRunner AfterRunner { get; set; }

        public DataGrid grid { get; set; }

        /// <summary>
        /// Passed on to AtypeUserCodeEnterPressRunner.Run when Enter is pressed.
        /// </summary>
        public RowDataConverter ToRowData { get; set; }

        /// <summary>
        /// Set by Init; DoSelectorSelected uses it to choose between list handling and single-row
        /// handling.
        /// </summary>
        private bool ifMult { get; set; }

        /// <summary>
        /// Holds the typed text only when Enter followed an edit, otherwise empty; it decides both
        /// which page Init opens and which action type DoSelectorSelected casts to.
        /// </summary>
        private string filterstr { get; set; }

        /// <summary>
        /// Leaves grid and AfterRunner null, so they must then be assigned through the properties.
        /// </summary>
        public AtypeColumnSelector()
            : this(null, null)
        {
        }

        public AtypeColumnSelector(DataGrid grid, DAfterRunner AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }

        /// <summary>
        /// Returns early after an alert when the subsite or exchange rate is missing, leaving
        /// SelectorPage and the params unchanged.
        /// </summary>
        public void Init(object sender, System.EventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            XWSelectorEdit SubsiteEdit = (XWSelectorEdit)edit.Form.FindControl("Subsite");
            string stypeid = Convert.ToString(SubsiteEdit.Value);

            //分支机构
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(stypeid), "分支机构不能为空！"))
            {
                return;
            }
            //汇率
            if (UIUtils.CheckAlert(Pack.ExchangeRate.Value == null, "汇率不能为空！"))
            {
                return;
            }
            // Example: typing "A01" and pressing Enter gives filterstr "A01" with ifMult true,
            // which opens MultAtypeSelector; clicking the button on a cell that already has text
            // gives an empty filter with ifMult false.
            filterstr = string.Empty;
            ifMult = true;
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                filterstr = edit.Text;
            }
            else
            {
                if (edit.Text != null && edit.Text != "")
                    ifMult = false;
                filterstr = "";
            }
            IHashObject SelectRow = ((DataGrid)OwningGrid).SelectedRowData;
            if (SelectRow == null)
            {
                SelectRow = new HashObject();
            }
            IHashObject rowdata = SelectRow;

            // A row that already has a nid is replaced by a single pick when a filter was typed or
            // when the page opens without Enter; Enter with an empty filter keeps the earlier
            // ifMult value.
            if (rowdata.GetValue<string>("nid") != "" && rowdata.GetValue<string>("nid") != null && rowdata.GetValue<string>("nid", "0") != "" && (filterstr != "" || ((filterstr == "" && !edit.IsEnterPressed))))
            {
                ifMult = false;
            }
            string url = "";
            // An empty filter opens AtypeColumnSelector with nparid; a typed filter opens
            // MultAtypeSelector with parid, the filter text, and the column's DataField as mode.
            if (filterstr == "")
            {
                bool ifMul = ifMult;
                url = "~/Common/AtypeColumnSelector.gaml";
                edit.SelectorPageParams["ifmult"] = ifMul;
                edit.SelectorPageParams["type"] = AppUtils.GetQueyType(Pack.BillType);
                edit.SelectorPageParams["nparid"] = "";
                edit.SelectorPageParams["filter"] = "";
                edit.SelectorPageParams["billtype"] = Pack.BillType;
                edit.SelectorPageParams["cidfullname"] = Pack.Currency.Text;
                edit.SelectorPageParams["cid"] = Pack.Currency.Value;
                edit.SelectorPageParams["stypeid"] = Pack.Subsite.Value;
                // ExchangeRate was checked for null above, and its text is parsed as a decimal.
                edit.SelectorPageParams["rate"] = decimal.Parse(Pack.ExchangeRate.Value.ToString());
                // The basistype of the selected Currency item is sent as an int under the name
                // IsMult.
                edit.SelectorPageParams["IsMult"] = (int)((IHashObject)Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem)["basistype"];
                edit.SelectorPageParams["denominated"] = Pack.Denominated == null ? "" : Pack.Denominated.Value;
            }
            else
            {
                url = "~/Common/MultAtypeSelector.gaml";
                edit.SelectorPageParams["ifmult"] = ifMult;
                edit.SelectorPageParams["type"] = AppUtils.GetQueyType(Pack.BillType);
                edit.SelectorPageParams["parid"] = "";
                edit.SelectorPageParams["filter"] = filterstr;
                edit.SelectorPageParams["mode"] = OwningColumn.DataField;
                edit.SelectorPageParams["billtype"] = Pack.BillType;
                edit.SelectorPageParams["cidfullname"] = Pack.Currency.Text;
                edit.SelectorPageParams["cid"] = Pack.Currency.Value;
                edit.SelectorPageParams["stypeid"] = Pack.Subsite.Value;
                edit.SelectorPageParams["rate"] = decimal.Parse(Pack.ExchangeRate.Value.ToString());
                edit.SelectorPageParams["IsMult"] = (int)((IHashObject)Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem)["basistype"];
                edit.SelectorPageParams["denominated"] = Pack.Denominated == null ? "" : Pack.Denominated.Value;
            }
            edit.SelectorPage = url;
        }

        /// <summary>
        /// The null sender and args are not read by Init.
        /// </summary>
        protected override void DoButtonClick()
        {
            Init(null, null);
        }

        /// <summary>
        /// An empty subsite returns silently here, unlike Init, which shows an alert. Otherwise the
        /// args are wrapped, the runner is called, and Cancel and FocusNext are copied back to e.
        /// </summary>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            XWSelectorEdit SubsiteEdit = (XWSelectorEdit)edit.Form.FindControl("Subsite");
            string stypeid = Convert.ToString(SubsiteEdit.Value);

            //分支机构
            if (string.IsNullOrEmpty(stypeid))
            {
                return;
            }
            MockSelectorEnterPressEventArgs args = new MockSelectorEnterPressEventArgs(e);
            args.Edit = OwningEdit;
            AtypeUserCodeEnterPressRunner.Run(OwningColumn, ref args, OwningGrid, Pack, ToRowData);
            e.Cancel = args.Cancel;
            e.FocusNext = args.FocusNext;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction action = e.Form.Action;
            IList RowDataList = new HashObjectList();
            if (ifMult)
            {
                // The cast must match the page Init opened: an empty filterstr means
                // AtypeColumnSelectorAction, otherwise MultAtypeSelectorAction.
                if (string.IsNullOrEmpty(filterstr))
                {
                    RowDataList = ((AtypeColumnSelectorAction)e.Form.Action).ReturnRowDataList;
                }
                else
                {
                    RowDataList = ((MultAtypeSelectorAction)e.Form.Action).selectedData;
                }
                bool cf = false;
                // Each nid "34" row needs the current currency's list entry to have sysrow "1". If
                // it does not, the method returns null before AfterRunner, and the whole selection
                // is dropped.
                for (int j = 0; j < RowDataList.Count; j++)
                {
                    IHashObject row = (IHashObject)RowDataList[j];
                    //如果选择的是会员储值卡
                    if (row.GetValue<string>("nid", string.Empty) == "34")
                    {
                        System.Collections.ArrayList list = (System.Collections.ArrayList)Pack.Currency.DataSource;
                        for (int i = 0; i < list.Count; i++)
                        {
                            HashObject hs = (HashObject)list[i];
                            if (Pack.Currency.Value.ToString() == hs["cid"].ToString())
                            {
                                if (UIUtils.CheckAlert(hs["sysrow"].ToString() != "1", "选择会员储值时币种必须为本位币！"))
                                {
                                    return null;
                                }
                            }
                        }
                        cf = true;
                    }
                }

                // Rows already in the grid count as well, so one saved nid "34" row keeps the
                // currency locked.
                var savedata = Pack.Grid.SaveData();
                foreach (var d in savedata)
                {
                    IHashObject rowdata = (IHashObject)d;
                    if (rowdata.GetValue<string>("nid", string.Empty) == "34")
                    {
                        cf = true;
                        break;
                    }
                }

                if (cf)
                {
                    Pack.Currency.IsEnabled = false;
                }
                else
                {
                    // With no such row anywhere, currency editing follows
                    // SysData.IsForeignCurrency.
                    Pack.Currency.IsEnabled = SysData.IsForeignCurrency;
                }
            }
            else
            {
                IHashObject value = new HashObject();
                // Only the first returned row is used, and its value for the column's DataField is
                // written into the edit.
                if (string.IsNullOrEmpty(filterstr))
                    value = (IHashObject)((AtypeColumnSelectorAction)e.Form.Action).ReturnRowDataList[0];
                else
                    value = (IHashObject)((MultAtypeSelectorAction)e.Form.Action).selectedData[0];
                if (value == null)
                    return null;
                string name = OwningColumn.DataField;
                e.Edit.Value = value[name];
                //如果是储值卡 则不是外币
                if (value.GetValue<string>("nid", "") == "34")
                {
                    if (Pack.Currency != null)
                        Pack.Currency.IsEnabled = false;
                }
                // Wrapping the single row in a list gives AfterRunner the same shape in both
                // paths.
                RowDataList.Add(value);
            }
            AfterRunner(e, grid, RowDataList, ifMult);
            return null;
        }
    }
}
