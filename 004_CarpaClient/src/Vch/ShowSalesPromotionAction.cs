/*
 * Drives a page that lists sales promotion rules in a grid and lets the user open, copy, select
 * and change their state in bulk. Each batch handler (delete, check, invalidate, clear, return
 * check) reads the grid's selected rows and runs a per-row billstate rule through
 * UIUtils.CheckError. It collects the rows into a HashObjectList, asks for confirmation, sends the
 * list to the service proxy and refreshes the grid's pager from the callback. Opening or copying a
 * rule passes its id as the promoruleid page parameter to PromoRuleBillAction. The flag field is
 * shared by doStypeColumnClick and rowDoubleClick so that a double click is ignored while the
 * style window opened from a column click is still open.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using Carpa;
using Galbenia.Windows.Common;
using MessageBoxConfirm = Galbenia.Windows.Controls.MessageBoxConfirm;

namespace CarpaClient.Vch
{
        /// <summary>
        /// Page action that binds the ShowSalesPromotionForm layout to
        /// ShowSalesPromotionServiceProxy; Form gives the grid and report controls, and Service
        /// gives the server calls used by the batch handlers.
        /// </summary>
        public class ShowSalesPromotionAction : Galbenia.Windows.Controls.PageAction<ShowSalesPromotionForm, ShowSalesPromotionServiceProxy>
        {
                /// <summary>
                /// Set to 1 by doStypeColumnClick once the style window has been started, and back
                /// to 0 when that window's Closed event fires; rowDoubleClick does nothing while it
                /// is 1.
                /// </summary>
                private int flag = 0;

                /// <summary>
                /// Wraps a form that already exists, passing it to the base action.
                /// </summary>
                public ShowSalesPromotionAction(ShowSalesPromotionForm form)
                        : base(form)
                {
                }

                /// <summary>
                /// Parameterless form, used when the page is built through ObjectFactory.Create
                /// like the other actions here; the form then comes from CreateForm.
                /// </summary>
                public ShowSalesPromotionAction()
                {
                }

                protected override ShowSalesPromotionForm CreateForm()
                {
                        // Builds the form from the GAML layout at this relative path, so its
                        // controls (grid, tReport) must be declared there under these names.
                        return Galbenia.Windows.Gaml.GamlReader.LoadForm<ShowSalesPromotionForm>("Vch/ShowSalesPromotion.gaml");
                }

                public override void Initialize()
                {
                        // The base setup runs first so that Form and its controls exist before
                        // their export and print switches are set from the user's limits.
                        base.Initialize();
                        // The grid and the report share one export limit, so one permission turns
                        // export on or off for both; printing has its own limit.
                        this.Form.grid.AllowExport = Limit.LIMIT_PRICE_PROMOTIONALRULESEARCH_EXPORT;
                        this.Form.tReport.AllowExport = Limit.LIMIT_PRICE_PROMOTIONALRULESEARCH_EXPORT;
                        this.Form.tReport.AllowPrint = Limit.LIMIT_PRICE_PROMOTIONALRULESEARCH_PRINT;
                }



                /// <summary>
                /// 打开款式设置窗口
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                public void doStypeColumnClick(object sender, EventArgs e)
                {
                        // The sender is the clicked column, and the grid is reached through its
                        // OwningGrid rather than through Form.grid.
                        Galbenia.Windows.Controls.DataGrid datagirld = (sender as Galbenia.Windows.Controls.Column).OwningGrid;

                        Carpa.Collections.IHashObject hash = datagirld.SelectedRowData;
                        // No selected row means nothing to show, so the handler returns quietly.
                        if (hash == null) return;

                        // Rows whose id is null carry no promotion rule, so the style window is
                        // not opened for them.
                        if (hash.GetValue<string>("id") == null) return;
                        int rowindex = datagirld.SelectedRowIndex;
                        var stypesAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(ShowStypesAction));
                        // The style window is told which rule to load through the id page
                        // parameter.
                        stypesAction.PageParams["id"] = hash.GetValue<string>("id");
                        stypesAction.ExecuteModal();

                        // The flag is raised after ExecuteModal and lowered again in the Closed
                        // handler below, so for as long as the style window stays open a double
                        // click on the grid row does not also open the bill.
                        this.flag = 1;
                        stypesAction.Form.Closed += (s1, e1) =>
                        {
                                this.flag = 0;
                        };
                }

                public void doAllSelect(object sender, EventArgs e)
                {
                        // SaveData returns the grid rows in order, and the index i is passed back
                        // to ModifyRowData, so the loop depends on that order matching the grid's
                        // row indices.
                        var rows = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SaveData();
                        if (rows == null || rows.Count <= 0) return;
                        for (int i = 0; i < rows.Count; i++)
                        {
                                var data = rows[i] as Carpa.Collections.IHashObject;
                                // Rows with a null id are skipped and keep their current selected
                                // value.
                                if (data.GetValue<string>("id") == null) continue;
                                // The row's selected field is set to true and the changed row is
                                // written back into the grid at the same index.
                                data["selected"] = true;
                                (this.Form.grid as Galbenia.Windows.Controls.DataGrid).ModifyRowData(i, data, true);
                        }
                }
                /// <summary>
                /// 审核查询
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                public void doSearch(object sender, EventArgs e)
                {
                        // Opens the promotion search window modally; nothing is read back from it
                        // here.
                        var salesPromotionAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SelectSalesPromotionAction));
                        salesPromotionAction.ExecuteModal();
                       
                }

                /// <summary>
                /// 显示制单窗口
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                public void doLoad(object sender, EventArgs e)
                {
                        // Uses the grid's current row, not the checked rows, so only one rule is
                        // opened.
                        Carpa.Collections.IHashObject hash = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedRowData;
                        if (hash == null) return;

                        // The id is read with an empty-string default, and the bill is opened only
                        // for a non-empty id.
                        if (hash.GetValue<string>("id", "") != "" && hash.GetValue<string>("id", "") != null)
                        {
                                // The bill window gets the rule id as promoruleid and opens as an
                                // MDI page, so it does not block this list.
                                var promoRuleAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PromoRuleBillAction));
                                promoRuleAction.PageParams["promoruleid"] = hash.GetValue<string>("id");
                                promoRuleAction.ExecuteMDI();
                        }
                }

                /// <summary>
                /// 批量删除
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                public void doAllDelete(object sender, EventArgs e)
                {
                        // SelectedItems holds the checked rows; the check below gives an error
                        // when none are checked.
                        var selecteditems = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedItems;
                        UIUtils.CheckError(selecteditems.Count == 0, "请先勾选需要处理的数据！");
                        // Rows that pass the checks are added here, and the whole list is sent to
                        // the server in one call after confirmation.
                        Carpa.Collections.HashObjectList hashList = new Carpa.Collections.HashObjectList();
                        foreach (Carpa.Collections.IHashObject hash in selecteditems)
                        {
                                // A row whose id is empty gives an error before any state rule is
                                // tested.
                                UIUtils.CheckError(hash.GetValue<string>("id", "") == null || hash.GetValue<string>("id", "") == "", "无效的删除数据！");
                                if (!hash.ContainsKey("id")) continue;
                                // Only billstate "1" passes: a row with a non-blank id and
                                // billstate "2" or "3" makes CheckError report that only unchecked
                                // rows can be deleted.
                                UIUtils.CheckError(hash.GetValue<string>("id", "").Trim() != "" && hash.GetValue<string>("id", "").Trim()!=null&&hash.GetValue<string>("billstate", "").Trim()!= "1", "只能删除未审核状态明细，请重新选择！");
                                hashList.Add(hash);
                        }
                        // The confirmation wraps the server call, so declining sends nothing, and
                        // the list built above is captured by the lambda.
                        MessageBoxConfirm.ConfirmOk("将对当前选中促销政策进行批量删除，确定继续？", () =>
                        {
                                Service.DeleteAllPromotionData(hashList, (result) =>
                                {
                                        // A result of 0 is taken as failure; any other value shows
                                        // the success message and reloads the current page through
                                        // the pager so that deleted rows disappear.
                                        UIUtils.CheckError(result == 0, "删除数据失败！");
                                        Galbenia.Windows.Common.MessageBox.Show("删除成功！");
                                        (this.Form.grid as Galbenia.Windows.Controls.DataGrid).Pager.Refresh();
                                });
                        });
                        

                }

                /// <summary>
                /// 批量审核
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                public void doAllCheck(object sender, EventArgs e)
                {
                        // Same flow as doAllDelete, with check rules in the loop and
                        // CheckAllPromotionData as the server call.
                        var selecteditems = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedItems;
                        UIUtils.CheckError(selecteditems.Count == 0, "请先勾选需要处理的数据！");
                        Carpa.Collections.HashObjectList hashList = new Carpa.Collections.HashObjectList();
                        foreach (Carpa.Collections.IHashObject hash in selecteditems)
                        {
                                UIUtils.CheckError(hash.GetValue<string>("id", "") == null || hash.GetValue<string>("id", "") == "", "无效的审核数据！");
                                if (!hash.ContainsKey("id")) continue;
                                // A row in billstate "2" or "3" makes CheckError report that only
                                // unchecked rows can be checked; rows in any other state go on to
                                // the next rule.
                                UIUtils.CheckError(hash.GetValue<string>("id", "").Trim() != "" && hash.GetValue<string>("id", "").Trim() != null && (hash.GetValue<string>("billstate", "").Trim() == "2" || hash.GetValue<string>("billstate", "").Trim() == "3"), "只能审核未审核状态明细，请重新选择！");
                                // A row whose promostyle contains the near-expiry promotion text
                                // is refused when UserConfig.IfUseValidDate is false, because that
                                // configuration must be on before such rules can be checked.
                                UIUtils.CheckError(hash.GetValue<string>("id", "").Trim() != "" && hash.GetValue<string>("id", "").Trim() != null && (hash.GetValue<string>("promostyle", "").Contains("近效期商品促销") && !UserConfig.IfUseValidDate), "系统未启用【物流单据商品采用效期至】配置，不能审核【近效期商品促销】促销政策！请重新选择！");
                                hashList.Add(hash);

                        }
                        MessageBoxConfirm.ConfirmOk("将对当前选中促销政策进行批量审核，确定继续？", () =>
                        {
                                // The server call gets every row that reached hashList, and the
                                // result is handled the same way as in the other batch handlers.
                                Service.CheckAllPromotionData(hashList, (result) =>
                                {
                                        UIUtils.CheckError(result == 0, "审核数据失败！");
                                        Galbenia.Windows.Common.MessageBox.Show("审核成功！");
                                        (this.Form.grid as Galbenia.Windows.Controls.DataGrid).Pager.Refresh();
                                });
                        });


                }
                /// <summary>
                /// 批量作废
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                public void doAllInvaild(object sender, EventArgs e)
                {
                        // Same flow as doAllDelete, with invalidation rules and
                        // InvaildAllPromotionData as the server call.
                        var selecteditems = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedItems;
                        UIUtils.CheckError(selecteditems.Count == 0, "请先勾选需要处理的数据！");
                        Carpa.Collections.HashObjectList hashList = new Carpa.Collections.HashObjectList();
                        foreach (Carpa.Collections.IHashObject hash in selecteditems)
                        {
                                UIUtils.CheckError(hash.GetValue<string>("id", "") == null || hash.GetValue<string>("id", "") == "", "无效的作废数据！");
                                if (!hash.ContainsKey("id")) continue;
                                // Only billstate "3" makes CheckError report that only rows not
                                // yet invalidated can be invalidated; billstate "1" and "2" rows
                                // pass.
                                UIUtils.CheckError(hash.GetValue<string>("id", "").Trim() != "" && hash.GetValue<string>("id", "").Trim() != null && hash.GetValue<string>("billstate", "").Trim() == "3", "只能作废未作废状态的明细，请重新选择！");
                                hashList.Add(hash);
                        }
                        MessageBoxConfirm.ConfirmOk("将对当前选中促销政策进行批量作废，确定继续？", () =>
                        {
                                Service.InvaildAllPromotionData(hashList, (result) =>
                                {
                                        // A result of 0 reports failure; otherwise the success
                                        // message is shown and the pager reloads so that the new
                                        // states are shown.
                                        UIUtils.CheckError(result == 0, "作废数据失败！");
                                        Galbenia.Windows.Common.MessageBox.Show("作废成功！");
                                        (this.Form.grid as Galbenia.Windows.Controls.DataGrid).Pager.Refresh();
                                });
                        });


                }




                /// <summary>
                /// Opens the same bill window as doLoad, but only when no style window started from
                /// a column click is open (flag is not 1) and the user holds the promotion rule
                /// search limit.
                /// </summary>
                public void rowDoubleClick(object sender, EventArgs e)
                {
                        if (this.flag != 1)
                        {
                                if (Limit.LIMIT_PRICE_PROMOTIONALRULE_SEARCH)
                                {
                                        Carpa.Collections.IHashObject hash = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedRowData;
                                        // A double click with no current row does nothing.
                                        if (hash == null) return;

                                        if (hash.GetValue<string>("id", "") != "" && hash.GetValue<string>("id", "") != null)
                                        {
                                                var promoRuleAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PromoRuleBillAction));
                                                promoRuleAction.PageParams["promoruleid"] = hash.GetValue<string>("id");
                                                promoRuleAction.ExecuteMDI();
                                        }
                                }
                        }
                }
                
                public void doAllReturnSelect(object sender, EventArgs e)
                {
                        // Mirrors doAllSelect, setting selected to false on each row with a
                        // non-null id and writing it back at the same index.
                        var rows = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SaveData();
                        if (rows == null || rows.Count <= 0) return;
                        for (int i = 0; i < rows.Count; i++)
                        {
                                var data = rows[i] as Carpa.Collections.IHashObject;
                                if (data.GetValue<string>("id") == null) continue;
                                data["selected"] = false;
                                (this.Form.grid as Galbenia.Windows.Controls.DataGrid).ModifyRowData(i, data, true);
                        }
                }

                /// <summary>
                /// Permanent clear of invalidated rules; it uses the same DeleteAllPromotionData
                /// call as doAllDelete, and only the state rule in the loop differs.
                /// </summary>
                public void doDeleteAllInvaild(object sender, EventArgs e)
                {
                        var selecteditems = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedItems;
                        UIUtils.CheckError(selecteditems.Count == 0, "请先勾选需要处理的数据！");
                        Carpa.Collections.HashObjectList hashList = new Carpa.Collections.HashObjectList();
                        foreach (Carpa.Collections.IHashObject hash in selecteditems)
                        {
                                UIUtils.CheckError(hash.GetValue<string>("id", "") == null || hash.GetValue<string>("id", "") == "", "无效的清除数据！");
                                if (!hash.ContainsKey("id")) continue;
                                // The rule is the opposite of doAllInvaild: any row whose
                                // billstate is not "3" makes CheckError report that only
                                // invalidated rows can be cleared.
                                UIUtils.CheckError(hash.GetValue<string>("id", "").Trim() != "" && hash.GetValue<string>("id", "").Trim() != null && hash.GetValue<string>("billstate", "").Trim()!="3", "只能清除已作废状态明细，请重新选择！");
                                hashList.Add(hash);
                        }
                        // The confirmation text warns that the clear cannot be undone before the
                        // server call is made.
                        MessageBoxConfirm.ConfirmOk("将对当前选中促销政策进行彻底清除，此操作不可逆，确定继续？", () =>
                        {
                                Service.DeleteAllPromotionData(hashList, (result) =>
                                {
                                        UIUtils.CheckError(result == 0, "清除数据失败！");
                                        Galbenia.Windows.Common.MessageBox.Show("清除成功！");
                                        (this.Form.grid as Galbenia.Windows.Controls.DataGrid).Pager.Refresh();
                                });
                        });
                        

                }
                /*
               * 批量反审核
               * 
               */
                internal void doAllReturnCheck(object sender, EventArgs e)
                {
                        // Batch return check, with the same flow as the other batch handlers and
                        // ReturnCheckAllPromotionData as the server call.
                        var selecteditems = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedItems;
                        UIUtils.CheckError(selecteditems.Count == 0, "请先勾选需要处理的数据！");
                        Carpa.Collections.HashObjectList hashList = new Carpa.Collections.HashObjectList();
                        foreach (Carpa.Collections.IHashObject hash in selecteditems)
                        {
                                UIUtils.CheckError(hash.GetValue<string>("id", "") == null || hash.GetValue<string>("id", "") == "", "无效的审核数据！");
                                if (!hash.ContainsKey("id")) continue;
                                // Any row whose billstate is not "2" makes CheckError report that
                                // only checked rows can be return-checked.
                                UIUtils.CheckError(hash.GetValue<string>("id", "").Trim() != "" && hash.GetValue<string>("id", "").Trim() != null && hash.GetValue<string>("billstate", "").Trim() != "2", "只能对已审核状态的项目进行反审核操作，请重新选择！");
                                hashList.Add(hash);

                        }
                        MessageBoxConfirm.ConfirmOk("将对当前选中促销政策进行批量反审核，确定继续？", () =>
                        {
                                // The same server call as doReturnCheck, here with every checked
                                // row.
                                Service.ReturnCheckAllPromotionData(hashList, (result) =>
                                {
                                        UIUtils.CheckError(result == 0, "反审核数据失败！");
                                        Galbenia.Windows.Common.MessageBox.Show("反审核成功！");
                                        (this.Form.grid as Galbenia.Windows.Controls.DataGrid).Pager.Refresh();
                                });
                        });
                }
                internal void RowSelectChange(object sender, EventArgs e)
                {
                         
                }


                /// <summary>
                /// 对某一笔数据进行反审核操作
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                internal void doReturnCheck(object sender, EventArgs e)
                {
                        // Single-row return check on the grid's current row; unlike
                        // doAllReturnCheck, no billstate rule is tested here before the row is
                        // sent.
                        var hash = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedRowData;
                        UIUtils.CheckError(hash == null, "请选择需要反审核的数据！");
                        Carpa.Collections.HashObjectList hashList = new Carpa.Collections.HashObjectList();
                        // The row is wrapped in a list of one so that the same batch server call
                        // can be used.
                        hashList.Add(hash);
                        MessageBoxConfirm.ConfirmOk("将对当前行的促销政策进行反审核，确定继续？", () =>
                        {
                                Service.ReturnCheckAllPromotionData(hashList, (result) =>
                                {
                                        // As in the batch handlers, 0 means failure and any other
                                        // result shows success and reloads the pager.
                                        UIUtils.CheckError(result == 0, "反审核数据失败！");
                                        Galbenia.Windows.Common.MessageBox.Show("反审核成功！");
                                        (this.Form.grid as Galbenia.Windows.Controls.DataGrid).Pager.Refresh();
                                });
                        });
                }

                internal void doCopy(object sender, EventArgs e)
                {
                        // Copies the grid's current row; CheckError reports an error when no row
                        // is current.
                        var hash = (this.Form.grid as Galbenia.Windows.Controls.DataGrid).SelectedRowData;
                        UIUtils.CheckError(hash == null, "请选择需要复制的数据！");


                        // A near-expiry promotion cannot be copied while UserConfig.IfUseValidDate
                        // is off, which matches the rule that blocks checking such promotions in
                        // doAllCheck.
                        if (!UserConfig.IfUseValidDate && hash.GetValue<string>("promostyle").Contains("近效期商品促销"))
                        {
                                UIUtils.CheckError(true, "系统未启用【物流单据商品采用效期至】配置，不能复制!");
                                return;
                        }

                        // The bill window is opened for the source rule id with copy set to "1",
                        // so PromoRuleBillAction gets both the rule to load and the copy marker.
                        var promoRuleAction = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PromoRuleBillAction));
                        promoRuleAction.PageParams["promoruleid"] = hash.GetValue<string>("id");
                        promoRuleAction.PageParams["copy"] = "1";
                        promoRuleAction.ExecuteMDI();
                }
        }
}
