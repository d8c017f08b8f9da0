/*
 * Drives a page for configuring custom display columns per bill type. A selector picks the bill
 * type. GridInex holds header rows, and two detail grids hold body rows, which some bill types
 * split into in and out. Initialize builds the list of offered bill types from system flags and
 * loads bill type 11, and every type change reloads the grids through BindData. Grid edits set
 * isChange, which the closing handler and selector init read to save pending changes. Saving reads
 * the form data, validates it in CheckData and then calls the service asynchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
    public class DiyColumnConfigAction : PageAction<DiyColumnConfigForm, DiyColumnConfigServiceProxy>
    {
        private Dictionary<string, IList> hashDetails = new Dictionary<string, IList>();
        /// <summary>
        /// Set by doGridChange and cleared in the save callbacks and in doSeleterInit.
        /// </summary>
        private bool isChange = false;//是否编辑过了数据
        /// <summary>
        /// Set only inside the close-confirm callback, so the Form.Close it calls is not cancelled
        /// again.
        /// </summary>
        private bool needclose = false;//默认不需要关闭

        #region Initialize
        public override void Initialize()
        {
            base.Initialize();
            // Comma-separated bill type ids offered by the selector; the flags below append
            // further ids to this base list.
            string paramsList = "184,305,215,300,11,45,160,140,142,143,141,204,185,301,34,6,161,144,146,147,145,17,21,201,202,306,9,14,87,71,88,72,16,116,115,128,129,4,189,66,190,36,158,77,93,5,10,57,159,205,206,183,312,162,163";
            
            if (SysData.IfSType) paramsList += ",187,188";
            if (SysData.IsInvoice) paramsList += ",400,401,402,403,404,405";
            // Assets picks one of two id groups: exactly "1" appends one set, and any other value
            // appends the other.
            if (SysData.Assets=="1") paramsList += ",212,213,214"; else paramsList += ",78,84,85";
            if (SysData.CombinAtionProduct) paramsList += ",313,12,46";
            if (SysData.IsPhysicalsStock) paramsList += ",418,419,420";

            if (!AppUtilsClient.IsV1Version())
            {
                paramsList += ",148,150,149,151,139,126,165,166,167,168,169,170,171,172,173,174,175,307,311,209,203";
            }
            this.Form.billTypeName.Params = paramsList;
            this.Form.billTypeName.Value = 11;
            this.Form.billTypeName.Text = "销售出库单";
            // The edit and the form's data controller are set separately, so bill type 11 is both
            // shown and present in the form data.
            this.Form.DataController.SetValue(this.Form.billTypeName.DataField, 11);//单据类型值
            this.Form.DataController.SetValue(this.Form.billTypeName.DisplayField, "销售出库单");//单据类型名称

            // The first load fills only GridInex and GridDetailIn, with an empty inout;
            // GridDetailOut is bound only by ChangeBilltype.
            BindData(11, 1, "", this.Form.GridInex);
            BindData(11, 0, "", this.Form.GridDetailIn);
            this.Form.btnIn.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData(int billtype, int ifindex, string inorout, XWGrid grid)
        {
            // Callers pass ifindex 1 for GridInex and 0 for the detail grids, and inout as "I",
            // "O" or empty. The service result replaces the grid's DataSource.
            IHashObject param = new HashObject();
            param["billtype"] = billtype;
            param["ifindex"] = ifindex;
            param["inout"] = inorout;
            IList list = this.Service.GetDate(param);
            grid.DataSource = list;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveData()
        {
            //获取当前界面单据类型的界面数据
            IHashObject data = this.Form.SaveData(false,true);
            //数据验证
            CheckData(data);
            // The waiting indicator is shown before the asynchronous save, and isChange is cleared
            // only once the callback runs.
            this.Service.ShowWaiting(this.Form, "正在保存，请稍后...");
            this.Service.SaveData(data, () => {
                isChange = false;
            });
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="data"></param>
        private void CheckData(IHashObject data)
        {
            // Only grids whose key is present in the form data are checked.
            string[] keys = new string[] { "GridInex", "GridDetailIn", "GridDetailOut" };
            foreach (string key in keys)
            {
                //不存在的key，直接跳过
                if (!data.ContainsKey(key))
                {
                    continue;
                }
                IList array = data[key] as IList;
                for (int i = 0; i < array.Count; i++)
                {
                    IHashObject o = array[i] as HashObject;
                    // Rows from GridInex are reported with the header prefix and rows from both
                    // detail grids with the body prefix; messages count rows from 1.
                    string prefix = key == "GridInex" ? "表头" : "表体";
                    if (o.GetValue<bool>("isvisible"))//是否显示为真的时候，需要判断自定义显示名称等是否完整
                    {
                        if (string.IsNullOrEmpty(o.GetValue<string>("label")))
                            UIUtils.CheckError(true,string.Format(prefix+"第{0}行自定义勾选了“是否显示”必须填写“自定义显示名称”！", i + 1));
                        // The related-info check applies only to visible rows with isdisplay set,
                        // and an empty id or "0" both count as missing.
                        if (o.GetValue<bool>("isdisplay"))
                            UIUtils.CheckError(string.IsNullOrEmpty(o.GetValue<string>("customdiscolumnid"))||o.GetValue<string>("customdiscolumnid")=="0", string.Format(prefix + "第{0}行关联信息勾选了“是否显示”必须填写“关联信息”！", i + 1));
                    }
                }
            }
        }

        #endregion

        #region Methods

        internal void save(object sender, EventArgs e)
        {
            //获取当前界面单据类型的界面数据
            IHashObject data = this.Form.SaveData(false, true);
            //数据验证
            CheckData(data);
            this.Service.ShowWaiting(this.Form, "正在保存，请稍后...");
            // Same flow as SaveData, except that the callback also shows a success alert.
            this.Service.SaveData(data, () => {
                isChange = false;
                UIUtils.CheckAlert(true, "保存成功！");
            });
        }

        internal void DoChangeSelected(object sender, EventArgs e)
        {
            int billtype = int.Parse(this.Form.billTypeName.Value.ToString());
            string tabPageName = (sender as PageControl).SelectedTab.Name;//当前显示的tab页名称
            // Only tab "b" changes the detail layout; other tabs leave grids and buttons as they
            // are.
            if (tabPageName == "b")
            {
                this.Form.GridDetailIn.IsVisible = true;
                this.Form.GridDetailOut.IsVisible = false;
                this.Form.btnIn.Text = "入库表体";
                this.Form.btnOut.Text = "出库表体";
                // These bill types, and 305 when combination products are on, have separate in and
                // out detail grids, so both buttons are shown. Types 313, 12, 46 and 305 relabel
                // them as upper and lower body.
                if(AppUtils.CheckExists( billtype.ToString(),"160,161,16,166,172,313,12,46")||(SysData.Iscombinationproduct&&billtype ==305))
                {
                    if (AppUtils.CheckExists(billtype.ToString(), "313,12,46,305"))
                    {
                        this.Form.btnIn.Text = "上表体";
                        this.Form.btnOut.Text = "下表体";
                    }
                    this.Form.btnIn.IsVisible = true;
                    this.Form.btnOut.IsVisible = true;
                } else if (billtype == 305) //这是为了组合产品作废引用组合拆分单做的配置
                {
                    this.Form.GridDetailIn.IsVisible = false;
                    this.Form.GridDetailOut.IsVisible = true;
                }
                else
                {
                    this.Form.btnIn.IsVisible = false;
                    this.Form.btnOut.IsVisible = false;
                }
            }
        }

        internal void DoDataGridAfterDataBind(object sender, EventArgs e)
        {
            // Rows are walked by index so that i matches the grid row; every row with isdisplay
            // set has its isrequired checkbox hidden.
            IList list = this.Form.GridInex.SaveData();
            Column c = this.Form.GridInex.Columns["isrequired"];
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject data = list[i] as HashObject;
                //对于是显示类型的 是否必填字段 不可编辑
                if (data.GetValue<bool>("isdisplay"))
                    this.Form.GridInex.SetRowCheckBoxVisible(i, c, false);
            }
        }


        internal void DoSelect(object sender, SelectorButtonClickEventArgs e)
        {
            IHashObject rowData = this.Form.GridInex.SelectedRowData;
            IHashObject param = new HashObject();
            // Ranges of customcolumnid pick the lookup type: 3 or less (including 0) gives
            // employee, 4–6 Department, 7–10 dbtype, 11–13 btype, 14–16 Stock, and anything higher
            // stype. Example: 12 gives btype.
            if (rowData.GetValue<int>("customcolumnid") <= 3)
            {
                param["type"] = "employee";
            }
            else if (rowData.GetValue<int>("customcolumnid") <= 6)//部门
            {
                param["type"] = "Department";
            }
            else if (rowData.GetValue<int>("customcolumnid") <= 10)
            {
                param["type"] = "dbtype";
            }
            else if (rowData.GetValue<int>("customcolumnid") <= 13)
            {
                param["type"] = "btype";
            }
            else if (rowData.GetValue<int>("customcolumnid") <= 16)
            {
                param["type"] = "Stock";
            }
            else
            {
                param["type"] = "stype";
            }

            DiyDisplayColumnSelecterAction action = CarpaClient.Plug.ObjectFactory.Create<DiyDisplayColumnSelecterAction>(typeof(DiyDisplayColumnSelecterAction));
            action.PageParams = param;
            action.ExecuteModal();

            // When Ok fires, the handler rereads the selected row and writes the chosen id and
            // name to both the edit and that row, so the grid's saved data carries them.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject rowData2 = this.Form.GridInex.SelectedRowData;
                IHashObject newData = action.returnDate;
                //选择了当前行的父字段选项，父字段选项重复提示
                if (CheckDisplayFiledIsRepeat(newData.GetValue<string>("customdiscolumnid", ""), this.Form.GridInex.SelectedRowIndex))
                {
                    // A duplicate choice leaves both the edit and the row unchanged.
                    UIUtils.CheckError(true, "不能选择重复的项作为显示字段关联信息！");
                }
                else
                {
                    e.Edit.Form.DataController.SetValue(e.Edit.DisplayField, newData["baseinfocolumn"].ToString());
                    e.Edit.Value = newData["customdiscolumnid"].ToString();
                    e.Edit.Text = newData["baseinfocolumn"].ToString();
                    //前后台数据信息

                    rowData2["customdiscolumnid"] = newData["customdiscolumnid"].ToString();
                    rowData2["baseinfocolumn"] = newData["baseinfocolumn"].ToString();
                    this.Form.GridInex.ModifySelectedRowData(rowData2);
                }
            };
        }

        /// <summary>
        /// 检查客户显示字段是否重复
        /// </summary>
        /// <param name="customdiscolumnid"></param>
        /// <returns></returns>
        private bool CheckDisplayFiledIsRepeat(string customdiscolumnid, int rowIndex)
        {
            // Every row's customdiscolumnid, with "" for a missing one, is compared, and only
            // rowIndex is skipped. An empty chosen id therefore matches any other row that has no
            // id.
            IList list = this.Form.GridInex.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject rowData = list[i] as HashObject;
                if (rowData.GetValue<string>("customdiscolumnid", "") == customdiscolumnid && i != rowIndex)//过滤掉自身的选中项
                {
                    return true;
                }
            }
            return false;
        }

        internal void doChange(object sender, EventArgs e)
        {
            ChangeBilltype();
        }
        /// <summary>
        /// 改变单据类型
        /// </summary>
        private void ChangeBilltype()
        {
            // Resets to the first tab with only the header grid visible; the tab-b handler shows
            // the detail grids again.
            this.Form.GridDetailOut.IsVisible = false;
            this.Form.GridDetailIn.IsVisible = false;
            this.Form.GridInex.IsVisible = true;
            this.Form.PC_billSet.SelectedTabIndex = 0;
            int billtype = int.Parse(this.Form.billTypeName.Value.ToString());
            BindData(billtype, 1, "", this.Form.GridInex);
            // This is the button list from DoChangeSelected plus 305. These types load
            // GridDetailIn with "I" and GridDetailOut with "O"; other types load only GridDetailIn
            // and clear GridDetailOut.
            if (AppUtils.CheckExists(billtype.ToString(),"160,161,16,166,172,313,12,46,305"))
            {
                BindData(billtype, 0, "I", this.Form.GridDetailIn);
                BindData(billtype, 0, "O", this.Form.GridDetailOut);
            }
            else
            {
                BindData(billtype, 0, "", this.Form.GridDetailIn);
                this.Form.GridDetailOut.DataSource = null;
            }
        }

        internal void doBtnInOutClick(object sender, EventArgs e)
        {
            // Any button other than btnIn is treated as btnOut. The active button gets the
            // highlight color and the other gets the normal one, and both colors depend on
            // IsV1Version.
            string btnName = (sender as global::Galbenia.Windows.Controls.Button).Name;
            if (btnName == "btnIn")
            {
                this.Form.GridDetailIn.IsVisible = true;
                this.Form.GridDetailOut.IsVisible = false;
                this.Form.btnIn.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
                this.Form.btnOut.TextColor = AppUtilsClient.IsV1Version() ? "#ffffff" : "black";
            }
            else
            {
                this.Form.GridDetailIn.IsVisible = false;
                this.Form.GridDetailOut.IsVisible = true;
                this.Form.btnOut.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
                this.Form.btnIn.TextColor = AppUtilsClient.IsV1Version() ? "#ffffff" : "black";
            }
        }

        internal void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            string datafield = e.Column.DataField;
            // Only customdiscolumnid cells are restricted, and they can be edited only on rows
            // with isdisplay set.
            if (datafield != "customdiscolumnid")//customdiscolumnid字段特殊处理
                return;
            IHashObject rowData = e.RowData as HashObject;
            if (!rowData.GetValue<bool>("isdisplay"))//如果不允许则，取消编辑
            {
                e.Cancel = true;
            }
        }

        //关闭窗体事件
        internal void doCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //如果允许关闭了，就直接关闭
            if (needclose) return;
            //未编辑过则直接关闭
            if (!isChange) return;
            // The close is cancelled while the confirm dialog is open. Its callback may start a
            // save, then sets needclose and closes again, and that second close returns at the
            // first check.
            if (!needclose)
                e.Cancel = true;
            MessageBox.Confirm("您之前所做的修改还未保存，确认是否保存？\n点【确定】保存，点【取消】直接关闭。", result =>
                {
                    if (result)
                        SaveData();
                    needclose = true;
                    this.Form.Close();
                });
        }
        //编辑格式 发生变化的事件 【保存时才保存】
        internal void doGridChange(object sender, EventArgs e)
        {
            isChange = true;//表示编辑了表格
        }

        //【标签编码 发生变化】验证编辑过的值是否有重复
        internal void DoLabelChaned(object sender, ColumnChangeEventArgs e)
        {
            // A null value becomes "", and empty labels return early.
            string labelValue = (e.Value??"").ToString();
            if (string.IsNullOrEmpty(labelValue))//不验证为空的输入项，这个交给其他特性验证
                return;
            // The rows compared come from SaveData(true) on the owning grid. The loop stops at the
            // first other row with the same label, so otherRowIndex points at it. Example: a
            // duplicate of the label at index 2 is reported as row 3.
            IList list = (sender as TextColumn).OwningGrid.SaveData(true);
            int currRow = e.RowIndex;//当前行
            bool isLabelExist = false;//标签是否已存在
            int otherRowIndex = 0;
            for (otherRowIndex = 0; otherRowIndex < list.Count; otherRowIndex++)
            {
                IHashObject rowData = list[otherRowIndex] as HashObject;
                if ((rowData["label"] ?? "").ToString() == labelValue && otherRowIndex != currRow)
                {
                    isLabelExist = true;
                    break;
                }
            }
            if (isLabelExist)
            {
                // Cancelling the change makes the grid keep the old value, as the alert says.
                e.Cancel = true;
                UIUtils.CheckAlert(true,string.Format("自定义显示名称与第{0}行重复，已恢复原值！", otherRowIndex + 1));
            }
        }

        internal void doSeleterInit(object sender, SelectorInitEventArgs e)
        {
            // Pending edits are saved before the selector opens, and isChange is cleared here at
            // once instead of waiting for the save callback.
            if (isChange)
            {
                SaveData();
                isChange = false;
            }
        }

        #endregion

        #region Constructors

        public DiyColumnConfigAction(DiyColumnConfigForm form)
            : base(form)
        { }

        public DiyColumnConfigAction()
        { }


        #endregion

        #region PageAction<DiyColumnConfigForm> Members

        protected override DiyColumnConfigForm CreateForm()
        {
            return GamlReader.LoadForm<DiyColumnConfigForm>("Service/DiyColumnConfig.gaml");
        }
        #endregion
    }
}
