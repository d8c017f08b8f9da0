/*
 * Shows the delegation settlement commission detail report in a paged grid with row numbers and a
 * detail view. Initialize copies the date range and branch name from the page parameters into
 * header labels. doGridPagerRefresh reopens the condition dialog modally; on OK it merges the new
 * conditions into PageParams and reloads the grid. Most detail columns are hidden when the form
 * loads and offered to the column designer after each data bind. On row-number requests every row
 * gets a hint built from its serial field.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Commission.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Web;
using Galbenia.Windows.Gaml;
using ZalmeZa.Commission.Proxy;

namespace CarpaClient.Commission
{
    public class DelegationSettlementMxAction
        : ReportBasePager<DelegationSettlementMxForm, DelegationSettlementMxServiceProxy>
    {
        public override void Initialize()
        {
            // Both flags are set before base.Initialize so the base setup sees them.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Form.startdate.Text = PageParams.GetValue<string>("startdate");
            Form.enddate.Text = PageParams.GetValue<string>("enddate");
            // An empty sfullname shows the default label for all subordinate branches instead of a
            // branch name.
            Form.stype.Text = PageParams.GetValue<string>("sfullname") == "" ? "所辖分支机构" : PageParams.GetValue<string>("sfullname");
        }
        public override bool ExportLimit()
        {
            // Export and print are allowed only by the commission sale-gathering detail search
            // limits.
            return Limit.LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH_PRINT;
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        public void doShowDetail(object sender, System.EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill((DataGrid)Form.grid, 0);
        }
        public void doGridPagerRefresh(object sender, System.EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DelegationSettlementMxInputAction), new object[0]);
            IHashObject hashobject=new HashObject ();
            // The condition dialog gets a copy of the current parameters, so it starts from the
            // current conditions, and "notre" is set to 1 on that copy only.
            PageParams.CopyTo(hashobject);
            hashobject["notre"] = 1;
            action.PageParams = hashobject;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject queryData = action.Form.SaveData();
                Form.startdate.Text = queryData.GetValue<string>("startdate");
                Form.enddate.Text = queryData.GetValue<string>("enddate");
                Form.stype.Text = queryData.GetValue<string>("sfullname") == "" ? "所辖分支机构" : queryData.GetValue<string>("sfullname");
                // The branch label is shown only when SysData.IfSType is on.
                Form.stype.IsVisible = SysData.IfSType;
                // Copying both ways puts the new conditions into PageParams and also gives
                // queryData every key PageParams held. A key present only in PageParams therefore
                // still reaches the refresh.
                queryData.CopyTo(PageParams);
                PageParams.CopyTo(queryData);
                GridPagerRefresh.doGridPagerRefresh(queryData, null, null, Form.grid);
            };
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // Hides every listed detail column when the form loads.
            SetControls(false);
        }

        private void SetControls(bool isvisible)
        {
            // Each listed column gets the same visibility from the single flag.
            Form.grid.FindColumn("etypeid").IsVisible = isvisible;//部门CODE
            Form.grid.FindColumn("dtypeid").IsVisible = isvisible;//部门
            Form.grid.FindColumn("ktypeid").IsVisible = isvisible;//业务员
            Form.grid.FindColumn("cid").IsVisible = isvisible;//客户
            Form.grid.FindColumn("rate").IsVisible = isvisible;//提成比例
            Form.grid.FindColumn("explain").IsVisible = isvisible;//销售类别
            Form.grid.FindColumn("comment").IsVisible = isvisible;//合同编号
            Form.grid.FindColumn("serial").IsVisible = isvisible;//配送单号
            Form.grid.FindColumn("ktypeid1").IsVisible = isvisible;//制单员
            Form.grid.FindColumn("cargoid").IsVisible = isvisible;//货位
            Form.grid.FindColumn("itemname").IsVisible = isvisible;//项目
            Form.grid.FindColumn("producedate").IsVisible = isvisible;//生产日期
            Form.grid.FindColumn("validdate").IsVisible = isvisible;//有效日期
            Form.grid.FindColumn("goodsnumber").IsVisible = isvisible;//批号
            Form.grid.FindColumn("munit").IsVisible = isvisible;//主单位
            Form.grid.FindColumn("unit").IsVisible = isvisible;//单位
            Form.grid.FindColumn("qty").IsVisible = isvisible;//数量
            Form.grid.FindColumn("saleprice").IsVisible = isvisible;//不含折/税价
            Form.grid.FindColumn("unitrate").IsVisible = isvisible;
            Form.grid.FindColumn("nunit").IsVisible = isvisible;//标准单位
            Form.grid.FindColumn("nqty").IsVisible = isvisible;//标准数量

            Form.grid.FindColumn("discount").IsVisible = isvisible;//折扣
            Form.grid.FindColumn("mdiscountprice").IsVisible = isvisible;//折扣后不含税价
            Form.grid.FindColumn("discount_total").IsVisible = isvisible;//折扣额
            Form.grid.FindColumn("tax").IsVisible = isvisible;//税率
            Form.grid.FindColumn("ntaxtotal").IsVisible = isvisible;//不含税总额
            Form.grid.FindColumn("taxmoney").IsVisible = isvisible;//税额
            Form.grid.FindColumn("mtaxprice").IsVisible = isvisible;//税后单价
            Form.grid.FindColumn("nsaletotal").IsVisible = isvisible;//不含折扣总额
            Form.grid.FindColumn("ntotal").IsVisible = isvisible;//金额＝税后单价×数量
            Form.grid.FindColumn("taxmoney").IsVisible = isvisible;//税额
            Form.grid.FindColumn("taxtotal").IsVisible = isvisible;//含税总额＝金额
            Form.grid.FindColumn("remark").IsVisible = isvisible;//备注

            Form.grid.FindColumn("jsqty").IsVisible = isvisible;//结算数量
            Form.grid.FindColumn("thqty").IsVisible = isvisible;//退货数量
            Form.grid.FindColumn("syqty").IsVisible = isvisible;//剩余数量
        }
        public void doAfterDataBind(object sender, System.EventArgs e)
        {
            // After each data bind the same columns are offered in the column designer. cargoid
            // depends on UserConfig.mngcargospace and itemname on SysData.IsFreeItem; every other
            // column is always offered.
            Form.grid.FindColumn("etypeid").DesignVisible = true;//部门CODE
            Form.grid.FindColumn("dtypeid").DesignVisible = true;//部门
            Form.grid.FindColumn("ktypeid").DesignVisible = true;//业务员
            Form.grid.FindColumn("cid").DesignVisible = true;//客户
            Form.grid.FindColumn("rate").DesignVisible = true;//提成比例
            Form.grid.FindColumn("explain").DesignVisible = true;//销售类别
            Form.grid.FindColumn("comment").DesignVisible = true;//合同编号
            Form.grid.FindColumn("serial").DesignVisible = true;//配送单号
            Form.grid.FindColumn("ktypeid1").DesignVisible = true;//制单员
            Form.grid.FindColumn("cargoid").DesignVisible = UserConfig.mngcargospace;//货位
            Form.grid.FindColumn("itemname").DesignVisible = SysData.IsFreeItem;//项目
            Form.grid.FindColumn("producedate").DesignVisible = true;//生产日期
            Form.grid.FindColumn("validdate").DesignVisible = true;//有效日期
            Form.grid.FindColumn("goodsnumber").DesignVisible = true;//批号
            Form.grid.FindColumn("munit").DesignVisible = true;//主单位
            Form.grid.FindColumn("unit").DesignVisible = true;//单位
            Form.grid.FindColumn("qty").DesignVisible = true;//数量
            Form.grid.FindColumn("saleprice").DesignVisible = true;//不含折/税价
            Form.grid.FindColumn("unitrate").DesignVisible = true;
            Form.grid.FindColumn("nunit").DesignVisible = true;//标准单位
            Form.grid.FindColumn("nqty").DesignVisible = true;//标准数量

            Form.grid.FindColumn("discount").DesignVisible = true;//折扣
            Form.grid.FindColumn("mdiscountprice").DesignVisible = true;//折扣后不含税价
            Form.grid.FindColumn("discount_total").DesignVisible = true;//折扣额
            Form.grid.FindColumn("tax").DesignVisible = true;//税率
            Form.grid.FindColumn("ntaxtotal").DesignVisible = true;//不含税总额
            Form.grid.FindColumn("mtaxprice").DesignVisible = true;//税后单价
            Form.grid.FindColumn("nsaletotal").DesignVisible = true;//不含折扣总额
            Form.grid.FindColumn("ntotal").DesignVisible = true;//金额＝税后单价×数量
            Form.grid.FindColumn("taxmoney").DesignVisible = true;//税额
            Form.grid.FindColumn("taxtotal").DesignVisible = true;//含税总额＝金额
            Form.grid.FindColumn("remark").DesignVisible = true;//备注

            Form.grid.FindColumn("jsqty").DesignVisible = true;//结算数量
            Form.grid.FindColumn("thqty").DesignVisible = true;//退货数量
            Form.grid.FindColumn("syqty").DesignVisible = true;//剩余数量

            // The base handler runs last, after the designer flags are set.
            base.doAfterDataBind(sender, e);
        }

        internal void doGetRowNo(object sender, Galbenia.Windows.Controls.DataGridGetRowNoEventArgs e)
        {
            IList data = ((DataGrid)sender).DataSource;
            int Count = Form.grid.RecordCount;
            // Every row's hint is rebuilt on each row-number request, looping over RecordCount
            // rows.
            for (var i = 0; i < Count; i++)
            {
                setPtypeTip(Form.grid, i);
            }
        }

        /// <summary>
        /// Builds a row hint from the serial field, whose values are separated by "я". Separators
        /// become commas, the first and last characters are dropped, and then one trailing comma is
        /// cut. Example: "яAяBя" becomes ",A,B," (length 5), and Substring(1, 3) gives "A,B", which
        /// becomes the hint.
        /// </summary>
        public void setPtypeTip(XWGrid xgrid, int i)
        {
            IHashObject rowData = xgrid.GetRowData(i);
            string iText = "";
            // Rows without a serial get no hint.
            if (rowData["serial"] == null)
                return;
            iText = rowData["serial"].ToString().Replace("я", ",");
            // Text of two characters or fewer, such as ",,", gives no hint.
            if ((iText.Length - 2) > 0)
            {
                iText = iText.Substring(1, iText.Length - 2);
                // For "яAяя": ",A,," is trimmed to "A,", and the trailing comma is cut, leaving
                // "A"; an empty result sets no hint.
                if (AppUtils.Right(iText, 1) == ",")
                    iText = AppUtils.Left(iText, iText.Length - 1);
                if (iText != "")
                    xgrid.SetRowHint(i, iText);
            }
        }

        public DelegationSettlementMxAction(DelegationSettlementMxForm form)
            : base(form)
        {
        }

        public DelegationSettlementMxAction()
        {
        }

        protected override DelegationSettlementMxForm CreateForm()
        {
            return GamlReader.LoadForm<DelegationSettlementMxForm>("Commission/DelegationSettlementMx.gaml");
        }
    }
}
