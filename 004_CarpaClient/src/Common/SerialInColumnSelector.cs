/*
 * Grid column selector for serial numbers. The button opens the serial selection through
 * SerialRunner.doSelectedSerialInit, Enter passes the typed serial to doInputSerial, and
 * DoSelectorSelected returns null without touching the grid.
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
    public class SerialInColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public SerialInColumnSelector()
            : this(null)
        {
        }

        private SerialRunner _SerialRunner;
        /// <summary>
        /// Created on first use with the current Pack, so Pack must be set before the first button
        /// press or Enter; later changes to Pack do not reach the cached runner.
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

        public SerialInColumnSelector(DataGrid grid)
        {
            this.grid = grid;
        }


        protected override void DoButtonClick()
        {
            SerialRunner.doSelectedSerialInit(OwningColumn);
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // doInputSerial decides on a wrapper of e; only Cancel and FocusNext are copied back
            // to the real event.
            MockSelectorEnterPressEventArgs ep = new MockSelectorEnterPressEventArgs(e);
            ep.Edit = OwningEdit;
            SerialRunner.doInputSerial(OwningColumn,ep);
            
            e.Cancel = ep.Cancel;
            e.FocusNext = ep.FocusNext;

        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            return null;
        }
    }
}
