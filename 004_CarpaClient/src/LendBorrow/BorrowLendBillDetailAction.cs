/*
 * Drives a paged report of borrow and lend bills and wires grid events to bill actions. The show,
 * copy, modify, delete and red-reversal actions start from the grid's selected row and return when
 * none is selected. The row's billnumberid and billtype go to modal dialogs or service calls.
 * Dialog-based actions attach to the dialog's Ok event and then refresh the grid or remove the
 * row. Service replies are integer codes turned into messages, mostly through parallel
 * comma-separated code and message lists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using CarpaServer.LendBorrow.Proxy;


/// <summary>
/// CarpaClient.LendBorrow
/// 借欠业务
/// </summary>
namespace CarpaClient.LendBorrow
{
 public class BorrowLendBillDetailAction : ReportBasePager<BorrowLendBillDetailForm, BorrowLendBillDetailServiceProxy>
    {
        public BorrowLendBillDetailAction(BorrowLendBillDetailForm form)
            : base(form)
        {
        }

        public BorrowLendBillDetailAction()
        {
        }

        protected override BorrowLendBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BorrowLendBillDetailForm>("LendBorrow/BorrowLendBillDetail.gaml");
        }

     public override void Initialize()
     {
         CsShowIndex = true;
         base.Initialize();
       // The stypeid column is visible only when SysData.IfSType is true.
       Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
     }  
        /// <summary> 导出权限判断 </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_LENDBORROW_SEARCH_EXPORT;
        }
        /// <summary> 打印权限判断 </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_LENDBORROW_SEARCH_PRINT;
        }
        /// <summary> 查看单据 </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // The row fetched above serves only as a guard, because ShowBill receives the grid and
            // not the row.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        /// <summary> 设置红冲单据样式 </summary>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        /// <summary> 设置鼠标悬浮显示红冲原因 </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        /// <summary> 查询界面</summary>
        public void doQuery(object sender, System.EventArgs e)
        {
            // Opens the search filter modally, and since no Ok handler is attached here, this
            // method does not itself refresh the grid.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(LendBorrowSearchFilterAction));
            action.ExecuteModal();
        }


        #region 复制业务及业务小票
        /// <summary> 复制业务  </summary>
        public void doCopy(object sender, System.EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CopyBillAction));
            // The dialog gets type "0" here and "1" in doCopyOtherBill, which is the only
            // difference in how the two copy actions open it.
            action.PageParams["type"] = "0";

            action.ExecuteModal();
            // On Ok, the dialog's saved data supplies only the target bill type, while the source
            // id and type come from the row captured before the dialog opened.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                IHashObject copyData = new HashObject();
                copyData["billID"] = row["billnumberid"];
                copyData["billType"] = row["billtype"];
                copyData["targetBillType"] = data["billType"];
                // The code and message lists line up item by item, five each, so -5 pairs with the
                // third message, which says the returned quantity exceeds the borrowed quantity.
                string codes = "0,-4,-5,-6,-7";
                string names = "单据复制成功,单据中有商品没有借进过，单据复制失败,还出数量大于借进数量，单据复制失败,单据中有商品没有借出过，单据复制失败,还回数量大于借出数量，单据复制失败";
                Service.CopyLendBill(copyData, (int r) =>
                {
                    new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid);
                });
            };
        }
        /// <summary> 复制业务小票 </summary>
        public void doCopyOtherBill(object sender, System.EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CopyBillAction));
            action.PageParams["type"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();

                IHashObject copyData = new HashObject();
                copyData["billID"] = row["billnumberid"];
                copyData["billType"] = row["billtype"];
                copyData["targetBillType"] = data["billType"];
                // Besides the fields doCopy sends, the receipt copy also passes the row's
                // kusercode as stock.
                copyData["stock"] = row["kusercode"];

                Service.CopyOtherBill(copyData, (int r) =>
                  {
                      // A result of 0 shows success and refreshes the grid, -5 reports the
                      // trial-version limit of 200 bills, and every other code is a plain failure.
                      if (r == 0)
                          new MessageBoxDelegate().doMessageBoxRefreshGrid("单据复制成功！", Form.grid);
                      else if (r == -5)
                          Galbenia.Windows.Common.MessageBox.Show("您使用的是试用版，单据数据不能大于200！");
                      else
                          Galbenia.Windows.Common.MessageBox.Show("单据复制失败！");
                  });
            };
        }
        #endregion


        #region 对单据的修改删除等处理

        /// <summary> 修改单据 </summary>
        public void doModify(object sender, System.EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // A redword of 1 or 2 marks a red-reversed bill, which is reported as not modifiable
            // before any server call.
            if (row["redword"].ToString() == "1" || row["redword"].ToString() == "2")
                UIUtils.CheckError(true, "红冲单据不允许修改！");
            int billnumberid = Convert.ToInt32(row["billnumberid"]);
            CarpaServer.Vch.Proxy.SaleBillServiceProxy proxy = new CarpaServer.Vch.Proxy.SaleBillServiceProxy();
            // This proxy call returns its result directly, unlike the callback-style Service calls
            // elsewhere, and the result is handed to the audit page as havevoucher.
            IHashObject haveVoucher = proxy.CheckBillIsHaveVoucher(billnumberid);
            PageAction auditAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.BillIndexAuditXgAction));
            auditAction.PageParams["billnumberid"] = row["billnumberid"];
            auditAction.PageParams["billdate"] = row["billdate"];
            auditAction.PageParams["billtype"] = row["billtype"];
            auditAction.PageParams["stypeid"] = row["stypeid"];
            auditAction.PageParams["havevoucher"] = haveVoucher;
            auditAction.ExecuteModal();
            auditAction.Form.Ok += (sender2, e2) =>
            {
                // After Ok from the audit page, the current grid page is reloaded so the edited
                // bill shows its new values.
                Form.grid.Pager.RefreshPage();
            };
        }

        /// <summary> 删除业务 </summary>
        public void doDelete(object sender, System.EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            string type = row["billtype"].ToString();
            // Each type is checked against its own delete right; a type with no check here can
            // be deleted without a rights test.
            if (type == "87" && !Limit.LIMIT_LEND_DEL)
                UIUtils.CheckError(true, "您没有删除该原始单据的权限！");
            if (type == "88" && !Limit.LIMIT_LENDBACK_DEL)
                UIUtils.CheckError(true, "您没有删除该原始单据的权限！");
            if (type == "71" && !Limit.LIMIT_BORROW_DEL)
                UIUtils.CheckError(true, "您没有删除该原始单据的权限！");
            if (type == "72" && !Limit.LIMIT_BORROWBACK_DEL)
                UIUtils.CheckError(true, "您没有删除该原始单据的权限！");

            // Nothing is sent until the user confirms, and the delete request carries only the
            // bill id and bill type.
            MessageBoxConfirm.ConfirmOk("单据删除后无法找回，请确认！", delegate
            {
                IHashObject deleteData = new HashObject();
                deleteData["id"] = row["billnumberid"];
                deleteData["type"] = row["billtype"];

                // The two lists line up item by item, sixteen each, and several messages repeat
                // because codes share a cause. For example, -1 pairs with the text saying the bill
                // does not exist, and 0 pairs with the success text.
                string codes = "-13,-14,-15,-16,-17,-18,-19,-20,-21,-900,-11,-12,-1,-9,0,-22";
                string names = "此张删除单据中涉及的序列号在借欠序列号库中不存在,序列号删除失败," +
                  "此张删除单据中涉及的序列号在借欠序列号库中不存在,序列号修改失败," +
                  "此张删除单据中涉及的序列号在借欠序列号库中不存在,序列号删除失败," +
                  "此张删除单据中涉及的序列号在借欠序列号库中不存在,序列号修改失败," +
                  "删除序列号出入库记录失败," +
                  "由于采用借欠效验模式，删除单据中的序列号已经在库，不允许删除该张单据," +
                  "此张删除单据中涉及的序列号在后续的单据中被操作过\n\n请删除后续单据后再删除该张单据," +
                  "此张删除单据中涉及的序列号在后续的单据中被操作过\n\n请删除后续单据后再删除该张单据," +
                  "单据不存在,单据删除失败,单据删除成功," +
                  "此张单据中涉及的序列号做过序列号调整单，不允许删除";
                Service.ShowWaiting(Form, "请稍候...");
                Service.Delete(deleteData, (int r) =>
                {
                    new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid);
                });
            });
        }

        /// <summary> 对高级查询 </summary>
        public void doGridPagerRefresh(object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BorrowLendHistoryFilterAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The filter page was opened with notre set to 1, and its saved data goes to
                // GridPagerRefresh together with the grid, with the two middle arguments left
                // null.
                IHashObject xcdata = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(xcdata, null, null, Form.grid);
            };
        }


        #endregion


        #region 红冲单据

        public void doRed(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            // This check reads redword as "1"/"2", as doModify does, and the later code reads it
            // as an integer.
            UIUtils.CheckError(data["redword"].ToString() == "1" || data["redword"].ToString() == "2", "单据已经红冲，不允许再次操作！");

            // The row data gains the keys the red-reversal page reads, and checkename, billname
            // and btype_fullname are filled from differently named row fields.
            data["checkename"] = data["checkefullname"];
            data["billname"] = data["cbilltype"];
            data["stypeid_fullname"] = data["stypeid_fullname"];
            data["billdate"] = data["billdate"];
            data["billcode"] = data["billcode"];
            data["etype_fullname"] = data["etype_fullname"];
            data["btype_fullname"] = data["btypeid_fullname"];
            data["explain"] = data["explain"];
            data["comment"] = data["comment"];
            data["totalqty"] = data["totalqty"];
            var action = new CarpaClient.Vch.BillIndexAuditRedWordAction()
            {
                PageParams = data
            };
            action.ExecuteModal();
            IHashObject queryparams = Form.grid.Pager.QueryParams.Clone();
            // The Ok reaction depends on the row's redword value: 1 removes the selected row from
            // the grid, and any other value reloads the current page.
            if (Convert.ToInt32(data["redword"]) == 1)
                action.Form.Ok += (sender1, e1) => this.Form.grid.DeleteSelectedRow();
            else
                action.Form.Ok += (sender1, e1) => this.Form.grid.Pager.RefreshPage();
            // Once the red-reversal form has loaded, it is bound to the prepared row data.
            action.Form.Loaded += (sender1, e1) => action.Form.DataSource = data;
        }
        #endregion
  }
}
