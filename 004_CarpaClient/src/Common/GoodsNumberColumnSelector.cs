/*
 * Column selector that picks a batch for the goods in the selected bill row. Opening the page goes
 * through Init, which passes the row's typeid and ktypeid to GoodsNumberColumnSelector.gaml. Enter
 * is handled by PTypeUserCodeEnterPressRunner with the ToRowData and AccountQtyAndVirtualStockQty
 * delegates. A pick from the page is handed to AfterRunner together with the grid and ifMult.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaClient.Utils;
using System.Collections.Generic;
using System.Collections;
using SelneFen.Vch;

namespace CarpaClient.Common
{
    public class GoodsNumberColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public GoodsNumberColumnSelector()
            : this(null, null)
        {
        }
        private DAfterRunner _AfterRunner;
        public DAfterRunner AfterRunner
        {
            get
            {
                return _AfterRunner;
            }
            set
            {
                _AfterRunner = value;
            }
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

        private RowDataConverter _ToRowData;
        public RowDataConverter ToRowData
        {
            get
            {
                return _ToRowData;
            }
            set
            {
                _ToRowData = value;
            }
        }
        private RowDataAccountQtyAndVirtualStockQty _AccountQtyAndVirtualStockQty;
        public RowDataAccountQtyAndVirtualStockQty AccountQtyAndVirtualStockQty
        {
            get
            {
                return _AccountQtyAndVirtualStockQty;
            }
            set
            {
                _AccountQtyAndVirtualStockQty = value;
            }
        }
        /// <summary>
        /// Chooses how DoSelectorSelected reads the page: null or empty means
        /// PtypeSelectorAction.ReturnRowDataList, anything else means
        /// MultPtypeSelectorAction.selectedData. Nothing in this class sets it.
        /// </summary>
        public string filterstr;

        public bool _IfUseMulKtype;
        private bool _ifMult = false;
        /// <summary>
        /// Passed unchanged to AfterRunner; this class never changes it, so the owner must set it.
        /// </summary>
        public bool ifMult
        {
            get
            {
                return _ifMult;
            }
            set
            {
                _ifMult = value;
            }
        }

        public GoodsNumberColumnSelector(DataGrid grid, DAfterRunner AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }


        /// <summary>
        /// Public with an event-handler signature, and both arguments are ignored. With no selected
        /// row an empty HashObject is used, so the empty-typeid check reports the error instead of
        /// failing on null.
        /// </summary>
        public virtual void Init(object sender, EventArgs e)
        {
            SelectorEdit editPtype = OwningEdit;

            IHashObject rowDataModify = OwningGrid.SelectedRowData;
            if (rowDataModify == null)
            {
                rowDataModify = new HashObject();
            }

            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(rowDataModify.GetValue<string>("typeid"))),
                "选择出库商品才能选择批号！");
            IHashObject dict = new HashObject();
            dict["typeid"] = rowDataModify.GetValue<string>("typeid");
            dict["ktypeid"] = rowDataModify.GetValue<string>("ktypeid");
            dict.CopyTo(editPtype.SelectorPageParams);
            editPtype.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// Virtual so a subclass can point Init at another page.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Common/GoodsNumberColumnSelector.gaml";
        }

        protected override void DoButtonClick()
        {
            this.Init(null, null);
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // The runner decides on a wrapper of e; only Cancel and FocusNext are copied back.
            MockSelectorEnterPressEventArgs ep = new MockSelectorEnterPressEventArgs(e);
            ep.Edit = OwningEdit;
            PTypeUserCodeEnterPressRunner.Run(OwningColumn, ref ep, OwningGrid, Pack, ToRowData, AccountQtyAndVirtualStockQty);
            e.Cancel = ep.Cancel;
            e.FocusNext = ep.FocusNext;
        }

        /// <summary>
        /// Always returns null; the grid changes only through AfterRunner.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction action = e.Form.Action;
            IList matchlist = new HashObjectList();
            SelectorEdit editPtype = OwningEdit;
            if (string.IsNullOrEmpty(filterstr))
            {
                matchlist = (e.Form.Action as PtypeSelectorAction).ReturnRowDataList;
            }
            else
            {
                matchlist = (e.Form.Action as MultPtypeSelectorAction).selectedData;
            }
            AfterRunner(e, grid, matchlist, ifMult);
            return null;
        }
    }
}
