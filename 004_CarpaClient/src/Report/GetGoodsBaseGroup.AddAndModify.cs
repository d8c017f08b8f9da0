/*
 * Builds the grid columns and handles new, copy-new and modify actions for a base-data grouping
 * page. The kind of record shown is chosen by the "cmode" page parameter. AppendGridColumns picks
 * a grid configuration and column set for each mode, and ColumnsDisplay attaches display-text
 * handlers for a few modes. Adding runs in a fixed order: CheckAddData validates the selection and
 * stores the parent and type ids in the shared allObj field. DoNewAdd or DoCopyAdd then asks the
 * service for add rights and, in its callback, opens the edit page through EditPageAction.
 * DoModify runs its own limit and row checks before opening the edit page directly.
 */
#region
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Report;
using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Proxy;
using GraspControls;
using Galbenia.Windows.Common;
using Microsoft.Win32;
#endregion

namespace CarpaClient.Report
{
    /// <summary>
    /// 商品基础信息分组
    /// </summary>
    public partial class GetGoodsBaseGroup : ReportPage<GetBaseGroupServiceProxy>
    {
        /// <summary>
        /// Returns the columns for the current "cmode", setting the grid's ConfigID before the
        /// columns are added where the mode has one; an unrecognised mode reaches the default
        /// branch and returns an empty list.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> columnList = new List<Column>();
           
            // The mode is read on each call, so the column set always follows the page parameter
            // as it is at the time of the call.
            switch (this.PageParams.GetValue<string>("cmode"))
            {
                case "P":
                    #region 商品信息
                    {
                        (this.MainForm.Grid as DataGrid).ConfigID = BatchMod
                                                                              ? 1231   //用于批量分组
                                                                              : 395;   //用于主页面
                        // For "P" and "B" the choose columns are added ahead of the type-specific
                        // columns, so they come first in the list; the ConfigID above depends on
                        // BatchMod.
                        AddChooseColumns(columnList);
                        AddPtypeColumns(columnList);
                        break;
                    }
                    #endregion
                case "B":
                    #region 品牌信息
                    {
                        (this.MainForm.Grid as DataGrid).ConfigID = BatchMod
                                                                              ? 1232   //用于批量分组
                                                                              : 391;   //用于主页面
                        AddChooseColumns(columnList);
                        AddBtypeColumns(columnList);
                        break;
                    }
                    #endregion
                case "E":
                    #region 员工
                    (this.MainForm.Grid as DataGrid).ConfigID = 393;
                    AddEtypeColumns(columnList);
                    break;
                    #endregion
                case "K":
                    #region 经营实体
                    (this.MainForm.Grid as DataGrid).ConfigID = 394;
                    AddKtypeColumns(columnList);
                    break;
                #endregion
                case "R":
                    #region 区域信息表
                    (this.MainForm.Grid as DataGrid).ConfigID = 396;
                    AddRtypeColumns(columnList);
                    break;
                    #endregion
                case "D":
                    #region 部门
                    (this.MainForm.Grid as DataGrid).ConfigID = 392;
                    AddDtypeColumns(columnList);
                    break;
                    #endregion
                case "M":
                    #region 员工小类
                    (this.MainForm.Grid as DataGrid).ConfigID = 397;
                    AddMtypeColumns(columnList);
                    break;
                #endregion
                // The five modes "A1" to "A5" share one column set and leave ConfigID as it
                // already is on the grid, as do "C", "F", "FM", "S" and "SX" below.
                case "A1":
                case "A2":
                case "A3":
                case "A4":
                case "A5":
                    #region 科目信息
                    AddAtypeColumns(columnList);
                    break;
                #endregion
                case "Z":
                    #region 资产分类
                    (this.MainForm.Grid as DataGrid).ConfigID = 398;
                    AddZtypeColumns(columnList);
                    break;
                #endregion
                case "C":
                    #region 科目
                    AddCtypeColumns(columnList);
                    break;
                #endregion
                case "F":
                    #region 资产
                    AddFtypeColumns(columnList);
                    break;
                #endregion
                case "FM":
                    #region 资产
                    AddFMtypeColumns(columnList);
                    break;
                #endregion
                case "S":
                    #region 供应商
                    AddStypeColumns(columnList);
                    break;
                #endregion
                case "SX":
                    #region 供应商
                    AddSXtypeColumns(columnList);
                    break;
                #endregion                
                // "ZC" is the only mode that also turns off AllowExpression, and it does so
                // through an XWGrid cast of the same grid.
                case "ZC":
                    #region 企业资产折旧类型
                    (this.MainForm.Grid as DataGrid).ConfigID = 1052;
                    (this.MainForm.Grid as XWGrid).AllowExpression = false;
                    AddZCtypeColumns(columnList);
                    break;
                #endregion
                case "FD":
                    #region 现金方式
                    (this.MainForm.Grid as DataGrid).ConfigID = 1060;
                    AddFDtypeColumns(columnList);
                    break;
                #endregion
                case "FDC":
                    #region 商户信息表
                    (this.MainForm.Grid as DataGrid).ConfigID = 1061;
                    AddFDCtypeColumns(columnList);
                    break;
                #endregion
                case "FDU":
                    #region 会计区间
                    (this.MainForm.Grid as DataGrid).ConfigID = 1062;
                    AddFDUtypeColumns(columnList);
                    break;
                #endregion
                case "LX":
                    #region 业务区间
                    (this.MainForm.Grid as DataGrid).ConfigID = 1073;
                    AddLXtypeColumns(columnList);
                    break;
                    #endregion
                case "PP":
                    #region 产品属性
                    (this.MainForm.Grid as DataGrid).ConfigID = 1168;
                    AddPPtypeColumns(columnList);
                    break;
                    #endregion
                case "KW":
                    #region 菜式口味表
                    (this.MainForm.Grid as DataGrid).ConfigID = 1169;
                    AddKWtypeColumns(columnList);
                    break;
                    #endregion
                case "XJ":
                    #region 铜店机信息表
                    (this.MainForm.Grid as DataGrid).ConfigID = 1227;
                    AddXJtypeColumns(columnList);
                    break;
                    #endregion
                case "SL":
                    #region 货位资料表
                    (this.MainForm.Grid as DataGrid).ConfigID = 1509;
                    AddSLtypeColumns(columnList);
                    break;
                    #endregion
                default:
                    break;

            }
            return columnList;
        }

        /// <summary>
        /// 列显示
        /// </summary>
        private void ColumnsDisplay()
        {
            // Attaches GetDisplayText handlers to named text columns for "B", "F", "C" and "FDC"
            // only; "P", "E" and "K" break explicitly, and any other mode matches no case and does
            // nothing. The named columns must already exist in the grid for the lookups to
            // succeed.
            switch (this.PageParams.GetValue<string>("cmode"))
            {
                case "P":
                case "E":
                case "K": break;
                case "B":
                    #region
                    {
                        (((this.MainForm.Grid as DataGrid).Columns["prdisname"]) as TextColumn).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.PrdisnameGetDisplayText);
                        (((this.MainForm.Grid as DataGrid).Columns["gatherbtypeid"]) as TextColumn).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.GatherBtypeIdGetDisplayText);
                        break;
                    }
                #endregion
                case "F":
                    #region
                    {
                        (((this.MainForm.Grid as DataGrid).Columns["fdc"]) as TextColumn).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.FDCGetDisplayText);
                        (((this.MainForm.Grid as DataGrid).Columns["assacount"]) as TextColumn).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.AssAcountDisplayText);
                        break;
                    }
                #endregion
                case "C":
                    #region
                    {
                        (((this.MainForm.Grid as DataGrid).Columns["cis"]) as TextColumn).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.CISGetDisplayText);
                        break;
                    }
                #endregion
                case "FDC":
                    #region
                    {
                        (((this.MainForm.Grid as DataGrid).Columns["changemode"]) as TextColumn).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.ChangeModeDisplayText);
                        break;
                    }
                    #endregion
            }
        }


        /// <summary>
        /// Uses "oldmode" rather than "cmode": "A1" maps to a fixed title, and every other value is
        /// passed to GetBasicInformation.GetPageTitle.
        /// </summary>
        public override string HelpFileName()
        {
            if (this.PageParams.GetValue<string>("oldmode") == "A1")
            {
                return "科目信息";
            }
            else
            {
                return GetBasicInformation.GetPageTitle(this.PageParams.GetValue<string>("oldmode"));
            }
        }


        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        internal void DoNewAdd(object sender, EventArgs e)
        {
            // CheckAddData must succeed first, because it is what fills allObj with the parent and
            // type ids read just below.
            if (!CheckAddData()) return;

            string mode = this.PageParams.GetValue<string>("cmode");
            var tempParid = allObj.GetValue<string>("tempParid");
            var tempTypeId = allObj.GetValue<string>("tempTypeId");

            //只能由起始节点增加下一部门
            this.Service.CheckAddRight(mode, tempParid, delegate(bool result)
            {
                // The service answers asynchronously, so the rest of the work runs in this
                // callback. The action name used in the refusal message is taken from the clicked
                // button: "NewAdd" gives the fixed word, and any other button gives its own text.
                string modeStr;

                if ((sender as Button).Name == "NewAdd")
                {
                    modeStr = "新增";
                }
                else
                {
                    modeStr = (sender as Button).Text;
                }

                // The check is given the failing condition, so a false right from the service
                // stops the add with this message.
                UIUtils.CheckError(!result, "不具有该类的所有权限，不能" + modeStr);


                IHashObject tempParams = new HashObject();
                // A plain new add is always opened as a child ("son") entry at level 1.
                tempParams["flag"] = "son";//增加子节点
                tempParams["rowIndex"] = (this.MainForm.Grid as DataGrid).SelectedRowIndex;
                tempParams["mode"] = BaseTypePageStatus.ADD;
                // An empty parent id is replaced by "00000" before it is passed to the edit page.
                tempParams["parid"] = tempParid == "" ? "00000" : tempParid;
                tempParams["typeid"] = tempTypeId;
                tempParams["atype"] = 1;//级数
                tempParams["ReadOnly"] = false;

                // GetParamMode converts the page mode into the mode expected by the edit page; the
                // same conversion is used in DoCopyAdd and DoModify.
                this.EditPageAction(tempParams, GetBasicInformation.GetParamMode(mode), BaseTypePageStatus.ADD);
            });
        }
        #endregion

        #region 复制新增
        /// <summary>
        /// 子节点复制新增
        /// </summary>
        internal void DoCopyAdd(object sender, EventArgs e)
        {
            // The selected row is captured before the asynchronous rights check, so the callback
            // uses the row that was selected when the action started.
            IHashObject currentRow = (this.MainForm.Grid as DataGrid).SelectedRowData;
            // With no row selected there is nothing to copy, so the action falls back to a plain
            // new add.
            if ((this.MainForm.Grid as DataGrid).SelectedRowIndex == -1)
            {
                DoNewAdd(sender, e);
                return;
            }

            // The add checks are shared with DoNewAdd and refill allObj for the selected row.
            if (!CheckAddData()) return;
            string mode = this.PageParams.GetValue<string>("cmode");
            var tempParid = allObj.GetValue<string>("tempParid");
            var tempTypeId = allObj.GetValue<string>("tempTypeId");

            //只能由起始节点增加下一部门
            this.Service.CheckAddRight(mode, tempParid, delegate(bool result)
            {
                UIUtils.CheckError(!result, "不具有该类的所有权限，不能复制新增");

                IHashObject tempParams = new HashObject();
                // A missing row or a missing "sonnum" counts as 0. A row with children is copied
                // as a "father" entry, and any other row as a "son" entry.
                int sonnum = currentRow == null ? 0 : currentRow.GetValue<int>("sonnum",0);
                if (sonnum <= 0)
                {
                    //新增节点
                    tempParams["flag"] = "son";
                }
                else
                {
                    //复制节点
                    tempParams["flag"] = "father";
                }
                tempParams["rowIndex"] = (this.MainForm.Grid as DataGrid).SelectedRowIndex;
                tempParams["mode"] = BaseTypePageStatus.COPYADD;
                tempParams["parid"] = tempParid == "" ? "00000" : tempParid;
                tempParams["typeid"] = tempTypeId;
                tempParams["ReadOnly"] = false;
                this.EditPageAction(tempParams, GetBasicInformation.GetParamMode(mode), BaseTypePageStatus.COPYADD);
            });
        }
        #endregion


        /// <summary>
        /// 增加检查
        /// </summary>
        /// <returns></returns>
        private bool CheckAddData()
        {
            // Validates an add for the selected row. It returns false only when CheckLimit
            // refuses; every other refusal goes through UIUtils.CheckError. On success it replaces
            // allObj with the parent and type ids that the add actions read.
            string tempParid = string.Empty;
            string mode = this.PageParams.GetValue<string>("cmode");
            // With no selection the type id is empty; otherwise it is read from the column named
            // by GetBaseTypeId for this mode, defaulting to empty.
            string tempTypeId = (this.MainForm.Grid as DataGrid).SelectedRowIndex == -1 ? string.Empty :
                                       (this.MainForm.Grid as DataGrid).SelectedRowData.GetValue<string>(GetBasicInformation.GetBaseTypeId(mode), string.Empty);//当前选择的Typeid

            // Both branches make the same ADD limit check with the same arguments.
            if (mode == "F" || mode == "FM" || mode == "S" || mode == "C")
            {
                if (!CheckLimit(OperatorLimit.ADD, 1)) return false;//增加资产的时候做提示权限判断
            }
            else if (!CheckLimit(OperatorLimit.ADD, 1)) return false;

            // The parent id is derived from the selected type id by GetBaseParid.
            tempParid = GetBasicInformation.GetBaseParid(tempTypeId);

            // An empty selection is allowed only at the root. The parent id must be empty or
            // "00000" and BootId must be "00000"; the type id then becomes "00000", so the add
            // starts at the root.
            if ((this.MainForm.Grid as DataGrid).SelectedRowIndex < 0 || tempTypeId == string.Empty)
            {
                UIUtils.CheckError(!(tempParid == string.Empty || tempParid == "00000") || !(BootId == "00000"), "数据已为空且不是根目录，不能新增；请重新选择数据后，再进行新增！");
                tempTypeId = "00000";
            }
            // Type ids longer than 5 characters have their last 5 removed to get the parent's id,
            // for example "0000100002" gives "00001". CheckBase must report that parent as still
            // usable, or adding is refused.
            UIUtils.CheckError(tempTypeId.Length > 5 && !CheckBase(tempTypeId.Substring(0, tempTypeId.Length - 5)), "数据已经被删除或停用，不能新增；请重新选择数据后，再进行新增！");

            // For edit-page modes "A" and "F", a 5-character type id or one starting with "00006"
            // marks a system row that cannot be added under; the next check applies the same rule
            // to "LX".
            bool AorF = GetBasicInformation.GetParamMode(mode) == "A" || GetBasicInformation.GetParamMode(mode) == "F";
            UIUtils.CheckError(AorF && (tempTypeId.Length == 5 || tempTypeId.Substring(0, 5) == "00006"),"系统行不能新增或修改！");

            UIUtils.CheckError(GetBasicInformation.GetParamMode(mode) == "LX" && (tempTypeId.Length == 5 || tempTypeId.Substring(0, 5) == "00006"),"系统行不能新增！");

            // When the "FixedMode" system setting is "1", entries of mode "A" under the type id
            // prefix "0000100002" cannot be added here.
            UIUtils.CheckError(GetBasicInformation.GetParamMode(mode) == "A" && (SysData.GetSysData("FixedMode").ToString() == "1")
                && tempTypeId.Substring(0, 10) == "0000100002", "卡片式固定资产不能在此新增或复制新增！");

            // Goods whose parent id starts with "99999" are refused in mode "P", as the message
            // says these come from head-office transfer.
            UIUtils.CheckError(mode == "P" && tempParid.StartsWith("99999"), "总店传输商品不允许新增！");

            // Storage locations ("SL") can only be added while the warehouse given by "slktypeid"
            // is not stopped, as reported by the service.
            if(this.PageParams.GetValue<string>("cmode") == "SL")
                UIUtils.CheckError(this.Service.isKtypeStop(this.PageParams.GetValue<string>("slktypeid", string.Empty)), "仓库已停用，不能新增货位");


            // A new HashObject is made on each successful check, so values left over from an
            // earlier add are not reused.
            allObj = new HashObject();
            allObj["tempParid"] = tempParid;
            allObj["tempTypeId"] = tempTypeId;
            return true;
        }

        /// <summary>
        /// Asks the service whether the given type id, in this mode's table, is still usable. A
        /// true result lets CheckAddData go on; false leads to the deleted-or-stopped refusal
        /// there.
        /// </summary>
        public bool CheckBase(string aTypeId)
        {
            string mode = this.PageParams.GetValue<string>("cmode");
            IDictionary<string, string> bTable = GetBasicInformation.GetTableName();
            IDictionary<string, string> sStop = GetBasicInformation.GetSstop();
            // Modes missing from the table or stop-flag maps are sent with empty strings rather
            // than failing the lookup.
            string stuTable = bTable.ContainsKey(mode) ? bTable[mode] : string.Empty;
            string stuSstop = sStop.ContainsKey(mode) ? sStop[mode] : string.Empty;
            string stuMode = GetBasicInformation.GetParamMode(mode);

            //判断停用
            IHashObject tempObj = new HashObject();
            tempObj["mode"] = stuMode;
            tempObj["table"] = stuTable;
            tempObj["stopFlag"] = stuSstop;
            tempObj["typeid"] = aTypeId;

            return this.Service.CheckStopOrDelete(tempObj);
        }
        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        internal void DoModify(object sender, EventArgs e)
        {
            // Without a selected row there is nothing to modify, so the method returns with no
            // message.
            if ((this.MainForm.Grid as DataGrid).SelectedRowIndex < 0)
                return;

            string mode = this.PageParams.GetValue<string>("cmode");
            // For "F", "FM", "S" and "C" the ADD limit is checked instead of MODIFY; all other
            // modes need the MODIFY limit.
            if (mode == "F" || mode == "FM" || mode == "S" || mode == "C")
            {
                if (!CheckLimit(OperatorLimit.ADD, 1)) return;//增加资产的时候做提示权限判断
            }
            else if (!CheckLimit(OperatorLimit.MODIFY, 1)) return;
            // Unlike CheckAddData, there is no default here, because a row is known to be
            // selected.
            string tempTypeId = (this.MainForm.Grid as DataGrid).SelectedRowData.GetValue<string>(GetBasicInformation.GetBaseTypeId(mode));       
           string tempParid = GetBasicInformation.GetBaseParid(tempTypeId);


           IHashObject currentRow = (this.MainForm.Grid as DataGrid).SelectedRowData;
            IHashObject tempParams = new HashObject();
            // A row with children opens as a "father" entry; a row with a missing or zero "sonnum"
            // opens as a "son" entry.
            int sonnum = currentRow.GetValue<int>("sonnum",0);
            if (sonnum <= 0)
            {
                //叶子节点
                tempParams["flag"] = "son";
            }
            else
            {
                //非面值的树类成员
                tempParams["flag"] = "father";
            }

            tempParams["rowIndex"] = (this.MainForm.Grid as DataGrid).SelectedRowIndex;
            tempParams["mode"] = BaseTypePageStatus.EDIT;
            tempParams["parid"] = tempParid == "" ? "00000" : tempParid;
            tempParams["typeid"] = tempTypeId;
            tempParams["ReadOnly"] = false;

            // For edit-page mode "A" and page mode "F", system rows cannot be edited. The
            // card-style fixed asset rule is checked only when the type id has at least 10
            // characters.
            if (GetBasicInformation.GetParamMode(mode) == "A" || mode == "F")
            {
                //不可以修改【系统信息】分类
                UIUtils.CheckError(tempTypeId.Length == 5 || tempTypeId.Substring(0, 5) == "00006", "系统行不能新增或修改！");

                UIUtils.CheckError(GetBasicInformation.GetParamMode(mode) == "A" && (SysData.GetSysData("FixedMode").ToString() == "1")
                && tempTypeId.Length >= 10 && tempTypeId.Substring(0, 10) == "0000100002", "卡片式固定资产不能在此修改！");
            }
            else if (mode == "FDU" || mode == "LX" || mode == "FDC")
            {
                #region 金融接口判断
                // With finance off, an "FDU" modify returns without a message, and the edit page
                // is not opened.
                if (!SysData.FINANCE && mode == "FDU")
                    return;
                #endregion

                //注意：财务系统中（财务启用时）“停业营业点”、“系统使用年份”和“营业点之间科目”系统行是可以修改的（根据财务要求）
                UIUtils.CheckError(currentRow.GetValue<bool>("sysrow", false) && mode == "LX", "系统行不能修改！");
            }
            else if (mode == "KW")
            {
                // Flavour rows marked "ismen" = "1" are refused, as the message says they come
                // down from head office.
                UIUtils.CheckError(currentRow.GetValue<string>("ismen","0") == "1", "总部下传口味信息，不允许修改！");

            }
            // The edit page opens only after every guard above has passed, using the parameters
            // built before the checks.
            this.EditPageAction(tempParams, GetBasicInformation.GetParamMode(mode), BaseTypePageStatus.EDIT);
        }
        #endregion
    }
}
