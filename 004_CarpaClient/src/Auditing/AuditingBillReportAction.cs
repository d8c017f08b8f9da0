/*
 * Lists bills awaiting audit and runs audit, reverse audit, audit history and bill viewing from
 * the selected grid row. Initialize sets the root of the employee and customer selectors and the
 * bill-type filter, depending on whether the server context says branch management is enabled.
 * Single audit and batch audit both open a modal deal page with the bill's code, its branch ids
 * and an index type taken from its vchtype. Batch audit opens one such page per selected row in
 * turn, using the shared loopIndex counter and each page's Closed event. Audit, batch audit and
 * reverse audit reload the grid pager when their dialog closes or the service call succeeds.
 */
namespace CarpaClient.Auditing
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
    using CarpaServer.Auditing.Proxy;
    using CarpaClient.vch;
    using CarpaClient.Selector;
    using CarpaClient;

    /// <summary>待审单据查询PageAction类</summary>
    public class AuditingBillReportAction : PageAction<AuditingBillReportForm, AuditingBillReportServiceProxy>
    {
        /// <summary>
        /// Position of the next selected row to open during batch audit; doAllAuditBill resets it
        /// to 0 and OpenForm advances it.
        /// </summary>
        private int loopIndex;
        /// <summary>初始化</summary>
        public override void Initialize()
        {
            base.Initialize();
            // 网点管理未开,员工参照加载整个企业的,客户加载本企业客户,单据类型加载非账款单据类型
            if (!(bool)ServerContext["BCIsEnabled"])
            {
                base.Form.Employee.SetSelectorEditParentId(ServerContext["tcbranchid"].ToString());
                base.Form.sBtype.SetSelectorEditParentId(ServerContext["tcbranchid"].ToString());
                // Each filter is a SQL fragment that starts with " and ", so it is written to
                // extend an existing condition.
                base.Form.sVtype.SetSelectorSqlForWhere(" and  vchtype in(8,11,24,12,45,17,21,9,14,57,16,223,232,234,4,66,115,116,128,129,125,35,36,93,77,126,139,150,251,252,253) ");
            }
            // 网点管理已开,员工参照加载总部的,往来单位加载所有地点的,单据类型加载账款单据类型
            else
            {
                // With branch management on, both selectors are rooted at the fixed id "00000"
                // instead of the user's branch, and the type list is a superset of the one in the
                // other branch.
                base.Form.Employee.SetSelectorEditParentId("00000");
                base.Form.sBtype.SetSelectorEditParentId("00000");
                base.Form.sVtype.SetSelectorSqlForWhere(" and  vchtype in(8,11,24,12,45,7,34,6,17,21,9,14,57,16,211,218,212,221,222,223,224,232,234,4,66,115,116,128,129,125,35,36,93,77,126,139,150,251,252,78,84,85,100,253) ");
            }
        }

        ///<summary>查询确认，更新datagrid数据源</summary>
        internal void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject CQuery = this.Form.SaveData();
            // The dates are checked on the saved query, the same values the pager would send; when
            // they are out of order the grid keeps its previous data.
            if (CQuery.GetValue<DateTime>("startdate") > CQuery.GetValue<DateTime>("enddate"))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else
            {
                this.Form.grid.Pager.Refresh(CQuery);
            }
        }

        ///<summary>审核</summary>
        internal void doAuditBill(object sender, System.EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            // Only rows whose ifaudit text is exactly 待审核 can be audited, because the status is
            // compared as display text.
            if (row["ifaudit"].ToString() != "待审核")
            {
                MessageBox.Show("单据必须是待审核状态才能实施审核或批量审核");
                return;
            }
            int BillIndexType=0;

            PageAction action = new AuditingBillDealAction();
            string VchType = row["vchtype"].ToString();
            // Types 7, 8, 211, 221 and 223 get index type 0 and every other type gets 1. OpenForm
            // repeats the same rule, so the two must change together.
            if (VchType == "7" || VchType == "8" || VchType == "211" || VchType == "221" || VchType == "223")
            {
                BillIndexType = 0;
            }
            else
            {
                BillIndexType = 1;
            }
            action.PageParams["billindextype"] = BillIndexType;
            action.PageParams["billnumberid"] = row["vchcode"];
            action.PageParams["branchid"] = row["branchid"];
            action.PageParams["branchid2"] = row["branchid2"];
            action.ExecuteModal();
            // This handler is attached right after ExecuteModal and reloads the grid with the
            // pager's current query when the deal page closes.
            action.Form.Closed += (sender1, e1) =>
            {
                this.Form.grid.Pager.Refresh();

            };
        }
        internal void doUnAuditBill(object sender, System.EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;


            // A posted bill is rejected here through CheckError, before any confirmation is shown.
            UIUtils.CheckError(row.GetValue<string>("ifaudit") == "审核已过账","单据已过账，不允许反审核");
            MessageBoxConfirm.ConfirmOk("反审核后，单据退回到原始草稿状态，且审核历史不保留，是否继续？", () =>
            {
                Service.ReverseAudit(row, result =>
                {
                    // Only a result whose type is "ok" leads to the success message and the grid
                    // reload; any other result gets no message here.
                    if (result["type"].ToString() != "ok") return;
                    MessageBox.Show("反审核成功！", () =>
                    {
                        this.Form.grid.Pager.Refresh();
                    });
                });
            });
        }
        
        
        internal void doShowAuditHistory(object sender, System.EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = new AuditingBillHistoryAction();
            // All of the row's fields are copied into the history page's parameters, so that page
            // sees the same keys as the grid row.
            row.CopyTo(action.PageParams);
            action.ExecuteModal();
        }
        
        
        ///<summary>查看单据并设置页面打印按钮不显示</summary>
        internal void doShowBill(object sender, System.EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            // Nothing opens unless ysdjEnabled is true; the check on the selected row comes
            // second.
            bool isCheck = (bool)ServerContext["ysdjEnabled"];
            if (!isCheck) return;
            if (row == null) return;
            string vchType = row["vchtype"].ToString();
            // vchcode is unboxed directly to int, so the row must hold it as an int; vchtype is
            // read as text and converted each time it is used.
            int vchcode = (int)row["vchcode"];
            string[] keys = new string[] { "IsShowPageButton" };
            // extendPara carries IsShowPageButton=false and is passed to EditBill and ShowBill,
            // but not to AcceptBill.
            IHashObject extendPara = new HashObject(keys, new object[] { false });
            // For approved bills, the callbacks reload the grid after the bill page finishes; for
            // any other status the bill opens without a reload.
            if (row["ifaudit"].ToString() == "审核通过")
            {
                if (VchUtils_OperateBill.IsAcceptBill(Convert.ToInt32(vchType)))
                {
                    VchUtils_OperateBill.AcceptBill(Convert.ToInt32(vchType), vchcode, (data1) =>
                    {
                        this.Form.grid.Pager.Refresh();
                    });
                }
                else
                {
                    VchUtils_OperateBill.EditBill(Convert.ToInt32(vchType), vchcode, (data1) =>
                    {
                        this.Form.grid.Pager.Refresh();
                    }, extendPara);
                }
            }
            else
            {
                if (VchUtils_OperateBill.IsAcceptBill(Convert.ToInt32(vchType)))
                {
                    VchUtils_OperateBill.AcceptBill(Convert.ToInt32(vchType), vchcode);
                }
                else
                {
                    VchUtils_OperateBill.ShowBill(Convert.ToInt32(vchType), vchcode, extendPara);
                }
            }
        }

        ///<summary>批审</summary>
        internal void doAllAuditBill(object sender, System.EventArgs e)
        {
            if (this.Form.grid.RecordCount < 1) return;//没有数据记录，无需执行任何操作
            if (this.Form.grid.SelectedItems.Count < 1) return;
            IList selectedRows = this.Form.grid.SelectedItems;
            bool flag = true;
            // Every selected row is checked, and the whole batch is refused if any one of them is
            // not 待审核.
            foreach (IHashObject BillRow in selectedRows)
            {
                if (BillRow["ifaudit"].ToString() != "待审核")
                {
                    flag = false;
                }
            }
            if (!flag)
            {
                MessageBox.Show("单据必须是待审核状态才能实施审核或批量审核");
                return;
            }
            // Batch audit starts at position 0; OpenForm opens one bill at a time and starts the
            // next one from the Closed event.
            loopIndex = 0;
            OpenForm(this.Form.grid.SelectedItems.Count, loopIndex);
        }
        private void OpenForm(int count, int position)//批量审核中
        {
            // Selected rows are found by scanning all grid rows for a true __selected flag, and
            // the one at the given position is taken. Example: with rows A (selected), B, C
            // (selected) and position 1, A is kept at i=0, then C is reached with i=1 and the loop
            // stops on C.
            IList rows = this.Form.grid.SaveData();
            int i = 0;
            IHashObject aRow = new HashObject();
            foreach (IHashObject row in rows)
            {
                if (!row.ContainsKey("__selected")) continue;
                if ((bool)row["__selected"])
                {
                    aRow = row;
                    if (i == position)
                    {
                        break;
                    }
                    i++;
                }
            }
            if (aRow == null) return;
            PageAction action = new AuditingBillDealAllAction();
            int BillIndexType = 0;

            string VchType = aRow["vchtype"].ToString();
            if (VchType == "7" || VchType == "8" || VchType == "211" || VchType == "221" || VchType == "223")
            {
                BillIndexType = 0;
            }
            else
            {
                BillIndexType = 1;
            }
            action.PageParams["billindextype"] = BillIndexType;
            action.PageParams["billnumberid"] = aRow["vchcode"];
            action.PageParams["branchid"] = aRow["branchid"];
            action.PageParams["branchid2"] = aRow["branchid2"];
            action.ExecuteModal();
            // loopIndex moves on before the page closes, so the handler compares the next position
            // with count. Example: with count 2, positions 0 and 1 are opened, and after the
            // second page closes, 2<2 fails and the grid reloads.
            loopIndex++;
            action.Form.Closed += (sender, e) =>
            {
                if (loopIndex < count)
                {
                    OpenForm(count, loopIndex);
                }
                else
                {
                    this.Form.grid.Pager.Refresh();
                }
            };
        }
        /// <summary>AuditingBillReportAction构造函数</summary>
        public AuditingBillReportAction(AuditingBillReportForm form) :
                base(form)
        {
        }
        
        /// <summary>AuditingBillReportAction构造函数</summary>
        public AuditingBillReportAction()
        {
        }
        
        /// <summary>创建表单</summary>
        protected override AuditingBillReportForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillReportForm>("Auditing/AuditingBillReport.gaml");
        }
    }
}
