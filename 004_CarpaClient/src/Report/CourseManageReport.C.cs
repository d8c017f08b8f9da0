/*
 * Drives a report page that lists posted bills. It builds the grid columns and the filter
 * controls, then refreshes the grid through its pager using filters kept in PageParams. It also
 * runs per-bill actions against the page's service proxy: view, red-reverse, modify, delete, copy
 * to draft, tax export and batch print. Filter handlers write keys such as headvchtype,
 * headbilltype and headredword into PageParams before calling Pager.Refresh, so the query reflects
 * the dropdowns. Actions that change a bill save the current page and row, refresh that page, and
 * then reselect the row. Copying walks the selection one bill at a time through callbacks, and the
 * last section rates a loaded bill against multi-level audit rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CarpaClient;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Report.ReportPage;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Report
{
  /// <summary>
  /// Most server calls go through Service, a CourseManageReportServiceProxy supplied by the base
  /// page; the ERP, serial-number and audit calls create their own proxies locally.
  /// </summary>
  public class CourseManageReport : ReportPage<CourseManageReportServiceProxy>
  {
    /// <summary>
    /// Static, so it is shared by every instance of this page. The red-reverse and modify handlers
    /// store the selected grid row here before refreshing, and their refresh callbacks read it back
    /// to reselect that row.
    /// </summary>
    public static int rowIndex = 0;
    /// <summary>
    /// Stays true until DoLoaded completes its first pass with a data filter. While it is true,
    /// DoVchTypeChange looks up the bill-type name from ServerContext instead of reading the
    /// dropdown's SelectedText.
    /// </summary>
    private bool isFristLoad = true;
    private static WebServiceSucceedEventHandler<bool> _AfterStartAction = null;

    /// <summary>
    /// Progress dialog for the copy run. DoCanCopy and DoExecuteCopy close it before showing
    /// messages, and the red-bill branch replaces it with a new instance, so code must go through
    /// the field rather than keep its own reference.
    /// </summary>
    private CopyBillPrograssForm proo = new CopyBillPrograssForm();
    /// <summary>
    /// Count of bills copied successfully in the current run. Static, so it is shared across page
    /// instances; DoExecuteCopy increments it, and CopyBillHint reports it and resets it to 0.
    /// </summary>
    public static int copyshownum = 0;

    public override void Initialize()
    {
      base.Initialize();
    }

    /// <summary>
    /// Permission number the base page uses for this report; DoBatchPrint checks the same number
    /// with OperatorLimit.IsPrint.
    /// </summary>
    public override int Limit()
    {
      return 408;
    }

    public override OperatorLimit LimitType()
    {
      return OperatorLimit.IsPrint;
    }

    /// <summary>
    /// The grid is switched from read-only into modify-only mode before the columns are built, and
    /// the first column is a multi-select checkbox bound to selected. List order is display order.
    /// Hidden columns carry row fields that handlers read without showing them: inputno1 and
    /// postno1 for DoRed, and billbalancemode for DoDelBill.
    /// </summary>
    protected override IList<Column> AppendGridColumns()
    {
      this.MainForm.Grid.IsReadOnly = false;
      this.MainForm.Grid.IsModifyOnly = true;

      IList<Column> columns = new List<Column>();
      Column column;

      // 选择
      column = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
      column.AllowHide = false;
      columns.Add(column);

      // 单据编号
      column = HHColumn.TextColumn("单据编号", "number", true, true);
      column.Width = 75;
      columns.Add(column);

      // 单据日期
      column = HHColumn.DateColumn("单据日期", "date", true, true);
      column.Width = 70;
      columns.Add(column);

      // 过账时间
      column = HHColumn.DateTimeColumn("过账时间", "savedate", true, true);
      column.Width = 80;
      columns.Add(column);

      // 单据类型
      columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));

      // 往来单位
      columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));

      // 经手人
      columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));

      // 部门
      columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));

      // 摘要
      column = HHColumn.MemoColumn("摘要", "summary", true, true);
      column.Width = 100;
      columns.Add(column);

      columns.Add(HHColumn.TextColumn("", "uniqueid", false, true));

      // 附加说明
      column = HHColumn.MemoColumn("附加说明", "comment", true, true);
      column.Width = 80;
      columns.Add(column);

      // 红冲原因
      column = HHColumn.MemoColumnWithLength("红冲原因", "redreason", true, true, 250);
      column.Width = 80;
      columns.Add(column);

      // 制单人
      XWBaseInfoColumn infoColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "制单人", "inputno", true, true, "", true);
      infoColumn.AllowExpand = false;
      columns.Add(infoColumn);

      // 过账人
      infoColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "过账人", "postno", true, true, "", true);
      infoColumn.AllowExpand = false;
      columns.Add(infoColumn);

      // Hidden raw ids of creator and poster; DoRed compares them with the current user's id to
      // choose which permission number must be held.
      columns.Add(HHColumn.TextColumn("inputno1", "inputno1", false, true));
      columns.Add(HHColumn.TextColumn("postno1", "postno1", false, true));

      // 打印次数
      column = HHColumn.IntColumn("打印次数", "printnum", true, true);
      column.Width = 70;
      columns.Add(column);

      // total1 is computed on the client as total - yftotal: total 100 with yftotal 15 shows 85.
      // DoBeforeBind later passes both names to ReportCommon.ReplaceToHide.
      columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
      //--优惠后金额-- 
      columns.Add(HHColumn.ExpressionNumberColumn("优惠后金额", "total1", "total - yftotal", CarpaClient.DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
      // Shared report columns are appended at this point, after the amount columns and before the
      // hidden billbalancemode column.
      CarpaClient.Common.ReportCommon.ReportIniGridVsfData(columns, false);

      // 业务类型
      columns.Add(HHColumn.TextColumnVis("billbalancemode", false, true));

      return columns;
    }

    /// <summary>
    /// Runs after a grid reset and hides the red-reverse reason column again, the same step
    /// DoLoaded performs on load.
    /// </summary>
    internal void DoAfterReset(object sender, EventArgs e)
    {
      this.MainForm.Grid.FindColumn("redreason").IsVisible = false;
    }

    /// <summary>
    /// Persists the start-with-universal-search checkbox to system setting 37 on each change;
    /// InitPage seeds the checkbox from SysCon.CourseAllQuery.
    /// </summary>
    internal void DoUniversalChange(object sender, EventArgs e)
    {
      CheckBox ck = this.MainForm.FindControl<CheckBox>("Universal");
      CarpaClient.SysCon.SetSysCon(37, ck.IsChecked);
    }

    /// <summary>
    /// headbilltype stores the dropdown's SelectedIndex, not its Value. This matches because
    /// InitPage adds the items in the order of their values 0 to 3. The refresh re-runs the query
    /// with the updated PageParams and returns focus to the dropdown afterwards.
    /// </summary>
    internal void DoBillTypeChange(object sender, EventArgs e)
    {
      IHashObject pageParams = this.PageParams;
      pageParams["headbilltype"] = this.MainForm.FindControl<DropDownEdit>("BillType").SelectedIndex;
      DataGrid grid = this.MainForm.FindControl<XWGrid>("Grid");
      grid.Pager.Refresh(this.PageParams, delegate()
      {
        this.MainForm.FindControl<DropDownEdit>("BillType").Focus();
      });
    }


    /// <summary>
    /// Runs when the bill type changes and once from DoLoaded. The receipt-type dropdown is shown
    /// only for the four types in vch. Both branches reset it to index 0, so a stale receipt filter
    /// never carries over to a type that hides it.
    /// </summary>
    internal void DoVchTypeChange(object sender, EventArgs e)
    {
      int[] vch = new int[4] { (int)VchType.PurchaseOrder, (int)VchType.Sale, (int)VchType.SaleOut, (int)VchType.SalePAddMoney };
      if (HaveBillType(vch, (int)this.MainForm.FindControl<DropDownEdit>("VchType").Value))
      {
        this.MainForm.FindControl<DropDownEdit>("BillType").IsVisible = true;
        this.MainForm.FindControl<DropDownEdit>("BillType").SelectedIndex = 0;
      }
      else
      {
        this.MainForm.FindControl<DropDownEdit>("BillType").IsVisible = false;
        this.MainForm.FindControl<DropDownEdit>("BillType").SelectedIndex = 0;
      }
      // The filter lives under PageParams["data"]. A value of 0 is the all-bills entry and is
      // stored as an empty vtypeid; the all-bills label is likewise stored as an empty vfullname.
      IHashObject data = this.PageParams.GetValue<IHashObject>("data", new HashObject());
      data["vtypeid"] = this.MainForm.FindControl<DropDownEdit>("VchType").Value.ToString() == "0" ? "" : this.MainForm.FindControl<DropDownEdit>("VchType").Value;
      // On the first run the name is found by id through GetVchtypeName, which scans the same
      // ServerContext list the dropdown is bound to; later runs use SelectedText.
      string vtypename = isFristLoad ? GetVchtypeName(this.MainForm.FindControl<DropDownEdit>("VchType").Value.ToString()) : this.MainForm.FindControl<DropDownEdit>("VchType").SelectedText;
      data["vfullname"] = vtypename == "[所有单据]" ? "" : vtypename;
      this.PageParams["data"] = data;
      // headvchtype keeps the raw value, 0 included, while data.vtypeid holds the blank form of
      // it.
      this.PageParams["headvchtype"] = this.MainForm.FindControl<DropDownEdit>("VchType").Value;
      DataGrid grid = this.MainForm.FindControl<XWGrid>("Grid");
      grid.Pager.Refresh(this.PageParams, delegate()
      {
        this.MainForm.FindControl<DropDownEdit>("VchType").Focus();
      });
    }

    /// <summary>
    /// Maps a bill type id to its display name. "0" gives the all-bills label; otherwise the
    /// ServerContext vchtype list is scanned for a matching vchtype string and its vname is
    /// returned. An id not in the list gives an empty string.
    /// </summary>
    private string GetVchtypeName(string vtypeid)
    {
      if (vtypeid == "0")
        return "[所有单据]";
      IList vchTypes = this.ServerContext["vchtype"] as IList;
      foreach (IHashObject vchType in vchTypes)
      {
        if (vchType.GetValue<string>("vchtype") == vtypeid)
          return vchType.GetValue<string>("vname");
      }
      return "";
    }

    /// <summary>
    /// Same pattern as DoBillTypeChange. headredword is the SelectedIndex, and positions 0, 1 and 2
    /// match the item values InitPage assigns to show all, hide red-reversed and only red-reversed.
    /// </summary>
    internal void DoRedWordChange(object sender, EventArgs e)
    {
      IHashObject pageParams = this.PageParams;
      pageParams["headredword"] = this.MainForm.FindControl<DropDownEdit>("RedWord").SelectedIndex;
      DataGrid grid = this.MainForm.FindControl<XWGrid>("Grid");
      grid.Pager.Refresh(this.PageParams, delegate()
      {
        this.MainForm.FindControl<DropDownEdit>("RedWord").Focus();
      });
    }

    /// <summary>
    /// Linear membership test. The loop keeps scanning after a match, so duplicates in vch change
    /// nothing, and an empty array yields false.
    /// </summary>
    private bool HaveBillType(int[] vch, int vchtype)
    {
      bool flag = false;
      foreach (int i in vch)
      {
        if (vchtype == i)
          flag = true;
      }
      return flag;
    }

    /// <summary>
    /// Red-reverses one posted bill. Checks run in this order: the grid has rows and a valid
    /// current row, the active check, exactly one selected bill, permission, bill-level
    /// restrictions, and finally the server pre-check. SaveRed comes at the end of that sequence.
    /// </summary>
    internal void DoRed(object serder, EventArgs e)
    {
      if (this.MainForm.Grid.DataSource.Count <= 0)
        return;
      if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
        return;
      AppUtilsClient.CheckActiveThrowMessage();
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请选择要红冲的单据！");
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count > 1, "每次只能选择一张单据红冲！");
      IHashObject data = (IHashObject)this.MainForm.Grid.SelectedItems[0];
      // After these reads, the permission check picks the number by ownership. If the current
      // user's id equals the row's inputno1 or postno1, permission 404 is required; otherwise
      // permission 437 is required.
      int vchtype = data.GetValue<int>("vchtype");
      int vchcode = data.GetValue<int>("vchcode");

      //是开单人或者过账人
      UIUtils.CheckError(data.GetValue<string>("inputno1") == CarpaClient.UserInfo.UserID || data.GetValue<string>("postno1") == CarpaClient.UserInfo.UserID ? (!CarpaClient.Common.LimitUtils.Limit(404, OperatorLimit.IsPrimal, 1)) : (!CarpaClient.Common.LimitUtils.Limit(437, OperatorLimit.IsPrimal, 1)));

      // rowfontcolor "T" marks a row that is itself a red-reversed bill; modify and copy test the
      // same marker.
      UIUtils.CheckError(data.GetValue<string>("rowfontcolor") == "T", "对不起，这张单据已经是红冲单据，不能再反冲！");
      // These three types are refused only when the row carries a MenID above 0. The next two
      // checks refuse settlement bills and the four franchise-store types outright.
      UIUtils.CheckError((vchtype == (int)VchType.SalePAddVip || vchtype == (int)VchType.SalePAddAtype || vchtype == (int)VchType.PriceAdd) && data.GetValue<int>("MenID") > 0, "对不起,这张单据不能反冲!");
      UIUtils.CheckError(vchtype == (int)VchType.SaleBalance, "不能红字反冲发货结算单!");
      UIUtils.CheckError(VchTypeHelper.CheckExists((VchType)vchtype, VchType.SVJBrewery, VchType.SVJWjpc, VchType.SVJWjth, VchType.SVJTyrk), "加盟店单据不允许红冲！");

      // Pre-check request in mode R. Modify and delete send the same keys with mode M or D;
      // checkmode is 1 here and 0 in the header-only modify path.
      IHashObject Param = new HashObject();
      Param["mode"] = "R";
      Param["vchcode"] = vchcode;
      Param["vchtype"] = vchtype;
      Param["msg"] = string.Empty;
      Param["checkmode"] = 1;
      Param["advancemode"] = 0;
      IHashObject retHobj = this.Service.CourseReportPreCheck(Param);
      // A negative returnvalue reports the server's msg. A value of 111 is the already-settled
      // case and needs the user's confirmation; any other value goes straight on to SaveRed.
      if (retHobj.GetValue<int>("returnvalue") < 0)
        UIUtils.CheckError(true, retHobj.GetValue<string>("msg", string.Empty));
      if (retHobj.GetValue<int>("returnvalue") == 111)
      {
        string msg = "该单据已结算，是否红冲？";
        CarpaClient.GraspMessageBox.Confirm(msg, delegate(bool onOK)
        {
          if (!onOK)
            return;
          SaveRed(vchcode, vchtype, data);
        });
        // Returns here so SaveRed is not called twice; in the settled case only the confirmation
        // callback calls it.
        return;
      }

      //是否红冲
      SaveRed(vchcode, vchtype, data);
    }

    /// <summary>
    /// Opens the reason dialog and performs the reversal when OK is pressed. Inside Ok it saves the
    /// selected row and page, and refuses a bill that already has an accounting voucher. It then
    /// calls CreateRed with the entered reason. After the user acknowledges success, it refreshes
    /// the same page, writes the log, reselects the row and runs the ERP follow-up.
    /// </summary>
    internal void SaveRed(int vchcode, int vchtype, IHashObject rowdata)
    {
      RedReasonInputAction action = new RedReasonInputAction();
      action.ExecuteModal();
      action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
      {

        // Row and page are read at confirmation time, inside Ok, and reused after RefreshPage to
        // put the selection back.
        rowIndex = MainForm.FindControl<XWGrid>("Grid").SelectedRowIndex;
        int pageIndex = MainForm.FindControl<XWGrid>("Grid").Pager.PageIndex;
        string redReason = action.Form.RedReason.Text;

        if (CarpaClient.Vch.ClientBillUtils.IsVchcodeFVchcode(vchcode, vchtype))
        {
          GraspMessageBox.Show("该单据已生成会计凭证，不能红冲！");
          return;
        }

        // The bill id passed to CreateRed is read from rowdata rather than the vchcode argument;
        // DoRed supplies both from the same row.
        Service.CreateRed(rowdata.GetValue<int>("vchcode"), redReason, delegate(int result)
        {
          GraspMessageBox.Show("红字反冲完毕,按确认继续!", () =>
          {
            MainForm.FindControl<XWGrid>("Grid").Pager.RefreshPage(pageIndex, () =>
            {
              string number = rowdata.GetValue<string>("number");
              CarpaClient.Common.BusinessComm.WriteLog("经营历程", "红冲单据", "单据号：" + number, 0);
              CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);

              // The ERP follow-up runs only when the PtypeStock config is "1". Stock quantities
              // are pushed when IsERPBind is true, and serial numbers are updated when
              // Product_Trade is 3.
              if (CarpaClient.Common.ReportCommon.GetErpConfig("PtypeStock") == "1")
              {

                UpdateOnelyInfoServiceProxy proxy = new UpdateOnelyInfoServiceProxy();
                if (proxy.IsERPBind())
                  proxy.UpdatePtypeQty(vchcode.ToString(), 0);

                if (CarpaClient.SysData.Product_Trade == 3)
                {
                  // For the two serial-number bill types the update is sent twice in mode R, once
                  // with "1" and once with "-1". Every other type sends one update with type 0 and
                  // an empty third argument.
                  if (vchtype == (int)VchType.SnAdj || vchtype == (int)VchType.SnMv)
                  {
                    proxy.UpdateSn(vchcode.ToString(), vchtype, "1", "R", "");
                    proxy.UpdateSn(vchcode.ToString(), vchtype, "-1", "R", "");
                  }
                  else
                  {
                    proxy.UpdateSn(vchcode.ToString(), 0, "", "R", "");
                  }
                  // A non-empty SnType value from GetErpErrVchcode triggers UpdateErrorSn.
                  ErpUpdateFunProxy sproxy = new ErpUpdateFunProxy();
                  if (sproxy.GetErpErrVchcode("SnType") != "")
                    sproxy.UpdateErrorSn();
                }
              }
            });
          });
        });
      };
    }

    /// <summary>
    /// Modifies a posted bill behind permission 761. With system setting 6 on, the bill is reopened
    /// in an editor in ModifyIntPostBill state after the server checks. With it off, only the
    /// header fields (handler, department, number and summary) change, through ModifyBillAction and
    /// ModifyDlyNdx.
    /// </summary>
    internal void DoModefyBill(object sender, EventArgs e)
    {
      UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(761, OperatorLimit.IsPrimal, 1));
      if (this.MainForm.Grid.DataSource.Count <= 0)
        return;
      if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
        return;
      AppUtilsClient.CheckActiveThrowMessage();
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请选择要修改的单据！");
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count > 1, "每次只能选择一张单据修改！");
      IHashObject data = (IHashObject)this.MainForm.FindControl<XWGrid>("Grid").SelectedItems[0];
      int vchtype = data.GetValue<int>("vchtype");
      int vchcode = data.GetValue<int>("vchcode");
      // isfaxed "1" blocks editing. The wording depends on SysData.MenType: 1 picks the uploaded
      // message and any other value the downloaded one.
      if (data.GetValue<string>("isfaxed", "0") == "1")
        UIUtils.CheckError(true, CarpaClient.SysData.MenType == 1 ? "已上传单据不能修改！" : "已下载单据不能修改！");
      // Looked up once and reused by both branches to decide whether to warn that existing
      // performance allocation is deleted when the bill is saved.
      bool IsExistResultAllocation = Service.IsExistResultAllocation(vchcode);

      if (CarpaClient.SysCon.GetSysCon(6))
      {
        // The bill type's full name from the base-info cache, used as the log category when the
        // editor opens.
        string vfullname = AppUtilsClient.GetBaseInfoCacheKeyValue("vtype", vchtype.ToString(), "vfullname").ToString();
        //过账后不允许修改或删除的调拨单、盘点单、零售单、收银单、报损单、报溢单
        UIUtils.CheckError(VchTypeHelper.NoModiVchtypes((VchType)vchtype), "对不起，该单据不支持过账后修改或删除！");
        IHashObject queryParams = new HashObject();
        queryParams["mode"] = "M";
        queryParams["vchcode"] = vchcode;
        queryParams["vchtype"] = vchtype;
        queryParams["msg"] = string.Empty;
        queryParams["checkmode"] = 1;
        queryParams["advancemode"] = 0;
        IHashObject retHobj = this.Service.CourseReportPreCheck(queryParams);
        if (retHobj.GetValue<int>("returnvalue") < 0)
          UIUtils.CheckError(true, retHobj.GetValue<string>("msg", string.Empty));
        //进货单、销售单、费用开支单、收付款修改删除检查异常
        IHashObject queryObj1 = new HashObject();
        // cmode is sent as the char 'M', not a string. ismodify true is sent only from this path;
        // the delete path builds the same request without it.
        queryObj1["cmode"] = 'M';
        queryObj1["nvchcode"] = vchcode;
        queryObj1["nModivchcode"] = 0;
        queryObj1["nVchtype"] = vchtype;
        queryObj1["nswitch"] = 0;
        queryObj1["ismodify"] = true;
        this.Service.CanModiPostBill(queryObj1, delegate(int result)
          {
            // Both 0 and -1000 let the user continue; any other result ends the flow here without
            // a prompt.
            if (result == 0 || result == -1000)
            {
              CarpaClient.GraspMessageBox.Confirm("确定要对这张单据进行修改吗？", delegate(bool onOK) {
                if (!onOK)
                  return;
                if (IsExistResultAllocation)
                {
                  string msg1 = "单据已进行过业绩分配，继续修改历史单据，保存后原业绩分配信息将被删除，请问是否继续修改？";
                  CarpaClient.GraspMessageBox.Confirm(msg1, delegate(bool OK)
                    {
                      if (!OK)
                        return;
                      CarpaClient.Common.BusinessComm.WriteLog(vfullname, "过账单据修改", "", 0);
                      // Opens the bill editor in ModifyIntPostBill state with MainAction; unlike
                      // the header-only path, no grid refresh is chained here.
                      ShowBillHelper.ShowBill(data, BillOpenState.ModifyIntPostBill, MainAction);
                    });
                }
                else
                {
                  CarpaClient.Common.BusinessComm.WriteLog(vfullname, "过账单据修改", "", 0);
                  ShowBillHelper.ShowBill(data, BillOpenState.ModifyIntPostBill, MainAction);
                }
              });
            }
          });
      }
      else
      {
        // With setting 6 off, red-reversed rows are skipped silently, with no message.
        if (data.GetValue<string>("rowfontcolor") == "T")
          return;

        string number = data.GetValue<string>("number");
        string summary = data.GetValue<string>("summary");
        string etypeid = data.GetValue<string>("etypeid");
        string dtypeid = data.GetValue<string>("dtypeid");
        // Names are resolved only for non-empty ids; an empty id gives an empty name and no cache
        // lookup.
        string efullname = etypeid != string.Empty ? AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString() : string.Empty;
        string dfullname = dtypeid != string.Empty ? AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeid, "dfullname").ToString() : string.Empty;

        rowIndex = MainForm.FindControl<XWGrid>("Grid").SelectedRowIndex;
        int pageIndex = MainForm.FindControl<XWGrid>("Grid").Pager.PageIndex;

        IHashObject queryParams = new HashObject();
        queryParams["mode"] = "M";
        queryParams["vchcode"] = vchcode;
        queryParams["vchtype"] = vchtype;
        queryParams["msg"] = string.Empty;
        queryParams["checkmode"] = 0;
        queryParams["advancemode"] = 0;
        IHashObject retHobj1 = this.Service.CourseReportPreCheck(queryParams);
        if (retHobj1.GetValue<int>("returnvalue") < 0)
          UIUtils.CheckError(true, retHobj1.GetValue<string>("msg", string.Empty));
        // iChange stays 0 except for SalePAddVip1 bills, where IsExistVipAtypeid supplies it; the
        // value is handed to the dialog.
        int iChange = 0;
        if (vchtype == (int)VchType.SalePAddVip1)
          iChange = Service.IsExistVipAtypeid(vchcode);
        // Both branches build the same ModifyBillAction; they differ only in the extra
        // confirmation when performance allocation exists.
        if (IsExistResultAllocation)
        {
          string msg = "单据已进行过业绩分配，继续修改历史单据，保存后原业绩分配信息将被删除，请问是否继续修改？";
          CarpaClient.GraspMessageBox.Confirm(msg, delegate(bool OK)
          {
            if (!OK)
              return;
            ModifyBillAction action = new ModifyBillAction();
            action.PageParams["etypeid"] = etypeid;
            action.PageParams["efullname"] = efullname;
            action.PageParams["dtypeid"] = dtypeid;
            action.PageParams["dfullname"] = dfullname;
            action.PageParams["number"] = number;
            action.PageParams["summary"] = summary;
            action.PageParams["vchtype"] = vchtype;
            action.PageParams["iChange"] = iChange;
            // The dialog's PageParams are read back on OK, so the values sent to ModifyDlyNdx are
            // those present after editing, not the ones captured above. szBase is sent empty.
            action.Form.Ok += delegate(object serder1, CancelEventArgs e1)
            {
              CarpaClient.Common.BusinessComm.WriteLog("经营历程", "过账单据修改", "单据号：" + number, 0);
              IHashObject queryParams2 = new HashObject();
              queryParams2["szetypeid"] = action.PageParams.GetValue<string>("etypeid");
              queryParams2["szDeptID"] = action.PageParams.GetValue<string>("dtypeid");
              queryParams2["szNumber"] = action.PageParams.GetValue<string>("number");
              queryParams2["szComment"] = action.PageParams.GetValue<string>("summary");
              queryParams2["szBase"] = string.Empty;
              queryParams2["szvchcode"] = vchcode;
              this.Service.ModifyDlyNdx(queryParams2, delegate(int result)
                {
                  // Only result 0 refreshes the saved page and reselects the saved row; other
                  // results leave the grid as it was.
                  if (result == 0)
                  {
                    MainForm.FindControl<XWGrid>("Grid").Pager.RefreshPage(pageIndex, () =>
                      {
                        CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                      });
                  }
                });

            };
            action.ExecuteModal();
          });
        }
        else
        {
          ModifyBillAction action = new ModifyBillAction();
          action.PageParams["etypeid"] = etypeid;
          action.PageParams["efullname"] = efullname;
          action.PageParams["dtypeid"] = dtypeid;
          action.PageParams["dfullname"] = dfullname;
          action.PageParams["number"] = number;
          action.PageParams["summary"] = summary;
          action.PageParams["vchtype"] = vchtype;
          action.PageParams["iChange"] = iChange;
          action.Form.Ok += delegate(object serder1, CancelEventArgs e1)
          {
            CarpaClient.Common.BusinessComm.WriteLog("经营历程", "过账单据修改", "单据号：" + number, 0);
            IHashObject queryParams2 = new HashObject();
            queryParams2["szetypeid"] = action.PageParams.GetValue<string>("etypeid");
            queryParams2["szDeptID"] = action.PageParams.GetValue<string>("dtypeid");
            queryParams2["szNumber"] = action.PageParams.GetValue<string>("number");
            queryParams2["szComment"] = action.PageParams.GetValue<string>("summary");
            queryParams2["szBase"] = string.Empty;
            queryParams2["szvchcode"] = vchcode;
            this.Service.ModifyDlyNdx(queryParams2, delegate(int result)
              {
                if (result == 0)
                {
                  MainForm.FindControl<XWGrid>("Grid").Pager.RefreshPage(pageIndex, () =>
                  {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                  });
                }
              });

          };
          action.ExecuteModal();
        }
      }
    }

    /// <summary>
    /// Deletes a posted bill behind permission 813, and only when system setting 6 is on; otherwise
    /// a not-allowed message is shown.
    /// </summary>
    internal void DoDelBill(object sender, EventArgs e)
    {
      UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(813, OperatorLimit.IsPrimal, 1));
      if (this.MainForm.Grid.DataSource.Count <= 0)
        return;
      if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
        return;
      AppUtilsClient.CheckActiveThrowMessage();
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请选择要删除的单据！");
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count > 1, "每次只能选择一张单据删除！");
      IHashObject data = (IHashObject)this.MainForm.FindControl<XWGrid>("Grid").SelectedItems[0];
      // A null row, or one holding a single field or none, ends the handler without a message.
      if (data == null || data.Count <= 1)
        return;
      if (CarpaClient.SysCon.GetSysCon(6))
      {
        int vchtype = data.GetValue<int>("vchtype");
        int vchcode = data.GetValue<int>("vchcode");
        int billbalancemode = data.GetValue<int>("billbalancemode");
        string number = data.GetValue<string>("number");
        string vfullname = AppUtilsClient.GetBaseInfoCacheKeyValue("vtype", vchtype.ToString(), "vfullname").ToString();

        //过账后不允许修改或删除的调拨单、盘点单、零售单、收银单、报损单、报溢单
        UIUtils.CheckError(VchTypeHelper.NoModiVchtypes((VchType)vchtype), "对不起，该单据不支持过账后修改或删除！");
        IHashObject queryParams = new HashObject();
        queryParams["mode"] = "D";
        queryParams["vchcode"] = vchcode;
        queryParams["vchtype"] = vchtype;
        queryParams["msg"] = string.Empty;
        queryParams["checkmode"] = 1;
        queryParams["advancemode"] = 0;
        IHashObject retHobj1 = this.Service.CourseReportPreCheck(queryParams);
        if (retHobj1.GetValue<int>("returnvalue") < 0)
          UIUtils.CheckError(true, retHobj1.GetValue<string>("msg", string.Empty));

        //进货单、销售单、费用开支单、收付款修改删除检查异常
        IHashObject queryObj = new HashObject();
        // Deletion first probes CanModiPostBill with cmode 'M', like modify but without ismodify,
        // and proceeds only on 0. The -1000 result that modify accepts is not accepted here.
        queryObj["cmode"] = 'M';
        queryObj["nvchcode"] = vchcode;
        queryObj["nModivchcode"] = 0;
        queryObj["nVchtype"] = vchtype;
        queryObj["nswitch"] = 0;
        this.Service.CanModiPostBill(queryObj, delegate(int result)
        {
          if (result == 0)
          {
            CarpaClient.GraspMessageBox.Confirm("单据删除后将不能恢复，确定要对这张单据进行删除吗？", delegate(bool onOK)
            {
              if (!onOK)
                return;
              IHashObject queryParam = new HashObject();
              queryParam["nvchcode"] = vchcode;
              // InsertModidlyNdx returns the id that MOdiDly needs as nModivchcode, so it must run
              // before the delete with cmode 'D'.
              int nModivchcode = this.Service.InsertModidlyNdx(queryParam);

              // Row and page are captured before the delete so the refresh below can return to
              // them.
              rowIndex = MainForm.FindControl<XWGrid>("Grid").SelectedRowIndex;
              int pageIndex = MainForm.FindControl<XWGrid>("Grid").Pager.PageIndex;

              IHashObject queryObj1 = new HashObject();
              queryObj1["cmode"] = 'D';
              queryObj1["nModivchcode"] = nModivchcode;
              queryObj1["nvchcode"] = vchcode;
              queryObj1["szptypeido"] = string.Empty;
              queryObj1["szbtypeido"] = string.Empty;
              queryObj1["szatypeido"] = string.Empty;
              queryObj1["szktypeido"] = string.Empty;
              queryObj1["nunito"] = 0;
              queryObj1["nswitch"] = 0;
              this.Service.MOdiDly(queryObj1);

              //收款单删除
              List<int> billGathering = new List<int> { (int)VchType.PurchaseOrder, (int)VchType.Sale, (int)VchType.SaleOut, (int)VchType.SalePAddMoney, (int)VchType.SnMv, (int)VchType.SnAdj };
              if (billGathering.Contains(vchtype))
                this.Service.DelBillGatheringDly(vchcode, billbalancemode);
              //付款单删除
              List<int> payGathering = new List<int> { (int)VchType.PrimeIn, (int)VchType.PriceAddBPay };
              if (payGathering.Contains(vchtype))
                this.Service.DelPayGatheringDly(vchcode, billbalancemode);

              CarpaClient.Common.BusinessComm.WriteLog(vfullname, "过账单据删除", "单据号：" + number, 0);

              this.MainForm.FindControl<XWGrid>("Grid").Pager.RefreshPage(pageIndex, () =>
                {
                  CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                });

              //刷新经营历程
              foreach (Form form in PageManager.MDIForms)
              {
                if (form.Title == "经营历程" && form != MainForm)
                {
                  // Cast through object; any MDI form with this title is treated as a
                  // ReportBasePageForm.
                  ReportBasePageForm reform = (ReportBasePageForm)(object)form;
                  int rowindex = reform.Grid.SelectedRowIndex;
                  int crpageindex = reform.Grid.Pager.PageIndex;
                  reform.Grid.Pager.RefreshPage(crpageindex, () =>
                  {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(reform.Grid, rowindex);
                  });
                }
              }
            });
          }
        });
      }
      else
        GraspMessageBox.Show("对不起，单据不允许被删除！");
    }

    /// <summary>
    /// Copies every selected bill into drafts. After confirmation the selection is read again, the
    /// progress form is set to zero of N and shown modally, and DoCanCopy walks the list from index
    /// 0.
    /// </summary>
    internal void DoCopyBill(object sender, EventArgs e)
    {
      if (this.MainForm.Grid.DataSource.Count <= 0)
        return;
      if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
        return;
      AppUtilsClient.CheckActiveThrowMessage();

      IList slist = this.MainForm.Grid.SelectedItems;
      UIUtils.CheckError(slist.Count < 1, "请选择要复制的单据！");

      CarpaClient.GraspMessageBox.Confirm("是否将选中的单据复制到草稿中去？", delegate(bool onOK)
      {
        if (!onOK)
          return;

        IList tslist = this.MainForm.Grid.SelectedItems;
        proo.SetMessage(tslist.Count, 0);
        proo.ShowModal();
        DoCanCopy(0, tslist);
      });
    }

    /// <summary>
    /// Handles bill j of the copy run and advances through callbacks rather than a loop. Each skip
    /// shows a message whose OK calls DoCanCopy(j + 1), and a copy attempt ends in DoExecuteCopy,
    /// which chooses the next step. Once j passes the last index the run ends with CopyBillHint;
    /// with 2 bills, DoCanCopy(2) takes that branch.
    /// </summary>
    private void DoCanCopy(int j, IList list)
    {
      if (j > list.Count - 1)
      {
        CopyBillHint();
        return;
      }

      // Uses an as-cast to HashObject, so list items must be HashObject instances, not merely
      // IHashObject.
      IHashObject data = list[j] as HashObject;
      int vchtype = data.GetValue<int>("vchtype");
      int vchcode = data.GetValue<int>("vchcode");
      string vchnum = data.GetValue<string>("number");

      //复制优化
      IHashObject queryobj = new HashObject();
      queryobj["vchtype"] = vchtype;
      queryobj["vchcode"] = vchcode;
      queryobj["operatorid"] = CarpaClient.UserInfo.UserID;
      queryobj["number"] = vchnum;

      // Each unsupported type closes the progress form, names the type in the message and moves to
      // the next bill on OK. Skipped bills do not add to copyshownum.
      if (VchTypeHelper.CheckExists((VchType)vchtype, VchType.Pechargegiftout, VchType.Ptypegift))
      {
        proo.Close();
        string vtname = "";
        switch ((VchType)vchtype)
        {
          case VchType.Pechargegiftout:
            vtname = "获利执行单";
            break;
          case VchType.Ptypegift:
            vtname = "返利执行单";
            break;
        }
        string hint = "不支持" + vtname + "复制！点击确定继续！";
        GraspMessageBox.Show(hint, () =>
        {
          DoCanCopy(j + 1, list);
        });
        return;
      }

      if (VchTypeHelper.CheckExists((VchType)vchtype, VchType.SVJWjpc, VchType.SVJWjth))
      {
        proo.Close();
        string vtname = "";
        switch ((VchType)vchtype)
        {
          case VchType.SVJWjpc:
            vtname = "加盟店配送收货入库单";
            break;
          case VchType.SVJWjth:
            vtname = "加盟店配送退货入库单";
            break;
        }
        string hint = "不支持" + vtname + "复制！点击确定继续！";
        GraspMessageBox.Show(hint, () =>
        {
          DoCanCopy(j + 1, list);
        });
        return;
      }

      //检查是否有此单据权限
      string opemsg = "";
      // Bills whose type the user may not read are skipped; GetPower fills opemsg with the
      // permission name shown in the message.
      if (!CarpaClient.Common.LimitUtils.Limit(vchtype, OperatorLimit.IsRead, 0))
      {
        proo.Close();
        CarpaClient.Common.LimitUtils.GetPower(vchtype, OperatorLimit.IsRead, ref opemsg);
        string hint = "您没有" + opemsg + "权限！";
        GraspMessageBox.Show(hint, () =>
        {
          DoCanCopy(j + 1, list);
        });
        return;
      }

      //检测是否为生产费用单
      if (vchtype == (int)VchType.SaleVipAtype)
      {
        proo.Close();
        string hint = "不支持生产费用分配单复制！点击确定继续！";
        GraspMessageBox.Show(hint, () =>
        {
          DoCanCopy(j + 1, list);
        });
        return;
      }


      // A red-reversed bill needs confirmation, and a new progress form is created for either
      // answer because the old one was closed. Yes copies this bill and shows position j + 1. No
      // skips it and shows position j + 2 for the next bill.
      if (data.GetValue<string>("rowfontcolor") == "T")
      {
        proo.Close();
        string msg = "单据是红冲单据，是否复制该单？";
        GraspMessageBox.Confirm(msg, delegate(bool redOk)
        {
          if (redOk)
          {
            proo = new CopyBillPrograssForm();
            proo.SetMessage(list.Count, j + 1);
            proo.ShowModal();
            this.Service.Copytodraft(queryobj, delegate(int ret)
            {
              DoExecuteCopy(queryobj, j, ret, list);
            });
          }
          else
          {
            proo = new CopyBillPrograssForm();
            proo.SetMessage(list.Count, j + 2);
            proo.ShowModal();
            DoCanCopy(j + 1, list);
          }
        });
      }
      else
      {
        // Normal path: the progress form stays open and only its counter moves to j + 1 of the
        // total.
        proo.SetMessage(list.Count, j+1);
        this.Service.Copytodraft(queryobj, delegate(int ret)
        {
          DoExecuteCopy(queryobj, j, ret, list);
        });
      }

    }

    /// <summary>
    /// Interprets Copytodraft's result for bill copynum; 0 counts a success and moves on. Codes -3,
    /// -2, -307 and -400 only inform the user and continue with the next bill. Any other non-zero
    /// code asks whether to continue; OK goes on, and Cancel stops the run with the summary.
    /// </summary>
    internal void DoExecuteCopy(IHashObject queryParam, int copynum, int ret, IList list)
    {
      int returnvalue = 0;
      string msg = string.Empty;
      string strnumber = queryParam.GetValue<string>("number");
      if (ret != 0)
      {
        switch (ret)
        {
          case -3:
            msg = string.Format("单据{0}不存在，可能已被删除，不能复制！", strnumber);
            returnvalue = -1;
            break;
          case -2:
            msg = string.Format("单据{0}是通过会员充值产生的，不能复制！", strnumber);
            returnvalue = -1;
            break;
          case -307:
            msg = string.Format("单据{0}是积分换商品产生的，不能复制！", strnumber);
            returnvalue = -1;
            break;
          case -400:
            msg = string.Format("单据{0}是礼品领取产生的，不能复制！", strnumber);
            returnvalue = -1;
            break;
          case -828:
            msg = string.Format("单据{0}是固定资产业务产生的，不能复制！", strnumber);
            returnvalue = -1;
            break;
          case -832:
            msg = string.Format("单据{0}是服务项目充值产生的，不能复制！", strnumber);
            returnvalue = -1;
            break;
          case -833:
            msg = string.Format("单据{0}是次卡消费产生的，不能复制！", strnumber);
            returnvalue = -1;
            break;
          case -834:
            msg = string.Format("单据{0}是服务项目失效自动产生的，不能复制！", strnumber);
            returnvalue = -1;
            break;
          default:
            msg = string.Format("单据{0}复制失败，【确定】继续，【取消】退出复制", strnumber);
            returnvalue = -1;
            break;
        }

        if (ret == -3 || ret == -2 || ret == -307 || ret == -400)
        {
          proo.Close();
          GraspMessageBox.Show(msg, () =>
          {
            DoCanCopy(copynum + 1, list);
          });
        }
        else
        {
          GraspMessageBox.Confirm(msg, delegate(bool ok)
          {
            proo.Close();
            if (ok)
            {
              DoCanCopy(copynum + 1, list);
            }
            else
            {
              CopyBillHint();
              returnvalue = -1;
            }
          });
        }
      }
      // returnvalue is negative for every failure code. Those return here, so the
      // bill is not counted in copyshownum and the run is not advanced a second time.
      if (returnvalue < 0)
        return;
      //提示
      if (copyshownum >= list.Count - 1)
      {
        // The decision uses the success count, not the index. When copyshownum has already reached
        // list.Count - 1, this success ends the run. With 3 bills all copied, counts 0 and 1
        // continue, and at 2 the third success raises it to 3 and shows the summary.
        copyshownum++;
        CopyBillHint();
      }
      else
      {
        copyshownum++;
        // Otherwise the run goes on to the next index. If earlier bills were skipped the count
        // stays under the threshold, and the run ends through DoCanCopy's end-of-list check
        // instead.
        DoCanCopy(copynum + 1, list);
      }
    }

    /// <summary>
    /// Ends a copy run: closes the progress form, reports copyshownum as the number copied, and
    /// resets it to 0 for the next run.
    /// </summary>
    private void CopyBillHint()
    {
      IHashObject rowdata = this.MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
      int vchtype = rowdata.GetValue<int>("vchtype");
      string vchnum = rowdata.GetValue<string>("number");
      string vchnname = AppUtilsClient.GetBaseInfoCacheKeyValue("vtype", vchtype.ToString(), "vfullname").ToString();
      proo.Close();
      UIUtils.CheckAlert(true, string.Format("共有{0}张单据复制成功，请确认！", copyshownum));
      copyshownum = 0;
    }

    /// <summary>
    /// Exports one sale bill to the tax tool. Only VchType.Sale passes the type check, the server
    /// is asked whether the bill exists, and SkyHhTax.ConvertToTaxDbf is run with its vchcode.
    /// </summary>
    internal void DoSky(object sender, EventArgs e)
    {
      if (this.MainForm.Grid.DataSource.Count <= 0)
        return;
      if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
        return;
      AppUtilsClient.CheckActiveThrowMessage();

      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请选择要操作的单据！");
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count > 1, "每次只能选择一张单据操作！");
      IHashObject rowdata = (IHashObject)this.MainForm.Grid.SelectedItems[0];
      int vchtype = rowdata.GetValue<int>("vchtype");
      int vchcode = rowdata.GetValue<int>("vchcode");
      UIUtils.CheckError(!(vchtype == (int)VchType.Sale), "只有销售单才能导入航天金穗");

      this.Service.IsHasTheVchcode(vchcode, delegate(bool result)
      {
        UIUtils.CheckError(result, "该单据不存在，可能已经被删除！");
      });

      SkyHhTax casetax = new SkyHhTax();
      casetax.ConvertToTaxDbf(vchcode);
    }

    /// <summary>
    /// Opens the universal search dialog seeded with the current bill-type filter. On OK it
    /// rebuilds the query keys in PageParams from the dialog's data and refreshes the grid.
    /// </summary>
    internal void DoSearch(object sender, EventArgs e)
    {
      var searchAction = new CourseManageUniversalInputAction();

      IHashObject data = this.PageParams.GetValue<IHashObject>("data", new HashObject());
      // A dropdown value of 0 is stored as empty, as in DoVchTypeChange; vfullname here takes the
      // dropdown's Text, not SelectedText.
      data["vtypeid"] = (int)this.MainForm.FindControl<DropDownEdit>("VchType").Value == 0 ? "" : this.MainForm.FindControl<DropDownEdit>("VchType").Value;
      data["vfullname"] = ((int)this.MainForm.FindControl<DropDownEdit>("VchType").Value == 0 ? "" : this.MainForm.FindControl<DropDownEdit>("VchType").Text);


      searchAction.Form.DataSource = data;
      searchAction.PageParams["search"] = 1;
      searchAction.PageParams["openWitch"] = "CourseManageReport";
      searchAction.ExecuteModal();
      searchAction.Form.Ok += delegate(object sender2, CancelEventArgs e2)
      {
        //重置万能查询条件
        IHashObject retData = searchAction.Form.SaveData(false, true).Clone(true);
        //单据类型
        string vtypeid = retData.GetValue<string>("vtypeid", "");
        if (vtypeid == "")
        {
          this.MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex = 0;
        }
        else
        {
          this.MainForm.FindControl<DropDownEdit>("VchType").Value = vtypeid;
        }

        // Same receipt-type visibility rule as DoVchTypeChange, applied to the type chosen in the
        // dialog.
        int[] vch = new int[4] { (int)VchType.PurchaseOrder, (int)VchType.Sale, (int)VchType.SaleOut, (int)VchType.SalePAddMoney };
        if (HaveBillType(vch, (int)this.MainForm.FindControl<DropDownEdit>("VchType").Value))
        {
          this.MainForm.FindControl<DropDownEdit>("BillType").IsVisible = true;
          this.MainForm.FindControl<DropDownEdit>("BillType").SelectedIndex = 0;
        }
        else
        {
          this.MainForm.FindControl<DropDownEdit>("BillType").IsVisible = false;
          this.MainForm.FindControl<DropDownEdit>("BillType").SelectedIndex = 0;
        }

        //查询
        IHashObject queryResult = new HashObject();
        queryResult["data"] = retData;
        queryResult["searchtype"] = 1;
        queryResult["serchtime"] = retData["serchtime"];
        queryResult["operatorid"] = CarpaClient.UserInfo.UserID;
        // lpower is 1 when the user holds permission 428 and 0 otherwise; mode is set to 2 and
        // searchtype to 1.
        queryResult["lpower"] = (CarpaClient.Common.LimitUtils.Limit(428, OperatorLimit.IsPrimal, 0) ? 1 : 0);
        queryResult["mode"] = 2;

        //时间型判断
        int serchtime = CarpaClient.FormatData.GetHashObject<int>(retData, "serchtime", 0);
        queryResult["begindate"] = retData.GetValue<string>("begindate");
        queryResult["enddate"] = retData.GetValue<string>("enddate");
        queryResult["begintime"] = serchtime == 1 ? retData.GetValue<string>("begintime") : "00:00:00";
        queryResult["endtime"] = serchtime == 1 ? retData.GetValue<string>("endtime") : "23:59:59";
        //单据类型
        queryResult["headbilltype"] = this.MainForm.FindControl<DropDownEdit>("BillType").SelectedIndex;
        queryResult["headvchtype"] = this.MainForm.FindControl<DropDownEdit>("VchType").Value;
        queryResult["headredword"] = this.MainForm.FindControl<DropDownEdit>("RedWord").SelectedIndex;


        // The label shows dates alone, or date and time joined by a space when serchtime is 1, in
        // the same format InitPage uses.
        string begindate = retData.GetValue<string>("begindate");
        string enddate = retData.GetValue<string>("enddate");
        if (serchtime == 1)
        {
          string begintime = retData.GetValue<string>("begintime");
          string endtime = retData.GetValue<string>("endtime");
          begindate = begindate + " " + begintime;
          enddate = enddate + " " + endtime;
        }
        this.MainForm.FindControl<TextLabel>("SearchTime").Text = string.Format("{0} 至 {1}", begindate, enddate);
        // The new keys are copied into PageParams, which the pager refresh then uses for the
        // query.
        queryResult.CopyTo(this.PageParams);
        //刷新实现查询
        DataGrid grid = this.MainForm.FindControl<XWGrid>("Grid");
        grid.Pager.Refresh(this.PageParams);

      };
    }

    /// <summary>
    /// Prints all selected bills in one continuous run titled with the page title. It needs at
    /// least one selected bill and print permission 408, and returns silently if the permission is
    /// missing.
    /// </summary>
    internal void DoBatchPrint(object sender, EventArgs e)
    {
      if (this.MainForm.Grid.DataSource.Count <= 0)
        return;
      if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
        return;
      IList datas = this.MainForm.Grid.SelectedItems;
      UIUtils.CheckError(datas.Count <= 0, "请选择要批量打印的单据!");
      IHashObject rowdata = (IHashObject)this.MainForm.Grid.SelectedItems[0];
      if (!CarpaClient.Common.LimitUtils.Limit(408, OperatorLimit.IsPrint, 1))
        return;
      PrintRunner printRunner = new PrintRunner();
      printRunner.BillContinuPrint(this.MainForm.Grid.SelectedItems, this.MainForm.Title.Trim());
    }

    /// <summary>
    /// Opens the single selected bill read-only from inside the callback of the server existence
    /// check.
    /// </summary>
    internal void ViewBill(object serder, EventArgs e)
    {
      if (this.MainForm.Grid.DataSource.Count <= 0)
        return;
      if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
        return;
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请选择要查看的单据！");
      UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count > 1, "每次只能选择一张单据查看！");
      IHashObject rowdata = (IHashObject)this.MainForm.FindControl<XWGrid>("Grid").SelectedItems[0];
      this.Service.IsHasTheVchcode(rowdata.GetValue<int>("vchcode"), delegate(bool result)
        {
          UIUtils.CheckError(result, "该单据不存在，可能已经被删除！");
          ShowBillHelper.ShowBill(rowdata, BillOpenState.ReadBill, null);
        });
    }

    /// <summary>
    /// Double-click uses SelectedRowData, the current row, rather than the checked selection, so no
    /// selection count is checked.
    /// </summary>
    internal void DoubleClick(object sender, EventArgs e)
    {
      if (this.MainForm.Grid.DataSource.Count <= 0)
        return;
      if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
        return;
      IHashObject rowdata = this.MainForm.Grid.SelectedRowData;
      this.Service.IsHasTheVchcode(rowdata.GetValue<int>("vchcode"), delegate(bool result)
        {
          UIUtils.CheckError(result, "该单据不存在，可能已经被删除！");
          ShowBillHelper.ShowBill(rowdata, BillOpenState.ReadBill, null);
        });
    }

    /// <summary>
    /// Lets a caller put the selection back on a given row index after data binding.
    /// </summary>
    internal void AfterDatebandSetRowIndex(int rowindex)
    {
      this.MainForm.Grid.SelectedRowIndex = rowindex;
    }

    /// <summary>
    /// Before each bind, ReportCommon.ReplaceToHide receives total and total1, the two amount
    /// columns defined in AppendGridColumns.
    /// </summary>
    internal void DoBeforeBind(object sender, EventArgs e)
    {
      CarpaClient.Common.ReportCommon.ReplaceToHide(this.MainForm.Grid, "total", "total1");
    }

    /// <summary>
    /// Runs when the grid loads. It hides the reason column and shows the shared report columns.
    /// Grouping, collapsing and distributing are turned on only with permission 403.
    /// </summary>
    internal void DoLoaded(object sender, EventArgs e)
    {
      this.MainForm.Grid.FindColumn("redreason").IsVisible = false;
      CarpaClient.Common.ReportCommon.ReportVisbleVsfData(this.MainForm.Grid, true);
      if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.IsPrimal, 0))
      {
        this.MainForm.Grid.AllowDistributing = true;
        this.MainForm.Grid.AllowCollapse = true;
        this.MainForm.Grid.AllowGrouping = true;
      }
      else
      {
        this.MainForm.Grid.AllowDistributing = false;
        this.MainForm.Grid.AllowCollapse = false;
        this.MainForm.Grid.AllowGrouping = false;
      }

      // Without a data filter the method returns early, so isFristLoad stays true and
      // DoVchTypeChange is not run from here.
      IHashObject data = this.PageParams.GetValue<IHashObject>("data");
      if (data == null)
        return;

      string vtypeid = data.GetValue<string>("vtypeid", "");
      if (vtypeid == "")
      {
        this.MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex = 0;
      }
      else
      {
        this.MainForm.FindControl<DropDownEdit>("VchType").Value = vtypeid;
      }

      // A vtypeid missing from the dropdown's list leaves SelectedIndex below 0, so it falls back
      // to the first item.
      if (this.MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex < 0)
        this.MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex = 0;
      this.DoVchTypeChange(sender, e);
      // Cleared after the first DoVchTypeChange, so later type changes read the dropdown's
      // SelectedText.
      isFristLoad = false;
    }

    /// <summary>
    /// Builds the page chrome. Each control is registered by Name in MainForm.Controls and placed
    /// in a toolbar area. Handlers look the controls up by these names (SearchTime, Universal,
    /// BillType, VchType, RedWord, DelBill), so any rename must be made in both places.
    /// </summary>
    protected override void InitPage()
    {
      this.Form.Title = "经营历程";
      this.MainForm.BaseInfoTreeView.IsVisible = false;
      this.MainForm.PageTitle.Text = "经营历程";
      this.MainForm.PrintReport.ReportName = "经营历程";

      ////查询时间
      TextLabel sSearchTm = new TextLabel();
      sSearchTm.Label = "查询时间:";
      sSearchTm.Width = 500;
      sSearchTm.Name = "SearchTime";
      // The initial label joins dates and times the same way DoSearch does, reading them from the
      // PageParams the page was opened with.
      string begindate = this.PageParams.GetValue<string>("begindate");
      string enddate = this.PageParams.GetValue<string>("enddate");
      int serchtime = CarpaClient.FormatData.GetHashObject<int>(this.PageParams, "serchtime", 0);
      if (serchtime == 1)
      {
        string begintime = this.PageParams.GetValue<string>("begintime");
        string endtime = this.PageParams.GetValue<string>("endtime");
        begindate = begindate + " " + begintime;
        enddate = enddate + " " + endtime;
      }
      sSearchTm.Text = string.Format("{0} 至 {1}", begindate, enddate);
      this.MainForm.Controls.Add(sSearchTm);
      this.MainForm.ThirdLeft.Items.Add(sSearchTm);

      //先启动万能查询
      CheckBox chkUniversal = new CheckBox();
      chkUniversal.Text = "先启动万能查询";
      chkUniversal.ReportField = "查询时间";
      chkUniversal.Name = "Universal";
      chkUniversal.Change += this.DoUniversalChange;
      chkUniversal.IsChecked = CarpaClient.SysCon.CourseAllQuery;
      this.MainForm.Controls.Add(chkUniversal);
      this.MainForm.SecongRight.Items.Add(chkUniversal);

      //票据类型
      DropDownEdit billtype = new DropDownEdit();
      billtype.Label = "票据类型";
      billtype.Name = "BillType";
      billtype.SelectedIndex = 0;
      // Starts hidden; DoVchTypeChange shows it only for the four bill types listed there.
      billtype.IsVisible = false;
      billtype.DropDownStyle = DropDownStyle.DropDownList;
      billtype.Change += this.DoBillTypeChange;
      ListItem billitem = new ListItem();
      billitem.Text = "[所有单据]";
      billitem.Value = "0";
      billtype.Items.Add(billitem);
      ListItem listitem0 = new ListItem();
      listitem0.Text = "收据";
      listitem0.Value = "1";
      billtype.Items.Add(listitem0);
      ListItem listitem1 = new ListItem();
      listitem1.Text = "税票";
      listitem1.Value = "2";
      billtype.Items.Add(listitem1);
      ListItem listitem2 = new ListItem();
      listitem2.Text = "自定义";
      listitem2.Value = "3";
      billtype.Items.Add(listitem2);
      this.MainForm.Controls.Add(billtype);
      this.MainForm.ThirdRight.Items.Add(billtype);

      //单据类型
      DropDownEdit VchType = new DropDownEdit();
      VchType.Label = "单据类型";
      VchType.Name = "VchType";
      VchType.SelectedIndex = 0;
      // Bound to ServerContext["vchtype"], showing vname with vchtype as the value; GetVchtypeName
      // scans the same list.
      VchType.DataSource = (System.Collections.IEnumerable)this.ServerContext["vchtype"];
      VchType.DataTextField = "vname";
      VchType.DataValueField = "vchtype";
      VchType.DropDownStyle = DropDownStyle.DropDownList;
      VchType.Change += this.DoVchTypeChange;
      this.MainForm.Controls.Add(VchType);
      this.MainForm.ThirdRight.Items.Add(VchType);

      //红冲过滤
      DropDownEdit RedWord = new DropDownEdit();
      RedWord.Label = "红冲过滤";
      RedWord.Name = "RedWord";
      RedWord.SelectedIndex = 0;
      RedWord.DropDownStyle = DropDownStyle.DropDownList;
      RedWord.Change += this.DoRedWordChange;
      ListItem litem0 = new ListItem();
      litem0.Text = "全部显示";
      litem0.Value = "0";
      RedWord.Items.Add(litem0);
      ListItem litem1 = new ListItem();
      litem1.Text = "不显示红冲单据";
      litem1.Value = "1";
      RedWord.Items.Add(litem1);
      ListItem litem2 = new ListItem();
      litem2.Text = "只显示红冲单据";
      litem2.Value = "2";
      RedWord.Items.Add(litem2);
      this.MainForm.Controls.Add(RedWord);
      this.MainForm.ThirdRight.Items.Add(RedWord);

      //查看单据
      Button readBill = new Button();
      readBill.Text = "查看单据";
      readBill.Name = "ReadBill";
      readBill.Click += this.ViewBill;
      this.MainForm.Controls.Add(readBill);
      this.MainForm.BottomLeft.Items.Add(readBill);

      //红冲单据
      Button modefyBill = new Button();
      modefyBill.Text = "红冲单据";
      modefyBill.Name = "DoRedWord";
      modefyBill.Click += this.DoRed;
      this.MainForm.Controls.Add(modefyBill);
      this.MainForm.BottomLeft.Items.Add(modefyBill);

      //修改单据
      Button Mdfybill = new Button();
      Mdfybill.Text = "修改单据";
      Mdfybill.Name = "ModefyBill";
      Mdfybill.Click += this.DoModefyBill;
      this.MainForm.Controls.Add(Mdfybill);
      this.MainForm.BottomLeft.Items.Add(Mdfybill);

      //删除单据
      Button Del = new Button();
      Del.Text = "删除单据";
      Del.Name = "DelBill";
      Del.Click += this.DoDelBill;
      this.MainForm.Controls.Add(Del);
      this.MainForm.BottomLeft.Items.Add(Del);

      //复制单据
      Button Copycs = new Button();
      Copycs.Text = "复制单据";
      Copycs.Name = "CopyBill";
      Copycs.Click += this.DoCopyBill;
      this.MainForm.Controls.Add(Copycs);
      this.MainForm.BottomLeft.Items.Add(Copycs);

      //航天金穗
      Button Skys = new Button();
      Skys.Text = "航天金穗";
      Skys.Name = "Sky";
      Skys.Click += this.DoSky;
      this.MainForm.Controls.Add(Skys);
      this.MainForm.BottomLeft.Items.Add(Skys);

      //万能查询
      Button Seach = new Button();
      Seach.Text = "万能查询";
      Seach.Name = "Search";
      Seach.Click += this.DoSearch;
      this.MainForm.Controls.Add(Seach);
      this.MainForm.BottomLeft.Items.Add(Seach);

      //批量打印
      Button BatchPrint = new Button();
      BatchPrint.Text = "批量打印";
      BatchPrint.Name = "BatchPrint";
      BatchPrint.Click += this.DoBatchPrint;
      this.MainForm.Controls.Add(BatchPrint);
      this.MainForm.BottomLeft.Items.Add(BatchPrint);

      //默认不显示删除单据
      this.MainForm.FindControl<Button>("DelBill").IsVisible = (CarpaClient.SysCon.AllowModBill ? true : false);

      // The delete button's visibility is set just above from SysCon.AllowModBill. Grid events are
      // wired last, after every named control exists, because DoLoaded and the reset handler look
      // controls and columns up by name.
      this.MainForm.Grid.RowDoubleClick += this.DoubleClick;
      this.MainForm.Grid.BeforeDataBind += this.DoBeforeBind;
      this.MainForm.Grid.Loaded += this.DoLoaded;
      this.MainForm.Grid.AfterReset += this.DoAfterReset;

    }


    ///获取最高二级审核状态-------------start-------------

    public string GetHightAuditState(IHashObject obj)
    {
      // Builds a string of audit levels. When the type has hightaudit 1 and more than one level,
      // the bill is loaded, and each level from 2 to inputn that passes HightAuditCheckResult
      // appends "P" plus the level. With inputn 3 and both levels passing the string is "P2P3";
      // otherwise it stays empty.
      string strP = "";
      int vchtype = obj.GetValue<int>("vchtype", 0);
      int vchcode = obj.GetValue<int>("vchcode", 0);
      BillWebServiceProxy proxy = new BillWebServiceProxy();
      IHashObject HightAuditData = proxy.GetHightAuditData(vchtype);
      int hightaudit = HightAuditData.GetValue<int>("hightaudit", 0);
      int inputn = HightAuditData.GetValue<int>("inputn", 0);
      if (hightaudit == 1 && inputn > 1)
      {
        IHashObject queryobj = new HashObject();
        queryobj["vchcode"] = vchcode;
        queryobj["vchtype"] = vchtype;
        queryobj["billopenstate"] = (int)BillOpenState.ReadBill;
        queryobj["ReadOnly"] = true;

        IHashObject dlyobj = new HashObject();
        // Block names for details, account and preferential are taken for the read-only state;
        // SellOrder uses the DlyMainAccount block and other types use DlyMainAccount1.
        dlyobj["details"] = CarpaClient.Vch.ClientBillUtils.GetDlyName(BillOpenState.ReadBill, (VchType)vchtype, BillBlock.DlyMainDetails);
        if (vchtype == (int)VchType.SellOrder)
          dlyobj["account"] = CarpaClient.Vch.ClientBillUtils.GetDlyName(BillOpenState.ReadBill, (VchType)vchtype, BillBlock.DlyMainAccount);
        else
          dlyobj["account"] = CarpaClient.Vch.ClientBillUtils.GetDlyName(BillOpenState.ReadBill, (VchType)vchtype, BillBlock.DlyMainAccount1);
        dlyobj["preferential"] = CarpaClient.Vch.ClientBillUtils.GetDlyName(BillOpenState.ReadBill, (VchType)vchtype, BillBlock.DlyMainPreferential);

        proxy = new BillWebServiceProxy();
        proxy.LoadBillByVchcode(queryobj, dlyobj, delegate(IHashObject data)
        {
          for (int level = 2; level <= HightAuditData.GetValue<int>("inputn", 0); level++)
          {
            if (HightAuditCheckResult(data, level))
              strP = strP + "P" + level;
          }
        });
      }
      return strP;
    }

    /// <summary>
    /// Checks a loaded bill against one level's audit rules, read from GetAuditData(level, ...). It
    /// returns false as soon as any enabled rule matches, and true when none does. ckall returns
    /// false at once. The rules cover cost price, price, total, quantity, margin, credit limit and
    /// overdue balance.
    /// </summary>
    public bool HightAuditCheckResult(IHashObject model, int level)
    {
      MyHightAuditUtilsProxy proxy = new MyHightAuditUtilsProxy();
      BillWebServiceProxy serviceproxy = new BillWebServiceProxy();
      VchType vchType = (VchType)model.GetValue<int>("vchtype", 0);
      int vchcode = model.GetValue<int>("vchcode", 0);
      IList lists = serviceproxy.GetHightAuditList((int)vchType);
      IHashObject auditobj = CarpaClient.Vch.ClientBillUtils.GetAuditData(level, lists);

      bool ckall = auditobj.GetValue<bool>("ckall", false);
      bool ckcostprice = auditobj.GetValue<bool>("ckcostprice", false);
      bool ckprice = auditobj.GetValue<bool>("ckprice", false);
      bool cktotal = auditobj.GetValue<bool>("cktotal", false);
      bool ckqty = auditobj.GetValue<bool>("ckqty", false);
      bool ckml = auditobj.GetValue<bool>("ckml", false);
      bool ckxy = auditobj.GetValue<bool>("ckxy", false);
      bool ckys = auditobj.GetValue<bool>("ckys", false);
      // Types whose lines are read from details2 rather than details in the price and quantity
      // rules.
      VchType[] purchaseVchtype = new VchType[] { VchType.PurchaseOut, VchType.SellOrder, VchType.SnAdj, VchType.SnMv };

      if (ckall)
        return false;
      //成本价
      if (ckcostprice && CarpaClient.VchTypeHelper.CheckSalePLiCostPVchTypes(vchType) && !CarpaClient.VchTypeHelper.OrderVchtypes(vchType) && vchType != VchType.PrimeOrder)
      {
        // SnAdj reads its lines from details2; other types read details.
        IList detailslits = vchType == VchType.SnAdj ? model.GetValue<IList>("details2") : model.GetValue<IList>("details");
        IList datacostlists = new List<IHashObject>();
        foreach (IHashObject detail in detailslits)
        {
          decimal checkmulcostprice = 0;
          string setktype = string.Empty;
          string setptype = detail.GetValue<string>("ptypeid", string.Empty);
          // The warehouse comes from the line when the type allows multiple warehouses and the
          // line has one; otherwise it comes from the header.
          if (CarpaClient.Vch.ClientBillUtils.CheckMutiKtype((int)vchType,vchType, 0)
              && detail.GetValue<string>("ktypeid", string.Empty) != string.Empty)
          {
            setktype = detail.GetValue<string>("ktypeid", string.Empty);
          }
          else
          {
            setktype = model.GetValue<string>("ktypeid", "");
          }

          // Quantity is negated and converted to base units when a unit is set: qty 3 with urate
          // 12 gives -36. The value sent is then floored at -1000000000.
          decimal setqty = (-1) * detail.GetValue<decimal>("qty", 0);
          decimal setufactor = Convert.ToDecimal(CarpaClient.Vch.ClientBillUtils.GetUnitBaseInfo("urate", setptype, detail.GetValue<int>("unit", 0)));
          if (detail.GetValue<decimal>("unit", 0) != 0)
          {
            setqty = CarpaClient.FormatData.FormatQty(setqty * setufactor);
          }

          IHashObject datacost = new HashObject();
          datacost["ptypeid"] = setptype;
          datacost["ktypeid"] = setktype;
          datacost["ucode"] = detail.GetValue<decimal>("unit", 0);
          datacost["qty"] = setqty < -1000000000 ? -1000000000 : setqty;
          datacost["costmode"] = CarpaClient.AppUtilsClient.GetCostModel(setptype);
          datacost["costtotal"] = 0;
          datacost["prodate"] = detail.GetValue<string>("prodate", string.Empty);
          datacost["jobnumber"] = detail.GetValue<string>("blockno", string.Empty);
          datacost["usefulenddate"] = detail.GetValue<string>("usefulenddate", string.Empty);
          datacost["price"] = detail.GetValue<decimal>("price", 0);
          datacost["btypeid"] = model.GetValue<string>("btypeid", "");
          datacost["vchtype"] = (int)vchType;
          datacostlists.Add(datacost);

          // For an unsaved bill (vchcode 0), each line's price is compared with its auditcostprice
          // on the spot, and a price at or below it returns false.
          if (vchcode == 0)
          {
            checkmulcostprice = detail.GetValue<decimal>("auditcostprice", 0);
            if (detail.GetValue<decimal>("price", 0) <= checkmulcostprice)
              return false;
          }
        }
        if (vchcode > 0)
        {
          // For a saved bill, the server returns costprice strings of "*"-separated "a#b" pairs,
          // and the rule matches when b <= a. The string "5#4*6#7" returns false on its first
          // pair, since 4 <= 5.
          IList parmlists = serviceproxy.HightAuditCostPrice(datacostlists, "");
          foreach (IHashObject parm in parmlists)
          {
            string getmulticostprice = parm.GetValue<string>("costprice", string.Empty);
            string[] datascost = getmulticostprice.Split('*');
            for (int i = 0; i <= datascost.Length - 1; i++)
            {
              if (!string.IsNullOrEmpty(datascost[i]))
              {
                string[] parmdata = datascost[i].Split('#');
                if (CarpaClient.FormatData.ObjToDecimal(parmdata[1]) <= CarpaClient.FormatData.ObjToDecimal(parmdata[0]))
                  return false;
              }

            }


          }
        }
      }
      //价格
      if (ckprice)
      {

        IList priceCostLists = new List<IHashObject>();
        IHashObject datapcost = new HashObject();
        datapcost["ktypeid"] = "";
        datapcost["qty"] = 0;
        datapcost["costmode"] = 0;
        datapcost["costtotal"] = 0;
        datapcost["prodate"] = "";
        datapcost["usefulenddate"] = "";
        datapcost["jobnumber"] = "";
        datapcost["btypeid"] = model.GetValue<string>("btypeid", "");
        datapcost["vchtype"] = (int)vchType;
        // ckpriceprice is lowercased and used as a key into each server result row; ckpricedx is
        // the comparison word, 大于 or 小于.
        string getType = auditobj.GetValue<string>("ckpriceprice", string.Empty).ToLower();
        string getdx = auditobj.GetValue<string>("ckpricedx", string.Empty);

        //获取明细
        IList details = (CarpaClient.VchTypeHelper.CheckExists(vchType, purchaseVchtype) ? model.GetValue<IList>("details2") : model.GetValue<IList>("details"));

        foreach (IHashObject detail in details)
        {
          datapcost["ptypeid"] = detail.GetValue<string>("ptypeid");
          datapcost["ucode"] = detail.GetValue<decimal>("unit", 0);
          datapcost["price"] = detail.GetValue<decimal>("price", 0);
          // datapcost is reused across lines, so each entry is cloned; adding the same object each
          // time would leave every entry holding the last line's values.
          priceCostLists.Add(datapcost.Clone(true));
        }
        IList priceCost = serviceproxy.HightAuditCostPrice(priceCostLists, "pricetype");
        foreach (IHashObject priceInfo in priceCost)
        {
          if (getdx == "大于" && priceInfo.GetValue<decimal>("pprice", 0) > priceInfo.GetValue<decimal>(getType, 0))
            return false;
          if (getdx == "小于" && priceInfo.GetValue<decimal>("pprice", 0) < priceInfo.GetValue<decimal>(getType, 0))
            return false;
        }

      }
      //金额
      if (cktotal)
      {
        // The rule matches when the bill total lies within cktotaltotal1 to cktotaltotal2, both
        // ends included; how that total is summed depends on the type.
        decimal total1 = auditobj.GetValue<decimal>("cktotaltotal1", 0);
        decimal total2 = auditobj.GetValue<decimal>("cktotaltotal2", 0);
        IList detailslits = model.GetValue<IList>("details");
        IList detailslits2 = model.GetValue<IList>("details2");
        decimal vchTypeTotal = 0;

        if (vchType == VchType.SalePAddVip1)
        {
          // SalePAddVip1 sums debittotal over all lines, and PurchaseOut and SellOrder sum intotal
          // from details2. The other listed types sum only non-negative line totals (GetSum mode
          // "c"), and everything else uses the header total.
          vchTypeTotal = detailslits.Count > 0 ? GetSum(detailslits, "debittotal", "a") : 0;
        }
        else if (vchType == VchType.PurchaseOut || vchType == VchType.SellOrder || vchType == VchType.PrimeOut || vchType == VchType.PriceAdjust || CarpaClient.VchTypeHelper.BillLends(vchType))
        {
          if (vchType == VchType.PurchaseOut || vchType == VchType.SellOrder)
            vchTypeTotal = GetSum(detailslits2, "intotal", "a");
          else
            vchTypeTotal = GetSum(detailslits, "total", "c");//部分单据有负数总价
        }
        else
        {
          //其他单据
          vchTypeTotal = model.GetValue<decimal>("total", 0); ;
        }

        if ((vchTypeTotal >= total1) && (vchTypeTotal <= total2))
          return false;

      }
      //数量
      if (ckqty)
      {
        decimal totalnum1 = auditobj.GetValue<decimal>("ckqtyqty1", 0);
        decimal totalnum2 = auditobj.GetValue<decimal>("ckqtyqty2", 0);
        //获取明细
        IList details = CarpaClient.VchTypeHelper.CheckExists(vchType, purchaseVchtype) ? model.GetValue<IList>("details2") : model.GetValue<IList>("details");
        decimal totalqty = 0;

        // These three types sum only non-negative quantities (mode "d"); others sum all
        // quantities. The rule matches when the sum lies within ckqtyqty1 to ckqtyqty2.
        if (vchType == VchType.PurchaseOut || vchType == VchType.SellOrder || vchType == VchType.PrimeOut)
        {
          totalqty = GetSum(details, "qty", "d");
        }
        else
        {
          totalqty = details.Count > 0 ? GetSum(details, "qty", "a") : 0;
        }
        if ((totalqty >= totalnum1) && (totalqty <= totalnum2))
          return false;
      }
      //毛利
      if (ckml)
      {
        if (CarpaClient.VchTypeHelper.CheckSalePLiCostPVchTypes(vchType) && !CarpaClient.VchTypeHelper.OrderVchtypes(vchType) && vchType != VchType.PrimeOrder)
        {
          // Margin is total minus the preferential amount from GetPreferenedTotal, minus feetotal.
          // Total 100 with preferential 10 and fee 5 gives 85, which is checked against ckmlml1 to
          // ckmlml2.
          decimal prefenttotal = proxy.GetPreferenedTotal(model);
          decimal mltotal = Convert.ToDecimal(model.GetValue<decimal>("total", 0) - prefenttotal);
          decimal feetotal = Convert.ToDecimal(model.GetValue<decimal>("feetotal", 0));

          decimal mlml1 = auditobj.GetValue<decimal>("ckmlml1", 0);
          decimal mlml2 = auditobj.GetValue<decimal>("ckmlml2", 0);
          decimal getml = mltotal - feetotal;

          if ((getml >= mlml1) && (getml <= mlml2))
            return false;
        }
      }
      //信用额度
      if (ckxy)
      {
        if (CarpaClient.VchTypeHelper.CheckSalePLiCostPVchTypes(vchType) && !CarpaClient.VchTypeHelper.OrderVchtypes(vchType) && vchType != VchType.PrimeOrder)
        {
          // The credit rule matches when CheckArLimit returns false; the overdue rule below
          // matches when CheckBtypeCQAR returns true.
          IList details = model.GetValue<IList>("details");
          if (!proxy.CheckArLimit(model, vchType, details))
            return false;
        }
      }
      //超欠额度
      if (ckys)
      {
        if (CarpaClient.VchTypeHelper.CheckSalePLiCostPVchTypes(vchType) && !CarpaClient.VchTypeHelper.OrderVchtypes(vchType) && vchType != VchType.PrimeOrder && proxy.CheckBtypeCQAR(model, vchType))
          return false;
      }

      return true;

    }

    /// <summary>
    /// Sums sumName over the rows by mode: "a" takes all rows, "b" rows with usedtype 2, "c" rows
    /// whose total is not negative, and "d" rows whose qty is not negative. Any other mode gives 0.
    /// Qty rows 5, -2 and 3 give 6 in mode "a" and 8 in mode "d".
    /// </summary>
    public decimal GetSum(IList lists, string sumName, string type)
    {
      decimal total = 0;
      foreach (IHashObject row in lists)
      {
        if (type == "a")
          total = total + row.GetValue<decimal>(sumName, 0);
        else if (type == "b")
        {
          if (row.GetValue<decimal>("usedtype", 0) == 2)
          {
            total = total + row.GetValue<decimal>(sumName, 0);
          }
        }
        else if (type == "c")
        {
          if (row.GetValue<decimal>("total", 0) >= 0)
            total = total + row.GetValue<decimal>(sumName, 0);
        }
        else if (type == "d")
        {
          if (row.GetValue<decimal>("qty", 0) >= 0)
            total = total + row.GetValue<decimal>(sumName, 0);
        }
      }
      return total;
    }

    ///获取最高二级审核状态-------------end-----------------

  }

}
