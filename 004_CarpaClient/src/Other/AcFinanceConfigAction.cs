/*
 * Shows a grid of configuration rows, each with a name and a "stats" flag, and saves the flags
 * back as system settings. DoLoading builds the two columns and then hooks the double-click
 * handler, which toggles the selected row's flag between 0 and 1. DoOK first calls
 * LimitUtils.Limit and then passes each saved row's flag to SysCon.SetSysCon, keyed by the row's
 * "order" value.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Other
{
    public class AcFinanceConfigAction : PageAction<AcFinanceConfigForm, AcFinanceConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// IniGrid must run first, because the "stats" column looked up on the next line only
        /// exists after it has been added.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            IniGrid();
            Form.Grid.Columns["stats"].DoubleClick += new EventHandler(DoAcFinanceConfigActionStatsDoubleClick);
        }

        /// <summary>
        /// SelectedRowData is null when no row is selected, and the handler then does nothing.
        /// </summary>
        private void DoAcFinanceConfigActionStatsDoubleClick(object sender, EventArgs e)
        {
            //从表格中获得当前选中行的 记录
            IHashObject ioldhashobject = Form.Grid.SelectedRowData;

            if (ioldhashobject == null) { return; }
            int stats = FormatData.GetHashObject<int>(ioldhashobject, "stats", 0);
            // Only 0 becomes 1, and every other value becomes 0, so a stored 2 toggles to 0.
            ioldhashobject["stats"] = (stats == 0) ? 1 : 0;
            // Writing the modified object back refreshes the selected row, so the grid shows the
            // new flag.
            Form.Grid.ModifySelectedRowData(ioldhashobject);
        }

        private void IniGrid()
        {
            Column ColumnName = HHColumn.TextColumn("配置列名", "name", true, true, System.Windows.HorizontalAlignment.Left, 0);
            ColumnName.Width = new DataGridLength(220);
            Form.Grid.Columns.Add(ColumnName);
            Form.Grid.Columns.Add(HHColumn.BoolColumn("允许", "stats", "√", "", true, true));
        }
        
        /// <summary>
        /// Rows without an "order" value default to -1 and are skipped. A row's flag counts as true
        /// only when its stats value is exactly 1.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            LimitUtils.Limit(1407, OperatorLimit.Save, 1);
            IList list = Form.Grid.SaveData();
            foreach (IHashObject ic in list)
            {
                int order = FormatData.GetHashObject<int>(ic, "order", -1);
                if (order != -1)
                {
                    bool stats = (FormatData.GetHashObject<int>(ic, "stats", 0) == 1);
                    SysCon.SetSysCon(order, stats);
                }
            }
        }

        public AcFinanceConfigAction(AcFinanceConfigForm form)
            : base(form)
        {
        }
        public AcFinanceConfigAction()
        {
        }

        protected override AcFinanceConfigForm CreateForm()
        {
            return GamlReader.LoadForm<AcFinanceConfigForm>("Other/AcFinanceConfig.gaml");
        }
    }
}
