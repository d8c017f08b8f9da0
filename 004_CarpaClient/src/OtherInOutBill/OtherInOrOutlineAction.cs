using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.OtherInOutBill.Proxy;

namespace CarpaClient.OtherInOutBill
{
    /// <summary>
    /// 其他入库（billtype INTYPE）或其他出库（OUTTYPE）线性表，由两张单据树的“线性表”打开；
    /// 行明细进其他入库或其他出库明细表。
    /// </summary>
    public class OtherInOrOutlineAction : ReportBasePager<OtherInOrOutlineForm, OtherInOrOutlineServiceProxy>
    {
        private bool IsIn
        {
            get { return PageParams.GetValue<string>("billtype", string.Empty) == "INTYPE"; }
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = PageParams.GetValue<string>("startdate", string.Empty);
            this.Form.enddate.Text = PageParams.GetValue<string>("enddate", string.Empty);
            string sfullname = PageParams.GetValue<string>("sfullname", string.Empty);
            this.Form.stype.Text = sfullname == "" ? "所辖分支机构" : sfullname;
            this.Form.stype.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return IsIn ? Limit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_EXPORT : Limit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return IsIn ? Limit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT : Limit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT;
        }

        /// <summary>
        /// 窗体标题取打开页面给出的 title（其他入库线性表、其他出库线性表）
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            string title = PageParams.GetValue<string>("title", string.Empty);
            if (title != string.Empty) this.Form.Title = title;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            PageAction action;
            if (IsIn)
            {
                action = ObjectFactory.Create<PageAction>(typeof(OtherInBillDetailAction));
                action.PageParams["title"] = "其他入库明细表";
                action.PageParams["billtype"] = "INTYPE";
                action.PageParams["businessid"] = PageParams.GetValue<string>("businessid");
            }
            else
            {
                action = ObjectFactory.Create<PageAction>(typeof(OtherOutBillDetailAction));
            }
            action.PageParams["kfullname"] = PageParams.GetValue<string>("ktypeid", string.Empty) == "" ? "" : PageParams.GetValue<string>("kfullname", string.Empty);
            action.PageParams["etypeid"] = PageParams.GetValue<string>("etypeid", string.Empty);
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, action);
        }

        public OtherInOrOutlineAction(OtherInOrOutlineForm form) : base(form) { }

        public OtherInOrOutlineAction() { }

        protected override OtherInOrOutlineForm CreateForm()
        {
            return GamlReader.LoadForm<OtherInOrOutlineForm>("OtherInOutBill/OtherInOrOutline.gaml");
        }
    }
}
