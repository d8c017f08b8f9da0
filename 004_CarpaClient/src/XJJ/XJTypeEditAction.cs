/*
 * Drives the edit dialog for an XJ type record. Initialize keeps a copy of the server-supplied
 * record, sets up the Mdtype multi-selector and the product grid's selector columns, and applies
 * decimal scales. On Confirm, the required fields are checked and the service's base-info check
 * runs; its callback then calls SaveData. SaveData packs the form values together with
 * comma-joined product and Mdtype id lists, then calls the create or modify service chosen by
 * Status. mList is shared between the Mdtype selector callbacks and SaveData. checkPtypeList
 * collects the duplicates found while filling the grid, so ShowMessage can report them one at a
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using System.Text;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Tc;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Other;
using CarpaServer.Common.Proxy;
using CarpaClient.Vch;

namespace CarpaClient.XJJ
{
	public class XJTypeEditAction : PageAction<XJTypeEditForm, XJTypeEditServiceProxy>
    {
        /// <summary>
        /// Becomes true only inside the create callback; the modify path never touches it.
        /// </summary>
        public  bool newAddSucceed = false;
        private string typeIDR = string.Empty;
		/// <summary>
		/// The list form that gets refreshed after a save. When it is null, a save does no grid
		/// refresh and no cache update.
		/// </summary>
		public Form TargetForm {get; set;}
        /// <summary>
        /// Defaults to View, in which SaveData only closes the form through DoOk.
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.View;
        public BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Reset on every product pick and filled by CheckPtype with one entry per duplicate, each
        /// holding only pfullname.
        /// </summary>
        private IHashObjectList checkPtypeList = new HashObjectList();
        /// <summary>
        /// Snapshot of the loaded record, taken before the form edits it. SetFormData rebinds it
        /// after a create in the copy statuses.
        /// </summary>
        private IHashObject xjtypeCopyInfo;
        public override void Initialize()
        {
            base.Initialize();
            // Outside Add mode, a missing xjtypeinfo makes Initialize return here, so the
            // selectors, grid handlers and decimal scales are never set up.
            if (Status != BaseTypePageStatus.Add)
            {
                ////加载后才生成GAML的Context
                if (!(this.ServerContext["xjtypeinfo"] is IHashObject))
	            {
	                return;
	            }
                xjtypeCopyInfo = new HashObject();
                // Cloned so SetFormData can later rebind this snapshot.
                xjtypeCopyInfo = (this.ServerContext["xjtypeinfo"] as IHashObject).Clone(true);
            }
            //单据类型初始化
            IniTC(); 
            InitForm();
            IniPtypeSelector();
            //加载商品对象后根据指定商品对象判断是否可编辑
            Form.ProdSetGrid.IsEnabled = Form.IsPtype.IsChecked;
            typeIDR = PageParams.GetValue<string>("typeid");
            // The two amount fields take the total precision, and the use count takes the quantity
            // precision.
            Form.XJTotal.DecimalScale  = DitDefInfo.DitTotal;
            Form.XJBeginTotal.DecimalScale = DitDefInfo.DitTotal;
            Form.UseNum.DecimalScale = DitDefInfo.DitQty;
            Form.IsPtype.Change += DoIsPtypeChange;
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
        }
        /// <summary>
        /// Unchecking the flag clears every grid row and locks the grid, so the save then sends an
        /// empty product list. Checking the flag again only re-enables the grid.
        /// </summary>
        private void DoIsPtypeChange(object sender, EventArgs e)
        {
            //不指定商品
            if (!Form.IsPtype.IsChecked)
            {
                Form.ProdSetGrid.Clear();
                Form.ProdSetGrid.IsEnabled = false;
                return;
            }
            Form.ProdSetGrid.IsEnabled = true;
        }
        #region 单据类型初始化
        internal void IniTC()
        {
            // Works on a clone of the registered mode before adding the mentype parameter and the
            // search and multi-select units.
            SelectorMode mdMode = GraspSelectorManager.FindSelector(Form.Mdtype.TypeName, Form.Mdtype.ModeName).Clone();
        
            IHashObject param = mdMode.Param;
            param["mentype"] = "3";

            mdMode.Units.Add(SelectorUnit.BaseTypeSearch);
            mdMode.Units.Add(SelectorUnit.MultiSelect);

            Form.Mdtype.Mode = mdMode;
            Form.Mdtype.SelectorSelected += this.TcSelectorSelected;//会员适用范围，呈现方式不一样（CRM类型不同）

            // Seeds mList with the stored Mdtype rows so the edit shows the current selection. A
            // missing entry gives null, which clears the edit.
            mList = this.ServerContext["xjMDList"] as System.Collections.IList;
            SetXWSelectorValueList(mList);
        }

     

        //会员适用范围，呈现方式不一样（CRM类型不同）
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // After a pick, the rows returned by the selector page replace mList, which SaveData
            // reads later.
            mList = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            SetXWSelectorValueList(mList);
            
        }

        IList mList;

        /// <summary>
        /// Joins each row's mdfullname into the display text and each mdtypeid into the values. For
        /// example, rows (A,1) and (B,2) give the text "A,B" and the values "1,2". A null list sets
        /// both to empty, and an empty list leaves the edit unchanged.
        /// </summary>
        private void SetXWSelectorValueList(System.Collections.IList mList)
        {
           
            //获取多选数据
            string expression = "", values = "";
            if (mList == null)
            {
                ReportCommon.SetSelectorEdit(Form.Mdtype, values, expression);
                return;
            }

            foreach (IHashObject row in mList)
            {
                expression = expression + row.GetValue<string>("mdfullname") + ",";
                values = values + row.GetValue<string>("mdtypeid") + ",";
            }

            // The trailing comma is trimmed only when something was appended, which keeps
            // Substring away from a negative length.
            if (values != "")
            {
                //去掉最后一个“，”
                expression = expression.Substring(0, expression.Length - 1);
                values = values.Substring(0, values.Length - 1);

                ReportCommon.SetSelectorEdit(Form.Mdtype, values, expression);
            }
        }

        internal void IniPtypeSelector()
        {
            Form.ProdSetGrid.AllowExpression = false;
            // Edits to both the code column and the name column go through DoRowDelete.
            Form.ProdSetGrid.FindColumn("pusercode").Change += DoProdCodeChange;
            Form.ProdSetGrid.FindColumn("pfullname").Change += DoProdNameChange;
            ReportCommon.GridRowDeleted(Form.ProdSetGrid);
            RegisterModeEvent();
        }
        #endregion

        /// <summary>
        /// Add mode has no stored record to check. In any other mode, a missing record raises an
        /// alert and closes the form.
        /// </summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
			if (this.Status == BaseTypePageStatus.Add)
            {
                return;
            }
            ////加载后才生成GAML的Context
            if (!(this.ServerContext["xjtypeinfo"] is IHashObject))
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
        }
        private void InitForm()
        {
            if (Status == BaseTypePageStatus.Add)
            {
                Form.BeginDate.Value = DateTime.Now;
                Form.EndDate.Value = DateTime.Now;
            }
            // A readonly page param locks the GroupEdit controls and disables Confirm.
            SetButton(PageParams.GetValue<bool>("readonly"));
        }

        /// <summary>
        /// 设置当前组的按钮
        /// </summary>
        private void SetButton(bool value)
        {
            //设置编辑状态
            ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
            //如果是查看新则确定按钮为不可操作
            Form.Confirm.IsEnabled = !value;
        }

        #region 保存
        internal void DoConfirmClick(object sender, System.EventArgs e)
        {
            CheckAndSaveData();
        }

        /// <summary>
        /// Each CheckMessageAndForcus call covers one rule: the name, total and use count must be
        /// filled, the total can't be "0", and a start date later than the end date is refused.
        /// </summary>
        private void CheckAndSaveData()
        {
            //检查必填项
			AppUtilsClient.CheckMessageAndForcus((Form.XJTypeName.Text.Trim() == ""), Form.XJTypeName.Label + "不能为空！", Form.XJTypeName);
            AppUtilsClient.CheckMessageAndForcus((Form.XJTotal.Text.Trim() == ""), Form.XJTotal.Label + "不能为空！", Form.XJTotal);

            AppUtilsClient.CheckMessageAndForcus((Form.XJTotal.Text.Trim() == "0"), Form.XJTotal.Label + "不能为空！", Form.XJTotal);

            AppUtilsClient.CheckMessageAndForcus((Form.UseNum.Text.Trim() == ""), Form.UseNum.Label + "不能为空！", Form.UseNum);

            DateTime? startDate = Form.BeginDate.Date;
            DateTime? endDate = Form.EndDate.Date;

            // The date rule applies only when both dates have values; if either is empty, it
            // passes.
            AppUtilsClient.CheckMessageAndForcus(startDate.HasValue && endDate.HasValue ? startDate.Value > endDate.Value : false, "开始时间不能大于结束时间！", Form.BeginDate);

            //特殊的必填
            IList ptPriceList = Form.ProdSetGrid.SaveData();
            if (Form.IsPtype.IsChecked)
            {
                UIUtils.CheckError(ptPriceList == null || ptPriceList.Count <= 0, "指定商品不能为空！");
            }

            IHashObject data = Form.SaveData();
            // The save runs inside the CheckBaseInfo callback, so it happens only after the
            // service answers. The callback's result isn't used.
            Service.CheckBaseInfo(PageParams.GetValue<string>("typeid"), result =>
            {
                SaveData(data);
            });
        }



        private void SaveData(IHashObject data)
        {
            data["typeIDR"] = typeIDR;
            data["cmode"] = "XJ";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);

            // Flags go to the service as 1/0 ints and dates as the edits' displayed text. mdtypeid
            // is always 0 because the chosen ids travel in menList.
            data["isptype"] = Form.IsPtype.IsChecked ? 1 : 0;
            data["bingingvip"] = Form.BingingVIP.IsChecked ? 1 : 0;
            data["together"] = Form.OtherXJJ.IsChecked ? 1 : 0;
            data["startdata"] = Form.BeginDate.Text;
            data["enddata"] = Form.EndDate.Text;
           
            data["mdtypeid"]=0;

            //提单品
            StringBuilder sbPtype = new StringBuilder();
            StringBuilder sbPtypeid = new StringBuilder();

            // Every product id is followed by a comma, so ids 5 and 9 give "5,9,", and an empty
            // grid gives "".
            foreach (IHashObject item in Form.ProdSetGrid.SaveData())
            {
                sbPtype.Append(item.GetValue<string>("ptypeid") + ",");
            }
            
            // If the Mdtype text was cleared, the stored mList is dropped so that menList is sent
            // empty.
            mList = Form.Mdtype.Text == "" ? null : mList;
            if (mList != null)
            {
                foreach (IHashObject item in mList)
                {
                    sbPtypeid.Append(item.GetValue<string>("mdtypeid") + ",");
                }
            }

            data["ptypeIdList"] = sbPtype.ToString();
            data["menList"] = sbPtypeid.ToString();

            switch (Status)
            {
                // All three new-record statuses create the record under the page's parid. Modify
                // sends the existing typeid, and View saves nothing and only closes the form.
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.CopyNoUse:
                case BaseTypePageStatus.CopyBaseInfo:
                    data["parid"] = PageParams.GetValue<string>("parid");
                    Service.SaveXJJtypeDataCreate(data, returnObj =>
                    {
                        //返回当前新建的促销类型id
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");

                        if (TargetForm != null)
                        {
                            // Only the create path keeps the PageParams returned by RefreshGrid.
                            PageParams = GetBasicInformation.RefreshGrid(TargetForm, Status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("xjtype", typeIDR);
                            XWClientBaseInfoCache.UpdateCache("xjtype", "xjtypeid", typeIDR);
                        }

                        // The form stays open after a create: Add clears it for the next entry,
                        // and the copy statuses rebind the copied record.
                        SetFormData(data);
                        newAddSucceed = true;
                    });
                    break;
                case BaseTypePageStatus.Modify:
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveXJJtypeDataModify(data, () =>
                        {
                            if (TargetForm != null)
                            {
                                GetBasicInformation.RefreshGrid(TargetForm, Status, PageParams);
                                XWClientBaseInfoCache.InvalidateBaseInfoCache("xjtype", data["typeid"]);
                                XWClientBaseInfoCache.UpdateCache("xjtype", "xjtypeid", data["typeid"]);
                            }
                            //修改的话需要重新取
                            Form.DoOk();
                        });
                    break;
                case BaseTypePageStatus.View:
                    Form.DoOk();
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// 保存新单据成功后继续设置窗体数据
        /// </summary>
        private void SetFormData(IHashObject data)
        {
            //保存新建后重置界面
            if (Status == BaseTypePageStatus.Add)
            {
                // Resets the form to InitForm's Add defaults, plus a use count of 1.
                Form.ProdSetGrid.DataSource = null;
                this.Form.DataSource = null;
                Form.BeginDate.Value = DateTime.Now;
                Form.EndDate.Value = DateTime.Now;
                Form.UseNum.Value = 1;
            }
            else
            {
                // Rebinding a fresh clone leaves xjtypeCopyInfo unchanged for the next create.
                this.Form.DataSource = xjtypeCopyInfo.Clone(true);
            }
        }
        #endregion

        #region 表格上DataBinding事件

        internal void DoProdCodeChange(object sender, ColumnChangeEventArgs e)
        {
            DoRowDelete(sender, e);
        }

        internal void DoProdNameChange(object sender, ColumnChangeEventArgs e)
        {
            DoRowDelete(sender, e);
        }

        /// <summary>
        /// Deletes the selected row only when a cell goes from a value to empty. An edit that
        /// starts empty, or one that still has a value, is ignored.
        /// </summary>
        internal void DoRowDelete(object sender, ColumnChangeEventArgs e)
        {
            //以下为客户编辑状态时，如果未修改或改变则不操作
            if (e.OldValue == string.Empty)
            {
                return;
            }
            if (e.Value == string.Empty)
            {
                // Applies only when the changed column belongs to the grid named ProdSetGrid.
                if ((sender as GraspXWSelectorColumn).OwningGrid.Name.Equals("ProdSetGrid"))
                {
                    Form.ProdSetGrid.DeleteSelectedRow();
                }
            }
        }
        #endregion

        #region PTypeTC
        private void RegisterModeEvent()
        {
            RegisterTC(Form.ProdSetGrid, "pusercode");
            RegisterTC(Form.ProdSetGrid, "pfullname");
        }

        #region TC 选择框的初始化
        /// <summary>
        /// 当前业务Grid的商品栏位TC注册
        /// </summary>
        /// <param name="grid">当前业务Grid</param>
        /// <param name="dataField">栏位名</param>
        private void RegisterTC(XWGrid grid, string dataField)
        {
            // Columns that don't exist in the grid get no handlers.
            if (ClientBillUtils.GridColumnIsExist(grid, dataField))
            {
                GraspXWSelectorColumn column = grid.Columns[dataField] as GraspXWSelectorColumn;

                GraspSelector selector = column.Selector as GraspSelector;

                // Writes the picked products into the grid starting at the selected row and skips
                // any product CheckPtype reports as a duplicate. IsTemporaryDisabled is held on
                // from before the loop until it ends.
                selector.bindDataSelf = selector.bindDataSelf + delegate(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
                {
                    //重新选择后重新判断商品是否可重复
                    checkPtypeList = new HashObjectList();
                    if(list.Count == 0)
                    {
                        return;
                    }
                    Form.IsTemporaryDisabled = true;

                    int rowIndex = grid.SelectedRowIndex;
                    //适用商品
                    foreach (IHashObject rowdata in list)
                    {
                        if (CheckPtype(grid, rowdata))
                        {
                            continue;
                        }
                        IHashObject newRowdata = ToRowData(grid, rowdata);

                        // If the grid can't take another row, the form is re-enabled before the
                        // exception is passed on.
                        try
                        {
                            grid.CheckCanAppend();
                        }
                        catch (Exception)
                        {
                            Form.IsTemporaryDisabled = false;
                            throw;
                        }

                        //指定商品
                        if (list.Count > 1)
                        {
                            if (rowIndex >= grid.RowCount)
                            {
                                break;
                            }
                            if (rowIndex < grid.RowCount - 1)
                            {

                                grid.ModifyRowData(rowIndex, newRowdata, true);

                            }
                            else if (rowIndex == grid.RowCount - 1)
                            {
                                grid.ModifyRowData(rowIndex, newRowdata, true);
                            }
                            rowIndex++;
                        }
                        else
                        {
                            // A single pick overwrites the selected row.
                            grid.ModifyRowData(rowIndex, newRowdata, true);
                        }


                    }

                    //弹出重复商品的提示信息
                    if (checkPtypeList.Count > 0)
                    {
                        ShowMessage(grid);
                        Form.IsTemporaryDisabled = false;
                    }
                    else
                    {
                        Form.IsTemporaryDisabled = false;
                    }
                    
                };
                (column.Selector as GraspSelector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    UpdateTcMode(column, isEnterPrice);
                };
            }
        }


        /// <summary>
        /// 更新商品栏位的Selector选择器
        /// </summary>
        /// <param name="column">当前的栏位</param>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // Picking products is refused unless the product flag is checked; the message names
            // that checkbox.
            if (!Form.IsPtype.IsChecked)
            {
                UIUtils.CheckError(true, "请先勾选为" + Form.IsPtype.Text + "再选择！");
            }
            bool hasNullRow = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                //查询商品
                column.Mode = GraspSelectorManager.FindSelector("ptype", "ptypenoservermult_prod");
                // Filter is removed from the ptype mode. For calls where isEnterPrice is true, the
                // search type follows the column: code for pusercode and full name for pfullname.
                column.Mode.Units.Remove(SelectorUnit.Filter);

                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = SearchType.Code;
                        column.BaseUnit = (int)SelectorUnit.Select;
                    }
                    else
                    {
                        column.SearchType = SearchType.Fullname;
                    }
                }
                column.BaseUnit = (int)SelectorUnit.None;
                column.Mode.Units.Add(SelectorUnit.ClearOnClosed);
                column.Mode.Units.Add(SelectorUnit.Advanced);
                column.Mode.Units.Add(SelectorUnit.BaseTypeSearch);
                // A non-empty edit drops Clear, but the hasNullRow branch below can add it back.
                string selectedText = (column.Selector.OwningEdit as EditBase).Text;
                if (selectedText != string.Empty)
                {
                    column.Mode.Units.Remove(SelectorUnit.Clear);
                }
                // When hasNullRow is true, the Clear, search and Add units are offered; otherwise
                // all three are removed.
                if (hasNullRow)
                {
                    column.Mode.Units.Add(SelectorUnit.Clear);
                    column.Mode.Units.Add(SelectorUnit.BaseTypeSearch);
                    column.Mode.Units.Add(SelectorUnit.Add);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.Clear);
                    column.Mode.Units.Remove(SelectorUnit.BaseTypeSearch);
                    column.Mode.Units.Remove(SelectorUnit.Add);
                }

            }
        }


        /// <summary>
        /// 判断商品是否重复
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowdata"></param>
        /// <returns></returns>
        private bool CheckPtype(DataGrid grid, IHashObject rowdata)
        {

            //判断结果
            bool isExistPtype = false;
            //判断指定的商品
            string ptypeID = rowdata.GetValue<string>("ptypeid", string.Empty);
            // The selected row is left out of the comparison, so a row picking its own product
            // again doesn't count as a duplicate.
            int currRowIndex = grid.SelectedRowIndex;

            IList planGridData = grid.SaveData();

            int index = 0;
            //重复商品
            foreach (IHashObject item in planGridData)
            {
                // Stops at the first match and records that product's full name from the base-info
                // cache.
                if (item.GetValue<string>("ptypeid", string.Empty) == ptypeID
                    && item.GetValue<int>("__rowIndex", 0) != currRowIndex)
                {
                    isExistPtype = true;
                    
                    IHashObject obj = new HashObject();
                    obj["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeID, "pfullname");
                    checkPtypeList.Add(obj);

                    break;
                }
                index ++;
            }
           
            return isExistPtype;
        }

        /// <summary>
        /// Shows one message per duplicate. Each dialog's callback refocuses pusercode and recurses
        /// with the next index, so the messages appear one after another and stop at
        /// checkPtypeList.Count.
        /// </summary>
        private void ShowMessage(DataGrid grid,int i =0)
        {
            if (checkPtypeList.Count <= i)
            {
                return;
            }
            //商品列
            IHashObject item = checkPtypeList[i];
            MessageBox.Show(string.Format("商品【{0}】与商品【{0}】重复，选择失败，请重新选择！", item.GetValue<string>("pfullname", string.Empty)), () =>
            {
                //定位到指定位置，继续循环弹出提示框
                Form.ProdSetGrid.FocusSelectedRowColumn("pusercode");
                i++;
                ShowMessage(grid, i);
            });
        }
        #endregion

        #endregion

        #region 适用商品对话框专用方法

        /// <summary>
        /// 根据选中的商品生成新增行的数据
        /// </summary>
        /// <param name="grid">当前表格</param>
        /// <param name="selectedData">选中的商品</param>
        /// <returns></returns>
        internal HashObject ToRowData(DataGrid grid, IHashObject selectedData)
        {
            // Copies only ptypeid, pfullname and pusercode; every other field of the pick is
            // dropped.
            HashObject data = new HashObject();
            data["ptypeid"] = selectedData["ptypeid"];
            data["pfullname"] = selectedData["pfullname"];
            data["pusercode"] = selectedData["pusercode"];
            return data;
        }
        #endregion

        /// <summary>
        /// 对象创建方法
        /// </summary>
        protected override XJTypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<XJTypeEditForm>("XJJ/XJTypeEdit.gaml");
        }

        public XJTypeEditAction(XJTypeEditForm form)
            : base(form)
        {
        }
        public XJTypeEditAction()
        {
        }

    }
}
