/*
 * Handles a data-moving page with up to seven panels, numbered 1 to 7. Each panel has a source
 * grid, a target grid, a branch selector and start, stop, next and same buttons whose names end in
 * the panel number, and each button's Tag holds that number. Initialize reads the target table and
 * options from PageParams. If a move is under way for this user, it enables each panel's move
 * buttons and hooks the closing prompt. Start and stop mark the move through the service and
 * toggle the clicked panel's buttons. The two move handlers gather the checked source rows,
 * validate them against the selected target row, and send them to Service.DataMovingUpdate.
 */
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Media.Animation;
using System.ComponentModel;
using CarpaClient.Service;
using Galbenia.Windows.Common;
using System.Collections;
using CarpaServer.Proxy;
using Galbenia.Windows.Gaml;
using Button = Galbenia.Windows.Controls.Button;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;


namespace CarpaClient.Service
{
    /// <summary>
    ///数据搬移的用户操作类，还添加了搬移前搬移后的动作
    /// </summary>
    public class DataMovingAction : PageAction<DataMovingForm, DataMovingServiceProxy>
    {
        /// <summary>
        /// Prefix for message keys looked up in UpdateDataMoving, which builds them as "DATAM_"
        /// plus a result code.
        /// </summary>
        string modulName = "DATAM";
        public DataMovingAction(DataMovingForm form)
            : base(form)
        {
          
        }
        public DataMovingAction()
        {
          
        }
        protected override DataMovingForm CreateForm()
        {
            DataMovingForm datafrom = GamlReader.LoadForm<DataMovingForm>("Service/DataMoving.gaml");
            return datafrom;
        }
        private string tableName = string.Empty;
        private string typeidTop = string.Empty;
        private string category = string.Empty;
        private string displayFields = string.Empty;
        private string tag = string.Empty;
        #region 初始化动作
        public override void Initialize()
        {
            //待搬移的基础信息对应的表名:动态设置选择器
            tableName = SetTableName(PageParams.GetValue<string>("typename"));
            //待搬移的基础信息对应表的顶级节点科目号按  6位+-+12位(6位)+12位(6位)...... 的格式
            typeidTop = PageParams.GetValue<string>("typeid");
            //显示在源表格和目标表格的哪些信息字段例  typeid,cfullname,datastate
            displayFields = PageParams.GetValue<string>("DisplayFields");
            category = PageParams.GetValue<string>("category");

            base.Initialize();

            // All three service checks must pass: a move is in progress, this user started it, and
            // the database is in moving mode. Only then are move buttons enabled and start
            // disabled on every panel.
            if (this.Service.DataMovingState() && AppUtils.UserID.Equals(this.Service.DataMovingOperator()) && this.Service.IsDataMovingDB())
            {
                for (int i = 1; i <= 7; i++)
                {
                    // Any exception for a panel is ignored and the loop goes on to the next panel
                    // number.
                    try
                    {
                        Form.GetControl<Button>("btnNext" + i).IsEnabled = true;
                        Form.GetControl<Button>("btnSame" + i).IsEnabled = true;
                        Form.GetControl<Button>("start" + i).IsEnabled = false;
                        Form.GetControl<Button>("stop" + i).IsEnabled = true;
                    }
                    catch
                    {
                        
                    }
                }
            }
            base.Form.Closing += new EventHandler<CancelEventArgs>(Form_Closing);
        }

        private void Form_Closing(object sender, CancelEventArgs e)
        {
            // Uses the same three checks as Initialize. The prompt appears only for the user who
            // is running the move.
            if (Service.DataMovingState() &&  Service.IsDataMovingDB() && AppUtils.UserID.Equals(Service.DataMovingOperator()))
            {
                string strMessage = "当前正在搬移数据，是否停止搬移数据？";
                string[] btnNames = new string[] { "  是  ", "  否  " };
                MessageBox.Ask(strMessage, btnNames, delegate(int result)
                {
                    // Result 0 is the first button, "是". Any other answer leaves the move running,
                    // and e.Cancel is never set here.
                    if (result == 0)//点击是
                    {
                        //终止标识
                        Service.UpdateUser();
                        for (int i = 1; i <= 7; i++)
                        {
                            try
                            {
                                Form.GetControl<Button>("btnNext" + i).IsEnabled = false;
                                Form.GetControl<Button>("btnSame" + i).IsEnabled = false;
                                Form.GetControl<Button>("start" + i).IsEnabled = true;
                                Form.GetControl<Button>("stop" + i).IsEnabled = false;

                            }
                            catch
                            {
                            }

                        }

                    }
                });
            }
        }
        /// <summary>
        /// 获取选择哪些待搬移的基础信息
        /// </summary>
        /// <param name="gridDataFrom">基础信息的表格全部数据</param>
        /// <returns>选择要搬移基础信息的数据集合</returns>
        private IHashObjectList GetSelectBaseInfo(IList gridDataFrom, IHashObject gridDataTarget)
        {
            // Keeps only rows whose "isselected" flag is true; a missing flag counts as false. An
            // empty result means nothing was checked.
            IHashObjectList list = new HashObjectList();
            for (int i = 0; i < gridDataFrom.Count; i++)
            {
                if (((IHashObject)gridDataFrom[i]).GetValue<bool>("isselected", false))
                {
                    list.Add((IHashObject)gridDataFrom[i]);
                }
            }
            return list;
        }
        /// <summary>
        /// 待搬移数据是否归属于与目标同一机构
        /// </summary>
        /// <param name="selectBaseInfoList">待搬移数据集</param>
        /// <param name="gridDataTarget">目标数据集</param>
        /// <returns>true归属于同一机构，false不是同一机构</returns>
        private bool CheckBranchIdIsSame(IHashObjectList selectBaseInfoList, IHashObject gridDataTarget)
        {
            // Returns false on the first checked row whose branchid differs from the target's. An
            // empty list returns true.
            bool isSame = true;
            for (int i = 0; i < selectBaseInfoList.Count; i++)
            {
                if (selectBaseInfoList[i].GetValue<bool>("isselected", false))
                {
                    if (!selectBaseInfoList[i].GetValue<string>("branchid").Equals(gridDataTarget.GetValue<string>("branchid")))
                    {
                        isSame = false;
                        break;
                    }                    
                }
            }
            return isSame;
        }
        /// <summary>
        /// 数据搬移
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="selectBaseInfoList"></param>
        /// <param name="gridDataTarget"></param>
        private void UpdateDataMoving(string tableName, IHashObjectList selectBaseInfoList, IHashObject gridDataTarget,int tagValue)
        {
            // When the service calls back, both grids of the panel are refreshed. Then the numeric
            // result is shown as a message.
            this.Service.DataMovingUpdate(tableName, selectBaseInfoList, gridDataTarget,
                    delegate(int res)
                    {
                        (Form.GetControl<XWGrid>("gridfrom" + tagValue) as DataGrid).Pager.Refresh();
                        (Form.GetControl<XWGrid>("gridtarget" + tagValue) as DataGrid).Pager.Refresh();
                        // Negative codes swap the minus sign for 'F'. For example, -3 becomes "F3"
                        // and the key is "DATAM_F3", while 2 gives "DATAM_2".
                        string resultcode = res.ToString().Replace('-', 'F');
                        string txt = CommonMessageHelper.GetMessageText(this.modulName+"_" + resultcode);
                        Galbenia.Windows.Common.MessageBox.Show(txt);
                    });            
        }
        /// <summary>
        /// 根据传入顶级节点值获取对应表名
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        private string SetTableName(string typeName)
        {
            // Case-insensitive mapping of three type names to table names; for example "KType"
            // becomes "stock". Any other name is returned unchanged.
            if (typeName.ToLower() == "ktype")
                typeName = "stock";
            if (typeName.ToLower() == "branchid")
                typeName = "branch";
            if (typeName.ToLower() == "etype")
                typeName = "employee";
            return typeName;
        }
        #endregion

        #region 开始数据搬移按钮
        /// <summary>
        /// 开始数据搬移按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btnStartDataMoving(object sender, EventArgs e)
        {
            // The button's Tag holds the panel number, and it picks which panel's grids and
            // buttons are used.
            int tagValue = Convert.ToInt32((sender as Button).Tag);
            IList gridDataFrom = (Form.GetControl<XWGrid>("gridfrom" + tagValue) as DataGrid).SaveData();
            // The selected target row is the destination, and the user is prompted when none is
            // selected.
            IHashObject gridDataTarget = (Form.GetControl<XWGrid>("gridtarget" + tagValue) as DataGrid).SelectedRowData;
            if (gridDataTarget == null)
            {
                MessageBox.Show("请选择搬移目标。");
                return;
            }
            // Panel 7 has extra checks for every checked row. Its first five typeid characters
            // must match the target's, and the target's branchtype must be 0. For example,
            // "0001200003" against "0001300001" compares "00012" with "00013" and is rejected.
            if (tagValue == 7)
            {
                IHashObjectList selectBaseInfoList = GetSelectBaseInfo(gridDataFrom, gridDataTarget);
                foreach (var item in selectBaseInfoList)
                {
                    string oldID = item.GetValue<string>("typeid");
                    string targetID = gridDataTarget.GetValue<string>("typeid");
                    string oldPartID = oldID.Substring(0, 5);
                    string targetPartID = targetID.Substring(0, 5);
                    int branchtype = gridDataTarget.GetValue<int>("branchtype");
                    if (!oldPartID.Equals(targetPartID))
                    {
                        MessageBox.Show("只能将基础信息搬移到同一机构下");
                        //导致数据刷新为原始数据
                        (Form.GetControl<XWGrid>("gridfrom" + tagValue) as DataGrid).Pager.Refresh();
                        (Form.GetControl<XWGrid>("gridtarget" + tagValue) as DataGrid).Pager.Refresh();
                        return;
                    }
                    if (branchtype != 0)
                    {
                        MessageBox.Show("目的结点机构不是分层机构，不能搬移");
                        //导致数据刷新为原始数据
                        (Form.GetControl<XWGrid>("gridfrom" + tagValue) as DataGrid).Pager.Refresh();
                        (Form.GetControl<XWGrid>("gridtarget" + tagValue) as DataGrid).Pager.Refresh();
                        return;
                    }
                }
            }
            

            IHashObjectList baseInfo = GetSelectBaseInfo(gridDataFrom, gridDataTarget);
            if (baseInfo.Count > 0)
            {
                // A move is sent only if rows are checked and every checked row has the target's
                // branchid.
                if (CheckBranchIdIsSame(baseInfo, gridDataTarget))
                {
                    UpdateDataMoving(tableName, baseInfo, gridDataTarget,tagValue);
                }
                else
                {
                    MessageBox.Show("只能将基础信息搬移到同一机构下");
                }
            }
            else
            {
                MessageBox.Show("请勾选需要搬移的项。");
            }
        }

        #endregion
        #region 数据搬移到目标下一级
        /// <summary>
        /// 搬移目标为目标项的后一级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btnSetSameLevelDataMoving(object sender, EventArgs e)
        {
            // Works like btnStartDataMoving, but the moved rows go under the target's parent, so
            // they end up on the same level as the target.
            int tagValue = Convert.ToInt32((sender as Button).Tag);
            IList gridDataFrom = (Form.GetControl<XWGrid>("gridfrom" + tagValue) as DataGrid).SaveData();
            IHashObject gridDataTarget = (Form.GetControl<XWGrid>("gridtarget" + tagValue) as DataGrid).SelectedRowData;
            if (gridDataTarget == null)
            {
                MessageBox.Show("请选择搬移目标。");
                return;
            }
            IHashObjectList selectBaseInfoList = GetSelectBaseInfo(gridDataFrom, gridDataTarget);
            // Panel 7 checks only the five-character typeid prefix here, not branchtype.
            if (tagValue == 7)
            {
                foreach (IHashObject item in selectBaseInfoList)
                {
                    string oldID = item.GetValue<string>("typeid");
                    string targetID = gridDataTarget.GetValue<string>("typeid");
                    string oldPartID = oldID.Substring(0, 5);
                    string targetPartID = targetID.Substring(0, 5);
                    if (!oldPartID.Equals(targetPartID))
                    {
                        //导致数据刷新为原始数据
                        (Form.GetControl<XWGrid>("gridfrom" + tagValue) as DataGrid).Pager.Refresh();
                        (Form.GetControl<XWGrid>("gridtarget" + tagValue) as DataGrid).Pager.Refresh();
                        MessageBox.Show("只能将基础信息搬移到同一机构下");
                        return;
                    }
                }                
            }
            if (selectBaseInfoList.Count > 0)
            {
                if (CheckBranchIdIsSame(selectBaseInfoList, gridDataTarget))
                {
                    // Overwrites typeid on the selected target row object with its parid before
                    // sending, so the parent becomes the destination.
                    gridDataTarget["typeid"] = gridDataTarget["parid"];
                    UpdateDataMoving(tableName, selectBaseInfoList, gridDataTarget,tagValue);
                }
                else
                    MessageBox.Show("只能将基础信息搬移到同一机构下");
            }
            else
                MessageBox.Show("请勾选需要搬移的项");
            
        }

        #endregion
        /// <summary>
        /// 分支机构选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void BranchSelectClick(object sender, EventArgs e)
        {
            int tagValue = Convert.ToInt32((sender as Button).Tag);
            XWSelectorEdit branch = Form.GetControl<XWSelectorEdit>("Branch"+tagValue);
            XWGrid gridfrom = Form.GetControl<XWGrid>("gridfrom"+tagValue);
            XWGrid gridtarget = Form.GetControl<XWGrid>("gridtarget" + tagValue);
            XWPrevLayerButton fromBtn = Form.GetControl<XWPrevLayerButton>("fromPreBtn"+tagValue);
            XWPrevLayerButton targetBtn = Form.GetControl<XWPrevLayerButton>("targetPreBtn"+tagValue);
            // The branch selector must hold a non-null, non-empty value before the grids are
            // refreshed.
            if (branch.Value != null && !string.IsNullOrEmpty(branch.Value.ToString()))
            {
                // PageParams is the page's shared parameter set. Storing branchid there makes both
                // grid reloads, and any later refresh that passes PageParams, filter on this
                // branch.
                PageParams["branchid"] = branch.Value.ToString();
                // Clearing the cached layers sends both grids back to their top level before they
                // reload.
                gridfrom.ClearLayer();//清除缓存层次，返回顶层
                gridtarget.ClearLayer();//清除缓存层次，返回顶层
                // The target grid reloads only in the source grid's completion callback, so the
                // two reloads run one after the other.
                gridfrom.Pager.Refresh(PageParams, delegate()
                {
                    gridtarget.Pager.Refresh(PageParams, delegate()
                    {
                    });
                });

            }
        }
        /// <summary>
        /// 分支机构选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void BranchSelectChanged(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// 停止数据搬移按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void stopMoving(object sender, EventArgs e)
        {
            //终止标识
            Service.UpdateUser();
            // Only the clicked panel's buttons are reset, after Service.UpdateUser has been
            // called.
            int tagValue = Convert.ToInt32((sender as Button).Tag);
            Form.GetControl<Button>("btnNext" + tagValue).IsEnabled = false;
            Form.GetControl<Button>("btnSame" + tagValue).IsEnabled = false;
            Form.GetControl<Button>("start" + tagValue).IsEnabled = true;
            Form.GetControl<Button>("stop" + tagValue).IsEnabled = false;
        }
        #region 开始搬移
        /// <summary>
        /// 开始搬移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void startMoving(object sender, EventArgs e)
        {
            // When DoCheckPosEnable returns true, the user must confirm the POS warning before the
            // move starts. Otherwise the move starts at once.
            if (Service.DoCheckPosEnable())
            {
                string strMessage = "1.搬移数据前必须上传所有POS单\n"
                    +"2.数据搬移期间请勿做POS单\n"
                    +"3.搬移完成后POS端需要重新下载数据做单,否则可能造成数据错误\n"
                    + "【确定】开始搬移  【取消】稍后搬移";
                MessageBox.ConfirmOk(strMessage, delegate()
                {
                    // Moving is marked as started before the buttons change. The clicked panel
                    // then allows moves and stop, and start is disabled until stop is pressed.
                    Service.DoStartMoving();
                    int tagValue = Convert.ToInt32((sender as Button).Tag);
                    Form.GetControl<Button>("btnNext" + tagValue).IsEnabled = true;
                    Form.GetControl<Button>("btnSame" + tagValue).IsEnabled = true;
                    Form.GetControl<Button>("start" + tagValue).IsEnabled = false;
                    Form.GetControl<Button>("stop" + tagValue).IsEnabled = true;
                });
            }
            else
            {
                Service.DoStartMoving();
                int tagValue = Convert.ToInt32((sender as Button).Tag);
                Form.GetControl<Button>("btnNext" + tagValue).IsEnabled = true;
                Form.GetControl<Button>("btnSame" + tagValue).IsEnabled = true;
                Form.GetControl<Button>("start" + tagValue).IsEnabled = false;
                Form.GetControl<Button>("stop" + tagValue).IsEnabled = true;
            }
        }
        #endregion
    }
}
