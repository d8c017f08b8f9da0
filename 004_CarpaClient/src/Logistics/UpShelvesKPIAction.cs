using System;
using System.ComponentModel;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Logistics.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Logistics
{
    /// <summary>
    /// 上架及时率统计: the report UpShelvesKPI_inputAction opens with its conditions, one row per
    /// employee; it drills to the employee's lines and to the bills, as the picking KPI report does.
    /// </summary>
    public class UpShelvesKPIAction : ReportBasePager<UpShelvesKPIForm, UpShelvesKPIServiceProxy>
    {
        public UpShelvesKPIAction(UpShelvesKPIForm form) : base(form) { }

        public UpShelvesKPIAction() { }

        protected override UpShelvesKPIForm CreateForm()
        {
            return GamlReader.LoadForm<UpShelvesKPIForm>("Logistics/UpShelvesKPI.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_KPIUPSHELVES_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_KPIUPSHELVES_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        /// <summary>
        /// 钻查到单据统计: the bills of the row's employee.
        /// </summary>
        internal void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("etypeid", "etypeid")
                .ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(UpShelvesKPI_BillAction)), Form.Action);
        }

        /// <summary>
        /// 钻查到线性表: the row's employee class opened a layer down.
        /// </summary>
        internal void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("employee", "etypeid", "etypeid", "00001")
                .ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(UpShelvesKPI_LineAction)));
        }

        /// <summary>
        /// 查询: the condition page again (notre = 1, so it only closes); its conditions reload the
        /// report from the top layer.
        /// </summary>
        internal void doQueryClick(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            PageParams.CopyTo(pageParams);
            pageParams["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UpShelvesKPI_inputAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject options = action.Form.SaveData();
                Form.startdate.Text = options["startdate"].ToString();
                Form.enddate.Text = options["enddate"].ToString();
                UpShelvesKPI_inputAction inputAction = (UpShelvesKPI_inputAction)action;
                if (inputAction.IsBillTypeAll(options))
                {
                    options["billtype"] = inputAction.GetBillTypes();
                }
                options["parid"] = "";
                GridPagerRefresh.doGridPagerRefresh(options, null, null, Form.grid);
            };
        }
    }
}
