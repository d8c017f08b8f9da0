/*
 * Edits and saves a new barcode rule: a grid of rows, each covering a start-to-end digit range and
 * naming the field it encodes. Cell-edit and value-change handlers check each row as it is typed,
 * fill in default start positions, and record the failing row in three shared fields. doAdd runs
 * the full checks in saveCheck, then asks the server about duplicate codes and names. It then
 * works out whether the ranges run unbroken from position 1, stores that as isprint, asks the user
 * to confirm if they do not, and saves.
 */
using System;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using System.Collections;
using Carpa.Collections;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class BarCodeAddAction : PageAction<BarCodeAddForm, BarCodeAddServiceProxy>
    {
        /// <summary>
        /// rowError, rowErrIndex and colErr describe the last row that failed a check. The checks
        /// set them; saveCheck and a passing start/end edit clear them; docellbegin reads colErr
        /// and rowErrIndex so that the failing row's field column can still be edited.
        /// </summary>
        public bool rowError = false;
        //行索引
        int rowErrIndex = -1;
        //列名
        string colErr = string.Empty;
        //页面加载后的初始值
        IHashObject oldData;

        public BarCodeAddAction(BarCodeAddForm form)
            : base(form)
        {
        }

        public BarCodeAddAction()
        {
        }

        protected override BarCodeAddForm CreateForm()
        {
            return GamlReader.LoadForm<BarCodeAddForm>("Stock/BarCodeAdd.gaml");
        }

        #region 初始化

        /// <summary>
        /// 重载Initialize进行初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Loaded += delegate
            {
                // The snapshot is taken in the Loaded handler because DataSource is only bound
                // once the form has loaded.
                this.oldData = ((IHashObject)this.Form.DataSource).Clone();
            };
        }
        #endregion

        #region 添加功能函数
        public void doAdd(object sender, System.EventArgs e)
        {
            // 前台条件检查

            if (this.saveCheck())
            {
                return;
            }
            // Form data is collected only after the grid checks pass; the server duplicate check
            // and the save both work on this same object.
            IHashObject data = Form.SaveData();
            // 重名检查
            int result = Service.checkRuleNames(data);
            if (result == 0)
            {
                // isprint records whether the ranges run unbroken (1) or not (0); a 0 does not
                // block saving, it only adds a confirmation step.
                data["isprint"] = IsSequence(data) == true ? 1 : 0;
                //当isprint为0时，请用户自己确认是否保存
                int availStr = Convert.ToInt16(data["isprint"]);
                if (availStr == 0)
                {
                    MessageBoxConfirm.ConfirmOk("当前条码规则项中'起始位'与'终止位'不连续，是否保存？(相关说明请查阅下方'条码规则说明')", delegate
                    {
                        Service.SaveAddData(data, delegate(bool reslt)
                        {
                            if (reslt)
                            {
                                MessageBox.Show("信息保存成功！");
                                Form.DoOk();
                            }
                            else
                            {
                                MessageBox.Show("信息保存失败！");
                            }
                        });
                    }
                    );
                }
                else
                {
                    //添加Service方法
                    Service.SaveAddData(data, delegate(bool reslt)
                    {
                        if (reslt)
                        {
                            MessageBox.Show("信息保存成功！");
                            Form.DoOk();
                        }
                        else
                        {
                            MessageBox.Show("信息保存失败！");
                        }
                    });
                }
            }
            else
            {
                // A checkRuleNames result of 0 lets the save go ahead, 1 reports the rule code as
                // taken, and any other value reports the rule name as taken.
                string nameError = (result == 1 ? "规则代码" : "规则名称");
                MessageBox.Show("当前'" + nameError + "'已存在，请修改！");
            }
        }
        #endregion

        #region 新增页面表格前台检查功能
        /// <summary>
        /// 保存前前台检查；
        /// </summary>
        /// <returns>true：有错，不保存；false：无错，保存；</returns>
        public bool saveCheck()
        {
            //检查详细规则是否填写、检查单据是否符合保存要求
            IList list = this.Form.Grid.SaveData();
            UIUtils.CheckError(list == null || list.Count == 0, "您当前未填写详细规则！");
            //检查必填项是否填写完整
            if (checkIsNullOrEmpty(list) || checkFullname(list) || checkGridData(list))
            {
                return true;
            }
            else
            {
                // A passing check clears the error state left by earlier cell edits, so
                // docellbegin no longer treats any row as the failing one.
                rowError = false;
                rowErrIndex = -1;
                colErr = string.Empty;
                return false;
            }
        }

        // 检查必填项是否填写完整
        public bool checkIsNullOrEmpty(IList list)
        {
            IHashObject checker = new HashObject();
            for (int i = 0; i < list.Count; i++)
            {
                checker = (IHashObject)list[i];
                // A row with two or fewer fields, or one missing startnum or endnum, counts as
                // incomplete; null rows are skipped.
                if (checker != null && checker.Count <= 2 || checker != null && checker.Count>2 && (checker["startnum"] == null || checker["endnum"] == null))
                {
                    MessageBox.Show("当前第" + (i + 1).ToString() + "行数据未填写完整，请检查！");
                    return true;
                }
            }
            return false;
        }

        // 检查表示字段是否有重复项 
        public bool checkFullname(IList list)
        {
            String fullnames = string.Empty;
            IHashObject checker = new HashObject();
            for (int i = 0; i < list.Count; i++)
            {
                checker = (IHashObject)list[i];
                if (i > 0 && fullnames.IndexOf(checker["fullname"].ToString()) > -1)
                {
                    MessageBox.Show("条形码规则'表示字段'有重复项，请检查！");
                    return true;
                }
                // fullname values are joined into one string, and each later row is searched for
                // in that string.
                fullnames += checker["fullname"].ToString();
            }
            return false;
        }

        // 逐行检查是否符合要求
        public bool checkGridData(IList list)
        {
            IHashObject checker = new HashObject();
            int startPrev = 0;
            for (int i = 0; i < list.Count; i++)
            {
                checker = (IHashObject)list[i];
                // For the '单价' field the range must span at least four digits: start 5 and end 7
                // give 7-5=2, which is below 3 and fails, while start 5 and end 8 passes.
                if (checker["fullname"].ToString() == "单价" && Convert.ToInt16(checker["endnum"]) - Convert.ToInt16(checker["startnum"]) < 3)
                {
                    this.rowError = true;
                    this.rowErrIndex = i;
                    this.colErr = "id";
                    MessageBox.Show("第" + (i + 1).ToString() + "行表示字段为'单价'时，'终止位'与'起始位'差值+1大于等于4。", this.Form, delegate { this.Form.Grid.SelectedRowIndex = i; });
                    return true;
                }
                // Each row after the first must start after the previous row's end; previous end 6
                // allows start 7, while start 6 fails.
                if (i != 0 && Convert.ToInt16(checker["startnum"]) <= startPrev)
                {
                    this.rowError = true;
                    this.rowErrIndex = i;
                    MessageBox.Show("第" + (i + 1).ToString() + "行'起始位'需大于上一行'终止位'值。", this.Form, delegate { this.Form.Grid.SelectedRowIndex = i; });
                    return true;
                }
                // startPrev takes this row's end before the start>end test, so it is the value the
                // next row is compared against.
                startPrev = Convert.ToInt16(checker["endnum"]);
                if (Convert.ToInt16(checker["startnum"]) > Convert.ToInt16(checker["endnum"]))
                {
                    this.rowError = true;
                    this.rowErrIndex = i;
                    MessageBox.Show("第" + (i + 1).ToString() + "行'终止位'值需大于或等于'起始位'值。", this.Form, delegate { this.Form.Grid.SelectedRowIndex = i; });
                    return true;
                }
            }
            return false;
        }
        // isprint:0代表不联系；1代表连续
        public bool IsSequence(IHashObject data)
        {
            IList list = (IList)data["grid"];
            //检查第一个是否是从1开始，最后一个的结束数是否等于各项位数之和
            IHashObject checker = new HashObject();
            int sum = 0;
            int startsum = 0;
            for (int i = 0; i < list.Count; i++)
            {
                checker = (IHashObject)list[i];
                // The first row must start at position 1, otherwise the rule is reported as not
                // continuous.
                if (i == 0 && checker["startnum"].ToString() != "1")
                {
                    return false;
                }
                // sum adds each row's width (end-start+1), and startsum ends up as the last row's
                // end position.
                sum += Convert.ToInt16(checker["endnum"]) - Convert.ToInt16(checker["startnum"]) + 1;
                startsum = Convert.ToInt16(checker["endnum"]);
            }
            // Rows 1-3 and 4-6 give widths 3+3=6, which equals the last end 6, so the rule is
            // continuous. Rows 1-3 and 5-6 give 3+2=5 against a last end of 6, so it is not. An
            // empty list gives 0==0.
            return sum == startsum ? true : false;
        }
        #endregion

        #region 表格事件：单元格开始编辑、选中下拉列表选项
        /// <summary>
        /// 处理表格行改变事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public void drpdColunmChange(object sender, ColumnChangeEventArgs e)
        {
            int index = this.Form.Grid.SelectedRowIndex;
            //选定行数据
            IHashObject data = (sender as DropDownColumn).OwningGrid.SelectedRowData;
            UIUtils.CheckError(data == null, "下拉列表初始化为空。");
            //传入下拉列表数据
            object[] drpDataSource = (object[])this.ServerContext["drpdatasource"];
            //由于联动 时会出现选定项卡为""情况，需在此判定
            foreach (IHashObject i in drpDataSource)
            {
                // Both the empty-value check and the id match are needed: a linked change can pass
                // "", which would otherwise reach Convert.ToInt32. A match copies the option's
                // decimallength, fullname and id into the selected row.
                if (!"".Equals(e.Value) && Convert.ToInt32(i["id"]) == Convert.ToInt32(e.Value))
                {
                    data["decimallength"] = i["decimallength"];
                    data["fullname"] = i["fullname"];
                    data["id"] = i["id"];
                    this.Form.Grid.ModifyRowData((sender as DropDownColumn).OwningGrid.SelectedRowIndex, data, true);
                    break;
                }
            }
            // 如果选择的是单价，则检查终止位与起始位是否为4
            checkPrice(index, data);
        }

        // 如果选择的是单价，则检查终止位与起始位是否为4
        //index:当前表格行索引
        void checkPrice(int index, IHashObject data)
        {
            // The ContainsKey guard lets a row with no field chosen yet pass without a message.
            if (data.ContainsKey("fullname") && data["fullname"].ToString() == "单价" && Convert.ToInt16(data["endnum"]) - Convert.ToInt16(data["startnum"]) < 3)
            {
                this.rowError = true;
                this.rowErrIndex = index;
                this.colErr = "id";
                MessageBox.Show("表示字段为'单价'时，'终止位'与'起始位'差值+1大于等于4。", delegate { this.Form.Grid.SelectedRowIndex = index; });
            }
        }

        /// <summary>
        /// 单元格开始编辑
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        public void docellbegin(object sender, DataGridCellBeginEditEventArgs e)
        {
            int index = this.Form.Grid.SelectedRowIndex;
            string colName = e.Column.DataField;
            IHashObject data = e.RowData as IHashObject;

            if (data == null)
            {
                data = new HashObject();
            }

            //如果单击表格第一行起始位，没有数值时将其设置为1
            if ((index == 0 && colName == "startnum") && (data == null || data.Count == 0))
            {
                data["startnum"] = 1;
            }
            else if ((index == 0 && colName != "startnum") && (!data.ContainsKey("startnum") || data["startnum"] == null))
            {
                data["startnum"] = 1;
            }
            //检查上一行数据是否存在
            IHashObject previewData = this.Form.Grid.FindRowData(index - 1);  //定位索引上一行
            //  a.)第一行起始位为空 并且 上一行不存在时,opration = false;
            if (index != 0 && (previewData == null || (previewData.Count) < 2))
            {
                e.Cancel = true;
            }
            else
            {
                //	b.)起始位为空 并且 上一行存在 时,将上一行终止位+1并赋值给起始位.
                if (index != 0 && colName == "startnum" && !data.ContainsKey("startnum"))
                {
                    // An empty start cell is prefilled with the previous row's end plus one;
                    // previous end 6 gives start 7.
                    data["startnum"] = Convert.ToInt32(previewData["endnum"]) + 1;
                }

                // The row that failed the '单价' width check, or a row that already has its field
                // chosen, may edit freely so the user can correct it.
                if ((this.colErr == "id" && (this.rowErrIndex == index || data.ContainsKey("id"))))// 如果当前行与之前检查不通过的行相同，并且已经选择了表示字段，则正常填写数据
                {

                }
                else if (colName == "id" && (!data.ContainsKey("startnum") || !data.ContainsKey("endnum") || data["startnum"] == null || data["endnum"] == null))  //检查起始位与终止位是否已经填写
                {
                    e.Cancel = true;
                    return;
                }
                // The defaults set above are written back to the grid row before the edit starts.
                this.Form.Grid.ModifyRowData(index, data, true);
            }
        }

        // 起始位改变事件
        public void OnStartNumChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data;
            int index = this.Form.Grid.SelectedRowIndex;
            data = this.Form.Grid.SelectedRowData;
            IHashObject nextData = this.Form.Grid.FindRowData(index + 1);
            // A last row whose only field is an empty start value is ignored; this happens when a
            // blank new row is touched.
            if (data["startnum"] == null && nextData == null && data.Count == 1)
            {
            }
            else if (data["startnum"] == null && data.Count > 1)
            {
                MessageBox.Show("请填写第" + (index + 1).ToString() + "行'起始位'值！");
                this.rowError = true;
                this.rowErrIndex = index;
                this.Form.Grid.SelectedRowIndex = index;
            }
            else if (data.Count >= 2 && data.ContainsKey("endnum") && data["endnum"] != null && Convert.ToInt16(data["endnum"]) < Convert.ToInt16(data["startnum"]))
            {
                this.rowError = true;
                this.rowErrIndex = index;
                // When the message closes, endnum is cleared and the row reselected, so the user
                // must enter the end value again.
                MessageBox.Show("第" + (index + 1).ToString() + "行'终止位'值需大于或等于当前行'起始位'值。", this.Form, delegate { data["endnum"] = null; this.Form.Grid.SelectedRowIndex = index; });
            }
            else
            {
                this.rowError = false;
                this.rowErrIndex = -1;
                this.colErr = string.Empty;
            }
        }

        // 终止位改变事件
        public void OnEndNumChange(object sender, ColumnChangeEventArgs e)
        {
            int index = this.Form.Grid.SelectedRowIndex;
            IHashObject nextData = this.Form.Grid.FindRowData(index + 1);
            IHashObject data = this.Form.Grid.SelectedRowData;
            if (data["endnum"] == null && nextData == null && data.Count == 1)
            {
            }
            else if (data["endnum"] == null && data.Count > 1)
            {
                // Unlike the start handler, this branch sets the error state only after the
                // message is closed.
                MessageBox.Show("请填写第" + (index + 1).ToString() + "行'终止位'值！", this.Form, delegate
                {
                    this.rowError = true;
                    this.rowErrIndex = index;
                    this.Form.Grid.SelectedRowIndex = index;
                });
            }
            else if (data.ContainsKey("startnum") && data["startnum"] != null && Convert.ToInt16(data["endnum"]) < Convert.ToInt16(data["startnum"]))
            {
                this.rowError = true;
                this.rowErrIndex = index;
                MessageBox.Show("第" + (index + 1).ToString() + "行'终止位'值需大于或等于'起始位'值。", this.Form, delegate { data["endnum"] = null; this.Form.Grid.SelectedRowIndex = index; });
            }
            else
            {
                this.rowError = false;
                this.rowErrIndex = -1;
                this.colErr = string.Empty;
            }
        }

        #endregion
    }
}
