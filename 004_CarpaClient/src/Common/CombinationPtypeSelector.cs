/*
 * Lets the user pick a combination product for a bill row, either in a grid column or in a
 * standalone edit, by typing a code and pressing Enter or by opening the selector page. Before
 * each lookup, GetCombinationGridPtypeidStr gathers the combination products already entered in
 * the form's GridCombination grid and passes them to the page as a parameter. Enter goes through
 * PTypeUserCodeEnterPressRunner, and in grid mode a result is accepted only if
 * CheckCombinationPtypeExistsInDataGrid finds it in GridCombination. After a pick,
 * CombinationPtypeAfterRunner receives the new combination and the row's previous values. Pack
 * must be set before grid-mode use, because the bill type is read from it.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaClient.Vch;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;
using SelneFen.Vch;

namespace CarpaClient.Common
{
    public class CombinationPtypeSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public CombinationPtypeSelector()
            : this(null, null)
        {
        }

        private DataGrid _grid;
        public DataGrid grid
        {
            get
            {
                return _grid;
            }
            set
            {
                _grid = value;
            }
        }

        /// <summary>
        /// Defaults to true. Grid mode reads and rewrites OwningGrid's selected row and checks
        /// against GridCombination. False writes results into OwningEdit's Text and Value and skips
        /// both the grid checks and the bill-type check.
        /// </summary>
        public bool IsGridSelector = true;//是否组合品表体入口


        /// <summary>
        /// Callback run after an accepted Enter lookup or a selector pick, with the new combination
        /// data first and the row's previous combination values second.
        /// </summary>
        private DAfterCombinationPtypeSelector _CombinationPtypeAfterRunner;
        public DAfterCombinationPtypeSelector CombinationPtypeAfterRunner
        {
            get { return _CombinationPtypeAfterRunner; }
            set { _CombinationPtypeAfterRunner = value; }
        }

        public CombinationPtypeSelector(DataGrid grid, DAfterCombinationPtypeSelector combinationPtypeAfterRunner)
        {
            this.grid = grid;
            CombinationPtypeAfterRunner = combinationPtypeAfterRunner;
        }

        public override string RequirePageName()
        {
            return "Common/CombinationPtypeSelector.gaml";
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void DoButtonClick()
        {
            // Refreshes the combinationptypeidstr page parameter before the page is set, so the
            // page opens with the current combination list.
            GetCombinationGridPtypeidStr();
            OwningEdit.SelectorPage = RequirePageName();
        }


        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // Snapshot of the selected row taken before the lookup; it restores the row when the
            // combination is rejected and is handed to the callback as the previous values.
            IHashObject beforerowvalue = new HashObject();
            string currentcombiptypeid = string.Empty;
            string currentcombiptypefullname = string.Empty;
            if (IsGridSelector)
            {
                if (OwningGrid.SelectedRowData != null)
                {
                    OwningGrid.SelectedRowData.CopyTo(beforerowvalue);
                }
                currentcombiptypefullname = OwningGrid.SelectedRowData.GetValue<string>("combinationpfullname");
                currentcombiptypeid = OwningGrid.SelectedRowData.GetValue<string>("combinationptypeid");
            }

            // With empty text and no lookup, edit mode leaves Cancel and FocusNext false, while
            // grid mode cancels and moves focus on.
            if (!IsGridSelector && string.IsNullOrEmpty(OwningEdit.Text))
            {
                e.Cancel = false;
                e.FocusNext = false;
            }
            else if (IsGridSelector && string.IsNullOrEmpty(OwningEdit.Text))
            {
                e.Cancel = true;
                e.FocusNext = true;
            }
            else
            {


                GetCombinationGridPtypeidStr();


                // The runner works on a wrapper of e; its Cancel and FocusNext reach the real
                // event only where they are copied back below.
                MockSelectorEnterPressEventArgs ep = new MockSelectorEnterPressEventArgs(e);
                ep.Edit = OwningEdit;

                IHashObject ptypeinfo = PTypeUserCodeEnterPressRunner.CombinationPtypeEnterpress(OwningEdit, ref ep, OwningGrid, IsGridSelector);


                // A combinationptypeid of "*" makes the typed text the usercode page parameter;
                // grid mode then returns with Enter uncancelled and FocusNext set, while edit mode
                // goes on to the checks below.
                if (ptypeinfo != null && ptypeinfo.Count > 0 && ptypeinfo.GetValue<string>("combinationptypeid").Equals("*"))
                {
                    OwningEdit.SelectorPageParams["usercode"] = OwningEdit.Text;
                    //重置选择器页面自定义参数以后调用选择器重新搜索该编码相关的组合品记录
                    if (IsGridSelector)
                    {
                        e.Cancel = false;
                        e.FocusNext = true;
                        return;
                    }
                }
                // A null result or an empty id clears the edit's text and value and reports that
                // the product is not found or is outside the user's rights.
                if (ptypeinfo == null || string.IsNullOrEmpty(ptypeinfo.GetValue<string>("combinationptypeid")))
                {
                    OwningEdit.Text = string.Empty;
                    OwningEdit.Value = string.Empty;
                    UIUtils.CheckError(true, "系统没有该商品或者该商品不再您权限范围内！");
                }

                // In grid mode a combination not listed in GridCombination cancels Enter, keeps
                // focus and puts the snapshot back into the selected row; in edit mode this check
                // always passes.
                if (ptypeinfo != null && !CheckCombinationPtypeExistsInDataGrid(ptypeinfo.GetValue<string>("combinationptypeid")))
                {
                    e.Cancel = true;
                    e.FocusNext = false;
                    OwningGrid.ModifySelectedRowData(beforerowvalue);
                }
                else
                {
                    e.Cancel = ep.Cancel;
                    e.FocusNext = ep.FocusNext;

                    if (ptypeinfo != null && ptypeinfo.Count > 0)
                    {
                        CombinationPtypeAfterRunner(ptypeinfo, beforerowvalue);
                    }
                }
            }
        }



        /// <summary>
        /// rowdata and res are both read from OwningGrid.SelectedRowData; the id and name captured
        /// first are written into rowdata after the new values are applied, so the callback gets
        /// the previous combination.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            string currentcombiptypeid = string.Empty;
            string currentcombiptypefullname = string.Empty;
            IHashObject rowdata = new HashObject();
            if (IsGridSelector)
            {
                rowdata = OwningGrid.SelectedRowData;
                currentcombiptypefullname = OwningGrid.SelectedRowData.GetValue<string>("combinationpfullname");
                currentcombiptypeid = OwningGrid.SelectedRowData.GetValue<string>("combinationptypeid");
            }
            GetCombinationGridPtypeidStr();
            action = e.Form.Action;
            IHashObject combinationptype = (e.Form.Action as CombinationPtypeSelectorAction).returnRowData;  //被选中行的对象
            if (combinationptype != null)
            {
                if (IsGridSelector)
                {
                    IHashObject res = OwningGrid.SelectedRowData;//获取当前行
                    res["combinationptypeid"] = combinationptype.GetValue<string>("combinationptypeid");
                    res["combinationpfullname"] = combinationptype.GetValue<string>("combinationpfullname");
                    OwningGrid.ModifySelectedRowData(res);
                }
                else
                {
                    OwningEdit.Text = combinationptype.GetValue<string>("combinationpfullname");
                    OwningEdit.Value = combinationptype.GetValue<string>("combinationptypeid");
                }
            }
            rowdata["combinationptypeid"] = currentcombiptypeid;
            rowdata["combinationpfullname"] = currentcombiptypefullname;
            // Called even when the page returned no row, with null as the first argument; in edit
            // mode rowdata holds empty strings for both keys.
            CombinationPtypeAfterRunner(combinationptype, rowdata);
            return (e.Form.Action as CombinationPtypeSelectorAction).returnRowData;
        }



        /// <summary>
        /// Grid mode only: true when GridCombination holds a row whose typeid equals the id and
        /// whose iscombinationproduct is 1. A missing edit, form or grid counts as found; a null
        /// data list or no match shows an alert and returns false.
        /// </summary>
        bool CheckCombinationPtypeExistsInDataGrid(string combinationPtypeID)
        {
            if (!IsGridSelector) return true;

            if (OwningEdit == null || OwningEdit.Form == null) return true;

            DataGrid gridCombination = OwningEdit.Form.FindControl<DataGrid>("GridCombination");
            if (gridCombination == null) return true;
            IList saveDataList = gridCombination.SaveData();
            if (saveDataList == null)
            {
                UIUtils.CheckAlert(true, "上表体中没有该组合品，请确认后重试！");
                return false;
            }

            foreach (IHashObject rd in saveDataList)
            {
                if (rd == null) continue;

                if (rd.GetValue<string>("typeid", string.Empty) == combinationPtypeID
                    && rd.GetValue<int>("iscombinationproduct", 0) == 1)
                {
                    return true;
                }
            }

            UIUtils.CheckAlert(true, "上表体中没有该组合品，请确认后重试！");
            return false;
        }

        /// <summary>
        /// Joins the typeid of every GridCombination row whose iscombinationproduct is not 0, each
        /// followed by a comma: rows A (1), B (0), C (1) give "A,C,". Edit mode returns an empty
        /// string and leaves the page parameter unchanged.
        /// </summary>
        private string GetCombinationGridPtypeidStr()
        {
            if (!IsGridSelector) return string.Empty;

            DataGrid gridCombination = OwningEdit.Form.FindControl<DataGrid>("GridCombination");
            string combinationptypeidstr = string.Empty;
            if (gridCombination != null)
            {
                IList saveDataList = gridCombination.SaveData();
                foreach (IHashObject rd in saveDataList)
                {
                    if (rd.GetValue<int>("iscombinationproduct", 0).Equals(0)) continue;//排除非组合品

                    combinationptypeidstr += rd.GetValue<string>("typeid", string.Empty) + ",";
                }
            }
            OwningEdit.SelectorPageParams["combinationptypeidstr"] = combinationptypeidstr;
            // Only these four bill types require at least one combination in GridCombination;
            // other bills accept an empty list.
            if ((Pack.BillType == CarpaServer.Common.Proxy.BillType.PApBalance
                || Pack.BillType == CarpaServer.Common.Proxy.BillType.PArBalance
                || Pack.BillType == CarpaServer.Common.Proxy.BillType.SProStocks
                || Pack.BillType == CarpaServer.Common.Proxy.BillType.SptStockAdj) && string.IsNullOrEmpty(combinationptypeidstr))
            {
                UIUtils.CheckError(true, "上表体中没有选择任何组合品，请确认后重试！");
            }
            return combinationptypeidstr;

        }
    }
}
