/*
 * Lists ask-price or quote-price vouchers in a report grid and lets the user add, open, edit,
 * delete and switch them between two states. The mode string read from the page parameter
 * "vchmode" in AppendGridColumns drives the rest: the grid config, captions, the right numbers
 * checked and the vchtype (901 or 902) passed to the bill screen. InitPage builds the status
 * filter and the bottom buttons and wires the grid events. Most handlers check a right, ask the
 * service whether the voucher still exists, call the service, then reload the current page and
 * reselect the old row index. Status and delete also reload other open forms that share this
 * form's title.
 */
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Report {
  /// <summary>
  /// 询价/报价管理
  /// </summary>

  public class AskQuotePriceUnit : ReportPage<AskQuotePriceUnitServiceProxy> {
    /// <summary>
    /// Right number for the page: 446 in ask mode, 447 in quote mode, and 0 for any other mode,
    /// including before AppendGridColumns has set VchMode.
    /// </summary>
    public override int Limit() {
      int limit = 0;
      if (VchMode == "ask") {
        limit = 446;
      }
      else if (VchMode == "quote") {
        limit = 447;
      }

      return limit;
    }

    public override OperatorLimit LimitType() {
      return OperatorLimit.delete;
    }

    /// <summary>
    /// Holds the mode once AppendGridColumns reads it from PageParams. Until then no mode branch in
    /// this class matches, and every vchtype ternary falls to 902.
    /// </summary>
    string VchMode = string.Empty;


    /// <summary>
    /// Sets VchMode first, because the config ID, the employee column caption and every later
    /// handler depend on it. Picks grid config 687 for ask and 688 for quote.
    /// </summary>
    protected override IList<Column> AppendGridColumns() {
      VchMode = this.PageParams.GetValue<string>("vchmode");

      if (VchMode == "ask") {
        MainForm.Grid.ConfigID = 687;
      }
      else if (VchMode == "quote") {
        MainForm.Grid.ConfigID = 688;
      }

      IList<Column> columns = new List<Column>();


      // The grid shows state 0 and 1 with these two labels. The filter built in InitPage uses
      // items 1 and 2 for the same two states and item 0 for all.
      DropDownColumn c1 = new DropDownColumn();
      c1.Caption = "状态";
      c1.DataField = "state";
      c1.Items.Add(new ListItem() { Text = "启用", Value = 0 });
      c1.Items.Add(new ListItem() { Text = "停用", Value = 1 });

      columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
      columns.Add(HHColumn.TextColumn("单据类型", "vchmode", false, true, System.Windows.HorizontalAlignment.Left));
      columns.Add(HHColumn.TextColumn("单据编号", "Number", true, true, System.Windows.HorizontalAlignment.Left));
      columns.Add(HHColumn.DateColumn("单据日期", "VchDate", true, true));
      columns.Add(HHColumn.DateColumn("开始日期", "BeginDate", true, true));
      columns.Add(HHColumn.DateColumn("结束日期", "EndDate", true, true));
      columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
      if (VchMode == "ask") {
        columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "询价人编号,询价人全名", "etypeid", true, true, "*@#$%8", false));
      }
      else if (VchMode == "quote") {
        columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "报价人编号,报价人全名", "etypeid", true, true, "*@#$%8", false));
      }
      columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
      columns.Add(HHColumn.TextColumn("摘要", "Summary", true, true, System.Windows.HorizontalAlignment.Left));
      columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
      columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
      columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
      columns.Add(HHColumn.TextColumn("联系人", "Linker", true, true, System.Windows.HorizontalAlignment.Left));
      columns.Add(HHColumn.TextColumn("联系电话", "LinkTel", true, true, System.Windows.HorizontalAlignment.Left));
      columns.Add(c1);

      return columns;
    }

    /// <summary>
    /// Expects VchMode to be set already; the title, report name and employee label change only for
    /// ask or quote.
    /// </summary>
    protected override void InitPage() {
      /******************** 设置Grid属性 ********************/
      MainForm.Grid.ShowFooter = true;
      MainForm.Grid.AllowCollapse = false;
      MainForm.Grid.AllowDistributing = false;
      MainForm.Grid.AllowGrouping = false;

      
      /******************** 设置主窗口 ********************/
      if (VchMode == "ask") {
        MainForm.Title = "询价管理";
        MainForm.PrintReport.ReportName = "询价管理";
        MainForm.FindControl<TextLabel>("EtypeLable").Label = "询价人:";
      }
      else if (VchMode == "quote") {
        MainForm.Title = "报价管理";
        MainForm.PrintReport.ReportName = "报价管理";
        MainForm.FindControl<TextLabel>("EtypeLable").Label = "报价人:";
      }


      DropDownEdit cbo = new DropDownEdit();
      cbo.Name = "StatusType";
      cbo.Label = "状态";
      cbo.SelectedIndex = 0;
      cbo.DropDownStyle = DropDownStyle.IconDropDownList;

      // DoStatusTypeChange sends this control's selected index, not the item Value, as statustype.
      cbo.DataField = "contacttype";
      cbo.Items.Add(new ListItem() { Text = "全部", Value = 0 });
      cbo.Items.Add(new ListItem() { Text = "启用", Value = 1 });
      cbo.Items.Add(new ListItem() { Text = "停用", Value = 2 });
      cbo.Change += new EventHandler(DoStatusTypeChange);

      MainForm.Controls.Add(cbo);
      MainForm.ThirdRight.Items.Add(cbo);



      Button searchBtn = new Button();
      searchBtn.Text = "查询条件";
      searchBtn.Click += new EventHandler(DoSerachClick);
      MainForm.Controls.Add(searchBtn);
      MainForm.BottomLeft.Items.Add(searchBtn);

      Button addBtn = new Button();
      addBtn.Text = "新增";
      addBtn.Click += new EventHandler(AddClick);
      MainForm.Controls.Add(addBtn);
      MainForm.BottomLeft.Items.Add(addBtn);

      Button modifyBtn = new Button();
      modifyBtn.Text = "修改";
      modifyBtn.Click += new EventHandler(ModifyClick);
      MainForm.Controls.Add(modifyBtn);
      MainForm.BottomLeft.Items.Add(modifyBtn);
      
      Button delBtn = new Button();
      delBtn.Text = "删除";
      delBtn.Click += new EventHandler(DoDelClick);
      MainForm.Controls.Add(delBtn);
      MainForm.BottomLeft.Items.Add(delBtn);

      Button statusBtn = new Button();
      statusBtn.Name = "Status";
      statusBtn.Text = "启用";
      statusBtn.Click += new EventHandler(DoStatusClick);
      // Starts disabled; DoGridBeforeDataBind enables it only when the grid has rows.
      statusBtn.IsEnabled = false;
      MainForm.Controls.Add(statusBtn);
      MainForm.BottomLeft.Items.Add(statusBtn);
      
      MainForm.Grid.SelectionChanged += new EventHandler(DoGridSelectionChanged);
      MainForm.Grid.BeforeDataBind += new EventHandler(DoGridBeforeDataBind);
      MainForm.Grid.RowDoubleClick += new EventHandler(DoGridRowDoubleClick);

      MainForm.BaseInfoTreeSpacer.IsVisible = false;
      MainForm.BaseInfoTreeView.IsVisible = false;

      DoCostLimit();
    }

    /// <summary>
    /// In ask mode, when LimitUtils.Limit(403, view, 0) returns false, the total and discounttotal
    /// fields of the grid are passed to ReportCommon.ReplaceToMack. Quote mode never takes this
    /// branch.
    /// </summary>
    internal void DoCostLimit() {      
      if ( VchMode == "ask" &&
          !LimitUtils.Limit(403, OperatorLimit.view, 0)) {
        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total", "discounttotal" });
      }
    }
    
    #region EventHandler
    

    /// <summary>
    /// Opens the selected voucher in browse state. It checks the view right and asks the service
    /// whether the voucher code is deleted, passing that result to CheckError before opening. Mode
    /// "m" and vchtype are written into the selected row object that goes to ShowBill.
    /// </summary>
    private void DoGridRowDoubleClick(object sender, EventArgs e) {
      if (MainForm.Grid.SelectedRowData == null) {
        return;
      }
      this.CheckLimit(OperatorLimit.view);
      IHashObject hasObj = MainForm.Grid.SelectedRowData;
      bool IsDeleted = this.Service.IsAskQuoteDeleted(hasObj.GetValue<string>("vchcode"));

      UIUtils.CheckError(IsDeleted, "单据不存在，可能已经被删除！");

      hasObj["mode"] = "m";
      hasObj["vchtype"] = VchMode == "ask" ? 901 : 902;
      ShowBillHelper.ShowBill(hasObj, BillOpenState.browse);
    }

    /// <summary>
    /// Follows the same flow as the double-click handler but checks the edit right. The if/else
    /// after the ternary sets the same vchtype for ask and quote, so it changes nothing. The bill
    /// still opens in browse state.
    /// </summary>
    void ModifyClick(object sender, EventArgs e) {
      if (MainForm.Grid.SelectedRowData == null) {
        return;
      }

      this.CheckLimit(OperatorLimit.edit);
      IHashObject reshObj = MainForm.Grid.SelectedRowData;
      bool IsDeleted = this.Service.IsAskQuoteDeleted(reshObj.GetValue<string>("vchcode"));

      UIUtils.CheckError(IsDeleted, "单据不存在，可能已经被删除！");

      if (reshObj == null || reshObj.Count < 1) {
        return;
      }

      reshObj["mode"] = "m";
      reshObj["vchtype"] = VchMode == "ask" ? 901 : 902;

      if (VchMode == "ask") {
        reshObj["vchtype"] = 901;
      }
      else if (VchMode == "quote") {
        reshObj["vchtype"] = 902;
      }
      
      ShowBillHelper.ShowBill(reshObj, BillOpenState.browse);      
    }

    /// <summary>
    /// Starts a new voucher from an empty HashObject with mode "a" and the mode's vchtype, opened
    /// in Open state rather than browse.
    /// </summary>
    private void AddClick(object sender, System.EventArgs e) {
      this.CheckLimit(OperatorLimit.add);

      HashObject data = new HashObject();

      data["mode"] = "a"; //A:新增，
      data["vchtype"] =  VchMode == "ask" ? 901 : 902;

      if (VchMode == "ask") {
        data["vchtype"] = 901;
      }
      else if (VchMode == "quote") {
        data["vchtype"] = 902;
      }

      ShowBillHelper.ShowBill(data, BillOpenState.Open);
    }


    /// <summary>
    /// Opens the condition dialog modally. It passes the mode, an InputMode listing the input units
    /// and labels, and the caption texts.
    /// </summary>
    void DoSerachClick(object sender, EventArgs e) {
      TBrCondSaleAnalyAction action = new TBrCondSaleAnalyAction();


      InputMode im = new InputMode();

      im.DataMode = InputDataMode.citytype;
      im.Units.Add(InputUnit.Etype);
      im.Units.Add(InputUnit.Itemtype);
      im.Units.Add(InputUnit.Citytype);

      im.Lable.Add(InputUnit.OrderDate);
      im.Lable.Add(InputUnit.Etype);
      im.Lable.Add(InputUnit.Itemtype);
      im.Lable.Add(InputUnit.Citytype);

      action.PageParams["vchmode"] = this.PageParams.GetValue<string>("vchmode");
      action.PageParams["mode"] = im;
      action.PageParams["btypelable"] = "往来单位";
      action.PageParams["etypelable"] = "职员全名";
      action.PageParams["ptypelable"] = "商    品";
      action.Form.Title = "条件选择";
      action.Form.Lable.Text = "条件选择";
      action.Form.BaseTypePanel.Caption = "查询条件";
      action.Form.DataPanel.Caption = "录单日期选择";
      action.Form.DataPanel2.Caption = "有效日期选择";
      


      //EventHanlder
      action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) => {

        IHashObject ro = action.result;

        // Copies the dialog result into PageParams, so later reloads such as DoStatusTypeChange
        // keep these conditions. The row and page indexes are read before the reload so the
        // callback can reselect the same row index.
        ro.CopyTo(PageParams);
        int rowindex = MainForm.Grid.SelectedRowIndex;
        int curindex = MainForm.Grid.Pager.PageIndex;
        
        MainForm.Grid.Pager.RefreshPage( PageParams, curindex, delegate() {
          ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
        });

        MainAction.UpdateLable(ro);

      };

      action.ExecuteModal();
    }

    /// <summary>
    /// Stores the filter's index under statustype and reloads the current page with the page
    /// parameters.
    /// </summary>
    private void DoStatusTypeChange(object sender, System.EventArgs e) {
      int pageIndex = MainForm.Grid.Pager.PageIndex;
      IHashObject pageObj = PageParams;

      pageObj["statustype"] = MainForm.FindControl<DropDownEdit>("StatusType").SelectedIndex;
      MainForm.Grid.Pager.RefreshPage(pageObj, pageIndex);
    }

    void DoGridBeforeDataBind(object sender, EventArgs e) {
      IList rowList = MainForm.Grid.DataSource;
      // Runs before each bind, so a reload that returns no rows disables the status button again.
      MainForm.FindControl<Button>("Status").IsEnabled = rowList.Count > 0;
    }

    /// <summary>
    /// Toggles the selected voucher's state after the edit right and deletion checks. The log entry
    /// is written before the empty-code check, so it is recorded even when the method then returns.
    /// </summary>
    private void DoStatusClick(object sender, System.EventArgs e) {
      if (MainForm.Grid.SelectedRowData == null) {
        return;
      }
      this.CheckLimit(OperatorLimit.edit);

      IHashObject reshObj = MainForm.Grid.SelectedRowData;
      bool IsDeleted = this.Service.IsAskQuoteDeleted(reshObj.GetValue<string>("vchcode"));

      UIUtils.CheckError(IsDeleted, "单据不存在，可能已经被删除！");

      BusinessComm.WriteLog(MainForm.Title, "停用/启用", "", 0);

      string vchcode = reshObj.GetValue<string>("vchcode", string.Empty);

      if (string.IsNullOrEmpty(vchcode)) { return; }

      int state = reshObj.GetValue<int>("state");

      string msg = string.Empty;

      IHashObject param = new HashObject();

      param["vchcode"] = vchcode;
      param["vchmode"] = VchMode;
      // Tells the procedure the direction: state 0 sends flow 2, any other state sends flow 1.
      param["flow"] = state == 0 ? 2 : 1;

      int result = this.Service.DoAskQuotePriceManagementProc(param);
      // Only -11 gets its own message here; every other result goes to ShowFlowMessage with an
      // empty message.
      UIUtils.CheckError(result == -11, "已有单据含有此单据中的商品!");
      AppUtilsClient.ShowFlowMessage(result, msg);

      // Flips the row locally before any reload: 0 becomes 1 and 1 becomes 0. A state of 2 would
      // become 1. The call below then updates the button caption for the new state.
      reshObj["state"] = Math.Abs(state - 1);
      MainForm.Grid.ModifySelectedRowData(reshObj);
      DoGridSelectionChanged(sender, e);

      // Other open forms with this title reload their current page and reselect their old row.
      // This form is skipped here and reloaded last.
      foreach (Form form in PageManager.MDIForms) {
        if (form.Title == MainForm.Title && form != this.Form) {
          var reform = (ReportBasePageForm)form;
          int selRow = reform.Grid.SelectedRowIndex;
          int pageIndex = reform.Grid.Pager.PageIndex;
          reform.Grid.Pager.RefreshPage(pageIndex, delegate() {
              ReportCommon.SelectOldIndex(reform.Grid, selRow);
            });
        }
      }

      int thisrowindex = MainForm.Grid.SelectedRowIndex;

      int cur_page = MainForm.Grid.Pager.PageIndex;
      MainForm.Grid.Pager.RefreshPage(cur_page, delegate() {
          ReportCommon.SelectOldIndex(MainForm.Grid, thisrowindex);
        });
    }

    private void DoDelClick(object sender, System.EventArgs e) {
      if (MainForm.Grid.SelectedRowData == null) {
        return;
      }
      // Deletion is gated by the delete right.
      this.CheckLimit(OperatorLimit.delete);

      IHashObject hasObj = MainForm.Grid.SelectedRowData;
      bool IsDeleted = this.Service.IsAskQuoteDeleted(hasObj.GetValue<string>("vchcode"));

      UIUtils.CheckError(IsDeleted, "单据不存在，可能已经被删除！");

      string busCode = "vchcode";

      BusinessComm.WriteLog(MainForm.Title, "删除", "", 0);

      string vchcode = hasObj.GetValue<string>(busCode, string.Empty);

      if (string.IsNullOrEmpty(vchcode)) {
        return;
      }


      string msg = "确定要删除？";
      // Results 1 and -1 both end without deleting; any other result goes on to delete.
      GraspMessageBox.Ask(msg, new string[] { "是(Y)", "否(N)" }, true, delegate(int result) {
        if (Equals(result, 1) || Equals(result, -1)) {
          return;
        }

        //执行SProc
        IHashObject param = new HashObject();

        param["vchcode"] = vchcode;
        param["vchmode"] = VchMode;

        // Same procedure as the status toggle but with no flow key. This overload answers through
        // a callback, where a nonzero value is reported as failure. After that, every form with
        // this title, including this one, reloads its current page and reselects its old row.
        this.Service.DoAskQuotePriceManagementProc(param, delegate(int value) {
          UIUtils.CheckError(value != 0, "删除失败!");

          foreach (Form form in PageManager.MDIForms) {
            if (form.Title == MainForm.Title) {
              var reform = (ReportBasePageForm)form;
              int selRow = reform.Grid.SelectedRowIndex;
              int pageIndex = reform.Grid.Pager.PageIndex;
              reform.Grid.Pager.RefreshPage(pageIndex, delegate() {
                  ReportCommon.SelectOldIndex(reform.Grid, selRow);
                });
            }
          }
        });
      });
    }

    void DoGridSelectionChanged( object sender, EventArgs e ) {
      if ( MainForm.Grid.SelectedRowData == null ) { return; }
      // The caption names the state the button will switch to. A row in state 0 shows 停用, and any
      // other state shows 启用, matching the two labels of the state column.
      MainForm.FindControl<Button>("Status").Text = MainForm.Grid.SelectedRowData.GetValue<int>("state") != 0 ? "启用" : "停用";
    }

    #endregion

    /// <summary>
    /// Checks right 449 in ask mode or 450 in quote mode for the given operation. For any other
    /// mode, no check is made.
    /// </summary>
    void CheckLimit(OperatorLimit oper_mode)
    {
      if (VchMode == "ask")
      {
        LimitUtils.Limit(449, oper_mode, 1);
      }
      else if (VchMode == "quote")
      {
        LimitUtils.Limit(450, oper_mode, 1);
      }
    }
  }
}
