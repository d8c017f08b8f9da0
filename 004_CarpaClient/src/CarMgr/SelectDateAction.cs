/*
 * Collects a date range for a car usage query and passes it, together with the car and stypeid
 * page parameters, to one of two query pages. Initialize fills both date boxes and picks the
 * start-date label from the isDetail parameter. doConfirm reads the same flag to choose the target
 * page, so the label and the target always agree. The form's saved data becomes the parameter
 * object that is handed to doExecuteMdiClose along with this form.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows;
using Galbenia.Web;

namespace CarpaClient.CarMgr
{
    public class SelectDateAction : PageAction<SelectDateForm, CarpaServer.CarMgr.Proxy.SelectDateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The defaults come from SysData, not from PageParams, so every opening starts at the
            // same range whatever the caller passed.
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;

            DateEdit dtpStartDate = Form.GetControl<DateEdit>("startdate");
            // Only an isDetail value of 1 selects the bill-date label. Any other value selects the
            // car-use-date label, which matches the branch taken in doConfirm.
            if (PageParams.GetValue<int>("isDetail") == 1)
                dtpStartDate.Label = "单据日期：";
            else
                dtpStartDate.Label = "车辆使用日期：";
        }

        public void doConfirm(object sender, EventArgs e)
        {

            IHashObject item;

            if (PageParams.GetValue<int>("isDetail") == 1)
            {
                #region 车辆使用费明细列表
                // SaveData(false, true) returns the form's fields as a hash object. The car id and
                // stypeid from the incoming parameters are added to it so the fee detail query
                // receives them.
                item = Form.SaveData(false, true);
                item["carid"] = PageParams.GetValue<int>("carid");
                item["stypeid"] = PageParams["stypeid"];
                new ActionFormEvent().doExecuteMdiClose(
                   CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarUseFeeDetailQueryAction), new object[0]), item, Form);
                #endregion
            }
            else
            {
                #region 车辆使用明细列表
                // This branch also forwards djstartdate and djenddate unchanged from PageParams,
                // next to the dates the user just picked.
                item = Form.SaveData(false, true);
                item["carid"] = PageParams.GetValue<int>("carid");
                item["djstartdate"] = PageParams["djstartdate"];
                item["djenddate"] = PageParams["djenddate"];
                item["stypeid"] = PageParams["stypeid"];

                new ActionFormEvent().doExecuteMdiClose(
                   CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarUseDetailQueryAction), new object[0]), item, Form);
                #endregion
            }

        }

        #region 构造函数
        public SelectDateAction(SelectDateForm form) : base(form) { }
        public SelectDateAction() { }
        protected override SelectDateForm CreateForm()
        {
            return GamlReader.LoadForm<SelectDateForm>("CarMgr/SelectDate.gaml");
        }
        #endregion
    }
}
