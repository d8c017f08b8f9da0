/*
 * Lets the user pick account subjects from a grid, saves the grid rows through the service, and
 * then opens a report window chosen by the server context's "mode" value. SelectAll and CancleAll
 * only change the grid's selection. SelectOk does the save, and only after the service reports
 * success does it open the report and close the form with DoOk.
 */
namespace CarpaClient.Account
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Account.Proxy;
    using CarpaClient.vch;
    using CarpaClient.Selector;
    using CarpaClient.Base;

    /// <summary>科目范围配置PageAction类</summary>
    public class GroupAtypeAction : PageAction<GroupAtypeForm, GroupAtypeServiceProxy>
    {
        /// <summary>初始化</summary>
        public override void Initialize()
        {
            base.Initialize();
        }


        internal void SelectAll(object sender, System.EventArgs e)
        {
            //全选
            this.Form.grid.SelectAll();
            return;
        }

        internal void CancleAll(object sender, System.EventArgs e)
        {
            //清除
            this.Form.grid.DeselectAll();
        }

        internal void SelectOk(object sender, System.EventArgs e)
        {
            //配置完成
            if (this.Form.grid.RecordCount < 1) return;
            // The whole grid's row data is sent to the service; the selection count below only
            // decides whether the save may go ahead.
            IList rows = this.Form.grid.SaveData();
            if (this.Form.grid.SelectedItems.Count == 0)
            {
                MessageBox.Show("请至少选择一个会计科目！");
                return;
            }
            GroupAtypeServiceProxy Proxy= this.Service;
            IList CGroupAtypeInfos = rows;
            Proxy.ChangGroupAtypeDetail(CGroupAtypeInfos, (ReturnValue) =>
                {
                    // Any non-zero return value counts as failure: the message is shown and the
                    // form stays open.
                    if (ReturnValue != 0)
                    {
                        MessageBox.Show("选择信息更新失败！");
                        return;
                    }
                    else
                    {
                        // Modes are matched with string Contains, so "B" or "E" opens the cost
                        // report, "D" opens the department report, and "C" opens the branch
                        // report. An empty mode also matches the first branch, because every
                        // string contains the empty string.
                        string stchmode = this.ServerContext["mode"].ToString();
                        PageAction action;
                        if ("B,E".Contains(stchmode))
                        {
                            //报表“费用分析月报”,“成本计算”
                            action = new CarpaClient.Account.BcostStatAction();
                            action.PageParams.Add("mode", stchmode);
                            action.ExecuteMDI();
                        }
                        else if ("D".Contains(stchmode))
                        {
                            //报表“费用部门核算月报”
                            action = new CarpaClient.Account.DePartFeeRptAction();
                            action.PageParams.Add("mode", stchmode);
                            action.ExecuteMDI();
                        }
                        else if ("C".Contains(stchmode))
                        {
                            //报表“费用网点核算月报”
                            action = new CarpaClient.Account.BranchFeeRptAction();
                            action.PageParams.Add("mode", stchmode);
                            action.ExecuteMDI();
                        }
                        // The form closes after a successful save even when the mode matched no
                        // report.
                        this.Form.DoOk();
                        return;
                    }
                });
        }


        /// <summary>GroupAtypeAction构造函数</summary>
        public GroupAtypeAction(GroupAtypeForm form) :
                base(form)
        {
        }

        /// <summary>GroupAtypeAction构造函数</summary>
        public GroupAtypeAction()
        {
        }

        /// <summary>创建表单</summary>
        protected override GroupAtypeForm CreateForm()
        {
            return GamlReader.LoadForm<GroupAtypeForm>("Account/GroupAtype.gaml");
        }
    }
}
