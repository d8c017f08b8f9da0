/*
 * Queries opening bills in a paged grid and lets the user view, modify, batch-delete them, or fill
 * in a missing department or handler. Each action reads the selected rows and checks them with
 * service calls (deleted, opened accounts, write-off) and row flags (bill type, year-end,
 * ifcanmodify) before acting. View and modify open the bill screen whose URL CommonUtils derives
 * from the bill type. Closing a bill screen or a dialog refreshes the grid through refreshList or
 * the pager. Export and print permissions come from Limit flags through overrides.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using System.Windows.Interop;
using CarpaServer.Base.Proxy;
using CarpaClient.Vch;
using Galbenia.Windows;
using SelneFen.Base;

namespace CarpaClient.Base
{
    public class BeginningBillQueryAction : ReportBasePager<BeginningBillQueryForm, BeginningBillQueryServiceProxy>
    {
        public override void Initialize()
        {
            // The stype column shows only when SysData.IfSType holds, and the totalmoney column
            // only when IsForeignCurrency holds.
            base.Initialize();
            (base.Form.grid as DataGrid).FindColumn("stypeid").IsVisible = SysData.IfSType;
            (base.Form.grid as DataGrid).FindColumn("totalmoney").IsVisible = SysData.IsForeignCurrency;
        }

        //导出上限
        public override Boolean ExportLimit()
        {
            return Limit.LIMIT_INI_BILLSEARCH_EXPORT;
        }

        //打印上限
        public override Boolean PrintLimit()
        {
            return Limit.LIMIT_INI_BILLSEARCH_PRINT;
        }

        public void doQuery(object sender, EventArgs e)
        {
            IHashObject hash = new HashObject();
            hash["notre"] = 1;
            this.PageParams.CopyTo(hash);
            PageAction page = ObjectFactory.Create<PageAction>(typeof(BeginningBillQueryConditionAction));
            page.PageParams = hash;
            page.ExecuteModal();
            page.Form.Ok += delegate(object senderDel, System.ComponentModel.CancelEventArgs eDel)
            {
                // On the dialog's Ok, its saved conditions reload the grid through
                // GridPagerRefresh.
                IHashObject result = page.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(result, null, null, this.Form.grid);
            };
        }

        public void doBillDouble(object sender, EventArgs e)
        {
            this.doShowBill();
        }

        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            // Only checking a row is limited; unchecking always passes. When more than 50 items
            // are already in the selection, the check is cancelled.
            if ((Boolean)e.Value)
            {
                DataGrid grid = base.Form.grid as DataGrid;
                System.Collections.IList list = grid.SequenceSelectedItems;
                if (list.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }
            }
        }

        //修改单据
        public void doModifyBill(object sender, EventArgs e)
        {
            // Exactly one row must be selected. Bill types 212 and 213 (opening fixed asset
            // increase and decrease bills), year-end bills and rows flagged ifcanmodify=1 are
            // refused.
            System.Collections.IList list = (base.Form.grid as DataGrid).SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "请选择要修改的单据！");
            UIUtils.CheckError(list.Count > 1, "只能选择一条数据进行修改！");
            IHashObject o = (IHashObject)list[0];
            UIUtils.CheckError(o.GetValue<int>("billtype") == 212, "不能修改期初固定资产增加单！");
            UIUtils.CheckError(o.GetValue<int>("billtype") == 213, "不能修改期初固定资产减少单！");
            UIUtils.CheckError(o.GetValue<int>("ifyearbill", 0) == 1, "年结单据，禁止修改！");
            UIUtils.CheckError(o.GetValue<int>("ifcanmodify", 0) == 1, "已经开账，禁止修改！");

            // A bill already deleted is not opened; the list refreshes after the message instead.
            if (this.Service.IsDelete(o["billnumberid"].ToString(), o["billtype"].ToString()))
            {
                MessageBox.Show("该单据已删除，请重新选择！", delegate()
                {
                    //刷新列表
                    this.refreshList();
                });
            }
            else
            {
                this.Service.CheckBillRelation(o.GetValue<int>("billnumberid", -1), o.GetValue<int>("billtype"), o.GetValue<string>("billcode", String.Empty));

                IHashObject result = CommonUtils.doReturnVchUrl(o.GetValue<int>("billtype"));
                UIUtils.CheckError(result["url"] == null, "没有找到单据链接地址！");

                IHashObject parms = new HashObject();
                // The bill opens as a non-modal page in opening mode (isini=1) with DraftReadOnly
                // off; ifClose is set and the list refreshes when the page closes.
                parms.Add("BillnumberId", o["billnumberid"]);
                parms.Add("isini", "1");
                parms.Add("DraftReadOnly", "0");

                Form form = PageManager.ShowPage(result["url"].ToString(), parms);
                form.FormParams["ifClose"] = true;
                form.Closed += delegate(object sender1, EventArgs e1)
                {
                    //刷新列表
                    this.refreshList();
                };
            }
        }

        public void doShowBill()
        {

            IHashObject o = (base.Form.grid as DataGrid).SelectedRowData;
            if (o == null) return;
            if (this.Service.IsDelete(o["billnumberid"].ToString(), o["billtype"].ToString()))
            {
                MessageBox.Show("该单据已删除，请重新选择！", delegate()
                {
                    //刷新列表
                    this.refreshList();
                });
            }
            else
            {
                // Viewing needs load permission for the bill type; the bill opens modally at the
                // width and height returned with its URL, with showsourcebill set.
                UIUtils.CheckError(!ClientBillUtils.GetLoadBillLimit(o.GetValue<int>("billtype")), "你没有此单据的调阅权限！");
                IHashObject result = CommonUtils.doReturnVchUrl(o.GetValue<int>("billtype"));
                UIUtils.CheckError(result["url"] == null, "没有找到单据链接地址！");
                IHashObject parms = new HashObject();
                parms.Add("BillnumberId", o["billnumberid"]);
                parms.Add("showsourcebill", "1");
                parms.Add("isini", "1");

                Form form = PageManager.ShowModal(result["url"].ToString(), parms, Convert.ToDouble(result["width"]), Convert.ToDouble(result["height"]));

                foreach (IControl item in form.Controls)
                {
                    // The exact type is compared, so subclasses of XWPrintButton are not matched;
                    // each match has print and export turned off on its ReportAction.
                    if (item.GetType() == typeof(XWPrintButton))
                    {
                        ReportAction reportAction = ((XWPrintButton)item).Action as ReportAction;
                        reportAction.AllowPrint = false;
                        reportAction.AllowExport = false;
                    }
                }
                form.FormParams["ifClose"] = true;
                form.Closed += delegate(object sender1, EventArgs e1)
                {
                    this.refreshList();
                };
                return;
            }
        }

        //刷新列表的数量和位置
        public void refreshList()
        {
            DataGrid grid = base.Form.grid as DataGrid;
            // If the refreshed page comes back with no records, for example after its last bill
            // was deleted elsewhere, a further Pager.Refresh is done.
            grid.Pager.RefreshPage(delegate()
            {
                if (grid.RecordCount == 0)
                {
                    grid.Pager.Refresh();
                }
            });
        }

        //删除单据
        public void doDelBill(object sender, EventArgs e)
        {
            //批量操作初期单据
            System.Collections.IList list = (base.Form.grid as DataGrid).SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "请选择要删除的单据！");
            // Between 1 and 100 bills may be deleted at once.
            UIUtils.CheckError(list.Count > 100, "一次最多能删除100张单据！");
            var objList = new HashObjectList();
            // The opened-accounts message depends on produceName: "V3" gets the system-wide
            // wording, others the branch wording.
            string content = AppUtilsClient.produceName == "V3" ? "系统已开账,禁止删除!" : "删除单据中分支机构存在已开账的分支机构,禁止删除!";
            for (int i = 0; i < list.Count; i++)
            {
                // Every row is checked for an opened-accounts stype and for write-off before the
                // single confirmation and the single batch call; missing ids default to -1.
                UIUtils.CheckError(Service.TypeidIsOutAccount(((IHashObject)list[i]).GetValue("stypeid", string.Empty)), content);
                IHashObject par = new HashObject();
                int billnumberid = ((IHashObject)list[i]).GetValue<int>("billnumberid", -1);
                int billtype = ((IHashObject)list[i]).GetValue<int>("billtype", -1);
                UIUtils.CheckError(Service.BillIsChargeOff(billnumberid, billtype), "删除单据已被核销，禁止删除！");
                par.Add("billnumberid", billnumberid);
                par.Add("billtype", billtype);
                par.Add("billcode", ((IHashObject)list[i]).GetValue("billcode", string.Empty));
                objList.Add(par);
            }
            MessageBoxConfirm.ConfirmOk("确定批量删除单据？", delegate()
            {
                this.Service.DelBatchBill(objList, delegate()
                {
                    MessageBox.Show("批量删除单据成功！", delegate()
                    {
                        (this.Form.grid as DataGrid).Pager.Refresh();
                    });
                });
            });
        }

        //行渲染
        public void doRending(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject o = e.RowData as IHashObject;
            // Rows flagged ifcanmodify=1, the same flag doModifyBill refuses, are drawn in grey.
            if (o.GetValue<int>("ifcanmodify", 0) == 1)
            {
                e.TextColor = "#808080";
            }
        }

        //补录
        internal void btnAddDtypeEtype_Click(object sender, EventArgs e)
        {
            var list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "请选中要补录的单据");
            var strBillNumberId = "";
            // The first selected row supplies the department, handler and type that every other
            // row must match; these values are passed on to the fill-in dialog.
            var o0 = list[0] as IHashObject;
            var dtypeid0 = o0.GetValue<string>("dtypeid");
            var dfullname0 = o0.GetValue<string>("dtypeid_fullname");
            var etypeid0 = o0.GetValue<string>("etypeid");
            var efullname0 = o0.GetValue<string>("etypeid_fullname");
            var type0 = o0.GetValue<int>("adddtypeetypetype");
            // The stored type is normalised from which ids are empty, so rows are compared by
            // their emptiness pattern rather than by the raw stored value.
            type0 = GetType(dtypeid0, etypeid0, type0);
            for (int i = 0; i < list.Count; i++)
            {
                var obj = list[i] as IHashObject;
                var type = obj.GetValue<int>("adddtypeetypetype");
                var ifyearbill = obj.GetValue<int>("ifyearbill");
                var dtypeid = obj.GetValue<string>("dtypeid");
                var etypeid = obj.GetValue<string>("etypeid");
                var billnumberid = obj.GetValue<string>("billnumberid");
                // A row with stored type 0 and both department and handler filled is refused when
                // ifyearbill is 0 or 1.
                UIUtils.CheckError((ifyearbill == 0 || ifyearbill == 1) && (type == 0 && dtypeid != string.Empty) && etypeid != string.Empty, "只能修改【部门、经手人】信息为空、或【部门、经手人】为空补录完善的期初单据！");
                type = GetType(dtypeid, etypeid, type);
                UIUtils.CheckError(type0 != type, "存在以下三种情况,不允许批量处理:\na)部门有值经手人无值与部门无值经手人有值一起选择;\nb)部门均有值但不相同\nc)经手人均有值但不相同;");
                // Ids are collected with a leading comma, e.g. ids 5 and 9 give ",5,9", which the
                // Substring(1) below turns into "5,9"; the list was checked non-empty, so the
                // comma is always there.
                strBillNumberId = string.Concat(strBillNumberId, ",", billnumberid);
            }
            strBillNumberId = strBillNumberId.Substring(1);
            var action = ObjectFactory.Create<PageAction>(typeof(AddDtypeEtypeAction));
            action.PageParams["billnumberids"] = strBillNumberId;
            action.PageParams["dtypeid"] = dtypeid0;
            action.PageParams["dfullname"] = dfullname0;
            action.PageParams["etypeid"] = etypeid0;
            action.PageParams["efullname"] = efullname0;
            action.PageParams["type"] = type0;
            action.ExecuteModal();
            action.Form.Ok += delegate
            {
                // After the dialog's Ok the pager reloads so the filled-in departments and
                // handlers show.
                Form.grid.Pager.Refresh();
            };
        }

        /// <summary>
        /// Only type 0 is rewritten: department empty with handler set gives 1, department set with
        /// handler empty gives 2, both empty gives 3; both set stays 0, and any non-zero type is
        /// returned unchanged.
        /// </summary>
        static int GetType(string dtypeid0, string etypeid0, int type0)
        {
            if (type0 == 0)
            {
                if (dtypeid0 == string.Empty && etypeid0 != string.Empty) type0 = 1;
                if (dtypeid0 != string.Empty && etypeid0 == string.Empty) type0 = 2;
                if (dtypeid0 == string.Empty && etypeid0 == string.Empty) type0 = 3;
            }
            return type0;

        }

        public BeginningBillQueryAction(BeginningBillQueryForm form)
            : base(form)
        {

        }
        public BeginningBillQueryAction()
        {

        }

        protected override BeginningBillQueryForm CreateForm()
        {
            var p = GamlReader.LoadForm<BeginningBillQueryForm>("Base/BeginningBillQuery.gaml");
            return p;
        }
    }
}
