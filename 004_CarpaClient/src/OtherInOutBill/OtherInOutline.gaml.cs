/*
 * Runs the other in/out bill summary report. It fills its header fields from the page parameters
 * it was opened with and masks cost figures from users without the cost-price right. Export and
 * print each check their own right. A row's detail opens a detail report that carries over some of
 * this page's filter parameters.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.OtherInOutBill.Proxy;

namespace CarpaClient.OtherInOutBill
{
    public class OtherInOutlineAction : ReportBasePager<OtherInOutlineForm, OtherInOutlineServiceProxy>
    {
        #region IAction 成员

        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = ((IHashObject)this.PageParams)["startdate"].ToString();
            this.Form.enddate.Text = ((IHashObject)this.PageParams)["enddate"].ToString();
            // An empty sfullname shows the fixed fallback label instead of a blank box.
            this.Form.stype.Text = ((IHashObject)this.PageParams)["sfullname"].ToString() == "" ? "所辖分支机构" : ((IHashObject)this.PageParams)["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
            // Each of the five price and total columns gets the ReplaceText "****" when
            // LIMIT_CHECKCOSTPRICE is false, and an empty ReplaceText when it is true.
            this.Form.grid.Columns["outprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["outtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["inprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["intotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["differentialtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doShowDetail(Object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OtherInBillDetailAction));
            // kfullname is passed on only when ktypeid is non-empty; otherwise the detail page
            // gets an empty string. etypeid is passed on as it is, so an empty value stays empty.
            action.PageParams["kfullname"] = ((IHashObject)this.PageParams)["ktypeid"].ToString().Equals("") ? "" : ((IHashObject)this.PageParams)["kfullname"].ToString();
            action.PageParams["etypeid"] = ((IHashObject)this.PageParams)["etypeid"].ToString().Equals("") ? "" : ((IHashObject)this.PageParams)["etypeid"].ToString();
            action.PageParams["title"] = "其他出入库明细表";
            action.PageParams["billtype"] = "INOUTTYPE";
            // DetailTwoTraveler takes the column names ptypeid and typeid and opens the prepared
            // detail action from the grid.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, action);
        }
        #endregion


        public OtherInOutlineAction(OtherInOutlineForm form) : base(form) { }

        public OtherInOutlineAction() { }

        protected override OtherInOutlineForm CreateForm()
        {
            return GamlReader.LoadForm<OtherInOutlineForm>("OtherInOutBill/OtherInOutline.gaml");
        }
    }
}
