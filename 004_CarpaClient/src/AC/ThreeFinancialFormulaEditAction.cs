/*
 * Lets a user build a report line's formula by picking rows and operators, while keeping two
 * strings in step: the visible txtFormula text, with one entry per line, and the hidden
 * hdValueFormula value, with codes ended by commas and full-width ＋ or － placed directly between
 * them. Selecting a tree node or running a query refreshes the paged grid with the node as parid,
 * plus the stype and the filter; TreeVisible then adjusts the layout. The sum-column checkbox
 * switches between picking rows from grid and picking items from itemgrid, and clears the formula
 * each time it changes. doSaveFormula sends the hidden value to the service along with the page
 * parameters. doStypeChange reloads the stored formula and the default formula whenever the stype
 * changes.
 */
using System;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.AC.Proxy;

namespace CarpaClient.AC
{
    public class ThreeFinancialFormulaEditAction : ReportBasePager<ThreeFinancialFormulaEditForm, ThreeFinancialFormulaEditServiceProxy>
    {

        /// <summary>
        /// Copies the stype name and id from the page parameters into the SType control, and also
        /// into the data controller fields bound to that control, so the control and its bound data
        /// start from the same value.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.SType.Text = PageParams.GetValue<string>("sfullname");
            this.Form.SType.Value = PageParams.GetValue<string>("stypeid");
            this.Form.DataController.SetValue(this.Form.SType.DataField, PageParams.GetValue<string>("stypeid"));
            this.Form.DataController.SetValue(this.Form.SType.DisplayField, PageParams .GetValue <string>("sfullname"));

            // When reporttype is 2, the fdcname and cidfullname columns start hidden;
            // doTreeViewChange may show them again for certain nodes.
            if (this.PageParams.GetValue<int>("reporttype") == 2)
            {
                this.Form.grid.Columns["fdcname"].IsVisible = false;
                this.Form.grid.Columns["cidfullname"].IsVisible = false;
            }

           
        }

        /// <summary>
        /// 树节点改变
        /// </summary>
        public void doTreeViewChange(object sender, EventArgs e)
        {
            
            // The selected node's Data carries the typeid that is sent to the grid query as parid.
            IHashObject treedata=this.Form.tree.SelectedNode .Data as HashObject ;
            IHashObject pageparas = new HashObject();
            pageparas["parid"] = treedata["typeid"];
            pageparas["stypeid"] = this.Form.SType.Value;
            // A null filter is sent as an empty string; TreeVisible applies the same empty test to
            // decide whether the tree stays shown.
            pageparas["filter"] = this.Form.filter.Value ?? "";
            if (this.PageParams.GetValue<int>("reporttype") == 2)
            {
                
                // This applies only for itemid 37 or 38 under reporttype 2: a node with typeid 01
                // or 02 hides the two extra columns, and any other node shows them.
                if((this.PageParams.GetValue<int>("itemid") == 37 || this.PageParams.GetValue<int>("itemid") == 38))
                {
                    string typecode=treedata.GetValue<string>("typeid");
                    if (typecode == "01" || typecode == "02")
                    {
                        this.Form.grid.Columns["fdcname"].IsVisible = false;
                        this.Form.grid.Columns["cidfullname"].IsVisible = false;

                    }
                    else
                    {
                        this.Form.grid.Columns["fdcname"].IsVisible = true;
                        this.Form.grid.Columns["cidfullname"].IsVisible =true;
                    }
                }
            }
            // TreeVisible runs as the refresh callback, so the layout is adjusted after the
            // refresh completes.
            this.Form.grid.Pager.Refresh(pageparas, ()=>{this.TreeVisible(); });
        }

        /// <summary>
        /// 科目查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doQuery(object sender, EventArgs e)
        {
            IHashObject pageparas = new HashObject();
            TreeNode dataNode = this.Form.tree.SelectedNode;
            // With no node selected, or when the node's data lacks typeid, the query falls back to
            // parid 00000.
            pageparas["parid"] = dataNode == null ? "00000" : (dataNode.Data as HashObject).GetValue<string>("typeid", "00000");
            pageparas["stypeid"] = this.Form.SType.Value;
            pageparas["filter"] = this.Form.filter.Value ?? "";
            this.Form.grid.Pager.Refresh(pageparas, () => { this.TreeVisible(); });
           
        }

        /// <summary>
        /// 树是否可见
        /// </summary>
        private void TreeVisible()
        {
            // The tree is shown only while the filter is empty. The grid is 400 wide next to the
            // tree and 500 wide when filtered, and its height is always 360.
            object filtervalue = this.Form.filter.Value ?? "";
            this.Form.tree.IsVisible = filtervalue.ToString().Equals("");
            
            double datagirdwidth = filtervalue.ToString().Equals("") ? 400 : 500;

            this.Form.grid.Width = datagirdwidth;
            this.Form.grid.Height = 360;
        }


        /// <summary>
        /// 编辑公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEditFormula(object sender, EventArgs e)
        {
            // Nothing happens without a selected grid row. Each pick appends usercode, fullname
            // and a newline to the text, and usercode plus a comma to the hidden value; for
            // example, row 1001/Cash on an empty formula gives the text "1001Cash\n" and the value
            // "1001,".
            IHashObject selectrow=this.Form.grid.SelectedRowData;
            if (selectrow == null)   return;
            string text=this.Form.txtFormula.Text ;
            // The condition checked here is true when the text already holds an entry that is not
            // followed by ＋ or －, that is, when a row is picked with no operator after the
            // previous one.
            UIUtils.CheckError(!string.IsNullOrEmpty(text) && !text.EndsWith("＋") && !text.EndsWith("－"), "不符合规则公式，请选择运算符号！");
            IHashObject treedata=new HashObject ();
            TreeNode datanode = this.Form.tree.SelectedNode;
            // With no node selected, treedata holds only parid 00, so the 03 branch below is never
            // taken.
            if (datanode == null)
                treedata["parid"] = "00";
            else
                treedata = datanode.Data as HashObject;
            
            if (this.PageParams.GetValue<int>("reporttype") == 2)
            {
                // Under reporttype 2, when the node's typeid or parid is 03 and itemid is 37 or
                // 38, the code is wrapped in QC(...) for formulatype 1 or NC(...) for formulatype
                // 2, and any other formulatype appends nothing. For example, code 1122 with
                // formulatype 1 adds "QC(1122)," to the value.
                if (treedata.GetValue<string>("typeid") == "03" || treedata.GetValue<string>("parid") == "03")
                {
                    if (this.PageParams.GetValue<int>("itemid") == 37 || this.PageParams.GetValue<int>("itemid") == 38)
                    {

                        if (this.PageParams.GetValue<int>("formulatype") == 1)
                        {
                            this.Form.txtFormula.Text = this.Form.txtFormula.Text + "QC(" + selectrow.GetValue<string>("usercode") + selectrow.GetValue<string>("fullname") + ")\n";
                            this.Form.hdValueFormula.Value = this.Form.hdValueFormula.Value + "QC(" + selectrow.GetValue<string>("usercode") + "),";
                        }
                        else if (this.PageParams.GetValue<int>("formulatype") == 2)
                        {
                            this.Form.txtFormula.Text = this.Form.txtFormula.Text + "NC(" + selectrow.GetValue<string>("usercode") + selectrow.GetValue<string>("fullname") + ")\n";
                            this.Form.hdValueFormula.Value = this.Form.hdValueFormula.Value + "NC(" + selectrow.GetValue<string>("usercode") + "),";
                        }
                    }
                    else
                    {
                        this.Form.txtFormula.Text = this.Form.txtFormula.Text + selectrow.GetValue<string>("usercode") + selectrow.GetValue<string>("fullname") + "\n";
                        this.Form.hdValueFormula.Value = this.Form.hdValueFormula.Value + selectrow.GetValue<string>("usercode") + ",";
                    }
                }
                else
                {
                    this.Form.txtFormula.Text = this.Form.txtFormula.Text + selectrow.GetValue<string>("usercode") + selectrow.GetValue<string>("fullname") + "\n";
                    this.Form.hdValueFormula.Value = this.Form.hdValueFormula.Value + selectrow.GetValue<string>("usercode") + ",";
                }
            }
            else
            {
                this.Form.txtFormula.Text = this.Form.txtFormula.Text + selectrow.GetValue<string>("usercode") + selectrow.GetValue<string>("fullname") + "\n";
                this.Form.hdValueFormula.Value = this.Form.hdValueFormula.Value + selectrow.GetValue<string>("usercode") + ",";
            }
        }


        /// <summary>
        /// 运算符号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFormulaSign(object sender, EventArgs e)
        {
            // A trailing ＋ and then a trailing － are stripped, and the text is also trimmed of
            // whitespace, so pressing a sign right after another one replaces it instead of
            // stacking. The text puts the sign on its own line, while the value gets it directly
            // after the comma, so "1001," becomes "1001,＋".
            string _formula = this.Form.txtFormula.Text.TrimEnd('＋').TrimEnd('－').TrimEnd();
            string _valformula = this.Form.hdValueFormula.Value.ToString().TrimEnd('＋').TrimEnd('－');
            // An empty formula starts with the sign alone; the button named btnAdd gives ＋ and any
            // other sender gives －.
            if (string.IsNullOrEmpty(_formula))
            {
                this.Form.txtFormula.Text = (sender as Button).Name == "btnAdd" ? "＋" : "－";
                this.Form.hdValueFormula.Value = (sender as Button).Name == "btnAdd" ? "＋" : "－";
            }
            else
            {
                this.Form.txtFormula.Text = _formula + "\n" + ((sender as Button).Name == "btnAdd" ? "＋" : "－");
                this.Form.hdValueFormula.Value = _valformula + ((sender as Button).Name == "btnAdd" ? "＋" : "－");
            }
                
        }

        /// <summary>
        /// 清空公式信息
        /// </summary>
        internal void doClearFormula(object sender, EventArgs e)
        {
            this.Form.txtFormula.Text = "";
            this.Form.hdValueFormula.Value = "";
        }

        internal void doDefaultFormula(object sender, EventArgs e)
        {
            // Restores the defaults loaded by doStypeChange; an hdDefaultIsPar of "1" checks the
            // sum-column box and swaps which of the two panels is shown.
            this.Form.ckIsSumColumn.IsChecked = this.Form.hdDefaultIsPar.Value.ToString() == "1";
            this.Form.VPSumColumn.IsVisible = this.Form.ckIsSumColumn.IsChecked;
            this.Form.VPColumn.IsVisible = !this.Form.ckIsSumColumn.IsChecked;
            this.Form.txtFormula.Text = this.Form.hdDefaultTextFormula.Value.ToString();
            this.Form.hdValueFormula.Value = this.Form.hdDefaultValueFormula.Value.ToString();
        }

        internal void doDeletedFormula(object sender, EventArgs e)
        {
            // Removes a trailing operator if there is one, otherwise the last entry. Trace: with
            // text "1001Cash\n＋1002Bank" and value "1001,＋1002,", the last ＋ is at index 9, so the
            // text keeps "1001Cash\n". The value without its final comma is "1001,＋1002", whose
            // last comma is at index 4, so the value keeps "1001,".
            string _textformula = this.Form.txtFormula.Value.ToString().TrimEnd();
            string _valformula = this.Form.hdValueFormula.Value.ToString();
            // An empty text leaves the formula unchanged; with a single entry, both sign indexes
            // are -1, and the text and value both become empty.
            if (_textformula.Length == 0) return;
            if (_textformula.EndsWith("＋") || _textformula.EndsWith("－"))
            {
                this.Form.txtFormula.Text = _textformula.TrimEnd('＋').TrimEnd('－').TrimEnd();
                this.Form.hdValueFormula.Value = _valformula.TrimEnd('＋').TrimEnd('－');
            }
            else
            {
                int index = _textformula.LastIndexOf('＋');
                int index2 = _textformula.LastIndexOf('－');
                int istrart = _valformula.TrimEnd(',').LastIndexOf(',') + 1;
                this.Form.txtFormula.Text =_textformula.Substring(0, System.Math.Max(0, index > index2 ? index : index2));
                this.Form.hdValueFormula.Value = _valformula.Substring(0, istrart);
            }
        }

        /// <summary>
        /// 保存公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSaveFormula(object sender, EventArgs e)
        {
            string formula = this.Form.hdValueFormula.Value.ToString();
            // The condition checked here is true when the hidden value ends with an operator.
            UIUtils.CheckError(!string.IsNullOrEmpty(formula) && (formula.EndsWith("＋") || formula.EndsWith("－")), "不符合规则公式，请确认公式！");
            IHashObject pageparas = new HashObject();
            pageparas["iseditall"]=this.Form.btnIsEditAll.IsChecked;
            pageparas["stypeid"] =this.Form.SType.Value;
            pageparas["formulatype"] = this.PageParams["formulatype"];
            pageparas["itemid"] =this.PageParams["itemid"];
            pageparas["reporttype"] = this.PageParams["reporttype"];
            pageparas["formula"] = formula;
            pageparas["ispar"] = this.Form.ckIsSumColumn.IsChecked;
            // Only a result whose type is "ok" shows the success alert; any other result shows the
            // failure text followed by the returned message.
            this.Service.doSaveFormula(pageparas, result =>
            {
                if (result["type"].ToString() == "ok")
                    new ShowAlertMessage (1, "1", "公式修改成功").doShowMessageDelegateOkCancel(1, this.Form, true, false);
                else
                {
                    MessageBox.Show("公式修改失败！失败原因如下：" + result["message"].ToString());
                }
            });
        }

        /// <summary>
        /// 账户改变时重新读取公式
        /// </summary>
        internal void doStypeChange(object sender, EventArgs e)
        {
            // The reload happens only while the sum-column box is unchecked. The new stype is
            // written into PageParams, so both the grid refresh and GetFormula use it.
            if (this.Form.ckIsSumColumn.IsChecked==false )
            {
                this.PageParams["stypeid"] = this.Form.SType.Value;
                this.Form.grid.Pager.Refresh(this.PageParams);
                this.Service.GetFormula(this.PageParams, result =>
                {
                    // Missing fields become empty strings, and a missing pageispar becomes 0; the
                    // default text and value stored here are what doDefaultFormula restores.
                    this.Form.txtFormula.Value = result.GetValue<string>("pagefullname", "");
                    this.Form.hdValueFormula.Value = result.GetValue<string>("pagecode", "");
                    this.Form.hdDefaultTextFormula.Value = result.GetValue<string>("defaultname", "");
                    this.Form.hdDefaultValueFormula.Value = result.GetValue<string>("defaultcode", "");
                    this.PageParams["ispar"] = result.GetValue<int>("pageispar", 0);
                });
            }
        }

        internal void doQuestionClick(object sender, EventArgs e)
        {
            // Shows a fixed help text explaining how the receivable, payable and advance lines
            // combine debit and credit balances.
            MessageBox.Show("应收账款=应收账款借方余额+预收账款借方余额；\r\n预收账款=应收账款贷方余额+预收账款贷方余额；\r\n预付账款=应付账款借方余额+预付账款借方余额；\r\n应付账款=应付账款贷方余额+预付账款贷方余额；\r\n其他应收款=其他应收款的借方余额+其他应付款的借方余额；\r\n其他应付款=其他应收款的贷方余额+其他应付款的贷方余额。");
        }

        /// <summary>
        /// 是否合计项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSumColumn(object sender, EventArgs e)
        {
            // Toggling the sum-column box swaps the two panels and discards any formula started
            // under the previous setting.
            this.Form.VPSumColumn.IsVisible = this.Form.ckIsSumColumn.IsChecked;
            this.Form.VPColumn.IsVisible = !this.Form.ckIsSumColumn.IsChecked;
            this.Form.txtFormula.Text = "";
            this.Form.hdValueFormula.Value = ""; 
        }

        /// <summary>
        /// 编辑合计项公式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEditSumFormula(object sender, EventArgs e)
        {
            // Sum formulas take rows from itemgrid: the text gets itemfullname and a newline, and
            // the value gets itemid and a comma, under the same operator check as doEditFormula.
            IHashObject selectrow = this.Form.itemgrid.SelectedRowData;
            if (selectrow == null) return;
            string text = this.Form.txtFormula.Text;
            UIUtils.CheckError(!string.IsNullOrEmpty(text) && !text.EndsWith("＋") && !text.EndsWith("－"), "不符合规则公式，请选择运算符号！");
            this.Form.txtFormula.Text = this.Form.txtFormula.Text + selectrow.GetValue<string>("itemfullname") + "\n";
            this.Form.hdValueFormula.Value = this.Form.hdValueFormula.Value + selectrow.GetValue<string>("itemid") + ",";
        }

        #region 构造

        public ThreeFinancialFormulaEditAction(ThreeFinancialFormulaEditForm form)
            : base(form)
        { }

        public ThreeFinancialFormulaEditAction()
            : base() { }

        /// <summary>
        /// The form layout is loaded from the AC/ThreeFinancialFormulaEdit.gaml definition.
        /// </summary>
        protected override ThreeFinancialFormulaEditForm CreateForm()
        {
            return GamlReader.LoadForm<ThreeFinancialFormulaEditForm>("AC/ThreeFinancialFormulaEdit.gaml");
        }
        #endregion
    }
}
