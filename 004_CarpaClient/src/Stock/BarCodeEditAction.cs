/*
 * Edits a barcode rule whose grid rows each map a range of digit positions, startnum to endnum, to
 * a field. Cell handlers fill in default start positions and validate ranges while the user edits,
 * recording the failing row in the shared rowError, rowErrIndex and colErr fields. doModify runs
 * saveCheck, which refuses to save while those fields show an error and then checks completeness,
 * repeated fields and range order. A server call then rejects clashing rule codes or names. The
 * save goes ahead directly when the ranges run from position 1 without gaps, and only after
 * confirmation when they don't.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;
using SelneFen.Stock;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Stock
{
    public class BarCodeEditAction : PageAction<BarCodeEditForm, BarCodeEditServiceProxy>
    {
        public BarCodeEditAction(BarCodeEditForm form)
            : base(form)
        {
        }

        public BarCodeEditAction()
        {
        }

        protected override BarCodeEditForm CreateForm()
        {
            return GamlReader.LoadForm<BarCodeEditForm>("Stock/BarCodeEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The clone is taken once the form has loaded, capturing the bound data before any
            // edits.
            base.Form.Loaded += (sender, e) =>
            {
                oldData = this.Form.DataSource.Clone();
            };
        }
        private IHashObject oldData;
        #region 保存
        public void doModify(object sender, EventArgs e)
        {
            // saveCheck returns true when it found a problem and has already told the user, so the
            // save stops here.
            if (saveCheck()) return;
                IHashObject data = Form.SaveData();
                // A result of 0 means no clash; 1 means the rule code already exists; any other
                // value is reported as a clashing rule name.
                int checkrulenm = Service.checkRuleNames(data);
                if (checkrulenm == 0)
                {
                    // isprint records whether the ranges are contiguous from position 1 and is
                    // saved with the rule.
                    data["isprint"] = IsSequence(data) ? 1 : 0;
                    if (Convert.ToInt16(data["isprint"]) == 0)
                    {
                        // Non-contiguous ranges still save after the user confirms. Both save
                        // paths report success or failure the same way, and only success closes
                        // the form through DoOk.
                        MessageBoxConfirm.ConfirmOk("当前条码规则项中'起始位'与'终止位'不连续，是否保存？(相关说明请查阅下方'条码规则说明')", () => { this.Service.SaveModifyData(data, (bool result) => { if (result) { MessageBox.Show("信息保存成功！"); this.Form.DoOk(); } else { MessageBox.Show("信息保存失败！"); } }); });
                    }
                    else
                    {
                        this.Service.SaveModifyData(data, (bool result) => { if (result) { MessageBox.Show("信息保存成功！"); this.Form.DoOk(); } else { MessageBox.Show("信息保存失败！"); } });
                    }
                }
                else
                {
                    string msg = checkrulenm == 1 ? "规则代码" : "规则名称";
                    MessageBox.Show("当前'" + msg + "'已存在，请修改！");
                }
        }
        #endregion

        #region 保存时前台业务判断
        public bool saveCheck()
        {
            IList list = this.Form.Grid.SaveData();
            UIUtils.CheckError(list == null || list.Count == 0, "您当前未填写详细规则！");
            // An error flagged earlier by the cell handlers or the grid check blocks the save
            // until a later start or end change clears it.
            if (rowError || rowErrIndex != -1)
            {
                MessageBox.Show("当前第" + (rowErrIndex + 1).ToString() + "行数据验证有误，请检查！");
                return true;
            }
        
            // The checks run in this order and stop at the first failure, each showing its own
            // message.
            if (checkIsNullOrEmpty(list) || checkFullname(list) || checkGridData(list)) return true;
            rowError = false;
            rowErrIndex = -1;
            colErr = string.Empty;
            return false;
        }
        /// <summary>
        /// 检查每笔规则项对象否为空
        /// </summary>
        /// <returns></returns>
        public bool checkIsNullOrEmpty(IList list)
        {
            string text = string.Empty;
            IHashObject o = new HashObject();
            for (int i = 0; i < list.Count; i++)
            {
                o = (IHashObject)list[i];
                // A row with two or fewer keys counts as incomplete, as does a longer row missing
                // startnum or endnum; null rows pass.
                if ((o != null && o.Count <= 2) || (o != null && o.Count > 2 && (o["startnum"] == null || o["endnum"] == null)))
                {
                    MessageBox.Show("当前第" + (i + 1).ToString() + "行数据未填写完整，请检查！");
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 检查表示字段重复性(避免扫描时识别错误)
        /// </summary>
        /// <returns></returns>
        public bool checkFullname(IList list)
        {
            string text = string.Empty;
            IHashObject o = new HashObject();
            for (int i = 0; i < list.Count; i++)
            {
                o = (IHashObject)list[i];
                // Repeats are found by substring search in a running concatenation of names, so a
                // name contained in an earlier one also counts: "AB" followed by "B" is rejected.
                if (i > 0 && text.IndexOf(o["fullname"].ToString()) > -1)
                {
                    MessageBox.Show("条形码规则'表示字段'有重复项，请检查！");
                    return true;
                }
                text += o["fullname"].ToString();
            }
            text = "";
            return false;
        }
        /// <summary>
        /// 表格业务数据判断
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool checkGridData(IList list)
        {
            IHashObject ro = new HashObject();
            int tempend = 0;
            for (int i = 0; i < list.Count; i++)
            {
                ro = (IHashObject)list[i]; 
               // A '单价' row needs at least four positions. endnum - startnum < 3 fails, so 5 to 7
               // (three positions) is rejected and 5 to 8 is accepted.
               if (ro["fullname"].ToString() == "单价" && Convert.ToInt16(ro["endnum"]) - Convert.ToInt16(ro["startnum"]) < 3)
               {
                   rowError = true;
                   rowErrIndex = i;
                   // colErr "id" marks the field column as the one to fix; docellbegin then keeps
                   // that column editable on this row.
                   colErr = "id";
                   MessageBox.Show("第" + (i + 1).ToString() + "行表示字段为'单价'时，'终止位'与'起始位'差值+1大于等于4。",Form,()=>{ Form.Grid.SelectedRowIndex = i;});
                   return true;
               }
                // tempend holds the previous row's endnum, so ranges must strictly advance: after
                // 1 to 4, the next row must start at 5 or later.
                if (i != 0 && Convert.ToInt16(ro["startnum"]) <= tempend)
                {
                    rowError = true;
                    rowErrIndex = i;
                    MessageBox.Show("第" + (i + 1).ToString() + "行'起始位'需大于上一行'终止位'值。", Form, () => { Form.Grid.SelectedRowIndex = i; });
                    return true;
                }
                // tempend is updated before this row's own start/end check, so the next row is
                // compared against this row's end.
                tempend = Convert.ToInt16(ro["endnum"]);
                if (Convert.ToInt16(ro["startnum"]) > Convert.ToInt16(ro["endnum"]))
                {
                    rowError = true;
                    rowErrIndex = i;
                    MessageBox.Show("第" + (i + 1).ToString() + "行'终止位'值需大于或等于'起始位'值。",Form,()=>{ Form.Grid.SelectedRowIndex = i;});
                    return true;
                }
            }
            return false;
        }

        public bool IsSequence(IHashObject data)
        {
            IList list = (IList)data["grid"];
            IHashObject ro = new HashObject();
            int temp = 0, temp2 = 0;
            for (int i = 0; i < list.Count; i++)
            {
                ro = (IHashObject)list[i];
                if (i == 0 && ro["startnum"].ToString() != "1")
                {
                    return false;
                }
                // temp sums the range lengths and temp2 keeps the last end. They match only
                // without gaps: 1-4 and 5-8 give 8 and 8, while 1-4 and 6-8 give 7 against 8.
                temp += Convert.ToInt16(ro["endnum"]) - Convert.ToInt16(ro["startnum"]) + 1;
                temp2 = Convert.ToInt16(ro["endnum"]);
            }
            // An empty list gives 0 == 0 and counts as contiguous.
            return temp == temp2 ? true : false;
        }

        #endregion

        /// <summary>
        /// 下拉列表改变时给grid对应的关联项赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void drpdColunmChange(object sender, ColumnChangeEventArgs e)
        {
            int index = Form.Grid.SelectedRowIndex; 
            IHashObject resultdata = (sender as DropDownColumn).OwningGrid.SelectedRowData;
            UIUtils.CheckError(resultdata == null, "下拉列表初始化为空。");
            // The dropdown options are read from the server context; the selected value is matched
            // by id against each option.
            object[] source = (object[])this.ServerContext["drpdatasource"];//存放动态下拉列表
            foreach (IHashObject item in source)
            {
                // An empty selection matches no option, so the row is left unchanged but is still
                // passed to checkPrice.
                if (!"".Equals(e.Value) && Convert.ToInt32(item["id"]) == Convert.ToInt32(e.Value))
                {
                    resultdata["decimallength"] = item["decimallength"];
                    resultdata["fullname"] = item["fullname"];
                    resultdata["id"] = item["id"];
                    Form.Grid.ModifyRowData((sender as DropDownColumn).OwningGrid.SelectedRowIndex, resultdata, true);
                    break;
                }
            }
            // Runs after the row update, so choosing '单价' on a row whose range is too short is
            // flagged straight away.
            checkPrice(index, resultdata);
        }
        private void checkPrice(int index, IHashObject data)
        {
            // Applies the same four-position rule as checkGridData to a single row when its field
            // changes.
            if (data.ContainsKey("fullname") && data["fullname"].ToString() == "单价" && Convert.ToInt16(data["endnum"]) - Convert.ToInt16(data["startnum"]) < 3)
            {
                rowError = true;
                rowErrIndex = index;
                colErr = "id";
                MessageBox.Show("表示字段为'单价'时，'终止位'与'起始位'差值+1大于等于4。",()=>{ Form.Grid.SelectedRowIndex = index;});
            }
        }
        public void docellbegin(object sender, DataGridCellBeginEditEventArgs e)
        {
            int index = Form.Grid.SelectedRowIndex; 
            string datafield = e.Column.DataField;
            IHashObject data = (IHashObject)e.RowData;
            if (data == null) data = new HashObject();
            // The first row gets startnum 1 in two cases: editing begins on its empty start cell,
            // or on another column while its start is still unset.
            if (index == 0 && datafield == "startnum" && (data == null || data.Count == 0) || (index == 0 && datafield != "startnum" && (!data.ContainsKey("startnum") || data["startnum"] == null)))
            {
                data["startnum"] = 1;
            }
            IHashObject predata = Form.Grid.FindRowData(index - 1);
            // A row after the first can't be edited until the row above holds at least two values.
            if (index != 0 && (predata == null || predata.Count < 2))
            {
                e.Cancel = true; return;
            }
            else
            {
                if (index != 0 && datafield == "startnum" && !data.ContainsKey("startnum"))
                {
                    // A new row's start defaults to one past the previous row's end, for example 5
                    // after a row ending at 4.
                    data["startnum"] = Convert.ToInt32(predata["endnum"]) + 1;
                }
                // The field column stays editable while it is the flagged error column on this
                // row, or when the row already has a field id. Otherwise it opens only after both
                // positions are filled.
                if (colErr == "id" && (rowErrIndex == index || data.ContainsKey("id")))
                {
                    //可编辑
                }
                else if (datafield == "id" && (!data.ContainsKey("startnum") || !data.ContainsKey("endnum") || data["startnum"] == null || data["endnum"] == null))
                {
                    e.Cancel = true; return;
                }
                // Writes any defaulted start back into the grid row.
                Form.Grid.ModifyRowData(index, data, true);
            }
        }
        /// <summary>
        /// Shared error state, set by the validators and cell handlers when a row fails and cleared
        /// when a start or end change validates. saveCheck and docellbegin read it.
        /// </summary>
        private bool rowError = false;
        private int rowErrIndex = -1;
        private string colErr=string.Empty;

        public void OnStartNumChange(object sender, ColumnChangeEventArgs e)
        {
            int index = Form.Grid.SelectedRowIndex;
            IHashObject data = Form.Grid.SelectedRowData;
            IHashObject bottomdata = Form.Grid.FindRowData(index + 1);
            // A blank last row whose only key is an unset start is ignored, so adding a new row
            // raises no error.
            if (data["startnum"] == null && bottomdata == null && data.Count == 1) return;
            if (data["startnum"] == null && data.Count > 1)
            {
                // The error state is set inside the message callback, after the message is closed.
                MessageBox.Show("请填写第" + (index + 1).ToString() + "行'起始位'值！",Form,()=> { rowError = true; rowErrIndex = index; Form.Grid.SelectedRowIndex = index;});
                return;
            }
            if (data.Count >= 2 && data.ContainsKey("endnum") && data["endnum"] != null && Convert.ToInt16(data["endnum"]) < Convert.ToInt16(data["startnum"]))
            {
                rowError = true;
                rowErrIndex = index;
                // After the message closes, the invalid end is cleared so the user has to enter it
                // again.
                MessageBox.Show("第" + (index + 1).ToString() + "行'终止位'值需大于或等于当前行'起始位'值。",Form,()=>{ data["endnum"] = null; Form.Grid.SelectedRowIndex = index;});
            }
            else
            {
                // Any valid change clears the whole error state, including errors flagged on other
                // rows or on the field column.
                rowError = false;
                rowErrIndex = -1;
                colErr = string.Empty;
            }
        }


        public void OnEndNumChange(object sender, ColumnChangeEventArgs e)
        {
            int index = Form.Grid.SelectedRowIndex;
            IHashObject bottomdata = Form.Grid.FindRowData(index + 1);
            IHashObject data = Form.Grid.SelectedRowData;
            // Follows the same flow as OnStartNumChange, with the roles of start and end swapped.
            if (data["endnum"] == null && bottomdata == null && data.Count == 1) return;
            if (data["endnum"] == null && data.Count > 1)
            {
                MessageBox.Show("请填写第" + (index + 1).ToString() + "行'终止位'值！", Form, () => { rowError = true; rowErrIndex = index; Form.Grid.SelectedRowIndex = index;});
                return;
            }
            // The comparison runs only once a start exists, so an end entered before its start
            // passes here.
            if (data.ContainsKey("startnum") && data["startnum"] != null && Convert.ToInt16(data["endnum"]) < Convert.ToInt16(data["startnum"]))
            {
                rowError = true;
                rowErrIndex = index;
                MessageBox.Show("第" + (index + 1).ToString() + "行'终止位'值需大于或等于'起始位'值。",Form,()=> { data["endnum"] = null; Form.Grid.SelectedRowIndex = index;});
            }
            else
            {
                rowError = false;
                rowErrIndex = -1;
                colErr = string.Empty;
            }
        }
    }



}
