/*
 * Drives the retail sales plan bill page: it loads the form, wires the grid's branch and person
 * selectors, validates input, recalculates line amounts and sends the bill to the service for
 * saving or saving with audit. Each grid row holds a branch (branchid, bcfullname), a responsible
 * person (etypeid, efullname), a quantity, an average price and a derived salemoney. Editing a row
 * has a set order: header fields first (checked by doCheck), then the branch, then the person,
 * then the numbers. Every edit sets BillModified, and Form_Closing reads it to decide whether to
 * offer a save before the page closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer;
using CarpaServer.SalePlan.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.SalePlan
{
    /// <summary>
    /// PageAction binds this logic to SalePlanBillForm and to SalePlanBillServiceProxy, which
    /// Service exposes for the asynchronous save and plan lookup calls.
    /// </summary>
    public class SalePlanBillAction : Galbenia.Windows.Controls.PageAction<SalePlanBillForm, SalePlanBillServiceProxy>
    {
        //数据是否有更改过
        private bool BillModified = false;
        /// <summary>
        /// Set to true while a save prompt from Form_Closing is open. Every prompt callback resets
        /// it before acting, so a second close request made during the prompt is cancelled.
        /// </summary>
        private bool isAskShowed = false;

        /// <summary>
        /// Wraps an existing form; the parameterless constructor relies on the base class, which
        /// presumably calls CreateForm.
        /// </summary>
        public SalePlanBillAction(SalePlanBillForm form) : base(form) { }
        public SalePlanBillAction() : base() { }

        /// <summary>
        /// Builds the form from the GAML layout resource; the control names used below (nbilldate,
        /// nplanname, Grid columns) come from that layout.
        /// </summary>
        protected override SalePlanBillForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanBillForm>("SalePlan/SalePlanBill.gaml");
        }

        /// <summary>
        /// Focus is placed on the bill date before base.Initialize runs. The selector parameters
        /// below are written after it, so the layout's own defaults are in place first and are then
        /// overridden here.
        /// </summary>
        public override void Initialize()
        {
            Form.nbilldate.Focus();

            // The maker selector is limited to the current branch for a JM operator; for anyone
            // else it is limited to the root id "00000".
            base.Initialize();
            //设置制单人选择器参数：
            ((IDictionary<string, object>)this.Form.nmakeetypeid.SelectorPageParams)["parentcontrolid"] = AppUtils.IsJmOperator ? ServerContext["Branchid"].ToString() : "00000";

            //单据使用机构设置：
            string Branchid = ServerContext["Branchid"].ToString();            
            // Branchid must have at least five characters, or Substring throws. Only the first
            // five characters are compared, so "0000412" counts as under 00004.
            bool scWSZX = Branchid.Substring(0, 5) == "00004" ? true : false;//对编号00004下的机构设置查询参数进行过滤
            // Both AfterEnterPress and AfterSelected go to the same handler, so choosing by
            // keyboard or by mouse fills the row the same way. The before-begin hook rebuilds the
            // filter each time the selector is about to run.
            ReportSelector branchSelector = (Form.Grid.Columns["branchcol"] as XWSelectorColumn).Selector as ReportSelector;
            branchSelector.AfterEnterPress = doGridCtypeSelectedPress;
            branchSelector.AfterSelected = doGridCtypeSelectedPress;
            branchSelector.SetParamsBeforeBegin = OnCtypeBeforeChange;//事件绑定
            SelectorColumn branchcol = Form.Grid.Columns["branchcol"] as XWSelectorColumn; 
            // The selecttype and paridfield values switch together on scWSZX, so the tree root and
            // the selector mode always match.
            branchcol.SelectorPageParams["selecttype"] = scWSZX ? 16 : 23; //机构和网点
            branchcol.SelectorPageParams["paridfield"] = scWSZX ? "00004" : "00000"; //设置parentid
            branchcol.SelectorPageParams["isonly"] = 1;
            branchcol.SelectorPageParams["singelmore"] = "S"; //数据选择模式,S:单选,M:多选,P:包含下级机构选择模式
            branchcol.SelectorPageParams["isvch"] = "1"; //表示只能选择与单据机构对应的机构
            branchcol.SelectorPageParams["QtyShow"] = false; //控制网点数量不需要显示
            branchcol.SelectorPageParams["isautofill"] = "1"; //设置搜索模式为自动填充
            branchcol.SelectorPageParams["isquickquery"] = "1"; //设置机构快速查询模式,0:不是,1:是
            // The person column is wired the same way as the branch column. Its parent branch is
            // not fixed here; OnEtypeBeforeChange sets it from the selected row each time.
            ReportSelector etypeSelector = (Form.Grid.Columns["etypecol"] as XWSelectorColumn).Selector as ReportSelector;
            etypeSelector.AfterEnterPress = doGridEtypeSelectedPress;
            etypeSelector.AfterSelected = doGridEtypeSelectedPress;
            etypeSelector.SetParamsBeforeBegin = OnEtypeBeforeChange;//事件绑定
            SelectorColumn etypecol = Form.Grid.Columns["etypecol"] as XWSelectorColumn;


            etypecol.SelectorPageParams["selecttype"] = 0; //机构人员
            etypecol.SelectorPageParams["isonly"] = 1;
            etypecol.SelectorPageParams["singelmore"] = "S"; //数据选择模式,S:单选,M:多选,P:包含下级机构选择模式
            etypecol.SelectorPageParams["isvch"] = "1"; //表示只能选择与单据机构对应的操作员
            etypecol.SelectorPageParams["QtyShow"] = false; //控制网点数量不需要显示
            etypecol.SelectorPageParams["isautofill"] = "1"; //设置搜索模式为自动填充
            etypecol.SelectorPageParams["bdisplaystop"] = "0"; //false表示不显示已停用人员
            etypecol.SelectorPageParams["isquickquery"] = "1"; //设置机构快速查询模式,0:不是,1:是


            // This handler is attached once per Initialize call; calling Initialize again would
            // attach it twice.
            Form.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(Form_Closing);//绑定关闭窗体事件
        }

        //关闭窗体时，如果数据有变化，则提示是否保存
        protected void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While a prompt is open, any further close is cancelled at once so a second dialog
            // never stacks on top of the first.
            if (isAskShowed) { e.Cancel = true; return; }
            // An unmodified bill closes with no prompt. If the user has neither the LSJHD_BC nor
            // the LSJHD_SHBBC right, a modified bill also closes with no prompt.
            if (BillModified)
            {
                if ((bool)ServerContext["LSJHD_BC"] || (bool)ServerContext["LSJHD_SHBBC"]) //保存和审核并保存功能必须有一个拥有
                {
                    // The close is always cancelled while the prompt is shown; the form only
                    // closes later through the "直接关闭" branch.
                    e.Cancel = true;
                    isAskShowed = true;
                    if (!(bool)ServerContext["LSJHD_BC"])//只有审核并保存功能
                    {
                        MessageBox.Ask("当前单据已经发生改变，是否审核并保存单据？", new string[] { "审核并保存", "直接关闭", "取消" }, delegate(int flag)
                        {
                            isAskShowed = false;
                            switch (flag)
                            {
                                case 0: this.doSaveAndAduit(); break;
                                // BillModified is cleared before Close, so the Closing event this
                                // raises passes straight through instead of asking again.
                                case 1: this.BillModified = false; this.Form.Close(); break;
                                case 2: break;
                            }
                        });
                    }
                    else if (!(bool)ServerContext["LSJHD_SHBBC"])//只有保存功能
                    {
                        MessageBox.Ask("当前单据已经发生改变，是否保存单据？", new string[] { "保存", "直接关闭", "取消" }, delegate(int flag)
                        {
                            isAskShowed = false;
                            switch (flag)
                            {
                                // Saving does not close the page: a new bill is refreshed and an
                                // edited bill ends through DoOk inside doSave's callback.
                                case 0: this.doSave(); break;
                                case 1: this.BillModified = false; this.Form.Close(); break;
                                case 2: break;
                            }
                        });
                    }
                    else//都有功能
                    {
                        // With both rights the dialog has four buttons, so the flag indexes move
                        // by one compared with the two single-right dialogs.
                        MessageBox.Ask("当前单据已经发生改变，是否保存单据？", new string[] { "保存", "审核并保存", "直接关闭", "取消" }, delegate(int flag)
                        {
                            isAskShowed = false;
                            switch (flag)
                            {
                                case 0: this.doSave(); break;
                                case 1: this.doSaveAndAduit(); break;
                                case 2: this.BillModified = false; this.Form.Close(); break;
                                case 3: break;
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 机构选择框事件，也就是执行机构单元格事件
        /// </summary>
        public bool OnCtypeBeforeChange(object sender, string PageUrl, bool IsEnterPress)
        {
            // Opening the branch selector is refused until the header date, plan and maker are
            // filled in.
            if (!doCheck()) { return false; }

            //单据使用机构设置：
            string Branchid = ServerContext["Branchid"].ToString();
            // The filter is rebuilt from scratch on every call. For example, with Branchid
            // "0000412" and rows holding "A1" and "B2", sqlforwhere becomes " and bctypeid like
            // '00004%' and bctypeid <> 'A1' and bctypeid <> 'B2'".
            bool scWSZX = Branchid.Substring(0, 5) == "00004" ? true : false;//对编号00004下的机构设置查询参数进行过滤
            //对编号00004下的机构设置选择器的快速查询参数
            SelectorColumn branchcol = Form.Grid.Columns["branchcol"] as XWSelectorColumn;
            // Single quotes are doubled before being placed inside the SQL literal.
            branchcol.SelectorPageParams["sqlforwhere"] = scWSZX ? " and bctypeid like '" + Branchid.Substring(0, 5).Replace("'", "''") + "%'" : "";
            
            //根据已选数据设置查询参数中的过滤项
            IList grid = Form.Grid.SaveData();
            // Branches already used on any row, including the current one, are left out of the
            // selector, so a branch cannot be picked twice from the list.
            foreach (IHashObject ho in grid)
                if ((ho.GetValue<string>("branchid") ?? "") != "")
                    branchcol.SelectorPageParams["sqlforwhere"] += string.Format(" and bctypeid <> '{0}'", ho.GetValue<string>("branchid").Replace("'", "''"));

            return true;
        }
        /// <summary>
        /// 机构选择框事件，也就是执行机构单元格事件
        /// </summary>
        internal void doGridCtypeSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            XWGrid grid = this.Form.Grid;
            // Nothing happens when the selector returns no rows, so cancelling the selector leaves
            // the row as it was.
            if (objReturn != null && objReturn.GetValue<int>("returndatacount") > 0)
            {
                // sel0 is a copy taken before any change, so a duplicate branch can be undone by
                // writing the old row back.
                IHashObject sel = grid.SelectedRowData ?? new HashObject();
                IHashObject sel0 = sel.Clone();//当发生机构重复时取消当前操作

                // This runs before the new branch is written, so it acts on the row's previous
                // values: a row whose branchid is empty is deleted, and otherwise its person,
                // quantity, price and amount are blanked.
                DoBranchcolChanged();
                // In single-select mode only one row comes back; if several did, the last one
                // would win.
                foreach (IHashObject returnData in objReturn.GetValue<IList>("returndata"))
                {                    
                    sel["branchid"] = returnData.GetValue<string>("branchid");
                    sel["bcfullname"] = returnData.GetValue<string>("bcfullname");
                }

                //防止执行机构重复：
                for (int i = 0; i < ((XWGrid)grid).RecordCount; i++)
                {
                    // Only the other rows are compared. A match puts the saved copy back, shows
                    // the name of the duplicate branch and returns without writing sel.
                    if (i == ((XWGrid)grid).SelectedRowIndex) continue;
                    if (((XWGrid)grid).FindRowData(i) != null && ((XWGrid)grid).FindRowData(i).Count > 0)
                        if (((XWGrid)grid).FindRowData(i)["branchid"].ToString() == sel["branchid"].ToString())
                        {
                            ((XWGrid)grid).ModifySelectedRowData(sel0);                            
                            // Focus goes back to the first column after the message is closed.
                            MessageBox.Show(string.Format("执行机构【{0}】已经设置，不可重复设置！", sel["bcfullname"].ToString()), delegate() { ((XWGrid)grid).Columns[0].Focus(); });//当错误时焦点退回到第一列
                            return;
                        }
                }

                ((XWGrid)grid).ModifySelectedRowData(sel);
                // On success the cursor moves on to the person column when the layout has one.
                if (this.Form.Grid.FindColumn("etypecol") != null)
                    ((XWGrid)grid).Columns["etypecol"].Focus();
            }
        }

        /// <summary>
        /// 负责人选择框事件，也就是负责人单元格事件
        /// </summary>
        public bool OnEtypeBeforeChange(object sender, string PageUrl, bool IsEnterPress)
        {
            // The person selector needs both the header fields and a branch on the current row,
            // because its list is scoped to that branch.
            if (!doCheck()) { return false; }
            IHashObject sel = Form.Grid.SelectedRowData;
            if (sel == null || (sel.GetValue<string>("branchid") ?? "") == "")
            {
                MessageBox.Show("请先选择执行机构");
                Form.Grid.FindColumn("branchcol").Focus();
                return false;
            }

            SelectorColumn etypecol = Form.Grid.Columns["etypecol"] as XWSelectorColumn;
            // parentcontrolid is written on every open, so moving to a row with another branch
            // gives that row's people.
            etypecol.SelectorPageParams["parentcontrolid"] = sel.GetValue<string>("branchid");
            return true;
        }
        /// <summary>
        /// 负责人选择框事件，也就是负责人单元格事件
        /// </summary>
        internal void doGridEtypeSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            // The chosen person is copied into the selected row and the cursor moves on to the
            // quantity column, if the layout has one.
            XWGrid grid = this.Form.Grid;

            if (objReturn != null && objReturn.GetValue<int>("returndatacount") > 0)
            {
                IHashObject sel = grid.SelectedRowData ?? new HashObject();
                foreach (IHashObject returnData in objReturn.GetValue<IList>("returndata"))
                {
                    sel["etypeid"] = returnData.GetValue<string>("etypeid");
                    sel["efullname"] = returnData.GetValue<string>("efullname");
                }
                grid.ModifySelectedRowData(sel);
                if (this.Form.Grid.FindColumn("countcol") != null)
                    ((XWGrid)grid).Columns["countcol"].Focus();
            }   
        }
        /// <summary>
        /// 检查部分必填参数以及字段是否管理人为空
        /// </summary>
        public bool doCheck()
        {
            // Fields are checked in on-screen order: the first empty one gets a message and the
            // focus, so the user fixes them one at a time.
            if (this.Form.nbilldate.Text == "")
            {
                MessageBox.Show("请先选择录单日期");
                this.Form.nbilldate.Focus();
                return false;
            }
            if (this.Form.nplanname.Text == "")
            {
                MessageBox.Show("请先选择零售计划");
                this.Form.nplanname.Focus();
                return false;
            }
            if (this.Form.nmakeetypeid.Text == "")
            {
                MessageBox.Show("请先选择制定人");
                this.Form.nmakeetypeid.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 选择零售计划时自动为其他相关字段赋值
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            // The plan id is read from the control's Value, not its display Text, and is sent to
            // the service to look up the plan period.
            string value=((EditControl)this.Form.nplanname).Value.ToString();
            // The lookup is asynchronous; start and end dates arrive in the callback, and if
            // several rows come back the last one wins.
            this.Service.dropDownDate(value,
                delegate(System.Collections.IList list)
                {
                    if (list == null) { return; }
                    foreach (IHashObject ho in list)
                    {
                        this.Form.nstartdate.Text = ho.GetValue<string>("startdate");
                        this.Form.nenddate.Text = ho.GetValue<string>("enddate");
                    }
                });
            // This is set at once, before the lookup returns, so choosing a plan always marks the
            // bill as changed.
            BillModified = true;
        }
        /// <summary>
        /// 修改表格的“零售数量”与“平均零售单价”后重新计算零售额
        /// </summary>
        internal void doMoney(object sender, EventArgs e)
        {
            // When a precondition fails, the row's entered values are cleared instead of kept, so
            // amounts are never computed on rows missing a header field, a branch or a person.
            if (!doCheck())
            {
                //清除已选中的行数据。
                this.Form.Grid.SelectedRowData.Clear();
                return;
            }

            IHashObject sel = Form.Grid.SelectedRowData;
            if (sel == null) return;
            if ((sel.GetValue<string>("branchid") ?? "") == "")
            {
                MessageBox.Show("请先选择执行机构");
                //清除已选中的行数据。
                this.Form.Grid.SelectedRowData.Clear();
                Form.Grid.FindColumn("branchcol").Focus();
                return;
            }
            if ((sel.GetValue<string>("etypeid") ?? "") == "")
            {
                MessageBox.Show("请先选择负责人");
                //清除已选中的行数据。
                this.Form.Grid.SelectedRowData.Clear();
                ((XWGrid)this.Form.Grid).FindColumn("etypecol").Focus();
                return;
            }
            // salemoney is quantity times average price, rounded to ConfigNum_Total decimals with
            // Math.Round's default to-even rule. For example, 2 × 1.125 = 2.25 with one decimal
            // gives 2.2, not 2.3.
            sel["salemoney"] = System.Math.Round(sel.GetValue<decimal>("salecount") * sel.GetValue<decimal>("averagesaleprice"), (int)ServerContext["ConfigNum_Total"]);            
            Form.Grid.ModifySelectedRowData(sel);
        }
        /// <summary>
        /// 保存
        /// </summary>
        internal void doSave(object sender, EventArgs e)
        {
            // The event-handler overloads only forward, so the toolbar and the close prompt share
            // one save path.
            this.doSave();
        }
        private void doSave()
        {
            // The grid is checked after the form data is collected, so an invalid grid stops the
            // save before any service call.
            IHashObject sd = Form.SaveData();
            if (!this.CheckGridData()) { return; }
            // vchcode comes from the page parameters when the form data lacks it; 0 means a new
            // bill and any other value edits an existing one.
            if (!sd.ContainsKey("vchcode")) { sd.Add("vchcode", this.PageParams.GetValue<int>("vchcode")); }
            if (this.PageParams.GetValue<int>("vchcode") == 0)
            {
                // The save modes form a two-by-two scheme: 1 saves a new bill, 2 saves and audits
                // it, 3 saves an edit and 4 saves and audits an edit.
                this.Service.SaveBillData(sd, 1, delegate(IHashObject resultData)
                {
                    // State 1 is success, and state 2 means other bills for the same plan already
                    // use some of these branches; any other state is a failure.
                    if (resultData.GetValue<int>("state") == 1)
                    {
                        MessageBox.Show("单据保存成功!",
                            delegate()
                            {
                                this.BillModified = false;
                                // After a new bill is saved the form is refreshed and stays open
                                // for another entry.
                                this.Form.Refresh();
                            });
                    }
                    else if(resultData.GetValue<int>("state") == 2)
                    {
                        // The service gives a 1-based rowindex, so 1 is subtracted before the
                        // offending row is selected and its branch cell focused.
                        MessageBox.Show(((EditBase)this.Form.nplanname).Text+"对应的其它单据已经包含以下执行机构:\n"+resultData.GetValue<string>("branchname")+"\n本单不能重复包含以上机构！",
                            delegate()
                            {
                                ((XWGrid)this.Form.Grid).SetSelectedRowIndex(resultData.GetValue<int>("rowindex")- 1, false);
                                ((XWGrid)this.Form.Grid).FindColumn("branchcol").Focus();
                            });                       
                    }
                    else
                        MessageBox.Show("单据保存失败!");
                });
            }
            else
            {
                this.Service.SaveBillData(sd, 3, delegate(IHashObject resultData)
                {
                    if (resultData.GetValue<int>("state") == 1)
                        MessageBox.Show("单据修改成功!",
                            delegate()
                            {
                                this.BillModified = false;
                                // After an edit is saved the page ends through DoOk instead of
                                // refreshing.
                                this.Form.DoOk();
                            });
                    else if (resultData.GetValue<int>("state") == 2)
                    {
                        MessageBox.Show(((EditBase)this.Form.nplanname).Text + "对应的其它单据已经包含以下执行机构:\n" + resultData.GetValue<string>("branchname") + "\n本单不能重复包含以上机构！",
                            delegate()
                            {
                                ((XWGrid)this.Form.Grid).SetSelectedRowIndex(resultData.GetValue<int>("rowindex")- 1, false);
                                ((XWGrid)this.Form.Grid).FindColumn("branchcol").Focus();
                            });                       
                    }
                    else
                        MessageBox.Show("单据修改失败!");
                });
            }
            
        }
        /// <summary>
        /// 保存并审核
        /// </summary>
        internal void doSaveAndAduit(object sender, EventArgs e)
        {
            this.doSaveAndAduit();
        }
        /// <summary>
        /// This follows the same steps as doSave, using modes 2 and 4 and audit wording in the
        /// messages.
        /// </summary>
        private void doSaveAndAduit()
        {
            IHashObject sd = Form.SaveData();
            if (!this.CheckGridData()) { return; }
            if (!sd.ContainsKey("vchcode")) { sd.Add("vchcode", this.PageParams.GetValue<int>("vchcode")); }

            if (this.PageParams.GetValue<int>("vchcode") == 0)
            {
                this.Service.SaveBillData(sd, 2, delegate(IHashObject resultData)
                {
                    if (resultData.GetValue<int>("state") == 1)
                        MessageBox.Show("单据保存并审核成功!",
                            delegate()
                            {
                                this.BillModified = false;
                                this.Form.Refresh();
                            });
                    else if (resultData.GetValue<int>("state") == 2)
                    {
                        MessageBox.Show(((EditBase)this.Form.nplanname).Text + "对应的其它单据已经包含以下执行机构:\n" + resultData.GetValue<string>("branchname") + "\n本单不能重复包含以上机构！",
                            delegate()
                            {
                                ((XWGrid)this.Form.Grid).SetSelectedRowIndex(resultData.GetValue<int>("rowindex") - 1, false);
                                ((XWGrid)this.Form.Grid).FindColumn("branchcol").Focus();
                            });                            
                    }
                    else
                        MessageBox.Show("单据保存审核失败!");
                });
            }
            else
            {
                this.Service.SaveBillData(sd, 4, delegate(IHashObject resultData)
                {
                    if (resultData.GetValue<int>("state") == 1)
                        MessageBox.Show("单据修改并审核成功!",
                            delegate()
                            {
                                this.BillModified = false;
                                this.Form.DoOk();
                            });
                    else if (resultData.GetValue<int>("state") == 2)
                    {
                        MessageBox.Show(((EditBase)this.Form.nplanname).Text + "对应的其它单据已经包含以下执行机构:\n" + resultData.GetValue<string>("branchname") + "\n本单不能重复包含以上机构！",
                            delegate()
                            {
                                ((XWGrid)this.Form.Grid).SetSelectedRowIndex(resultData.GetValue<int>("rowindex") - 1, false);
                                ((XWGrid)this.Form.Grid).FindColumn("branchcol").Focus();
                            });
                    }
                    else
                        MessageBox.Show("单据修改审核失败!");
                });
            }
        }
        /// <summary>
        /// 机构改变时清空表格数据
        /// </summary>
        internal void DoBranchChanged(object sender, EventArgs e)
        {
            // Changing the header branch clears every line, since each line's branch and person
            // were chosen under the old one.
            this.Form.Grid.Clear();
        }
        /// <summary>
        /// 执行机构改变，清除负责人编码等.
        /// </summary>
        internal void DoBranchcolChanged(object sender, ColumnChangeEventArgs e)
        {
            this.DoBranchcolChanged();
        }

        /// <summary>
        /// The person and every number on the row depend on the branch, so they are reset together
        /// and the row has to be filled again.
        /// </summary>
        private void DoBranchcolChanged()
        {
            IHashObject sel = this.Form.Grid.SelectedRowData;
            // Empty or missing rows are skipped, so the grid event can fire on a blank row without
            // any effect.
            if (sel == null || sel.Count==0) return;
            if ((sel["branchid"].ToString() ?? "") == "") { ((XWGrid)this.Form.Grid).DeleteSelectedRow(); return; }
            sel["etypeid"] = "";
            sel["efullname"] = "";
            sel["salecount"] = null;            
            sel["averagesaleprice"] = null;
            sel["salemoney"] = null;
            this.Form.Grid.ModifySelectedRowData(sel);
        }
        /// <summary>
        /// 表格开始编辑时判断单据机构和负责人机构是否已经输入内容
        /// </summary>
        internal void doBeginEdit(object sender, Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e)
        {
            IHashObject sel = Form.Grid.SelectedRowData;
            // Only the quantity and price cells are guarded: editing is cancelled unless the row
            // has both keys and neither is an empty string.
            if (e.Column.DataField == "salecount" || e.Column.DataField == "averagesaleprice")
            {
                if (sel == null || !sel.Keys.Contains("branchid") || !sel.Keys.Contains("etypeid"))//这里的sel.Keys.Contains("branchid")决定了执行机构这一列必须要有
                {
                    e.Cancel = true;
                }
                else
                {
                    if (sel.Keys.Contains("branchid"))
                        if(sel["branchid"].ToString()=="") e.Cancel = true;
                    if (sel.Keys.Contains("etypeid"))
                        if (sel["etypeid"].ToString() == "") e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// 数据保存时候检查grid数据的完整性，以及数字大小问题
        /// </summary>
        bool CheckGridData()
        {
            // An empty grid fails at once, because a bill must have at least one line.
            if (Form.Grid.RecordCount == 0)
            {
                MessageBox.Show("没有明细记录！");
                return false;
            }
            IList lDetail = Form.Grid.SaveData();
            // i follows the row position, so the messages show i + 1 (1-based) while
            // SetSelectedRowIndex takes i (0-based).
            int i = 0;
            foreach (HashObject ho in lDetail)
            {
                // A missing key and an empty value give the same message and focus; rows are
                // checked in order and the first failure stops the check.
                if (ho.ContainsKey("etypeid") == false)
                {
                    MessageBox.Show(string.Format("第{0}行记录未设置负责人！", i + 1));
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                    this.Form.Grid.FindColumn("etypecol").Focus();
                    return false;
                }
                else if ((ho.GetValue<string>("etypeid") ?? "") == "")
                {
                    MessageBox.Show(string.Format("第{0}行记录未设置负责人！", i + 1));
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                    this.Form.Grid.FindColumn("etypecol").Focus();
                    return false;
                }
                if (ho.ContainsKey("salecount") == false)
                {
                    MessageBox.Show(string.Format("第{0}行记录的零售数量应设置一个大于0的数字！", i + 1));
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                    this.Form.Grid.FindColumn("salecount").Focus();
                    return false;
                }
                else if ((ho.GetValue<string>("salecount") ?? "") == "" || ho.GetValue<decimal>("salecount") == 0)
                {
                    MessageBox.Show(string.Format("第{0}行记录的零售数量应设置一个大于0的数字！", i + 1));
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                    this.Form.Grid.FindColumn("salecount").Focus();
                    return false;
                }
                else if (ho.GetValue<decimal>("salecount") >= 10000000)
                {
                    MessageBox.Show(string.Format("第{0}行记录的零售数量应设置一个小于10000000的数字！", i + 1));
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                    this.Form.Grid.FindColumn("salecount").Focus();
                    return false;
                }
                // The average price goes through the same three checks as the quantity: present,
                // not blank or zero, and below 10000000.
                if (ho.ContainsKey("averagesaleprice") == false)
                {
                    MessageBox.Show(string.Format("第{0}行记录的平均零售单价应设置一个大于0的数字！", i + 1));
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                    this.Form.Grid.FindColumn("averagesaleprice").Focus();
                    return false;
                }
                else if ((ho.GetValue<string>("averagesaleprice") ?? "") == "" || ho.GetValue<decimal>("averagesaleprice") == 0)
                {
                    MessageBox.Show(string.Format("第{0}行记录的平均零售单价应设置一个大于0的数字！", i + 1));
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                    this.Form.Grid.FindColumn("averagesaleprice").Focus();
                    return false;
                }
                else if (ho.GetValue<decimal>("averagesaleprice") >= 10000000)
                {
                    MessageBox.Show(string.Format("第{0}行记录的平均零售单价应设置一个小于10000000的数字！", i + 1));
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                    this.Form.Grid.FindColumn("averagesaleprice").Focus();
                    return false;
                }
                i++;
            }
            return true;
        }
        /// <summary>
        /// Any grid change marks the bill as modified so that closing will offer a save.
        /// </summary>
        internal void doGridDataChanged(object sender, EventArgs e)
        {
            BillModified = true;
        }

        //单据修改判断
        internal void DoBillChanged(object sender, EventArgs e)
        {
            // The header fields' change handler also sets the flag, so changes to the header and
            // to the grid count alike.
            BillModified = true;
        }
    }
}
