/*
 * Shows a form with two check options, loaded from a GAML definition, and maps the choice to
 * SelectValue: 0 means CKDetail and 1 means YWDetail. A SelectValue set before Initialize
 * preselects the matching option. On OK, DoOkClick writes the checked option back and then calls
 * Form.DoOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Carpa.Collections;

namespace CarpaClient.Report
{
    /// <summary>
    /// 获取库存明细表选中的参数
    /// </summary>
    public class DetailedCompareGridSelectAction : PageAction<DetailedCompareGridSelectForm, DetailedCompareGridSelectServiceProxy>
    {
        public int SelectValue { get; set; }

        public DetailedCompareGridSelectAction(DetailedCompareGridSelectForm form) : base(form)
        {
        }

        public DetailedCompareGridSelectAction() : base()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // Any value other than 0 or 1 leaves both check states as the loaded form defines
            // them.
            if (SelectValue == 0)
            {
                Form.CKDetail.IsChecked = true;
                Form.YWDetail.IsChecked = false;
            }
            else if (SelectValue == 1)
            {
                Form.CKDetail.IsChecked = false;
                Form.YWDetail.IsChecked = true;
            }
        }

        protected override DetailedCompareGridSelectForm CreateForm()
        {
            return GamlReader.LoadForm<DetailedCompareGridSelectForm>("Report/DetailedCompareGridSelect.gaml");
        }

        internal void DoOkClick(object sender, EventArgs e)
        {
            // If neither option is checked, SelectValue keeps its earlier value; it is always
            // updated before Form.DoOk runs.
            if (Form.CKDetail.IsChecked)
            {
                SelectValue = 0;
            }
            else if (Form.YWDetail.IsChecked)
            {
                SelectValue = 1;
            }

            Form.DoOk();
        }
    }
}
