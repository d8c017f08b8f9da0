/*
 * Grid column selector for serial numbers. It shares SerialRunner's button and selection handling
 * with the other serial selectors but handles Enter with SerialStockCheckEnterPressRunner.Run,
 * passing ToRowData and refaccount. No callback runs after Enter; the runner's Cancel and
 * FocusNext are copied back to the event.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaClient.Utils;
using Carpa.Collections;

namespace CarpaClient.Common
{
    /// <summary>
    /// 序列号,Form可以被override
    /// </summary>
    public class SerialStockCheckColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public SerialStockCheckColumnSelector()
            : this(null, null)
        {
        }

        private SerialRunner _SerialRunner;
        /// <summary>
        /// Created on first access with the current Pack and kept for the selector's lifetime, so
        /// Pack must be set before the first button press or pick; replacing Pack later does not
        /// affect it.
        /// </summary>
        private SerialRunner SerialRunner
        {
            get
            {
                if (_SerialRunner == null)
                {
                    _SerialRunner = new SerialRunner(Pack);
                }
                return _SerialRunner;
            }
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

        private AfterSerialRunner _AfterSerialRunner;
        public AfterSerialRunner AfterSerialRunner
        {
            get
            {
                return _AfterSerialRunner;
            }
            set
            {
                _AfterSerialRunner = value;
            }
        }

        /// <summary>
        /// Handed to SerialStockCheckEnterPressRunner.Run on each Enter.
        /// </summary>
        private RefAccount _RefAccount;
        public RefAccount refaccount
        {
            get
            {
                return _RefAccount;
            }
            set
            {
                _RefAccount = value;
            }
        }


        public SerialStockCheckColumnSelector(DataGrid grid, DAfterRunner AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }


        protected override void DoButtonClick()
        {
            SerialRunner.doSerialSelectorInit(OwningColumn, OwningEdit);

        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            //编辑器备份一份
            MockSelectorEnterPressEventArgs ep = new MockSelectorEnterPressEventArgs(e);
            ep.Edit = OwningEdit;

            // The runner decides on the wrapper ep; its flags reach e only through the two copies
            // below.
            SerialStockCheckEnterPressRunner.Run(OwningColumn, ref ep, OwningGrid, Pack, ToRowData, refaccount);

            e.Cancel = ep.Cancel;
            e.FocusNext = ep.FocusNext;

        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // The pick is passed to SerialRunner with AfterSerialRunner, which is null unless the
            // page set it; the return is always null.
            SerialRunner.doSerialSelectorSelected(OwningColumn, e, AfterSerialRunner);
            return null;
        }
    }
}
