/*
 * Runs the asset query report. Initialize shows the sfullname column only when the system uses
 * stype, and doGetReportMasterData feeds a total from the grid into the report master data. Two
 * toolbar handlers change "hidezero" or "leveal" in PageParams and then call Form.Refresh.
 */
using CarpaClient.Common;
using CarpaClient;
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using System.ComponentModel;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using SelneFen.Common;
using Galbenia.Common;
using Carpa.Silverlight;
using CarpaClient.Account;

namespace SelneFen.Account
{
    /// <summary>
    ///  资产查询
    /// </summary>
    public class Js_BassetReportHistroyBaseAction : ReportBasePager<Js_BassetReportHistroyBaseForm, Js_BassetReportHistroyBaseServiceProxy>
    {
        public Js_BassetReportHistroyBaseAction(Js_BassetReportHistroyBaseForm form) : base(form)
        {
        }

        public Js_BassetReportHistroyBaseAction()
        {
        }

        protected override Js_BassetReportHistroyBaseForm CreateForm()
        {
            return GamlReader.LoadForm<Js_BassetReportHistroyBaseForm>("Account/Js_BassetReportHistroyBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.sfullname.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_ASSET_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_ASSET_SEARCH_PRINT;
        }

        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            IList list = Form.grid.DataSource;
            // With a null or empty grid, e.Data is left unset; otherwise the first row's "total"
            // is copied under both "total" and "total1".
            if (list != null && list.Count > 0)
            {
                IHashObject ho = new HashObject();
                object num = ((IHashObject)list[0])["total"];
                ho["total"] = num;
                ho["total1"] = num;

                e.Data = ho;

            }
        }

        internal void ToggleZeroClick(object sender, EventArgs e)
        {
            int hidezero = PageParams.GetValue<int>("hidezero");

            // Any hidezero value other than 1 counts as showing zeros, so the first click sets it
            // to 1. The button text always offers the opposite of the new state; after setting 1,
            // for example, it offers to show zero-balance items.
            if (hidezero == 1)
            {
                Form.btnToggleZero.Text = "隐藏余额0的项目";
                PageParams["hidezero"] = 0;

            }
            else
            {
                Form.btnToggleZero.Text = "显示余额0的项目";
                PageParams["hidezero"] = 1;
            }

            Form.Refresh();
        }

        internal void ItemLevelClick(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcItemLevealAction));
            // The handler is attached before ExecuteModal; on Ok it copies the chosen "leveal"
            // from the level dialog into PageParams and then refreshes.
            action.Form.Ok += delegate(object obj, CancelEventArgs cancel)
            {
                IHashObject futureParams = action.Form.SaveData();
                PageParams["leveal"] = futureParams.GetValue<string>("leveal");
                Form.Refresh();
            };
            action.ExecuteModal();
        }

    }
}
