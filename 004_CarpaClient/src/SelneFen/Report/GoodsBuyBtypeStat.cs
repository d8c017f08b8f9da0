using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Column = Galbenia.Windows.Controls.Column;
using Button = Galbenia.Windows.Controls.Button;

namespace SelneFen.Report
{
  public class GoodsBuyBtypeStat : CarpaClientScheme.Report.ReportPage<GoodsBuyBtypeStatServiceProxy>
  {
     public override void Initialize()
     {
        base.Initialize();
     }

     public override string HelpFileName()
     {
        return Form.Title;
     }

      public override int Limit()
      {
          return 203;
      }

      protected override IList<Column> AppendGridColumns()
      {
          // The grid layout is picked by view: 314 for the list view, 202 otherwise. A missing
          // "treeOrList" key counts as the tree view. InitPage applies the same rule, so keep the
          // two in step.
          MainForm.Grid.ConfigID = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List ? 314 : 202;  //单位进货统计列表没有树的

          IList<Column> columns = new List<Column>();
          //明细
          columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8",false));
          //进货
          Column Buy = new Column() {Caption = "进货", DataField = "buy"};
          Column c = HHColumn.QtyColumn("进货次数", "NCount", true, true);
          Buy.Children.Add(c);
          c = HHColumn.QtyColumn("数量", "qty", true, true);
          Buy.Children.Add(c);
          // The extra quantity column depends on SysData.TraDevVersion: 2 adds the total piece
          // count, 1 adds the secondary-unit quantity, and any other value adds neither. The same
          // switch repeats for the return and net groups.
          if (SysData.TraDevVersion == 2)
          {
              //总件数
              Buy.Children.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
          }
          if (SysData.TraDevVersion == 1)
          {
              //副单位数量
              Buy.Children.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
          }
          // The tree view's rows carry the discounted amount in "total", while the list view's
          // rows carry it in "discounttotal". The average price and the discounted amount must
          // read the field that matches the view.
          if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
          {
              //均价
              c = HHColumn.ExpressionNumberColumn("均价", "buyprice", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
              Buy.Children.Add(c);
              //折后金额
              c = HHColumn.TotalColumn("折后金额", "total", true, true);
              Buy.Children.Add(c);
          }
          else
          {
              //均价
              c = HHColumn.ExpressionNumberColumn("均价", "buyprice", "discounttotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
              Buy.Children.Add(c);
              //折后金额
              c = HHColumn.TotalColumn("折后金额", "discounttotal", true, true);
              Buy.Children.Add(c);
          }
          //税额
          c = HHColumn.TotalColumn("税额", "TaxTotal", true, true);
          Buy.Children.Add(c);
          //含税单价
          c = HHColumn.ExpressionNumberColumn("含税单价", "taxprice", "Tax_Total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
          Buy.Children.Add(c);
          //金额
          c = HHColumn.TotalColumn("价税合计", "Tax_Total", true, true);
          Buy.Children.Add(c);
          //费用
          c = HHColumn.TotalColumn("运费", "FeeTotal", true, true);
          Buy.Children.Add(c);
          //入库单价
          c = HHColumn.ExpressionNumberColumn("入库单价", "Inprice", "InTotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
          Buy.Children.Add(c);
          //入库金额
          c = HHColumn.TotalColumn("入库金额", "InTotal", true, true);
          Buy.Children.Add(c);
          //优惠金额
          c = HHColumn.TotalColumn("优惠金额", "buyPreferentialtotal", true, true);
          Buy.Children.Add(c);
          //优惠后金额
          c = HHColumn.ExpressionNumberColumn("优惠后金额", "buyreceivetotal", "Tax_Total-buyPreferentialtotal", DitDefInfo.DitTotal, "total", true, true, true);
          Buy.Children.Add(c);
          //赠品数量
          c = HHColumn.QtyColumn("赠品数量", "PresentQty", true, true);
          Buy.Children.Add(c);
          //赠品零售额
          c = HHColumn.TotalColumn("赠品零售额", "PresentSale", true, true);
          Buy.Children.Add(c);
          columns.Add(Buy);

          //进货退货
          Column BuyBack = new Column() {Caption = "进货退货", DataField = "buyBack"};
          //数量
          Column d = HHColumn.QtyColumn("数量", "backqty", true, true);
          BuyBack.Children.Add(d);
          if (SysData.TraDevVersion == 2)
          {
              //总件数
              BuyBack.Children.Add(HHColumn.QtyColumn("总件数", "backpgholinqty", SysData.TraDevVersion == 2, true));
          }
          if (SysData.TraDevVersion == 1)
          {
              //副单位数量
              BuyBack.Children.Add(HHColumn.QtyColumn("副单位数量", "backsideqty", SysData.TraDevVersion == 1, true));
          }
          //均价
          d = HHColumn.ExpressionNumberColumn("均价", "backprice", "backtotal/backqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
          BuyBack.Children.Add(d);
          //折后金额
          d = HHColumn.TotalColumn("折后金额", "backtotal", true, true);
          BuyBack.Children.Add(d);
          //税额
          d = HHColumn.TotalColumn("税额", "backTaxTotal", true, true);
          BuyBack.Children.Add(d);
          //含税单价
          d = HHColumn.ExpressionNumberColumn("含税单价", "backtaxprice", "backTax_Total/backqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
          BuyBack.Children.Add(d);
          //金额
          d = HHColumn.TotalColumn("价税合计", "backTax_Total", true, true);
          BuyBack.Children.Add(d);
          //优惠金额
          d = HHColumn.TotalColumn("优惠金额", "backPreferentialtotal", true, true);
          BuyBack.Children.Add(d);
          //优惠后金额
          d = HHColumn.ExpressionNumberColumn("优惠后金额", "backreceivetotal", "backTax_Total-backPreferentialtotal", DitDefInfo.DitTotal, "total", true, true, true);
          BuyBack.Children.Add(d);
          //赠品数量
          d = HHColumn.QtyColumn("赠品数量", "backPresentQty", true, true);
          BuyBack.Children.Add(d);
          //赠品零售额
          d = HHColumn.TotalColumn("赠品零售额", "backPresentSale", true, true);
          BuyBack.Children.Add(d);
          columns.Add(BuyBack);

          //实际进货
          Column FactBuy = new Column() {Caption = "实际进货", DataField = "factbuy"};
          //数量
          Column e = HHColumn.ExpressionNumberColumn("数量", "factqty", "qty-backqty", DitDefInfo.DitQty, "qty", true, true, true);
          FactBuy.Children.Add(e);
          if (SysData.TraDevVersion == 2)
          {
              //总件数
              FactBuy.Children.Add(HHColumn.ExpressionNumberColumn("总件数", "factpgholinqty", "pgholinqty-backpgholinqty", DitDefInfo.DitQty, "qty", (SysData.TraDevVersion == 2), true, true));
          }
          if (SysData.TraDevVersion == 1)
          {
              //副单位数量
              FactBuy.Children.Add(HHColumn.ExpressionNumberColumn("副单位数量", "factsideqty", "sideqty-backsideqty", DitDefInfo.DitQty, "qty", (SysData.TraDevVersion == 1), true, true));
          }
          // This uses the same view split as the purchase group, so the net amount subtracts
          // backtotal from whichever discounted field the view carries. For example, 1200 - 80
          // gives 1120.
          if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
          {
              //均价
              e = HHColumn.ExpressionNumberColumn("均价", "factprice", "(total-backtotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
              FactBuy.Children.Add(e);
              //折后金额
              e = HHColumn.ExpressionNumberColumn("折后金额", "facttotal", "total-backtotal", DitDefInfo.DitTotal, "total", true, true, true);
              FactBuy.Children.Add(e);
          }
          else
          {
              //均价
              e = HHColumn.ExpressionNumberColumn("均价", "factprice", "(discounttotal-backtotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
              FactBuy.Children.Add(e);
              //折后金额
              e = HHColumn.ExpressionNumberColumn("折后金额", "facttotal", "discounttotal-backtotal", DitDefInfo.DitTotal, "total", true, true, true);
              FactBuy.Children.Add(e);
          }
          //税额
          e = HHColumn.ExpressionNumberColumn("税额", "factTaxTotal", "taxtotal-backtaxtotal", DitDefInfo.DitTotal, "total", true, false, true);
          FactBuy.Children.Add(e);
          //含税单价
          e = HHColumn.ExpressionNumberColumn("含税单价", "facttaxprice", "(Tax_Total-backTax_Total)/factqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
          FactBuy.Children.Add(e);
          //金额
          e = HHColumn.ExpressionNumberColumn("价税合计", "factTax_Total", "Tax_Total-backTax_Total", DitDefInfo.DitTotal, "total", true, true, true);
          FactBuy.Children.Add(e);
          //费用
          e = HHColumn.ExpressionNumberColumn("运费", "factFeeTotal", "FeeTotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
          FactBuy.Children.Add(e);
          //入库单价
          e = HHColumn.ExpressionNumberColumn("入库单价", "factinprice", "(InTotal-backTotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
          FactBuy.Children.Add(e);
          //入库金额
          e = HHColumn.ExpressionNumberColumn("入库金额", "factintotal", "InTotal-backTotal", DitDefInfo.DitTotal, "total", true, true, true);
          FactBuy.Children.Add(e);

          //优惠金额
          e = HHColumn.ExpressionNumberColumn("优惠金额", "factPreferentialtotal", "buyPreferentialtotal-backPreferentialtotal", DitDefInfo.DitTotal, "total", true, true, true);
          FactBuy.Children.Add(e);
          //优惠后金额
          e = HHColumn.ExpressionNumberColumn("优惠后金额", "factreceivetotal", "buyreceivetotal-backreceivetotal", DitDefInfo.DitTotal, "total", true, true, true);
          FactBuy.Children.Add(e);

          //赠品数量
          e = HHColumn.ExpressionNumberColumn("赠品数量", "factPresentQty", "PresentQty-backPresentQty", DitDefInfo.DitQty, "qty", true, true, true);
          FactBuy.Children.Add(e);
          //赠品零售额
          e = HHColumn.ExpressionNumberColumn("赠品零售额", "factPresentSale", "PresentSale-backPresentSale", DitDefInfo.DitTotal, "total", true, true, true);
          FactBuy.Children.Add(e);
          columns.Add(FactBuy);

          // The return rate is a percentage of the discounted purchase amount, again read from the
          // field that matches the view. For example, backtotal 50 and total 400 give 12.5.
          if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
          {
              columns.Add(HHColumn.ExpressionNumberColumn("退货率(%)", "thl", "(backtotal/total)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
          }
          else
          {
              columns.Add(HHColumn.ExpressionNumberColumn("退货率(%)", "thl", "(backtotal/discounttotal)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
          }
          // "sonnum" is a hidden column. DoGridDoubleClick and DoShowList read it to tell class
          // rows (sonnum > 0) from leaf rows.
          columns.Add(HHColumn.QtyColumn("", "sonnum", false, true));
          return columns;
      }

      internal void DofilterChange(object sender, System.EventArgs e)
      {
          int f = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
          // In the list view the "Filter" dropdown is never created, so the filter comes from the
          // "listfilter" value that DoShowList stored when it opened this page.
          PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
          PageParams["quickConfigFilter"] = f;
          // The selected row and the current page are saved before the refresh, so the callback
          // can put the user back on the same row.
          int rowindex = MainForm.Grid.SelectedRowIndex;
          var pageindex = MainForm.Grid.Pager.PageIndex;
          MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate 
          {
            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            MainForm.FindControl<DropDownEdit>("Filter").Focus();
          });
      }

      internal void DoQuckConfigChange(object sender, System.EventArgs e)
      {
          int FilterIndex = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
          // These cases follow the order in which the template items are added in InitPage: all,
          // purchases only, returns only, net only. Any other index leaves column visibility
          // unchanged but still refreshes.
          switch (FilterIndex)
          {
              case 0: //显示全部
                  // Each case sets visibility on the children of the "buy", "buyBack" and
                  // "factbuy" group columns, plus the return-rate column. The DataFields given in
                  // AppendGridColumns must stay the same for these lookups to work.
                  IList<Column> buyfaCol = MainForm.Grid.FindColumn("buy").Children;
                  foreach (Column c in buyfaCol)
                  {
                      c.IsVisible = true;
                  }
                  IList<Column> backfaCol = MainForm.Grid.FindColumn("buyBack").Children;
                  foreach (Column c in backfaCol)
                  {
                      c.IsVisible = true;
                  }
                  IList<Column> factfaCol = MainForm.Grid.FindColumn("factbuy").Children;
                  foreach (Column c in factfaCol)
                  {
                      c.IsVisible = true;
                  }
                  MainForm.Grid.FindColumn("thl").IsVisible = true;
                  break;
              case 1://只显示进货
                  IList<Column> buyshowfaCol = MainForm.Grid.FindColumn("buy").Children;
                  foreach (Column c in buyshowfaCol)
                  {
                      c.IsVisible = true;
                  }
                  IList<Column> backFalseCol = MainForm.Grid.FindColumn("buyBack").Children;
                  foreach (Column c in backFalseCol)
                  {
                      c.IsVisible = false;
                  }
                  IList<Column> factList = MainForm.Grid.FindColumn("factbuy").Children;
                  foreach (Column c in factList)
                  {
                      c.IsVisible = false;
                  }
                  MainForm.Grid.FindColumn("thl").IsVisible = false;
                  break;
              case 2://只显示进货退货
                  IList<Column> buyCol = MainForm.Grid.FindColumn("buy").Children;
                  foreach (Column c in buyCol)
                  {
                      c.IsVisible = false;
                  }
                  IList<Column> backShowClo = MainForm.Grid.FindColumn("buyBack").Children;
                  foreach (Column c in backShowClo)
                  {
                      c.IsVisible = true;
                  }
                  IList<Column> factFaCol = MainForm.Grid.FindColumn("factbuy").Children;
                  foreach (Column c in factFaCol)
                  {
                      c.IsVisible = false;
                  }
                  MainForm.Grid.FindColumn("thl").IsVisible = false;
                  break;
              case 3://只显示实际进货
                  IList<Column> buyFalseCol = MainForm.Grid.FindColumn("buy").Children;
                  foreach (Column c in buyFalseCol)
                  {
                      c.IsVisible = false;
                  }
                  IList<Column> backFaCol = MainForm.Grid.FindColumn("buyBack").Children;
                  foreach (Column c in backFaCol)
                  {
                      c.IsVisible = false;
                  }
                  IList<Column> factFaClo = MainForm.Grid.FindColumn("factbuy").Children;
                  foreach (Column c in factFaClo)
                  {
                      c.IsVisible = true;
                  }
                  MainForm.Grid.FindColumn("thl").IsVisible = false;
                  break;
          }
          // The filter is taken the same way as in DofilterChange, so that a template switch keeps
          // the row filter that is in effect.
          PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
          PageParams["quickConfigFilter"] = FilterIndex;
          int rowindex = MainForm.Grid.SelectedRowIndex;
          var pageindex = MainForm.Grid.Pager.PageIndex;
          MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate 
          {
              ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
              MainForm.FindControl<DropDownEdit>("quickConfigFilter").Focus();
          });
         // The right-click menu is adjusted to match the chosen template index.
         ReportCommon.PBHideRightClick(MainForm.Grid, FilterIndex);
      }

      internal void DoConditionQuery(object sender, System.EventArgs e)
      {
        InputBasePageAction action = new InputBasePageAction();
        InputMode mode = new InputMode();
        mode.DataMode = InputDataMode.BuyDate;
        mode.Units.Add(InputUnit.Dlysale);
        mode.Units.Add(InputUnit.Dly);
        mode.Units.Add(InputUnit.Buy);
        mode.Units.Add(InputUnit.Store);
        mode.BillMode = InputBillMode.ComplexQuery;
        mode.Lable.Add(InputUnit.SoftASubType);
        mode.Lable.Add(InputUnit.Dlysale);
        mode.Lable.Add(InputUnit.Dly);
        mode.Lable.Add(InputUnit.Buy);
        mode.Lable.Add(InputUnit.Store);
        action.PageParams["mode"] = mode;
        action.Form.Ok += (sender1, e1) =>
        {
          IHashObject condiHashObject = action.result;
          // The dialog's result is written over the page parameters, so any key it returns
          // replaces the earlier condition.
          condiHashObject.CopyTo(PageParams);
          // The tree is reset before the grid reloads, so that the new conditions are not applied
          // under a stale tree position.
          ReportCommon.RefreshTree(MainForm, true, "", "");
          MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);//提交查询的时候都是从第一页开始的

          MainAction.UpdateLable(condiHashObject);
        };
        action.ExecuteModal();
      }

      private void GetBuyMemoB(IHashObject data)
      {
          GetDlyMemo action = new GetDlyMemo();
          IHashObject param = new HashObject();
          // -1 is sent for each voucher-type key that has not been set.
          param["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);//firstVchType
          param["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);//secondVchType
          param["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);//thirdVchType
          param["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);//fourthVchType
          param["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);//fifthVchType
          param["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);//sixVchType
          param["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);//sevenVchType
          // The ledger receives the current template index, so it can match the purchase, return
          // or net view.
          param["quickconfigfilter"] = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
          param["mode"] = "I";
          param["vchtype"] = "0";
          param["atypeid"] = "0000300001";

          // The partner comes from the selected row. Goods, staff, warehouse, department and dates
          // come from the page's query conditions.
          param["btypeid"] = data.GetValue<string>("btypeid");
          param["ptypeid"] = PageParams.GetValue<string>("ptypeid");
          param["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname");
          param["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data.GetValue<string>("btypeid"), "bfullname");
          param["etypeid"] = PageParams.GetValue<string>("etypeid");
          param["ktypeid"] = PageParams.GetValue<string>("ktypeid");
          param["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", string.Empty);
          param["dtypeid"] = PageParams.GetValue<string>("dtypeid");
          param["begindate"] = PageParams.GetValue<string>("begindate");
          param["enddate"] = PageParams.GetValue<string>("enddate");
          param["ztypeid"] = "00000";
          param["typeMode"] = PageParams.GetValue<TypeMode>("typeMode");
          param["ktypeid2"] = "00000";
          param["operator"] = UserInfo.UserID;
          // A row without "sltypeid" passes an empty string.
          param["sltypeid"] = data.GetValue<string>("sltypeid", "");
          param.CopyTo(action.PageParams);
          action.PageParams["datemode"] = InputDataMode.BuyDate;
          List<InputUnit> ls = new List<InputUnit> { InputUnit.SoftASubType, InputUnit.Dlysale };
          action.PageParams["lable"] = ls;
          action.ExecuteMDI();
      }

      /// <summary>
      /// 明细账本
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      internal void DoDetail(object sender, System.EventArgs e)
      {
          // Nothing happens unless a grid row is selected.
          if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
          {
          return;
        }
          // The detail ledger requires browse permission 314. LimitUtils is given 1 here, while
          // the button-enabling check in DoBeforDataBind passes 0.
          UIUtils.CheckError(!LimitUtils.Limit(314, OperatorLimit.Browse, 1));
        IHashObject data = MainForm.Grid.SelectedRowData;
        GetBuyMemoB(data);
      }

      /// <summary>
      /// 列表
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      internal void DoShowList(object sender, System.EventArgs e)
      {
          if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
          {
          return;
        }
        GetListStyleAction action = new GetListStyleAction();
        IHashObject data = MainForm.Grid.SelectedRowData;
        action.PageParams["param"] = PageParams;
        action.PageParams["btypeid"] = data["btypeid"].ToString();
        action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");
        action.Form.Ok += (sender1, e1) =>
          {
            // Index 0 lists the whole current search scope, held in "serachid". Index 1 lists the
            // selected row's partner class.
            int i = action.Form.ListStyle.SelectedIndex;
            // Listing by class is refused for a leaf row. The dialog is closed before the error is
            // shown.
            if (data.GetValue<int>("sonnum") <= 0 && i == 1)
            {
              action.Form.Close();
              UIUtils.CheckError(true, "只能对一类单位进行列表!");
            }
            GoodsBuyBtypeStat a =new GoodsBuyBtypeStat();
            PageParams.CopyTo(a.PageParams);
            // The shared tree flag is cleared before the new page starts, so it opens without a
            // tree.
            MainAction.isTree = false;  //treeOrList的值为1时是没有树的加括号，列表风格
            a.PageParams["treeOrList"] = TreeOrList.List;  //treeOrList的值为1时是没有树的，列表风格
            a.PageParams["btypeid"] = i == 0 ? PageParams.GetValue<string>("serachid") : data["btypeid"].ToString();
            // An empty "serachid" is titled "全部单位" instead of looking up a name.
            a.PageParams["bfullname"] = i == 0 ?(PageParams.GetValue<string>("serachid") == string.Empty ? "全部单位" : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("serachid"), "bfullname")) :
                AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");

            // The current row filter is passed on as "listfilter", because the list page has no
            // "Filter" dropdown of its own.
            a.PageParams["listfilter"] = Form.FindControl<DropDownEdit>("Filter").SelectedIndex;
            a.ExecuteMDI();
          };
        action.ExecuteModal();
      }

      internal void DoBeforeBind(object sender, System.EventArgs e)
      {
      }

      internal void DoBeforDataBind(object sender, System.EventArgs e)
      {
           IsShowTree();
           // The Detail button is enabled only for operators who have browse permission 314.
           MainForm.FindControl<Button>("Detail").IsEnabled = LimitUtils.Limit(314, OperatorLimit.Browse, 0);
      }

      /// <summary>
      /// 成本控制有无权限处理
      /// </summary>
      internal void DoCostLimit()
      {
          // Without cost-browse permission 403, every amount, price and return-rate column listed
          // here is masked. A new money column needs its DataField added to this list.
          if (!LimitUtils.Limit(403, OperatorLimit.Browse, 0))
          {
              ReportCommon.ReplaceToMack(MainForm.Grid, new[] { "buyprice", "Total", "discounttotal", "taxTotal", "taxprice", "Tax_Total", "FeeTotal", "Inprice", "InTotal", "backprice", "backtotal", "backTaxTotal", "backtaxprice", "backTax_Total"
                  , "factprice", "factTotal", "factinprice", "factintotal", "factFeeTotal", "facttaxTotal", "facttaxprice", "factTax_Total", "buyPreferentialtotal", "buyreceivetotal", "backPreferentialtotal", "backreceivetotal", "factPreferentialtotal", "factreceivetotal"
                  ,"thl"
              });
          }
      }

      internal void DoGridDoubleClick(object sender, System.EventArgs e)
      {
          if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
          {
          return;
        }
        IHashObject data = MainForm.Grid.SelectedRowData;
        // A double-click opens the ledger only for a leaf row. A row with sonnum missing counts as
        // a leaf, and class rows do nothing.
        if (data.GetValue<int>("sonnum", 0) == 0)
        {
          DoDetail(sender, e);
        }
      }

      public override void IsShowTree()
      {
          ReportCommon.IsTreeHide(MainForm, "btypeid");
      }

      internal void DoAfterReset(object sender, System.EventArgs e)
      {
          // A grid reset also sets the column template back to "显示全部". This does not by itself run
          // the visibility code.
          MainForm.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex = 0;
      }

      protected override void InitPage()
      {
          // The same test as in AppendGridColumns: only an explicit List value counts as the list
          // view.
          bool isList = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;

          Form.Title = isList ? "单位进货统计列表" : "单位进货统计";//treeOrList的值为1时是没有树的，列表风格
          MainAction.isTree = !isList;  //treeOrList的值为1时是没有树的加括号，列表风格

          MainForm.PageTitle.Text = Form.Title;
          MainForm.Grid.ConfigID = isList ? 314 : 202;  //单位进货统计列表没有树的
          MainForm.PrintReport.ReportName = Form.Title;

          #region 快捷配置
          //快捷配置
          var DropState = new DropDownEdit
          {
              Label = "表格模板选择",
              Name = "quickConfigFilter",
              SelectedIndex = 0,
              DropDownStyle = DropDownStyle.List,
          };
          // The handler is attached before the items are added and before the control is placed in
          // the form.
          DropState.Change += DoQuckConfigChange;
          DropState.Items.Add(new ListItem { Text = "显示全部" });
          DropState.Items.Add(new ListItem { Text = "只显示进货" });
          DropState.Items.Add(new ListItem { Text = "只显示进货退货" });
          DropState.Items.Add(new ListItem { Text = "只显示实际进货" });
          Form.Controls.Add(DropState);
          MainForm.ThirdRight.Items.Add(DropState); //放在右上角
          #endregion

          // The row filter, the query-condition button and the list button exist only in the tree
          // view. Handlers that look these controls up by name rely on this.
          if (!isList)
          {
              //过滤
             var btypeState = new DropDownEdit
              {
                  Label = "过滤",
                  Name = "Filter",
                  SelectedIndex = 0
              };
             btypeState.Change += DofilterChange;
              btypeState.DropDownStyle = DropDownStyle.List;
              btypeState.Items.Add(new ListItem { Text = "显示所有", Value = "0" });
              btypeState.Items.Add(new ListItem { Text = "显示大于0", Value = "1" });
              btypeState.Items.Add(new ListItem { Text = "显示等于0", Value = "2" });
              Form.Controls.Add(btypeState);
              MainForm.ThirdRight.Items.Add(btypeState); //放在右上角

              //查询条件
              var conditionQuery = new Button
              {
                  Text = "查询条件",
                  Name = "ConditionQuery",
              };
              conditionQuery.Click += DoConditionQuery;
              Form.Controls.Add(conditionQuery);
              MainForm.BottomLeft.Items.Add(conditionQuery); //放在左下角
          }

          //明细账本
          var detailBtn = new Button
          {
              Text = "明细账本",
              Name = "Detail",
          };
          detailBtn.Click += DoDetail;
          Form.Controls.Add(detailBtn);
          MainForm.BottomLeft.Items.Add(detailBtn); //放在左下角

          //ParentId参数
          MainForm.Grid.ParentIdParam = "btypeid";
          //TypeId的字段名
          MainForm.Grid.TypeIdField = "btypeid";

          if (!isList)
          {
              //列表
              var showlistBtn = new Button
              {
                  Text = "列表",
                  Name = "ShowList",
              };
              showlistBtn.Click += DoShowList;
              Form.Controls.Add(showlistBtn);
              MainForm.BottomLeft.Items.Add(showlistBtn); //放在左下角
              MainForm.BaseInfoTreeView.TypeName = "btype";
              // The back/forward navigation of the tree is set up only in the tree view, together
              // with the "btype" tree.
              ReportCommon.ForBack(MainForm, true, "", "");
          }

          MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
          // Both BeforeDataBind handlers are attached. The empty DoBeforeBind runs first, and
          // DoBeforDataBind updates the tree visibility and the Detail button.
          MainForm.Grid.BeforeDataBind += DoBeforeBind;
          MainForm.Grid.BeforeDataBind += DoBeforDataBind;
          MainForm.Grid.AfterReset += DoAfterReset;

          //成本控制有无权限处理
          DoCostLimit();
      }
  }
}
