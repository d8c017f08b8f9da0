/*
 * Drives a paged grid of price table detail lines. It fills the header labels and sets column and
 * button visibility from page parameters, system settings and the user's permissions, then handles
 * toolbar actions on the selected rows. Query, detail, adjust, modify and generate open other page
 * actions, passing the selection or its ids in PageParams. Delete, audit, reverse audit, stop and
 * clear-stop each first run CheckSelectedData, which writes the comma-joined bill and detail ids
 * of the selection into Form.PriceID.Value. Each action then tags that hash with an "oper" code
 * and sends it to one shared batch service call after a confirmation. The flag field links
 * doShowStype to doShowDetail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CarpaClient.Vch;
using Carpa.Collections;
using CarpaClient.Base;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.PriceProtect.Proxy;

namespace CarpaClient.PriceProtect
{
    /// <summary> 
    /// 类名：表体列表功能类。
    /// 类描述（摘要）：表体列表功能类。
    /// </summary>
    public class PriceTableLineAction : ReportBasePager<PriceTableLineForm, PriceTableLineServiceProxy>
    {
        //显示终止日期为空时的显示
        private string emptyDate = "所有";
        /// <summary>
        /// Set after doShowStype opens its dialog; the next doShowDetail call only clears it and
        /// returns, so one detail window is skipped after each location dialog.
        /// </summary>
        private bool flag = false;
        /// <summary>
        /// Binds this action to an existing form instance through the base pager constructor.
        /// </summary>
        public PriceTableLineAction(PriceTableLineForm form):base(form)
        {
 
        }
        public PriceTableLineAction()
        {

        }
        /// <summary>
        /// 主窗体初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // A blank or missing startdate or enddate parameter shows the emptyDate label instead
            // of an empty box, and a blank sfullname shows the all-branches label; doQuery repeats
            // the same fallbacks so the header reads the same after a new query.
            Form.startdate.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("startdate")) ? emptyDate : PageParams.GetValue<string>("startdate");
            Form.enddate.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("enddate")) ? emptyDate : PageParams.GetValue<string>("enddate");
            Form.stype.Text = PageParams.GetValue<string>("sfullname", "") == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // The location label and the sfullname grid column both follow SysData.IfSType, so
            // they are shown or hidden together; the free column follows SysData.IsFreeItem.
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.Columns["sfullname"].IsVisible = SysData.IfSType;
            Form.grid.Columns["free"].IsVisible = SysData.IsFreeItem;
            // Button visibility is set last, from the current user's permissions.
            SetButtonLimit();
        }

        /// <summary> 
        /// 设置按钮可用性
        /// </summary> 
        private void SetButtonLimit()
        {
            // Each toolbar button is shown only when the matching Limit permission is held;
            // PriceModify needs both the change-price and the base-info permission, and Aduit and
            // BatchReverseAudit share the batch-audit permission. Some handlers check permissions
            // again themselves, such as doGeneratePriceBill and the reverse-audit handlers.
            Form.Search.IsVisible = Limit.LIMIT_PRICE_DATASEARCH_SEARCH;
            Form.Delete.IsVisible = Limit.LIMIT_PRICE_DATABATCHDEL;
            Form.Aduit.IsVisible = Limit.LIMIT_PRICE_DATABATCAUDIT;
            Form.Stop.IsVisible = Limit.LIMIT_PRICE_DATABATCSTOPUSED;
            Form.GeneratePriceBill.IsVisible = Limit.LIMIT_PRICE_DATANEW;
            Form.PriceChange.IsVisible = Limit.LIMIT_PRICE_ADJUSTMENT;
            Form.PriceModify.IsVisible = Limit.LIMIT_PRICE_CHANGEPRICE && Limit.LIMIT_PRICE_BASEINFO;
            Form.DeleteStop.IsVisible = Limit.LIMIT_PRICE_BASEINFO_CLEARSTOP;
            Form.ReverseAudit.IsVisible = Limit.LIMIT_PRICE_BASEINFO_AUDIT;
            Form.BatchReverseAudit.IsVisible = Limit.LIMIT_PRICE_DATABATCAUDIT;
        }

        /// <summary>
        /// 导出设定
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Export is offered only with the data-search export permission.
            return Limit.LIMIT_PRICE_DATASEARCH_EXPORT;
        }

        /// <summary>
        /// 打印设定
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // Printing is offered only with the data-search print permission.
            return Limit.LIMIT_PRICE_DATASEARCH_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }
        
        /// <summary>
        /// 显示明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            // A true flag means doShowStype has just run, so this one call is used up to reset it
            // and opens nothing.
            if (flag)
            {
                flag = false;
                return;
            }
            // The focused row, not the checked rows, decides which price table opens; that row's
            // id field is passed as billindexid to PriceBaseDataAction, which opens as an MDI
            // window.
            IHashObject current = Form.grid.SelectedRowData;
            UIUtils.CheckError(current == null, "没有选中信息！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceBaseDataAction));

            action.PageParams["billindexid"] = current.GetValue<string>("id");
            action.ExecuteMDI();
        }

        /// <summary> 
        /// 全选
        /// </summary> 
        public void doSelectAll(object sender, EventArgs e)
        {
            // SaveData gives the grid rows as a list of hash objects; a null or empty list leaves
            // the grid untouched.
            IList data = Form.grid.SaveData();
            if (data == null || data.Count <= 0) return;
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject oneHash = (IHashObject)data[i];
                // Each row gets selected = true and is written back at the same index with
                // ModifyRowData, so every row returned by SaveData ends up ticked.
                oneHash["selected"] = true;
                Form.grid.ModifyRowData(i, oneHash, true);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            // The input dialog opens modally with notre = 1; the Ok handler attached to its form
            // below does the actual query.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceTableInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                // The dialog's saved values become the query hash, with opertype set to 0 before
                // the grid reload.
                var hash = action.Form.SaveData();
                hash["opertype"] = 0;
                // Header labels are refreshed with the same fallbacks as Initialize, so they
                // describe the filter just applied.
                string sfullname = string.IsNullOrEmpty(hash.GetValue<string>("sfullname", "")) ? "所辖分支机构" : hash.GetValue<string>("sfullname");
                Form.stype.Text = sfullname;
                Form.startdate.Text = string.IsNullOrEmpty(hash.GetValue<string>("startdate")) ? emptyDate : hash.GetValue<string>("startdate");
                Form.enddate.Text = string.IsNullOrEmpty(hash.GetValue<string>("enddate")) ? emptyDate : hash.GetValue<string>("enddate");
                // The whole hash is handed to GridPagerRefresh as the query for the grid's pager.
                GridPagerRefresh.doGridPagerRefresh(hash, null, null, Form.grid);
            });
        }

        /// <summary>
        ///合约地点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowStype(object sender, EventArgs e)
        {
            // With no focused row nothing happens; otherwise the location dialog gets flag =
            // pricetable and the row's id.
            IHashObject select = Form.grid.SelectedRowData;
            if (select == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowStypeInfoAction));
            action.PageParams["flag"] = "pricetable";
            action.PageParams["id"] = select["id"];
            action.ExecuteModal();
            // Set after the dialog call so that the following doShowDetail call is skipped.
            flag = true;
        }

        /// <summary>
        /// 价格调整（精确到选中的明细行进行价格调整）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPriceAdjust(object sender, EventArgs e)
        {
            // Adjustment works on the checked rows: each must be in state "2", none may have an
            // adjustment still awaiting audit on the server, and the user must own every row or
            // hold the modify-other permission.
            IList selectedData = Form.grid.SelectedItems;
            UIUtils.CheckError(selectedData == null || selectedData.Count < 1, "请选择需要调整的明细");
            UIUtils.CheckError(!CheckSelectedData(selectedData), "选中明细中包含待审核或作废状态，不能进行价格调整");
            
            // Makes one server query per selected row and fails at the first row whose earlier
            // adjustment is still awaiting audit.
            CheckAdjustmentData(selectedData);
            UIUtils.CheckError(!CheckModifyOtherLimit(), CreateErrMessage("调整"));

            // The service checks the comma-joined bill ids against the user's location limits;
            // only when it calls back does PriceAdjustmentSetAction open in adjust mode, with the
            // selected rows themselves as its source.
            Service.CheckStypeLimitByModify(GetPriceBillIndexByAdjust(selectedData), () =>
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceAdjustmentSetAction));
                action.PageParams["type"] = "adjust";
                action.PageParams["source"] = selectedData;
                action.ExecuteModal();
            });
        }

        /// <summary>
        /// 获取选择的价格调整明细的价格表主表索引ID
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string GetPriceBillIndexByAdjust(IList list)
        {
            // Joins every row's pricebillindexid with commas and keeps repeats; for rows on bills
            // 7, 7 and 9 the result is "7,7,9", and an empty list gives an empty string.
            string priceBillIndex = string.Empty;
            string budId = string.Empty;
            foreach (IHashObject o in list)
            {
                budId = o.GetValue<string>("pricebillindexid");
                priceBillIndex = string.IsNullOrEmpty(priceBillIndex) ? budId : priceBillIndex + "," + budId;
            }
            return priceBillIndex;
        }
        /// <summary> 
        /// 修改
        /// </summary> 
        public void doPriceModify(object sender, EventArgs e)
        {
            //只能修改未审核的明细，以及不能修改别人创建的价格表！
            string errMsg = "请选择相同价格表的未审核明细进行修改";
            // Order matters: CheckSelectedData with states 1 and 4 also stores the selected detail
            // ids in Form.PriceID, and GetPriceModifyDetailsID reads them back inside the callback
            // below.
            IList data = Form.grid.SelectedItems;
            UIUtils.CheckError(data == null || data.Count < 1, errMsg);
            CheckSelectedData(new int[] { 1, 4 }, errMsg);
            UIUtils.CheckError(!CheckModifyOtherLimit(), CreateErrMessage("修改"));
            //判断明细是否是相同价格表主表数据
            UIUtils.CheckError(!CheckIsSameDetails(data), errMsg);
            // After CheckIsSameDetails all rows share one bill, so the first row's
            // pricebillindexid stands for the whole selection.
            string pricebillindex = (data[0] as IHashObject).GetValue<string>("pricebillindexid");

            // Once the service's location check passes, PriceBaseDataAction opens in pricemodify
            // mode with the bill id and the stored detail ids, and the current grid page reloads
            // when that window closes.
            Service.CheckStypeLimitByModify(pricebillindex, () =>
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceBaseDataAction));
                action.PageParams["billindexid"] = pricebillindex;
                action.PageParams["oper"] = "pricemodify";
                action.PageParams["pricedetailid"] = GetPriceModifyDetailsID();
                action.ExecuteMDI();
                action.Form.Closed += (a, b) => Form.grid.Pager.RefreshPage();
            });
        }

        /// <summary>
        /// 获取价格表修改明细主键ID
        /// </summary>
        /// <returns></returns>
        private string GetPriceModifyDetailsID()
        {
            // Reads the pricedetailid string that CheckSelectedData last stored in Form.PriceID,
            // for example "11,12,13" for three rows; it only holds the current selection after
            // that check has run.
            IHashObject ho = Form.PriceID.Value as HashObject;
            return ho.GetValue<string>("pricedetailid");
        }

        /// <summary>
        /// 检查选择的明细行的价格表主表数据是否是相同的价格表
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckIsSameDetails(IList data)
        {
            // Every row is compared with the first row's pricebillindexid, so the result is true
            // only when all rows belong to one bill. It reads data[0] and so needs a non-empty
            // list, which doPriceModify checks first.
            IList<string> currList = new List<string>();
            string priceBillInfo = string.Empty;
            currList.Add((data[0] as IHashObject).GetValue<string>("pricebillindexid"));
            foreach (IHashObject o in data)
            {
                priceBillInfo = o.GetValue<string>("pricebillindexid");
                if (!currList.Contains(priceBillInfo))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 生成新表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGeneratePriceBill(object sender, EventArgs e)
        {
            // Generation needs the base-info entry permission, a non-empty selection and a single
            // currency across it; the rows then go to PriceAdjustmentSetAction in generate mode.
            UIUtils.CheckError(!Limit.LIMIT_PRICE_BASEINFO, "没有价格表录入权限");
            IList selectedData = Form.grid.SelectedItems;
            UIUtils.CheckError(selectedData == null || selectedData.Count < 1, "请选择需要生成新价表的明细");
            UIUtils.CheckError(!CheckCurrency(selectedData), "选中明细的币种不一致，不能生成新价表");

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceAdjustmentSetAction));
            action.PageParams["type"] = "generate";
            action.PageParams["source"] = selectedData;
            action.ExecuteModal();
        }

        /// <summary>
        /// 检查修改别人创建价格表的权限判断
        /// </summary>
        /// <returns></returns>
        private bool CheckModifyOtherLimit()
        {
            // Reads the checked rows itself rather than taking a list. With the modify-other
            // permission the loop never fails; without it, every row's limitchecke must equal the
            // current UserID. An empty selection gives true.
            IList selectedData = Form.grid.SelectedItems;
            string userId = string.Empty;
            foreach (IHashObject o in selectedData)
            {
                userId = o.GetValue<string>("limitchecke");
                if (!Limit.LIMIT_PRICE_BASEINFO_MODIFYOTHER && userId != UserInfo.UserID)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 返回是否修改别人创建价格表的信息
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string CreateErrMessage(string str)
        {
            // Puts the action verb into the message refusing that action on price tables created
            // by others, e.g. "调整" from doPriceAdjust.
            return string.Format("不能{0}他人创建的价格表！", str);
        }

        /// <summary>
        /// 获得表格中选择的行数据
        /// </summary>
        /// <returns></returns>
        private IList GetSelectedData()
        {
            // Unlike SelectedItems used elsewhere, this filters the SaveData rows by their own
            // selected field, the field doSelectAll sets.
            IList selectedData = new HashObjectList();
            IList data = Form.grid.SaveData();
            foreach (HashObject ho in data)
            {
                if (ho.GetValue<bool>("selected")) selectedData.Add(ho);
            }
            return selectedData;
        }

        /// <summary>
        /// 检查表格中选择的明细行是否符合条件
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckSelectedData(IList data)
        {
            foreach (IHashObject ho in data)
            {
                // State is compared as a string and only "2" is accepted; any other value fails
                // the whole selection, and an empty list gives true.
                if (ho.GetValue<string>("state") != "2") return false;
            }
            return true;
        }

        /// <summary>
        /// 检查调整数据，明细行是否已经调整但尚未审核
        /// </summary>
        /// <param name="data"></param>
        private void CheckAdjustmentData(IList data)
        {
            string pricedetailid;
            bool isAdjust;
            foreach (IHashObject ho in data)
            {
                pricedetailid = ho.GetValue<string>("pricedetailid");
                isAdjust = Service.QueryAdjustmentByID(pricedetailid);
                // The error names the row's usercode, so the user sees which price table already
                // has an adjustment awaiting audit.
                UIUtils.CheckError(isAdjust, string.Format("价格表编号{0}，已经调价但尚未审核生效，当前不能进行再调价", ho.GetValue<string>("usercode")));
            }
        }

       
        /// <summary>
        /// 检查生成新价表的明细币种是否一致
        /// </summary>
        /// <param name="data"></param>
        private bool CheckCurrency(IList data)
        {
            // Every row must have the same cid as the first row, so a single row always passes; it
            // reads data[0], so the caller's non-empty check must come first.
            string currency = ((IHashObject)data[0]).GetValue<string>("cid");
            for (int i = 1; i < data.Count; i++)
            {
                IHashObject ho = (IHashObject)data[i];
                if (ho.GetValue<string>("cid") != currency) return false;
            }
            return true;
        }

        /// <summary> 
        /// 删除
        /// </summary> 
        public void doDelete(object sender, EventArgs e)
        {
            string errMsg = "只能删除未审核状态明细，请重新选择！";
            // CheckSelectedData accepts states 1 and 4 and fills Form.PriceID; CheckIsAdjust then
            // rejects any row with a positive oldid, and ownership is checked last.
            CheckSelectedData(new int[] { 1, 4 }, errMsg);
            CheckIsAdjust();
            UIUtils.CheckError(!CheckModifyOtherLimit(), CreateErrMessage("删除"));
            // The id hash built by CheckSelectedData becomes the request, and oper = delete tells
            // the shared batch call which operation to run.
            HashObject data = Form.PriceID.Value as HashObject;
            data["oper"] = "delete";
            // Nothing is sent unless the user confirms; on success the current page reloads and
            // SetSelectedRowIndex(-1) clears the focused row.
            MessageBox.Confirm("将对当前选中明细进行批量删除，确定继续？", result =>
            {
                if (!result) return;
                Service.PriceTableBatchDeleteStopAduit(data, () =>
                {
                    MessageBox.Show("删除成功！", () =>
                    {
                        Form.grid.Pager.RefreshPage();
                        Form.grid.SetSelectedRowIndex(-1, true);
                    });

                });
            });
        }
        
        /// <summary>
        /// 检查是否存在调整待审核和调整作废的明细
        /// </summary>
        private void CheckIsAdjust()
        {
            IList selectedDatas = Form.grid.SelectedItems;
            foreach (IHashObject ho in selectedDatas)
            {
                // A null oldid makes the lifted comparison oldid > 0 false, so only rows with an
                // oldid above zero stop the delete.
                int? oldid = ho.GetValue<int?>("oldid");
                UIUtils.CheckError(oldid > 0 && oldid != null, "不能删除调整待审核状态的明细，请重新选择！");
            }
        }
        /// <summary> 
        /// 审核
        /// </summary> 
        public void doAduit(object sender, EventArgs e)
        {
            string errMsg = "只能审核未审核状态明细，请重新选择！";
            // States 1 and 4 are both accepted for audit, and the stored id hash must exist before
            // oper = aduit is added.
            CheckSelectedData(new int[] { 1, 4 }, errMsg);

            HashObject data = Form.PriceID.Value as HashObject;
            UIUtils.CheckError(data == null, "请先选择价格表档案！");
            data["oper"] = "aduit";
            MessageBox.Confirm("将对当前选中明细进行批量审核，确定继续？", result =>
            {
                if (!result) return;
                Service.PriceTableBatchDeleteStopAduit(data, () =>
                {
                    MessageBox.Show("审核成功！", () =>
                    {
                        Form.grid.Pager.RefreshPage();
                        Form.grid.SetSelectedRowIndex(-1, true);
                    });
                });
            });
        }

        /// <summary> 
        /// 反审核
        /// </summary> 
        internal void OnReverseAudit(object sender, EventArgs e)
        {
            // The pair {2, 2} accepts only state 2; any exception from the check is raised again
            // through UIUtils.CheckError with its own message.
            try { CheckSelectedData(new int[] { 2, 2 }, "请选择已审核的数据！"); }
            catch (Exception ee) { UIUtils.CheckError(true, ee.Message); }

            // CheckReverseAudit gives a per-row message for each other state; the permission and
            // single-row limits follow before oper = reverseaudit is set.
            CheckReverseAudit();
            IHashObject data = Form.PriceID.Value as IHashObject;
            UIUtils.CheckError(data == null, "请先选择价格表档案！");
            UIUtils.CheckError(!Limit.LIMIT_PRICE_BASEINFO_AUDIT, "没有价格表审核权限不能反审核！");
            // Only one selected row is allowed here; OnBatchReverseAudit drops this limit and asks
            // for the batch-audit permission instead.
            UIUtils.CheckError(Form.grid.SelectedItems.Count > 1, "只能选择一条价格表记录反审核！");
            data["oper"] = "reverseaudit";
            MessageBox.Confirm("将对当前选中明细进行反审核，确定继续？", result =>
            {
                if (!result) return;
                Service.PriceTableBatchDeleteStopAduit(data, () =>
                {
                    MessageBox.Show("反审核成功！", () =>
                    {
                        Form.grid.Pager.RefreshPage();
                        Form.grid.SetSelectedRowIndex(-1, true);
                    });
                });
            });
        }

        private void CheckReverseAudit()
        {
            // The first guard covers a focused row with nothing checked when the user lacks the
            // audit permission.
            UIUtils.CheckError(Form.grid.SelectedItems.Count == 0 && Form.grid.SelectedRowData!=null && !Limit.LIMIT_PRICE_BASEINFO_AUDIT, "没有价格表审核权限不能反审核！");
            foreach (var item in Form.grid.SelectedItems)
            {
                IHashObject curr = item as IHashObject;
                if (null == curr) continue;
                string usercode = curr.GetValue<string>("usercode", string.Empty);
                string detailId_fullname = curr.GetValue<string>("ptypeid_fullname", string.Empty);
                // State codes map to messages: 0 new, 1 awaiting audit, 3 voided, 4 adjustment
                // awaiting audit. State 2 (audited) passes, and any other number passes with no
                // message.
                int state = curr.GetValue<int>("state");
                if (state == 2) continue;
                else if (state == 0) UIUtils.CheckError(true, "价格表编号[{0}]明细[{1}]状态为新增，不能进行反审核!", usercode, detailId_fullname);
                else if (state == 1) UIUtils.CheckError(true, "价格表编号[{0}]明细[{1}]状态为待审核，不能进行反审核!", usercode, detailId_fullname);
                else if (state == 3) UIUtils.CheckError(true, "价格表编号[{0}]明细[{1}]状态为作废，不能进行反审核!", usercode, detailId_fullname);
                else if (state == 4) UIUtils.CheckError(true, "价格表编号[{0}]明细[{1}]状态为调整待审核，不能进行反审核!", usercode, detailId_fullname);

            }

        }

        /// <summary> 
        /// 作废
        /// </summary> 
        public void doStop(object sender, EventArgs e)
        {
            string errMsg = "只能对已审核状态明细进行作废，请重新选择！";
            // The pair {2, -1} accepts only state 2, because -1 is none of the codes 0 to 4
            // handled in CheckReverseAudit.
            CheckSelectedData(new int[] { 2, -1 }, errMsg);
            UIUtils.CheckError(!CheckModifyOtherLimit(), CreateErrMessage("作废"));
            HashObject data = Form.PriceID.Value as HashObject;
            // oper = stop voids the audited rows through the same batch call used by delete and
            // audit.
            data["oper"] = "stop";
            MessageBox.Confirm("将对当前选中明细进行批量作废，确定继续？", result =>
            {
                if (!result) return;
                Service.PriceTableBatchDeleteStopAduit(data, () =>
                {
                    MessageBox.Show("作废成功！", () =>
                    {
                        Form.grid.Pager.RefreshPage();
                        Form.grid.SetSelectedRowIndex(-1, true);
                    });
                });
            });
        }

        /// <summary> 
        /// 清除作废
        /// </summary> 
        public void doDeleteStop(object sender, EventArgs e)
        {
            string errMsg = "只能对已作废状态明细进行作废，请重新选择！";
            // Only state 3 rows pass; oper = deletestop removes them for good after a confirmation
            // that warns it cannot be undone.
            CheckSelectedData(new int[] { 3, -1 }, errMsg);
            UIUtils.CheckError(!CheckModifyOtherLimit(), CreateErrMessage("作废"));
            HashObject data = Form.PriceID.Value as HashObject;
            data["oper"] = "deletestop";
            MessageBox.Confirm("将对当前选中明细进行彻底清除，此操作不可逆，确定继续？", result =>
            {
                if (!result) return;
                Service.PriceTableBatchDeleteStopAduit(data, () =>
                {
                    MessageBox.Show("清除成功！", () =>
                    {
                        Form.grid.Pager.RefreshPage();
                        Form.grid.SetSelectedRowIndex(-1, true);
                    });
                });
            });
        }

        /// <summary>
        /// 检查当前选中的数据
        /// </summary>
        /// <param name="billState">数据状态</param>
        /// <param name="errMsg">弹出的错误信息</param>
        private bool CheckSelectedData(int[] billState, string errMsg)
        {
            string budId = string.Empty;
            StringBuilder strb = new StringBuilder("");
            IList hashList = Form.grid.SelectedItems;
            // Every selected row must match billState[0] or billState[1]; repeating a value or
            // passing -1 as the second entry narrows the check to one state. An empty selection
            // fails with a prompt to choose details.
            UIUtils.CheckError(hashList.Count == 0, "请选择明细！");
            int state = 0;
            string priceBillIndex = string.Empty;
            IList<string> list = new List<string>();
            foreach (IHashObject ho in hashList)
            {
                state = ho.GetValue<int>("state");
                UIUtils.CheckError(state != billState[0] && state != billState[1], errMsg);
                // Bill ids are joined without repeats, while every row's pricedetailid is joined;
                // rows (bill 7, detail 11), (7, 12) and (9, 13) give pricebillindexid "7,9" and
                // pricedetailid "11,12,13".
                priceBillIndex = ho.GetValue<string>("pricebillindexid");
                if (!list.Contains(priceBillIndex))
                {
                    list.Add(priceBillIndex);
                    budId = string.IsNullOrEmpty(budId) ? priceBillIndex : budId + "," + priceBillIndex;
                }
                if (strb.Length != 0)
                {
                    strb.Append("," + ho.GetValue<string>("pricedetailid"));
                }
                else
                {
                    strb.Append(ho.GetValue<string>("pricedetailid"));
                }
            }

            // Form.PriceID gets a fresh hash on each call, so the batch handlers that add oper to
            // it work on the ids from the latest check; the method returns true, and failures come
            // only through CheckError.
            Form.PriceID.Value = new HashObject() { { "pricebillindexid", budId }, { "pricedetailid", strb.ToString() } };
            return true;
        }
        
        /// <summary>
        /// 批量反审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnBatchReverseAudit(object sender, EventArgs e)
        {
            // Same checks as OnReverseAudit but for any number of audited rows, guarded by the
            // batch-audit permission; the request also uses oper = reverseaudit.
            try { CheckSelectedData(new int[] { 2, 2 }, "请选择已审核的数据！"); }
            catch (Exception ee) { UIUtils.CheckError(true, ee.Message); }
            CheckReverseAudit();
            HashObject data = Form.PriceID.Value as HashObject;
            UIUtils.CheckError(data == null, "请先选择价格表档案！");
            UIUtils.CheckError(!Limit.LIMIT_PRICE_DATABATCAUDIT, "没有价格表批量审核权限不能批量反审核！");
            data["oper"] = "reverseaudit";
            MessageBox.Confirm("将对当前选中明细进行批量反审核，确定继续？", result =>
            {
                if (!result) return;
                Service.PriceTableBatchDeleteStopAduit(data, () =>
                {
                    MessageBox.Show("批量反审核成功！", () =>
                    {
                        Form.grid.Pager.RefreshPage();
                        Form.grid.SetSelectedRowIndex(-1, true);
                    });
                });
            });
        }
        protected override PriceTableLineForm CreateForm()
        {
            // Builds the form from the PriceProtect/PriceTableLine.gaml layout through GamlReader.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PriceTableLineForm>("PriceProtect/PriceTableLine.gaml");
        }
    }
}
