/*
 * Connects this dialog's grids, tab pages and buttons to handlers on its SetColorSizeAction and
 * records how the dialog closed. The constructor hooks Ok and Closing so they set DialogResult.
 * InitializeAction later resolves the controls by name and subscribes the action's handlers. The
 * two pack selector columns share one set of handlers, and three grids share one begin-edit
 * handler. Once the form has closed, callers read DialogResult and ResultCSQty; ResultCSQty comes
 * straight from the action's _Result.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.vch
{
    public class SetColorSizeForm : Form
    {
        internal HiddenField HFIsVisibleDis;
        internal VPanel StockDis;
        internal PageControl pcStock2;
        internal TabPage tpStock2;
        /// <summary>
        /// GridStock2 and GridVirtualStock2 are fetched but get no handlers in this class, unlike
        /// GridStock and GridVirtualStock.
        /// </summary>
        internal XWGrid GridStock2;
        internal TabPage tpVirtualStock2;
        internal XWGrid GridVirtualStock2;
        internal HPanel hpUnit;
        internal RadioButtonList rblUnit;
        internal XWGrid Grid;
        internal PageControl pcStock;
        internal TabPage tpStock;
        internal XWGrid GridStock;
        internal TabPage tpVirtualStock;
        internal XWGrid GridVirtualStock;
        internal HPanel btnHPanel;
        internal Button btnStockDis;
        internal Button btnStockGroup;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            HFIsVisibleDis = GetControl<HiddenField>("HFIsVisibleDis");
            StockDis = GetControl<VPanel>("StockDis");
            pcStock2 = GetControl<PageControl>("pcStock2");
            tpStock2 = GetControl<TabPage>("tpStock2");
            GridStock2 = GetControl<XWGrid>("GridStock2");
            tpVirtualStock2 = GetControl<TabPage>("tpVirtualStock2");
            GridVirtualStock2 = GetControl<XWGrid>("GridVirtualStock2");
            hpUnit = GetControl<HPanel>("hpUnit");
            rblUnit = GetControl<RadioButtonList>("rblUnit");
            Grid = GetControl<XWGrid>("Grid");
            // These columns belong to Grid and are not stored in fields, so this is the only place
            // their handlers are attached. Both selector columns get the same ButtonClick,
            // EnterPress and Change handlers, so each handler serves either column.
            SelectorColumn packColumn1 = GetControl<SelectorColumn>("__卍Grid卍selectorColumn1");
            SelectorColumn packColumn2 = GetControl<SelectorColumn>("__卍Grid卍selectorColumn2");
            NumberColumn packQtyColumn = GetControl<NumberColumn>("__卍Grid卍numberColumn1");
            pcStock = GetControl<PageControl>("pcStock");
            tpStock = GetControl<TabPage>("tpStock");
            GridStock = GetControl<XWGrid>("GridStock");
            tpVirtualStock = GetControl<TabPage>("tpVirtualStock");
            GridVirtualStock = GetControl<XWGrid>("GridVirtualStock");
            btnHPanel = GetControl<HPanel>("btnHPanel");
            btnStockDis = GetControl<Button>("btnStockDis");
            btnStockGroup = GetControl<Button>("btnStockGroup");
            btnOk = GetControl<Button>("btnOk");

            // The cast through object is checked at runtime and throws InvalidCastException if
            // Action is not a SetColorSizeAction, before any subscription below.
            SetColorSizeAction action = (SetColorSizeAction)(object)Action;
            rblUnit.Change += action.OnUnitChange;
            Grid.CellRendering += action.OnCellRendering;
            Grid.CellBeginEdit += action.OnCellBeginEdit;
            packColumn1.ButtonClick += action.OnPackClick;
            packColumn1.EnterPress += action.OnPackEnter;
            packColumn1.Change += action.OnPackChange;
            packColumn2.ButtonClick += action.OnPackClick;
            packColumn2.EnterPress += action.OnPackEnter;
            packColumn2.Change += action.OnPackChange;
            packQtyColumn.Change += action.OnPackQtyChange;
            // GridStock and GridVirtualStock reuse Grid's OnCellBeginEdit, so changing that
            // handler changes editing in all three grids.
            GridStock.CellBeginEdit += action.OnCellBeginEdit;
            GridVirtualStock.CellBeginEdit += action.OnCellBeginEdit;
            btnStockDis.Click += action.IsVisibleStockDis;
            btnStockGroup.Click += action.StockGroup;
            btnOk.Click += action.OnOkClick;
        }

        public SetColorSizeForm()
        {
            // Written after its caller GoodsBillBase.CS_DlgIn, which reads it once the form has
            // closed: OK closes the form without Closing, any other close raises Closing.
            Ok += delegate { DialogResult = true; };
            Closing += delegate { DialogResult = false; };
        }

        /// <summary>
        /// 对话框结果, read once the form has closed: true when its OK closed it, false when it
        /// closed otherwise.
        /// </summary>
        public bool? DialogResult { get; private set; }

        /// <summary>
        /// 彩色尺码录入结果（Sum、returndata、packList 等，由 SetColorSizeAction 确定时填写）
        /// </summary>
        public Carpa.Collections.IHashObject ResultCSQty
        {
            // This property reads _Result on every access instead of keeping a copy, so it returns
            // whatever the action holds at that moment. It repeats the same runtime cast and
            // throws InvalidCastException if Action is of another type.
            get { return ((SetColorSizeAction)(object)Action)._Result; }
        }
    }
}
