/*
 * Column selector for picking goods into a bill grid. Init chooses the search page and fills its
 * parameters, DoEnterPress looks up a typed code or name directly through Pack.Service, and
 * DoSelectorSelected reads the page's grid. Both paths give AfterRunner a list of rows. The ifMult
 * value that Init sets decides how DoSelectorSelected reads the page afterwards.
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

namespace CarpaClient.Common
{
    /// <summary>
    /// 选择无库存包含服务类的物料，以前的选择物料没法分
    /// 以前的PtypeColumnSelector是基类，兼容实现ISelectorColumnProvider并接口实现，现在不再用，所以分开
    /// </summary>
    public class NoStockPtypeColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public NoStockPtypeColumnSelector()
            : this(null, null)
        {
            // Only the parameterless constructor turns off DefaultCacheSelectorPage; an instance
            // built with the two-argument constructor keeps the base setting.
            DefaultCacheSelectorPage = false;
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
        private bool _ifMult = false;
        /// <summary>
        /// Set by Init and read by DoSelectorSelected to choose between one selected row and the
        /// page's multi-selection.
        /// </summary>
        private bool ifMult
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
        public NoStockPtypeColumnSelector(DataGrid grid, DAfterRunner AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }
        public void Init(object sender, EventArgs e)
        {
            SelectorEdit editPtype = OwningEdit;
            string filterstr = string.Empty;//选择器参数
            // Text counts as a filter only when Enter was pressed and the text changed. A button
            // click therefore always opens the single-selection tree page, while a filter switches
            // to SearchMoreInfo with ifMult true.
            if (editPtype.IsEnterPressed && editPtype.IsTextChanged)
                filterstr = editPtype.Text;
            else
                filterstr = "";
            string pageName = "~/Common/SearchOneTreeSingle.gaml";//新的通用选择器
            ifMult = false;
            if (!string.IsNullOrEmpty(filterstr))
            {
                ifMult = true;
                pageName = "~/Common/SearchMoreInfo.gaml";//新的通用选择器
            }
            editPtype.SelectorPageParams["strflag"] = "P";
            editPtype.SelectorPageParams["filterstr"] = filterstr;
            editPtype.SelectorPageParams["btypelx"] = "3";
            // durl is empty when the first two letters of TypeName, lower-cased, are rs, rt or rm
            // ("RTx" gives "rt", so empty), and RepairCombBill.gaml otherwise; TypeName needs at
            // least two characters for Substring.
            editPtype.SelectorPageParams["durl"] = (AppUtilsClient.ListContains("rs,rt,rm", editPtype.TypeName.ToString().ToLower().Substring(0, 2)) ? string.Empty : "RepairCombBill.gaml");
            editPtype.SelectorPageParams["dbilltypeflag"] = 0;
            editPtype.SelectorPageParams["hclear"] = "1";
            editPtype.SelectorPageParams["IsSelAll"] = "0";//查询时显示全部物料标记
            editPtype.SelectorPage = pageName;
        }
        protected override void DoButtonClick()
        {
            this.Init(null, null);
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            SelectorEdit editPtype = OwningEdit;


            // Text that is present but unchanged cancels Enter so the current value stays; empty
            // text returns with e untouched.
            if (editPtype.Text != "" && !editPtype.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            if (editPtype.Text == "")
                return;
            IHashObject ptypeinfo;
            // The usercode field is looked up with query code "14" and any other field with "15",
            // both using the typed text.
            if (editPtype.DataField == "usercode")
            {
                ptypeinfo = Pack.Service.BillQueryBaseInfo("14", editPtype.Text);
            }
            else
            {
                ptypeinfo = Pack.Service.BillQueryBaseInfo("15", editPtype.Text);
            }

            // A hit with a non-empty typeid goes to AfterRunner as a one-row list, with null event
            // args and ifMult false, and Enter is cancelled; a miss leaves e as it came.
            if (ptypeinfo != null && ptypeinfo["typeid"].ToString() != "")
            {
                IList pryGoodsNumber = new HashObjectList();
                pryGoodsNumber.Add(ptypeinfo);
                AfterRunner(null, grid, pryGoodsNumber, false);
                e.Cancel = true;
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            Form form = e.Form;
            IList pryGoodsNumber = new HashObjectList();
            // Reads the page's control named grid: its selected row in single mode, or
            // SequenceSelectedItems in multi mode. AfterRunner runs only if this selector has a
            // grid, and the return is always null.
            if (!ifMult)
            {
                IHashObject rowdata = form.FindControl<DataGrid>("grid").SelectedRowData;
                
                pryGoodsNumber.Add(rowdata);
            }
            else
            {
                pryGoodsNumber = form.FindControl<DataGrid>("grid").SequenceSelectedItems;
            }
            if (grid != null)
                AfterRunner(e, grid, pryGoodsNumber, ifMult);
            return null;
        }
    }
}
