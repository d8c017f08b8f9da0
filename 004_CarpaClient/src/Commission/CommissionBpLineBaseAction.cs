/*
 * Shows a paged report of commission lines by customer and product, in a "W" or an "S" variant
 * chosen by the page parameter "type". Initialize uses that parameter to set the title, the report
 * name and the date-range label, and to mask three total columns. The export limit, the print
 * limit and the grid configuration picked in doLoading also depend on it. doInput reopens the
 * condition page modally with the current type. doShowDetail starts from the grid's current query
 * parameters, adds the selected row's ptypeid and btypeid, and opens the detail page as an MDI
 * window.
 */
using System;

using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaClient.Common;

using CarpaClient.Plug;


using CarpaServer.Commission;
using CarpaServer.Commission.Proxy;

namespace CarpaClient.Commission
{
  public class CommissionBpLineBaseAction : ReportBasePager<CommissionBpLineBaseForm, CommissionBpLineBaseServiceProxy>
  {
 
   public CommissionBpLineBaseAction(CommissionBpLineBaseForm form)
   : base(form)
   {
   }
   
   public CommissionBpLineBaseAction()
   {
   }
   
   protected override CommissionBpLineBaseForm CreateForm()
   {
    return GamlReader.LoadForm<CommissionBpLineBaseForm>
    ("Commission/CommissionBpLineBase.gaml");
   }

   public override void Initialize()
   {
       base.Initialize();

       // A missing "type" gives an empty string, which matches no case below: the title stays
       // empty and the masking conditions treat it as not "S".
       string type = base.PageParams.GetValue<string>("type", string.Empty);
       string title = string.Empty;
       switch (type)
       {
           case "W":
               title = "委托客户、商品查询"; ;
               break;
           case "S": title = "受托客户、商品查询";
               break;
           default:
               break;
       }

       this.Form.Title = title;
       this.Form.lblReport.Text = title;
       this.Form.tReport.ReportName = title;
       this.Form.lblData.Text = base.PageParams.GetValue<string>("startdate") + "至" + base.PageParams.GetValue<string>("enddate");
       // "****" masks the shown values and an empty string shows them. For example, type "S" with
       // LIMIT_CHECKCOSTPRICE false masks all three total columns, while type "W" never masks them
       // whatever the limit.
       this.Form.grid.Columns["ptotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE&&type=="S") ? "****" : "";
       this.Form.grid.Columns["ctotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "S") ? "****" : "";
       this.Form.grid.Columns["mtotal"].ReplaceText = (!Limit.LIMIT_CHECKCOSTPRICE && type == "S") ? "****" : "";
   }

   public override bool ExportLimit()
   {
       //设置导出权限
       return base.PageParams.GetValue<string>("type",string.Empty)=="W"?Limit.LIMIT_COMMISSION_WBP_STAT_EXPORT: Limit.LIMIT_COMMISSION_SGP_STAT_EXPORT;

   }
   //设置打印权限
   public override bool PrintLimit()
   {
       // Print permission follows the same rule as export: "W" checks the WBP flag and any other
       // type checks the SGP flag.
       return base.PageParams.GetValue<string>("type", string.Empty) == "W" ? Limit.LIMIT_COMMISSION_WBP_STAT_PRINT : Limit.LIMIT_COMMISSION_SGP_STAT_PRINT;
   }
   #region 自定义区域

   #endregion

   public void doOrder(object sender, EventArgs e)
   {
       // The four labels, the four field expressions and the indexes 0 to 3 are matched by
       // position, so an entry added to one comma list must be added to all three.
       new SortNormalTraveler("按往来单位编号排序,按往来单位名称排序," +
                                "按商品编号排序,按商品名称排序",
                                "b.usercode,b.fullname," +
                                "pusercode,pfullname",
                                "0,1,2,3",
                                "选中即按升序排列（缺省按降序排列）",
                                "1").Sort(this.Form.grid);

   }

   public void doInput(object sender, EventArgs e)
   {
       IHashObject data = new HashObject();
       // The form's TypeField value is passed so the condition page opens in the same W or S mode.
       data["type"] = this.Form.TypeField.Value;
       new ActionFormEvent()
       .doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CommissionBpConditionAction))
       , data
       , this.Form);


   }

   public void doShowDetail(object sender, EventArgs e)
   {
       IHashObject rowdata = this.Form.grid.SelectedRowData;
       // With no selected row nothing opens, because the detail query needs the row's ptypeid and
       // btypeid.
       if (rowdata == null) return;

       // The grid's query parameters carry the date range and stypeid that the detail page also
       // filters on.
       IHashObject data = this.Form.grid.Pager.QueryParams.Clone();      

       data["ptypeid"] = rowdata["ptypeid"];
       data["btypeid"] = rowdata["btypeid"];
       // The detail list is sorted by posting time with the newest first.
       data["sortfield"] = "Bil.posttime";
       data["sorttype"] = "DESC";
       data["startdate"] = data["startdate"];
       data["enddate"] = data["enddate"];
       data["stypeid"] = data["stypeid"];

       new ActionFormEvent()
           .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CommissionBpDetailBaseAction))
           , data
          , this.Form);
   }

   public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
   {
       new SetTipLineTraveler().Set(sender, e);
   }

   public void doLoading(object sender,EventArgs e)
   {
       // Here a missing type defaults to "W" and selects configuration 0; only a type of exactly
       // something other than "W" selects configuration 1.
       this.Form.grid.ConfigID = base.PageParams.GetValue < string>("type", "W")=="W"?0:1;
   }

}
}
