/*
 * Shows a paged car-use report whose header labels give the sfullname and date range from the page
 * parameters. doQuery opens the input page modally with notre set; on its OK, it rewrites those
 * labels from the entered criteria and refreshes the grid with them. The stypeid column and panel
 * follow SysData.IfSType. The original-bill button and bill opening both depend on the
 * usebill-load permission.
 */
using System;

using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Utils;

using CarpaServer.CarMgr.Proxy;
using CarpaClient.SysUtils;

using HashObject = Carpa.Collections.HashObject;

namespace CarpaClient.CarMgr
{
    public class CarUseQueryAction : ReportBasePager<CarUseQueryForm, CarUseQueryServiceProxy>
    {
        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            this.Form.StypePanal.IsVisible = SysData.IfSType;
            // An empty or missing sfullname falls back to a fixed label text; doQuery applies the
            // same rule to the entered criteria.
            Form.sfullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname");
            // Builds the date label as the start date, a separator, then the end date, each
            // formatted by StringHelper.DateToStr.
            Form.Date.Text = StringHelper.DateToStr(PageParams["startdate"]) + "至" + StringHelper.DateToStr(PageParams["enddate"]);
            this.Form.btnOriginal.IsVisible = Limit.LIMIT_AUTO_USEBILL_LOAD;
        }

        #endregion Initialize

        #region Export & Print

        public override bool ExportLimit()
        {
            return Limit.LIMIT_AUTO_USE_INFO_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_AUTO_USE_INFO_PRINT;
        }

        #endregion Export & Print

        public void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarUseInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Reads the input page's form data and applies the same label rules as Initialize,
                // so the header describes the criteria the grid is refreshed with.
                IHashObject data = action.Form.SaveData(false, true);
                Form.sfullname.Text = string.IsNullOrEmpty(data.GetValue<string>("sfullname")) ? "所辖分支机构" : data.GetValue<string>("sfullname");
                Form.Date.Text = StringHelper.DateToStr(data["startdate"]) + "至" + StringHelper.DateToStr(data["enddate"]);
                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // The permission is checked here as well as on the button's visibility, so
            // double-clicking a row is also blocked without it.
            if (Limit.LIMIT_AUTO_USEBILL_LOAD)
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            doShowBill(sender, e);
        }

        public CarUseQueryAction(CarUseQueryForm form)
            : base(form)
        {
        }

        public CarUseQueryAction()
        {
        }

        protected override CarUseQueryForm CreateForm()
        {
            return GamlReader.LoadForm<CarUseQueryForm>("CarMgr/CarUseQuery.gaml");
        }
    }
}
