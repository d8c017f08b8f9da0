/*
 * Runs the historical profit-and-loss report page. Export and print are allowed by the
 * profit-search permissions. The store column appears only when SysData.IfSType is set. Two
 * toolbar actions change PageParams and then refresh the form: one flips the hidezero flag, and
 * the other opens a modal level picker and stores the chosen level. The report's master data is
 * taken from the last row of the grid's data source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;
using Carpa.Collections;

namespace CarpaClient.Account
{
    /// <summary>
    ///财务历史-损益账表
    /// </summary>
    public class Js_GainReportHistoryBaseAction : ReportBasePager<Js_GainReportHistoryBaseForm, Js_GainReportHistoryBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //判断包含门店权限的控制
            Form.sfullname.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_PROFIT_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PROFIT_SEARCH_PRINT;
        }

        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            IList getMasterData = Form.grid.DataSource;
            if (getMasterData != null && getMasterData.Count > 0)
            {
                // The last row of the current data source is handed to the report as its master
                // data. When the source is null or empty, e.Data is left unchanged.
                IHashObject data = (IHashObject)getMasterData[getMasterData.Count - 1];
                e.Data = data;
            }
        }

        internal void ToggleZeroClick(object sender, EventArgs e)
        {
            //显示、隐藏余额零的项目
            int t1 = PageParams.GetValue<int>("hidezero");
            // The flag flips between 1 and 0. When it was 1, it becomes 0 and the button then
            // offers to hide zero-balance items; any other value becomes 1 and the button offers
            // to show them.
            if (t1 == 1)
            {
                Form.btnToggleZero.Text = "隐藏余额0的项目";
                PageParams["hidezero"] = 0;
            }
            else
            {
                Form.btnToggleZero.Text = "显示余额0的项目";
                PageParams["hidezero"] = 1;
            }
            // The form is refreshed after PageParams changes so the new hidezero value takes
            // effect.
            Form.Refresh();
        }

        internal void ItemLevelClick(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AcItemLevealAction));
            // The Ok handler is attached before the modal opens. When the user confirms, the
            // "leveal" value from the picker's saved data is written into PageParams and the
            // report reloads.
            action.Form.Ok += (obj, cancel) =>
            {
                var hash = action.Form.SaveData();
                PageParams["leveal"] = hash.GetValue<string>("leveal");
                Form.Refresh();
            };
            action.ExecuteModal();
        }

        #region PageAction 成员

        public Js_GainReportHistoryBaseAction(Js_GainReportHistoryBaseForm form)
            : base(form)
        {
        }

        public Js_GainReportHistoryBaseAction()
        {
        }

        protected override Js_GainReportHistoryBaseForm CreateForm()
        {
            return GamlReader.LoadForm<Js_GainReportHistoryBaseForm>("Account/Js_GainReportHistoryBase.gaml");
        }

        #endregion
    }
}
