using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    /// <summary>
    /// 货位选择 page of CargoSelector and CargoSelectorInit (CargoSelectorService, the cargo spaces
    /// of the page's ktypeid): the chosen rows go back in ReturnRowDataList, as
    /// PtypeSimpleSelectorAction, the selector of its pair, hands its own back. Without "ifmult"
    /// a row is chosen by a double click or the select button; with it, the ticked rows are.
    /// The add button opens the cargo edit page (PGoodsDepositoryEditAction) for the warehouse.
    /// </summary>
    public class CargoSelectorAction : PageAction<CargoSelectorForm, CargoSelectorServiceProxy>
    {
        public CargoSelectorAction(CargoSelectorForm form)
            : base(form)
        {
        }

        public CargoSelectorAction()
        {
        }

        protected override CargoSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<CargoSelectorForm>("Common/CargoSelector.gaml");
        }

        /// <summary>
        /// The chosen cargo spaces.
        /// </summary>
        public IList ReturnRowDataList { get; set; }

        private bool IsMult
        {
            get { return PageParams.GetValue<bool>("ifmult", false); }
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {
            ReturnRowDataList = new HashObjectList();
            Form.filter.Text = PageParams.GetValue<string>("filter", string.Empty);
            Column selected = Form.grid.FindColumn("selected");
            if (selected != null) selected.IsVisible = IsMult;
            Form.btnAdd.IsVisible = Limit.LIMIT_DEPOSITORY_BASE_ADDNEW;
            Form.HSpacerAdd.IsVisible = Limit.LIMIT_DEPOSITORY_BASE_ADDNEW;
        }

        /// <summary>
        /// Queries the cargo spaces of the warehouse again, with the filter and the zero-stock
        /// choice.
        /// </summary>
        private void Query()
        {
            ReturnRowDataList.Clear();
            IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["filter"] = Form.filter.Text;
            param["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            param["iszero"] = Form.IsZero.IsChecked ? 1 : PageParams.GetValue<int>("iszero", -1);
            Form.grid.Pager.Refresh(param);
        }

        internal void doFilter(object sender, EventArgs e)
        {
            Query();
        }

        internal void doShowCargoZero(object sender, EventArgs e)
        {
            Query();
        }

        internal void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            SelectorUtils.AddMoveData(ReturnRowDataList, e);
        }

        internal void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            ReturnRowDataList.Clear();
            ReturnRowDataList.Add(row);
            Form.DoOk();
        }

        internal void doBtnSelectClick(object sender, EventArgs e)
        {
            if (!IsMult)
            {
                doRowDblClick(sender, e);
                return;
            }
            UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
            Form.DoOk();
        }

        /// <summary>
        /// A cargo space without stock shows its quantity in red, as the goods selectors show
        /// theirs.
        /// </summary>
        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null || e.Column.DataField != "qty") return;
            if (Convert.ToDouble(row["qty"] ?? 0) <= 0)
            {
                e.TextColor = "red";
            }
        }

        /// <summary>
        /// Adds a cargo space to the warehouse and queries again when its page closes.
        /// </summary>
        internal void doAddCargo(object sender, EventArgs e)
        {
            IHashObject row = new HashObject();
            row["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PGoodsDepositoryEditAction));
            action.PageParams["flag"] = "add";
            action.PageParams["selectData"] = row;
            action.Form.Closed += delegate(object sender1, EventArgs e1) { Query(); };
            action.ExecuteModal();
        }
    }
}
