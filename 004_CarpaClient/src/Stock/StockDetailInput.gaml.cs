/*
 * Condition page for choosing which stock detail to view. Initialize fills the dates, warehouse,
 * item and handler type from the page params. On confirm, doConfirm builds a parameter set and
 * opens the matching detail page in an MDI tab. The check boxes form three groups: current stock
 * (zmkc) with order quantities (ycgdhqty, yxsdhqty), borrowing (jj, jc), and in/out quantities
 * (rkqty, ckqty). btnChange disables the groups that conflict with a checked box. doConfirm tests
 * the boxes in a fixed order, so a later checked box overwrites the action, selecttype and
 * configid set by an earlier one.
 */
using System;
using System.Windows.Controls;

using CarpaServer.Stock.Proxy;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Base;
using CarpaClient.Selector;
using CarpaClient.Vch;
using CarpaClient.Plug;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock {
  public class StockDetailInputAction : PageAction<StockDetailInputForm,StockDetailInputServiceProxy>
  {
    public override void Initialize()
    {
      base.Initialize();

      Form.startdate.Text = Form.enddate.Text = SysData.CruDate;

      Form.ktypeid.Value = PageParams["ktypeid"];
      Form.typeid.Value = PageParams["typeid"];
      Form.showptypeinfo.Value = PageParams["showptypeinfo"].ToString();
      // With an empty ktypeid the label reads "所辖仓库" instead of the passed ktypename.
      Form.ktypename.Value = PageParams["ktypeid"].ToString() == "" ? "所辖仓库" : PageParams["ktypename"].ToString();

      // 传递物流单位参数
      Form.stypeid.Value = PageParams["stypeid"];
      // 传递经办人类别参数
      IHashObject searchPageArgument
          = (IHashObject)Form.DataSource;
      // Adds the handler restriction to the form's bound data source as 1 or 0.
      searchPageArgument.Add("isetyperightenable", Limit.LIMIT_STOCK_HANDLERRESTRICT ? 1 : 0);

      //如果是系统管理员 或者没有分配经办人类别权限时 隐藏经办人类别选择器
      if (UserInfo.UserID == "00001" || !Limit.LIMIT_STOCK_HANDLERRESTRICT)
      {
        Form.eTypeHPanel.IsVisible = false;
      }
      else
      {
        // A restricted user starts with an empty handler type, so doConfirm falls back to the
        // user's assigned handler list unless one is picked.
        Form.eTypeHPanel.IsVisible = true;
        Form.seEtype.Value = string.Empty;
        Form.seEtype.Text = string.Empty;
      }

      // Applies the enable and disable rules to the initial state of the check boxes.
      btnChange();
    }

    public void doConfirm(object sender, System.EventArgs e)
    {
      IHashObject data = Form.SaveData(false, true);

      //传递pageparams数值
      PageParams.CopyTo(data);

      //明细选择PageAction
     var action = (PageAction)null;

      //没有分配经办人类别权限时 经办人类别为所有
      if (!Limit.LIMIT_STOCK_HANDLERRESTRICT)
      {
        // Without the restriction, every handler type is passed, whatever the selector holds.
        data["etypeid"] = Service.GetAllEtypeList();
      }
      else {
        //分配了经办人类别权限并且 经办人类别为空时 取分配的经办人类别
        if (Form.seEtype.Value == null || Form.seEtype.Value == "")
        {
          data["etypeid"] = Service.GetLineEtypeList();
        }
      }

      #region >> 明细类型选择
      if (Form.zmkc.IsChecked)
      {
        data["pageUrl"] = "v";
        data["selecttype"] = "zmkc";
        action = ObjectFactory.Create<PageAction>(typeof(StockStatusDetailAction));//在手库存 
      }
      if (Form.jj.IsChecked)
      {
        data["billtype"] = "71,72";
        data["configid"] = 1;
        data["selecttype"] = "jj";
        action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausDetailAction));//借进 
      }
      if (Form.jc.IsChecked)
      {
        data["billtype"] = "87,88";
        data["configid"] = 1;
        data["selecttype"] = "jc";
        action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausDetailAction));//借出 
      }
      // This block runs after the single borrow blocks and overwrites them. For example, jj alone
      // gives billtype "71,72" and selecttype "jj", while jj plus jc gives "87,88,71,72" and
      // "jjjc".
      if (Form.jc.IsChecked && Form.jj.IsChecked)
      {
        data["billtype"] = "87,88,71,72";
        data["configid"] = 1;
        data["selecttype"] = "jjjc";
        action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausDetailAction));//借进借出
      }
      if (Form.rkqty.IsChecked)
      {
        data["configid"] = 2;
        data["selecttype"] = "rkqty";
        action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausDetailAction));
      }
      if (Form.ckqty.IsChecked)
      {
        data["configid"] = 2;
        data["selecttype"] = "ckqty";
        action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausDetailAction));
      }
      // Same pattern for in/out quantities: rkqty alone gives "rkqty", and both boxes give
      // "crkqty", all with configid 2.
      if (Form.rkqty.IsChecked && Form.ckqty.IsChecked)
      {
        data["configid"] = 2;
        data["selecttype"] = "crkqty";
        action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausDetailAction));
      }
      // btnChange clears the order boxes whenever a borrow or in/out box is checked, so they can
      // only be combined with zmkc. In that case the later order block replaces the action and
      // selecttype, while pageUrl "v" stays in data.
      if (Form.ycgdhqty.IsChecked)
      {
        data["configid"] = 3;
        data["selecttype"] = "ycgdhqty";
        action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausDetailAction));
      }
      if (Form.yxsdhqty.IsChecked)
      {
        data["configid"] = 3;
        data["selecttype"] = "yxsdhqty";
        action = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausDetailAction));
      }
      #endregion

      // Reached when no detail type box is checked; the user is shown the prompt to pick one.
      if (action == null)
      {
        UIUtils.CheckError(true, "请选择要查看的明细类型!");
      }
      // The detail page receives this form's values merged with the incoming page params. DoOk
      // then closes this condition page.
      action.PageParams = data;
      action.ExecuteMDI();

      Form.DoOk();
    }

    private void btnChange()
    {
      // Checking any borrow or in/out box unchecks and disables current stock and both order
      // boxes.
      if (Form.jj.IsChecked || Form.jc.IsChecked || Form.rkqty.IsChecked || Form.ckqty.IsChecked)
      {
        Form.zmkc.IsEnabled = false;
        Form.yxsdhqty.IsEnabled = false;
        Form.ycgdhqty.IsEnabled = false;
        Form.zmkc.IsChecked = false;
        Form.yxsdhqty.IsChecked = false;
        Form.ycgdhqty.IsChecked = false;
      }
      else {
        Form.zmkc.IsEnabled = true;
        Form.yxsdhqty.IsEnabled = true;
        Form.ycgdhqty.IsEnabled = true;
      }

      // The borrow and in/out groups exclude each other. Checking a box in one group disables the
      // other group but leaves its check state unchanged.
      if (Form.jj.IsChecked || Form.jc.IsChecked)
      {
        Form.rkqty.IsEnabled = false;
        Form.ckqty.IsEnabled = false;
      }
      else {
        Form.rkqty.IsEnabled = true;
        Form.ckqty.IsEnabled = true;
      }

      if (Form.rkqty.IsChecked || Form.ckqty.IsChecked)
      {
        Form.jj.IsEnabled = false;
        Form.jc.IsEnabled = false;
      }
      else {
        Form.jj.IsEnabled = true ;
        Form.jc.IsEnabled = true;
      }
    }

    /// <summary>
    /// Re-applies the btnChange rules; the sender and event arguments are not used.
    /// </summary>
    internal void doChange(object sender, System.EventArgs e)
    {
      btnChange();
    }

    public StockDetailInputAction(StockDetailInputForm form) : base(form)
    {

    }

    public StockDetailInputAction()
    {
    }

    protected override StockDetailInputForm CreateForm()
    {
      return GamlReader.LoadForm<StockDetailInputForm>("Stock/StockDetailInput.gaml");
    }

  }

}
