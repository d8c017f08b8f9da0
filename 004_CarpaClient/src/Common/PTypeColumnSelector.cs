/*
 * Lets a user pick goods (货品) records for a bill grid. Init starts from a parameter set built by
 * PTypeSelectorParams, adjusts the location, combination, service and related entries for the bill
 * page in Pack, copies them into the edit and sets the page from the overridable RequirePageName.
 * DoEnterPress hands the typed code to PTypeUserCodeEnterPressRunner through wrapper event args
 * and copies the result back; in combination-style mode it also passes the found goods to
 * AfterRunner. DoSelectorSelected reads the rows from the action type that matches filterstr and
 * passes them to AfterRunner with the ifMult value chosen by Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using SelneFen.Vch;

namespace CarpaClient.Common
{
    /// <summary>
    /// 货品选择
    /// </summary>
    public class PtypeColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public bool _IfUseMulKtype = false;
        #region 通过程序段赋值
        /// <summary>
        /// Empty means the returned rows come from PtypeSelectorAction; typed text means they come
        /// from MultPtypeSelectorAction.
        /// </summary>
        public string filterstr;
        #endregion

        private DAfterRunner afterRunner;
        /// <summary>
        /// 后续事件
        /// </summary>
        public DAfterRunner AfterRunner
        {
            get { return afterRunner; }
            set { afterRunner = value; }
        }

        private DataGrid dataGrid;
        /// <summary>
        /// 选择完货品要处理的表格
        /// </summary>
        public DataGrid grid
        {
            get { return dataGrid; }
            set { dataGrid = value; }
        }

        private RowDataConverter toRowData;
        public RowDataConverter ToRowData
        {
            get { return toRowData; }
            set { toRowData = value; }
        }

        /// <summary>
        /// Passed only to the Enter-press runner.
        /// </summary>
        private RowDataAccountQtyAndVirtualStockQty rowDataAccountQtyAndVirtualStockQty;
        public RowDataAccountQtyAndVirtualStockQty RowDataAccountQtyAndVirtualStockQty
        {
            get { return rowDataAccountQtyAndVirtualStockQty; }
            set { rowDataAccountQtyAndVirtualStockQty = value; }
        }

        private bool _ifMult;

        /// <summary>
        /// Set by Init and passed unchanged to AfterRunner when the selection returns.
        /// </summary>
        public bool ifMult
        {
            get { return _ifMult; }
            set { _ifMult = value; }
        }

        /// <summary>
        /// ptypecolumnselector 构造函数
        /// </summary>
        public PtypeColumnSelector():this(null, null)
        {
        }

        /// <summary>
        /// ptypecolumnselector 构造函数
        /// </summary>
        public PtypeColumnSelector(DataGrid grid, DAfterRunner AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }
        public virtual void Init(object sender, EventArgs e)
        {
            var edit = this.OwningEdit;

            // Reset on each open, so only Enter with changed text carries typed text into the
            // filter.
            filterstr = string.Empty;
            ifMult = true;
            if (edit.IsEnterPressed && edit.IsTextChanged == true)
            {
                filterstr = edit.Text;
            }
            else
            {
                filterstr = "";
            }

            IHashObject dr = (IHashObject)this.OwningGrid.SelectedRowData ?? new HashObject();

            // A row that already holds a typeid switches to single select, except when Enter was
            // pressed with an empty filter; an empty or missing row keeps multi-select.
            if (!string.IsNullOrEmpty(dr.GetValue<string>("typeid")) &&
                dr.GetValue<string>("typeid") != null &&
                (filterstr != "" || filterstr == "" && !edit.IsEnterPressed))
            {
                ifMult = false;
            }
            // The helper's values come first, so every assignment below overrides them.
            IHashObject ptypeSelectorParams = PTypeSelectorParams.FillPTypeParams(filterstr, Pack, OwningColumn.DataField, OwningColumn.OwningGrid);

            ptypeSelectorParams["ifmult"] = ifMult;
            // The row's cargoid is used, falling back to outcargoid and then to "". Later rules
            // override it in turn: incargoid for TOBILLTYPE, blank when no location column shows,
            // and finally the form's CargoId edit.
            ptypeSelectorParams["cargoid"] = dr.GetValue<string>("cargoid", dr.GetValue<string>("outcargoid", ""));
            ptypeSelectorParams["isfirstloaded"] = true;
            ptypeSelectorParams["existcombination"] = Pack.chkCombinationStyle.IsChecked ? 1 : 0;
            // existcombination follows the combination checkbox, but is forced to 1 when the
            // numeric bill type is one of the listed values.
            if (AppUtils.CheckExists(((int)Pack.BillType).ToString(), "12,46,313,162"))
            {
                ptypeSelectorParams["existcombination"] = 1;
            }
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.TOBILLTYPE)
                ptypeSelectorParams["cargoid"] = dr.GetValue<string>("incargoid", "");

            // A location column counts as shown if it is visible either at design time or now.
            bool isCargoVisible = this.OwningGrid.FindColumn("cargoid") != null && (this.OwningGrid.FindColumn("cargoid").DesignVisible || this.OwningGrid.FindColumn("cargoid").IsVisible)
                                                  || this.OwningGrid.FindColumn("outcargoid") != null && (this.OwningGrid.FindColumn("outcargoid").DesignVisible || this.OwningGrid.FindColumn("outcargoid").IsVisible)
                                                  || this.OwningGrid.FindColumn("incargoid") != null && (this.OwningGrid.FindColumn("incargoid").DesignVisible || this.OwningGrid.FindColumn("incargoid").IsVisible);
            if (!isCargoVisible)
                ptypeSelectorParams["cargoid"] = "";

            XWSelectorEdit cargoIdEdit = Pack.Form.FindControl<XWSelectorEdit>("CargoId");
            if (cargoIdEdit != null)
                ptypeSelectorParams["cargoid"] = Pack.BillType == CarpaServer.Common.Proxy.BillType.CARPA_BILL_CACHEMOVEBILL_BILLTYPE ? "" : cargoIdEdit.Value;

            if (!AppBillUtils.isShowServiceGoods(Pack.BillType))
            {
                // Otherwise "isservice" keeps whatever the helper set.
                ptypeSelectorParams["isservice"] = "0";
            }

            HiddenField ishave = (HiddenField)Pack.Form.FindControl("ishave");
            // The form's "ishave" field is reset to false on every open.
            if (ishave != null)
                ishave.Value = false;


            ptypeSelectorParams["ishaveto"] = "1";
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.CARPA_VIP_SALE_BILLTYPE)
            {
                ptypeSelectorParams["isap"] = 1;
            }

            // The page name is worked out after the parameters are copied, from the filterstr set
            // above.
            ptypeSelectorParams.CopyTo(edit.SelectorPageParams);
            string selectorPage = RequirePageName();
            edit.SelectorPage = selectorPage;
        }
        /// <summary>
        /// Derived selectors can override this to open a different page; the default depends on the
        /// filter and the bill page.
        /// </summary>
        public virtual string RequirePageName()
        {
            return PTypeSelectorParams.GetSelectorPage(filterstr, Pack);
        }
        /// <summary>
        /// 处理按钮点击
        /// </summary>
        protected override void DoButtonClick()
        {
            Init(null, null);
        }

        #region Send a request to the server

        /// <summary>
        /// 敲回车取货品
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            IHashObject ptype = new HashObject();
            // The wrapper carries the edit into the runner, which can change it through ref; its
            // Cancel and FocusNext are copied back to e at the end.
            MockSelectorEnterPressEventArgs mockE = new MockSelectorEnterPressEventArgs(e);
            mockE.Edit = this.OwningEdit;
            PTypeUserCodeEnterPressRunner.Run(this.OwningColumn, ref mockE, this.OwningGrid, Pack, ToRowData, RowDataAccountQtyAndVirtualStockQty, ptype);


            if (Pack.UsedCombinationStyle())
            {
                // Only a goods record found by the runner, one with a non-empty typeid, is
                // forwarded, as a one-item list with no event and single select.
                if (!string.IsNullOrEmpty(ptype.GetValue<string>("typeid", string.Empty)))
                {
                    IList data = new HashObjectList();
                    data.Add(ptype);
                    AfterRunner(null, grid, data, false);
                }
            }
            e.Cancel = mockE.Cancel;
            e.FocusNext = mockE.FocusNext;
        }

        #endregion

        /// <summary>
        /// 处理选择框返回的标准动作
        /// </summary>
        /// <param name="e"></param>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction action = e.Form.Action;
            IList Datas = new HashObjectList();

            SelectorEdit edit = this.OwningEdit;
            if (string.IsNullOrEmpty(filterstr))
            {
                Datas = (e.Form.Action as PtypeSelectorAction).ReturnRowDataList;
            }
            else
            {
                Datas = (e.Form.Action as MultPtypeSelectorAction).selectedData;
            }
            // ifMult is the value Init chose when this page was opened.
            AfterRunner(e, grid, Datas, ifMult);
            return null;
        }
    }


}
