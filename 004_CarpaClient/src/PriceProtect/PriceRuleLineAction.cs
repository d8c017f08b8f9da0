/*
 * Runs the price-rule list page. It loads the form and shows or hides buttons by user permission
 * and by the rule state picked in the query dialog. It also keeps a dictionary of checked rows
 * that lasts across page changes. Grid check-box changes feed that dictionary through DoChange,
 * and doBindHistoryData writes it back into each newly bound page and into the select-all box. The
 * batch actions need a non-empty selection, and every checked rule must be the user's own unless
 * the user may change others' rules. They then send the comma-joined ids to the service and clear
 * the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.PriceProtect
{
    public class PriceRuleLineAction : ReportBasePager<PriceRuleLineForm, CarpaServer.PriceProtect.Proxy.PriceRuleLineServiceProxy>
    {
        #region 初始化、实现父类方法

        public PriceRuleLineAction(PriceRuleLineForm form)
            : base(form)
        {
        }

        public PriceRuleLineAction()
        {

        }

        protected override PriceRuleLineForm CreateForm()
        {
            return GamlReader.LoadForm<PriceRuleLineForm>("PriceProtect/PriceRuleLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // An empty or missing sfullname parameter shows the all-branches label.
            Form.stype.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // The branch label and the branch column are shown only when SysData.IfSType is set.
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.FindColumn("sfullname").IsVisible = SysData.IfSType;
            // Permission visibility is applied first because SetBottomButton then overrides some
            // of the same buttons (Stop, Valaid, DeleteStop) by state. In the reverse order,
            // permissions would show again buttons that the state hides.
            SetButtonLimit();

            // Any state other than 1 or 2 falls into the voided branch of SetBottomButton.
            SetBottomButton(PageParams.GetValue<int>("state"));
            idc.Clear();//清除历史选择记录
        }

        /// <summary>
        /// 设置按钮权限  
        /// </summary>
        private void SetButtonLimit()
        {
            Form.Search.IsVisible = Limit.LIMIT_PRICE_RULELIST;
            Form.LoadAuditBill.IsVisible = Limit.LIMIT_PRICE_RULE_SEARCH;
            Form.Valaid.IsVisible = Limit.LIMIT_PRICE_RULE_AUDIT;
            Form.Stop.IsVisible = Limit.LIMIT_PRICE_RULE_STOPUSED;
            Form.DeleteStop.IsVisible = Limit.LIMIT_PRICE_RULE_CLEARSTOP;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRICE_RULELIST_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRICE_RULELIST_PRINT;
        }

        #endregion

        #region 界面事件

        #region 悬停显示创建人事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 检索按钮：查询符合条件的取价规则。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceRuleInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // When the dialog is confirmed, its saved criteria drive both the button layout and
            // the grid reload. The selection is cleared because its ids belong to the previous
            // result set.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                SetBottomButton(data.GetValue<int>("state"));
                string sf = string.IsNullOrEmpty(data.GetValue<string>("sfullname", ""))
                             ? "所辖分支机构"
                             : data.GetValue<string>("sfullname");
                Form.stype.Text = sf;
                idc.Clear();//清除历史选择记录
                Form.selall.IsChecked = false;
                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
        }

        /// <summary>
        /// 根据取价规则单据状态设置底部按钮
        /// 单据状态
        ///1 未审核
        ///2 已审核
        ///3 作废
        /// </summary>
        /// <param name="billstate"></param>
        private void SetBottomButton(int billstate)
        {
            // State 1 (unaudited) allows edit, delete and audit (audit only with permission).
            // Stop, unaudit and purge are hidden.
            if (billstate == 1)
            {
                // Modify and Delete are shown again here, since states 2 and 3 hide them.
                Form.Modyfiy.IsEnabled = true;
                Form.Modyfiy.IsVisible = true;
                Form.Deleted.IsVisible = true;
                Form.Stop.IsVisible = false;
                Form.FValaid.IsVisible = false;
                Form.Valaid.IsVisible = Limit.LIMIT_PRICE_RULE_AUDIT;
                Form.DeleteStop.IsVisible = false;
            }
            else if (billstate == 2)
            {
                Form.Modyfiy.IsVisible = false;
                Form.Deleted.IsVisible = false;
                Form.Stop.IsVisible = Limit.LIMIT_PRICE_RULE_STOPUSED;
                Form.FValaid.IsVisible = Limit.LIMIT_PRICE_RULE_AUDIT;
                Form.Valaid.IsVisible = false;
                Form.DeleteStop.IsVisible = false;
            }
            else
            {
                Form.Modyfiy.IsVisible = false;
                Form.Deleted.IsVisible = false;
                Form.Stop.IsVisible = false;
                Form.FValaid.IsVisible = false;
                Form.Valaid.IsVisible = false;
                Form.DeleteStop.IsVisible = Limit.LIMIT_PRICE_RULE_CLEARSTOP;
            }
        }

        /// <summary>
        /// 修改取价规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModfiyData(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "没有选中信息！");
            // This checks only the single highlighted row, not the checked rows in idc.
            UIUtils.CheckError(!CheckModifyOtherLimit(row), CreateErrMessage("修改"));
            // The branch permission check runs on the server first. The editor opens in the MDI
            // area only from its callback, with the rule id as billindex and state 1.
            Service.CheckStypeLimitByModify(row.GetValue<string>("priceruleid"), () =>
            {
                ComplexRuleForPriceAction complex = ObjectFactory.Create<ComplexRuleForPriceAction>(typeof(ComplexRuleForPriceAction));
                complex.PageParams["billindex"] = row.GetValue<string>("priceruleid");
                complex.state = 1;
                complex.ExecuteMDI();
            });
        }

        #region 行是否可选
        /// <summary>
        /// 判断勾选的规则是否可批量修改
        /// </summary>
        /// <returns></returns>
        private bool CheckBatchModifyOtherLimit()
        {
            // Stops at the first checked rule the user may not change. An empty selection returns
            // true, so callers test idc.Count separately.
            foreach (var item in idc)
            {
                if (!CheckModifyOtherLimit(item.Value)) return false;
            }
            return true;
        }

        /// <summary>
        /// 校验是否允许修改他人规则
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckModifyOtherLimit(IHashObject data)
        {
            string checke = data.GetValue<string>("checke");
            // A rule belongs to the user when its checke field equals UserInfo.UserID. Otherwise
            // LIMIT_PRICE_RULE_ALLROWOTHERMODIFY must be granted.
            return Limit.LIMIT_PRICE_RULE_ALLROWOTHERMODIFY || checke == UserInfo.UserID;
        }

        private string CreateErrMessage(string str)
        {
            return string.Format("不能{0}他人创建的取价规则！", str);
        }

        private string CreateBatchErrMessage(string str)
        {
            return string.Format("选中行存在无权{0}的他人创建取价规则！", str);
        }
        #endregion

        #region 合并选中规则id
        /// <summary>
        /// 合并选中规则ID
        /// </summary>
        /// <returns></returns>
        private string JoinRuleid()
        {
            // For keys 12 and 15 this builds "12,15," and then drops the trailing comma to give
            // "12,15". At least one entry is required, because with none Substring gets length -1
            // and throws. Every caller returns early when idc is empty.
            string ruleids = string.Empty;
            foreach (var item in idc)
            {
                ruleids += item.Key + ",";
            }
            return ruleids.Substring(0, ruleids.Length - 1);
        }
        #endregion

        #region 删除取价规则
        /// <summary>
        /// 删除取价规则，同时删除从表的信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDeleted(object sender, EventArgs e)
        {
            // The selection comes from idc, not from the grid's highlighted row, so checked rows
            // from other pages are included.
            if (idc.Count == 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("请勾选要处理的取价规则");
                return;
            }
            UIUtils.CheckError(!CheckBatchModifyOtherLimit(), CreateBatchErrMessage("删除"));
            MessageBox.Confirm("取价规则将被删除，确定继续？", result =>
            {
                if (!result) return;
                // "delete" and "deletestop" pick the server operation on the same deletedAll call.
                // The selection is cleared only after the success dialog is dismissed.
                Service.deletedAll(JoinRuleid(), "delete", () =>
                {
                    Galbenia.Windows.Common.MessageBox.Show("删除成功！", () =>
                    {
                        Form.selall.IsChecked = false;
                        idc.Clear();//清除历史选择记录
                        Form.grid.Pager.RefreshPage();
                    });
                });
            });
        }
        #endregion

        #region 批量审核和起用（执行）
        /// <summary>
        /// 批量审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doValaid(object sender, EventArgs e)
        {
            ValidOp(ValidType.VALID);
        }

        /// <summary>
        /// 批量作废
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStop(object sender, EventArgs e)
        {
            if (idc.Count == 0)
            {
                MessageBox.Show("请勾选要处理的取价规则");
                return;
            }
            UIUtils.CheckError(!CheckBatchModifyOtherLimit(), CreateBatchErrMessage("作废"));
            MessageBox.Confirm("取价规则将被作废，确定继续？", result =>
            {
                if (!result) return;
                // A result of 0 means success. Any other value shows the failure through the
                // helper, which also refreshes the grid. In both cases the selection is reset
                // afterwards.
                Service.doStop(JoinRuleid(), r =>
                {
                    if (r == 0)
                    {
                        MessageBox.Show("作废成功！", () =>
                        {
                            Form.grid.Pager.RefreshPage();
                        });
                    }
                    else
                    {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("作废失败！", Form.grid);
                    }
                    Form.selall.IsChecked = false;
                    idc.Clear();//清除历史选择记录
                });
            });
        }

        /// <summary>
        /// 批量删除已作废
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDeleteStop(object sender, EventArgs e)
        {
            if (idc.Count == 0)
            {
                MessageBox.Show("请勾选要处理的取价规则");
                return;
            }
            UIUtils.CheckError(!CheckBatchModifyOtherLimit(), CreateBatchErrMessage("删除"));
            MessageBox.Confirm("将对当前选中取价规则进行彻底清除，此操作不可逆，确定继续？", result =>
            {
                if (!result) return;
                Service.deletedAll(JoinRuleid(), "deletestop", () =>
                {
                    MessageBox.Show("清除成功！", () =>
                    {
                        Form.selall.IsChecked = false;
                        idc.Clear();//清除历史选择记录
                        Form.grid.Pager.RefreshPage();
                    });
                });
            });
        }

        #endregion

        #region 查看取价规则过程
        /// <summary>
        /// 查看取价规则过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadAuditBill(object sender, EventArgs e)
        {
            // Returns silently without the search permission. This matters because doShowDetail
            // calls this method on double-click.
            if (!Limit.LIMIT_PRICE_RULE_SEARCH)
                return;
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "没有选中信息！");
            ComplexRuleForPriceAction action = ObjectFactory.Create<ComplexRuleForPriceAction>(typeof(ComplexRuleForPriceAction));
            action.PageParams["billindex"] = row.GetValue<string>("priceruleid");
            action.ExecuteMDI();
        }

        #endregion

        /// <summary>
        /// 选择行改变，没有使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoSelectionChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Set when the branch-details dialog opens. The next doShowDetail call clears it and skips
        /// opening the rule view, so one double-click that shows branch details does not also open
        /// the rule.
        /// </summary>
        private bool flag = false;
        /// <summary>
        /// 查看所辖分支机构详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowStype(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
            {
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowStypeInfoAction));
            action.PageParams["id"] = row["priceruleid"];
            action.PageParams["flag"] = "pricerule";
            action.ExecuteModal();
            // The flag is set after ExecuteModal returns, just before the cell double-click
            // reaches doShowDetail.
            flag = true;
        }
        /// <summary>
        /// 双击grid单元格触发该方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            if (flag)
            {
                flag = false;
            }
            else
                doLoadAuditBill(null, null);
        }

        /// <summary>
        /// 根据选择变更，重新绑定历史选择数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChange(object sender, ColumnChangeEventArgs e)
        {
            // Checking a row adds its data under priceruleid, and unchecking removes it. After
            // that, doBindHistoryData recomputes the select-all box for the current page.
            IHashObject data = (IHashObject)e.RowData;
            if (data == null) return;
            bool chk = data.GetValue<bool>("chk");
            var key = data.GetValue<int>("priceruleid");
            if (chk)
                idc.Add(key, data);
            else
                idc.Remove(key);
            doBindHistoryData(sender, e);
        }

        #region 批量反审核和执行
        internal void doReValaid(object sender, EventArgs e)
        {
            ValidOp(ValidType.REVALID);
        }

        /// <summary>
        /// 状态变更操作(审核/反审核)
        /// </summary>
        /// <param name="type"></param>
        private void ValidOp(ValidType type)
        {
            // Audit, unaudit and the other batch actions share this empty-selection guard.
            if (idc.Count == 0)
            {
                MessageBox.Show("请勾选要处理的取价规则");
                return;
            }
            #region 检查选中行状态

            IList list = new HashObjectList();
            foreach (var item in idc)
            {
                IHashObject data = item.Value;
                int state = data.GetValue<int>("state");
                // Every checked rule must be in the state the operation starts from: audit (VALID
                // = 1) needs state 1 and unaudit (REVALID = 2) needs state 2. A single mismatch
                // shows a message and nothing is sent.
                if (state != (int)type)
                {
                    MessageBox.Show(string.Format("选中行中存在非”{0}“状态规则，请取消勾选！", type == ValidType.VALID ? "待审核" : "执行"));
                    return;
                }
                list.Add(data);
            }
            #endregion

            // The ownership check runs only after the state check has passed for all rows.
            UIUtils.CheckError(!CheckBatchModifyOtherLimit(), CreateBatchErrMessage(type == ValidType.VALID ? "审核" : "反审核"));
            // The service gets operation code 1 for audit and 2 for unaudit, matching the enum
            // values.
            Service.doValaid(type == ValidType.VALID ? 1 : 2, JoinRuleid(), r =>
            {
                string operate;
                if (r == 0)
                {
                    operate = type == ValidType.VALID ? "审核成功!" : "反审核成功！";
                    MessageBox.Show(operate, () =>
                    {
                        Form.grid.Pager.RefreshPage();
                    });
                }
                else
                {
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("操作失败！", Form.grid);
                }
                // The selection is reset whether the call succeeded or failed, since rule states
                // may have changed on the server.
                Form.selall.IsChecked = false;
                idc.Clear();//清除历史选择记录
            });
        }
        #endregion

        #endregion

        #region 账目表头列 全选事件
        /// <summary>
        /// 全选选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSelAll(object sender, EventArgs e)
        {
            // The header box only selects or deselects grid rows. Entries in idc change only
            // through DoChange.
            if (Form.selall.IsChecked)
                Form.grid.SelectAll();
            else
                Form.grid.DeselectAll();
        }
        #endregion


        #region 显示历史执行记录
        /// <summary>
        /// 设置规则记录默认值，选择过规则，翻页时，显示是否被选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            IList list = Form.grid.DataSource;

            #region 更改全选状态
            // check stays true only if every enabled row is checked, and disabled rows are
            // skipped. For example, with A enabled and checked, B disabled and unchecked, and C
            // enabled and checked, the result is true.
            bool check = true;
            int index = 0;
            foreach (IHashObject data in list)
            {
                if (idc.ContainsKey(data.GetValue<int>("priceruleid"))) data["chk"] = true;
                if (Form.grid.GetRowEnabled(index))
                {
                    if (!data.GetValue<bool>("chk"))
                    {
                        check = false;
                        // Leaving the loop here stops marking the remaining rows, which the next
                        // loop handles.
                        break;
                    }
                }
                index++;
            }
            #endregion

            #region 重新绑定历史选择记录
            // This pass sets chk on every row of the page whose id is in idc, including rows after
            // the point where the first loop stopped.
            foreach (IHashObject data in list)
            {
                if (idc.ContainsKey(data.GetValue<int>("priceruleid"))) data["chk"] = true;
            }
            #endregion

            #region set value
            // Sets the header box to show whether every enabled row on the page is checked.
            Form.selall.Value = check;
            #endregion
        }

        #endregion

        /// <summary>
        /// 选择记录集合，用于批量审核反审核执行
        ///第一个参数取价规则ID，后面的数据包含了当前取价规则的Priceruleid和state数据。
        /// </summary>
        IDictionary<int, IHashObject> idc = new Dictionary<int, IHashObject>();

        /// <summary>
        /// 审核状态
        /// </summary>
        private enum ValidType
        {
            /// <summary>
            /// The values equal both the rule state each operation requires and the operation code
            /// sent to the service.
            /// </summary>
            VALID = 1,
            REVALID = 2,
        }
    }
}
