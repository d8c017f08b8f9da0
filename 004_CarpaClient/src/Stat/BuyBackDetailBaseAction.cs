/*
 * Drives a paged purchase-return detail report whose layout, title, permissions and grid
 * configuration all depend on the page parameter inputType ("P" or another value such as "B").
 * Initialize copies the date range and red-reversal flag from PageParams into the form and masks
 * cost columns when the user lacks cost-price permission. doLoading picks the grid configuration
 * ID from the same inputType. The other handlers hand tooltips, bill display, filtering and row
 * rendering to helper travelers, while doRed flips the red flag and re-queries the pager.
 */
using SelneFen.Stat;
namespace CarpaClient.Stat {
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using Carpa.Collections;
  using Galbenia.Windows.Controls;
  using CarpaClient.Common;


  public class BuyBackDetailBaseAction : ReportBasePager<BuyBackDetailBaseForm, CarpaServer.Stat.Proxy.BuyBackDetailBaseServiceProxy> {
    public override void Initialize() {
      CsShowIndex = true;
      CsShowDetail = true;
      base.Initialize();
      Form.startdate.Text = PageParams["startdate"].ToString();
      Form.enddate.Text = PageParams["enddate"].ToString();
      Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
      // Any inputType other than "P" gets the second title.
      Form.Title = PageParams["inputType"].ToString() == "P" ? "商品采购退货统计明细表" : "供货商采购退货统计明细表";
      Form.llable.Text = Form.Title;
      // A missing "red" counts as 1. Button text pairs with the red value the same way doRed sets
      // it: 0 gives the first text and 1 the second.
      Form.btnRed.Text = PageParams.GetValue<int>("red", 1) == 0 ? "显示红冲单据" : "不显示红冲单据";
      // Without cost-price permission, each cost, tax and fee column gets "****" as its replace
      // text.
      Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["taxge"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["sharefee"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["ncostprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["ncosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["ntaxge"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["ntaxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
      Form.grid.Columns["customassist"].IsVisible = PageParams["inputType"].ToString() == "P" ? true : false;
    }

    #region 获得限权

    public override bool ExportLimit() {
      // Any inputType other than "P" falls back to the BTYPE export permission.
      return PageParams["inputType"].ToString() == "P" ? Limit.LIMIT_PTYPE_BUYBACK_QUERY_EXPORT : Limit.LIMIT_BTYPE_BUYBACK_QUERY_EXPORT;
    }

    public override bool PrintLimit() {
      return PageParams["inputType"].ToString() == "P" ? Limit.LIMIT_PTYPE_BUYBACK_QUERY_PRINT : Limit.LIMIT_BTYPE_BUYBACK_QUERY_PRINT;
    }

    #endregion

    public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
      new SetTipDetailTraveler().Set(sender, e);                    //设置滑过提示信息
    }


    public void doShowBill(object sender, System.EventArgs e) { //显示单据
      // Opens the bill for the grid's current row in audit mode.
      new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
    }

    /// <summary>
    /// 显示红冲单据操作 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void doRed(object sender, System.EventArgs e) {
      int isRed = 0;
      IHashObject qp = Form.grid.Pager.QueryParams;
      // hp carries only the new red value into Refresh.
      IHashObject hp = new HashObject();
      // Reads the flag from the pager's current query params, not from PageParams, so it reflects
      // the last toggle.
      isRed = qp.GetValue<int>("red");

      if (isRed == 1) {   //显示
        Form.btnRed.Text = "显示红冲单据";
        hp["red"] = 0;
        this.Form.grid.Pager.Refresh(hp);
      } else {    //不显示
        Form.btnRed.Text = "不显示红冲单据";
        hp["red"] = 1;
        this.Form.grid.Pager.Refresh(hp);
      }
    }

    public void doFilter(object sender, System.EventArgs e) {
      new FilterTraveler("checke").FilterChecke(Form.grid); //过滤
    }

    public void doLoading(object sender, System.EventArgs e) {
      IHashObject ip = base.PageParams;

      string title = ip["inputType"].ToString();
      string fix = string.Empty;
      int configID = 0;
      // For "B" the ID is 1000, for "P" it is 2000, and any other type leaves 0 with no prefix.
      switch (title) {
        case ("B"):
          fix = "jtype";
          configID += 1000;
          break;
        case ("P"):
          fix = "ptype";
          configID += 2000;
          break;
      }

      // Only product reports on grids without AllowXiWa get this fixed list of product fields.
      if (!Form.grid.AllowXiWa && fix == "ptype") {
        ((XWBaseInfoColumn)Form.grid.Columns["ptypeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
      }
      Form.grid.ConfigID = configID; //客户配置和商品配置
    }

    public void doRowRendering(object sender, DataGridRowRenderingEventArgs e) {
      new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
    }

    public BuyBackDetailBaseAction(BuyBackDetailBaseForm form)
      : base(form) { }

    public BuyBackDetailBaseAction() { }

    protected override BuyBackDetailBaseForm CreateForm() {
      // Builds the form from its GAML layout file.
      return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuyBackDetailBaseForm>(@"Stat/BuyBackDetailBase.gaml");
    }
  }
}
