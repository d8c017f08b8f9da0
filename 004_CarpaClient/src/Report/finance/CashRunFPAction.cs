/*
 * Edits the inflow and outflow amounts that each cash-flow item row takes for one voucher entry,
 * which is identified by the page parameters vchcodestr, atypeidstr and dlyorder, and writes them
 * back through the service proxy. Form_Loading builds the grid columns, and IniPage sets the
 * defaults. Closing runs CheckCtypeExist, then SaveDataCheck, which compares the totals with the
 * cashtotal parameter, checks the voucher's state and finally calls SaveData. CashOver is shared
 * by SaveDataCheck and SaveData and records whether the saved split balanced.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    /// <summary>
    /// CashRunFP页面的编程类。
    /// </summary>
    public class CashRunFPAction : PageAction<CashRunFPForm, CashRunFPServiceProxy>
    {
        #region 成员变量

        //判断现金流量的收入是否等于支出的变量

        private int CashOver;

        #endregion 成员变量

        public override void Initialize()
        {
            base.Initialize();
            IniPage();            
        }

        /// <summary>
        /// 加载表格
        /// </summary>
        public void Form_Loading(object sender, EventArgs e)
        {
            // Columns are cleared before being rebuilt so a repeated load does not stack
            // duplicates; both amount columns are editable, summed in the footer and send edits to
            // DoChange.
            this.Form.MainGrid.Columns.Clear();
            this.Form.MainGrid.ConfigID = 1010;
            this.Form.MainGrid.Columns.Add(HHColumn.CtypeColumn("cusercode,cfullname", "", "ctypeid", true, true));
            this.Form.MainGrid.Columns.Add(HHColumn.TextColumn("pzdate", "pzdate", false, true, HorizontalAlignment.Left));
            Column billDebit = HHColumn.BillAcTotalColumn("流入", "runin", true, true);
            billDebit.IsReadOnly = false;
            billDebit.SummaryKind = ColumnSummaryKind.Sum;
            billDebit.Change += DoChange;
            this.Form.MainGrid.Columns.Add(billDebit);
            Column billCredit = HHColumn.BillAcTotalColumn("流出", "runout", true, true);
            billCredit.IsReadOnly = false;
            billCredit.SummaryKind = ColumnSummaryKind.Sum;
            billCredit.Change += DoChange;
            this.Form.MainGrid.Columns.Add(billCredit);

            // Export is switched off unless LimitUtils.Limit grants the print right for this limit
            // id; the two HideRightClick calls remove context-menu entries by their captions.
            if (!LimitUtils.Limit(426, OperatorLimit.Print))
            {
                this.Form.MainGrid.AllowExport = false;
            }

            ReportCommon.HideRightClick(this.Form.MainGrid, "过滤");
            ReportCommon.HideRightClick(this.Form.MainGrid, "隐藏此列");
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        public void IniPage()
        {
            // CashOver starts at 1, the value SaveData passes on for a balanced split, and only
            // SaveDataCheck lowers it to 0. Row deletion is vetoed so the grid keeps the rows it
            // was loaded with.
            this.CashOver = 1;

            this.Form.MainGrid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(MainGrid_SelectedRowDeleting);
        }

        /// <summary>
        /// 不让表格删除行
        /// </summary>
        internal void MainGrid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// 将编辑列的值转换为金额后写回当前行
        /// </summary>
        internal void DoChange(object sender, ColumnChangeEventArgs e)
        {
            // The edited column comes from the sender, so one handler serves both runin and
            // runout; a missing or empty selected row is skipped.
            DataGrid grid = ((Column)sender).OwningGrid;
            IHashObject row = grid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            string dataField = ((Column)sender).DataField;

            // The cell is read back through FormatData.GetHashObject as a decimal with default 0
            // and written into the row, and ModifySelectedRowData pushes it to the grid so later
            // sums and SaveData read decimals.
            decimal num = FormatData.GetHashObject<decimal>(row, dataField, 0);
            row[dataField] = num;
            grid.ModifySelectedRowData(row);
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled here in every case, and the window closes only when a later
            // message callback or the save path calls Form.Close. If any row names an invalid
            // item, SaveDataCheck is never reached and nothing is saved.
            e.Cancel = true;
            if (CheckCtypeExist())
            {                
                SaveDataCheck();              
            }           
        }

        /// <summary>
        /// 检查输入的科目
        /// </summary>
        internal bool CheckCtypeExist()
        {
            IList items = this.Form.MainGrid.SaveData();
            foreach (IHashObject item in items)
            {
                // Only rows with a nonzero inflow or outflow are checked. The first row whose item
                // the service reports as classified or deleted shows a message with its
                // ctypeid_cfullname, closes the form once the message is dismissed, and returns
                // false.
                if (item.GetValue<decimal>("runin") != 0 || item.GetValue<decimal>("runout") != 0)
                {
                    string ctypeidID = item.GetValue<string>("ctypeid");
                    string ctypeid = item.GetValue<string>("ctypeid_cfullname");
                    if (Service.Ischeckcalss("C", ctypeidID))
                    {
                        GraspMessageBox.Show(ctypeid + "已经被分类，不能保存！", () =>
                        {
                            this.Form.Close();                        
                        });
                        return false;
                    }
                    else if (Service.Ischeckdel("C", ctypeidID))
                    {
                        GraspMessageBox.Show(ctypeid + "已经被删除，不能保存！", () =>
                        {
                            this.Form.Close();                        
                        });
                        return false;
                    }                   
                }               
            }
            return true;
        }

        /// <summary>
        /// 保存前的检查数据校验
        /// </summary>
        internal void SaveDataCheck()
        {
            decimal numBillDebit = 0;
            decimal numBillCredit = 0;
            bool isCheck = false;

            // The totals and isCheck come from one pass; isCheck turns true as soon as any row has
            // a nonzero amount.
            IList items = ((Galbenia.Windows.Controls.DataGrid)this.Form.MainGrid).SaveData();
            foreach (IHashObject item in items)
            {
                numBillDebit = numBillDebit + item.GetValue<decimal>("runin");
                numBillCredit = numBillCredit + item.GetValue<decimal>("runout");
                if (item.GetValue<decimal>("runin") != 0 || item.GetValue<decimal>("runout") != 0)
                {
                    isCheck = true;
                }
            }

            // The confirm appears only when the difference misses cashtotal and some amount was
            // entered. For example, inflows of 500 and outflows of 200 against a cashtotal of 300
            // skip it, while a cashtotal of 250 asks. When every amount is zero, the mismatch is
            // ignored and the balanced path runs.
            if (numBillDebit - numBillCredit != this.PageParams.GetValue<decimal>("cashtotal"))
            {
                if (isCheck)
                {
                    // CashOver drops to 0 before the answer arrives so SaveData marks the split
                    // unbalanced; if the user declines, focus returns to the grid and the next
                    // close attempt computes the flag again.
                    this.CashOver = 0;
                    GraspMessageBox.Confirm("现金流量分配中的流入、流出差额与对应会计科目借方、贷方差额不等，是否继续保存退出？", ok =>
                    {
                        if (ok)
                        {
                            // After confirmation, the same three voucher checks run as on the
                            // balanced path below, and each one that fails closes the form without
                            // saving. The return keeps the balanced path from also running.
                            if (Service.CheckIsLock(this.PageParams.GetValue<int>("vchcodestr"), PageParams.GetValue<string>("atypeidstr"), PageParams.GetValue<int>("dlyorder")))
                            {
                                GraspMessageBox.Show("该凭证已经被锁定,不能进行现金流量分配！", () =>
                                {
                                    Form.Close();   
                                });
                            }
                            else if (Service.IsExistFDlyNdx(PageParams.GetValue<int>("vchcodestr")))
                            {
                                GraspMessageBox.Show("该凭证可能已经被删除,不能进行现金流量分配！", () =>
                                {
                                    Form.Close();     
                                });
                            }
                            else if (Service.IsErrorFDlyNdx(PageParams.GetValue<int>("vchcodestr")))
                            {
                                GraspMessageBox.Show("该凭证已经被标错,不能进行现金流量分配！", () =>
                                {
                                    Form.Close();     
                                });
                            }
                            else 
                            {
                                SaveData();
                                this.Form.Close();
                            }  
                        }
                        else
                        {
                            this.Form.MainGrid.Focus();
                        }
                    });
                    return;
                }
            }
            // Balanced or empty splits set CashOver back to 1. The voucher is then checked for a
            // lock, then with IsExistFDlyNdx, then with IsErrorFDlyNdx, and only when all three
            // return false is the data saved and the form closed.
            CashOver = 1;
            if (Service.CheckIsLock(this.PageParams.GetValue<int>("vchcodestr"), PageParams.GetValue<string>("atypeidstr"), PageParams.GetValue<int>("dlyorder")))
            {
                GraspMessageBox.Show("该凭证已经被锁定,不能进行现金流量分配！", () =>
                {
                    Form.Close();   
                });
            }
            else if (Service.IsExistFDlyNdx(PageParams.GetValue<int>("vchcodestr")))
            {
                GraspMessageBox.Show("该凭证可能已经被删除,不能进行现金流量分配！", () =>
                {
                    Form.Close();     
                });
            }
            else if (Service.IsErrorFDlyNdx(PageParams.GetValue<int>("vchcodestr")))
            {
                GraspMessageBox.Show("该凭证已经被标错,不能进行现金流量分配！", () =>
                {
                    Form.Close();     
                });
            }
            else
            {
                this.SaveData();
                this.Form.Close();
            }                                    
        }

        /// <summary>
        /// 数据操作
        /// </summary>
        internal void SaveData()
        {
            int i = 0;
            int vchcodestr = this.PageParams.GetValue<int>("vchcodestr");
            string atypeidstr = this.PageParams.GetValue<string>("atypeidstr");
            int dlyorder = this.PageParams.GetValue<int>("dlyorder");
            string pzdate = this.PageParams.GetValue<string>("pzdate");
            string cashdesc = this.PageParams.GetValue<string>("cashdesc");

            //保存前删除之前的数据
            Service.DelCashRun();
            // Earlier rows for this voucher entry are deleted first so the inserts below replace
            // an earlier split instead of adding to it; DelCashRun is called without a key.
            Service.DelCashRunPre(vchcodestr, atypeidstr, dlyorder);
            Service.DelCashRunDetail(vchcodestr, atypeidstr, dlyorder);

            IList items = this.Form.MainGrid.SaveData();

            foreach (IHashObject item in items)
            {
                decimal runin = item.GetValue<decimal>("runin");
                decimal runout = item.GetValue<decimal>("runout");
                string ctypeid = item.GetValue<string>("ctypeid");
                int rowIndex = item.GetValue<int>("__rowIndex");
                    // A row with both amounts gives two detail inserts, with direction 0 for
                    // inflow and 1 for outflow, each carrying the grid's __rowIndex; zero sides
                    // are skipped.
                    if (runin != 0)
                    {
                        i = 1;
                        Service.InsertCashRunDetail(vchcodestr, atypeidstr, ctypeid, 0, pzdate, runin, rowIndex, dlyorder);
                    }
                    if (runout != 0)
                    {
                        i = 1;
                        Service.InsertCashRunDetail(vchcodestr, atypeidstr, ctypeid, 1, pzdate, runout, rowIndex, dlyorder);
                    }
            }

            // The summary row is written only when at least one detail was inserted. Rows (100, 0)
            // and (0, 40) give two details and one summary carrying CashOver, while an all-zero
            // grid leaves nothing after the deletes.
            if (i == 1)
            {
                Service.InsertCashRunPre(vchcodestr, atypeidstr, cashdesc, 0, this.CashOver, dlyorder);
            }
        }

        public CashRunFPAction(CashRunFPForm form)
            : base(form)
        {
        }

        public CashRunFPAction()
        {
        }

        protected override CashRunFPForm CreateForm()
        {
            return GamlReader.LoadForm<CashRunFPForm>("Report/finance/CashRunFP.gaml");
        }
    }
}
