/*
 * Runs the system user configuration page. InitPageData fills and wires the form from the server's
 * SysCon settings and remembers the starting values. The OK handler DoOkClick validates the cost
 * method and franchise fields, then starts a save chain that runs through server callbacks in a
 * fixed order: CheckDitFormat picks a Flag, CheckFixedModeChange and CheckMenType ask for
 * confirmations, SaveSysData posts the main settings, Savewl warns about a delivery change, and
 * DoSave writes the switches, tips and decimals before closing the form. The Old* fields,
 * oldmentype and oldKwtypeName hold the load-time values, so each step can tell what the user
 * changed and ask for a relogin. Other handlers manage backup days, key navigation, logo upload
 * and removal, the balance mode check and the stock location switch.
 */
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.IO;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Controls;
using CarpaClient.Common;
using Carpa;
using CarpaClient.Custom;
using CarpaClient.Controls;
using Control = Galbenia.Windows.Controls.Control;
using Primitives = Galbenia.Windows.Controls.Primitives;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using SelneFen.Custom;

namespace CarpaClient.Base
{
    /// <summary>
    /// Page action pairing SystemUserConfigForm with SystemUserConfigServiceProxy; every handler
    /// below reads controls through Form and talks to the server through Service.
    /// </summary>
    public class SystemUserConfigAction : PageAction<SystemUserConfigForm, SystemUserConfigServiceProxy>
    {
        /// <summary>
        /// Builds the action around a form that already exists, instead of loading one through
        /// CreateForm.
        /// </summary>
        public SystemUserConfigAction(SystemUserConfigForm form) : base(form)
        {
        }
        public SystemUserConfigAction() { }
        /// <summary>
        /// Loads the page layout from Base/SystemUserConfig.gaml as a SystemUserConfigForm.
        /// </summary>
        protected override SystemUserConfigForm CreateForm()
        {
            return GamlReader.LoadForm<SystemUserConfigForm>("Base/SystemUserConfig.gaml");
        }
        /// <summary>
        /// Guards the decimal-lengthening prompt in CheckDitFormat. 0 means the prompt has not been
        /// confirmed yet. 1 means the user pressed OK, so the repeated server check goes straight
        /// to saving with Flag 0 and resets this back to 0.
        /// </summary>
        int NoticeNum;
        /// <summary>
        /// Franchise type read at load. CheckMenType compares it with MenType.Value, while DoSave
        /// compares it with MenType.SelectedIndex, to decide whether to warn.
        /// </summary>
        int oldmentype;
        /// <summary>
        /// Industry attribute text captured at load, only when TraDevVersion is 4. SaveSysData
        /// compares the posted kwtypename with it to decide whether to ask for a relogin.
        /// </summary>
        private string oldKwtypeName = string.Empty;
        public override void Initialize()
        {
            // base.Initialize runs before InitPageData reads and wires the form controls.
            base.Initialize();   
            InitPageData();          
        }
        #region 控件初始化事件
        /// <summary>
        /// Settings read from SysCon at load. CheckFixedModeChange and DoSave compare the current
        /// controls against them to spot changes that need a confirmation, a relogin notice or a
        /// product cache refresh.
        /// </summary>
        int OldFixedMode;
        int OldCostMode;
        int OldPhysicalStock;
        int OldSL;
        /// <summary>
        /// 页面数据
        /// </summary>
        public void InitPageData()
        {
            // The as cast yields null if the context entry is missing or is not an IHashObject,
            // and the GetHashObject calls below use it without a check.
            IHashObject SysCon = ServerContext["SysCon"] as IHashObject;
            // Each setting falls back to 0 when it is absent from SysCon.
            OldFixedMode = SysCon.GetHashObject<int>("fixedmode",0);
            OldCostMode = SysCon.GetHashObject<int>("usesamecostmode", 0);
            OldPhysicalStock = SysCon.GetHashObject<int>("physicalstock", 0);
            OldSL = SysCon.GetHashObject<int>("usesl",0);
            // The value is stored both locally and in oldmentype. 0 leaves the franchise type
            // editable and 1 shows the delivery stock and partner selectors. For 3, a list item
            // labelled as an unused franchise is added so the stored value has an item to show.
            int mentype = oldmentype = SysCon.GetHashObject<int>("mentype", 0);
            if (mentype == 3)
            {
                Form.MenType.Items.Add(new ListItem() { Value = "3", Text = "未使用加盟店" });
            }
             // Stored codes of the franchise delivery warehouse and head office partner; they are
             // used below only when mentype is 1.
             string meninstock = SysCon.GetHashObject<string>("meninstock",string.Empty);
             string meninbtype = SysCon.GetHashObject<string>("meninbtype",string.Empty);
            // Once the server reports that initial setup is finished, the cost method and fixed
            // asset mode are locked. Because DoSave tests CostMode.IsEnabled, it then also skips
            // the product cache refresh.
            Service.GetInitOver(initOver =>
            {
                    ((Control)Form.CostMode).IsEnabled = !initOver;
                    ((Control)Form.FixedMode).IsEnabled = !initOver;
            });
            ((Primitives.ToggleButton)Form.BackUpOne).IsChecked = Convert.ToInt32(((EditBase)Form.BackUpDays).Text) >= 0; ;
            ((Control)Form.BackUpDays).IsEnabled = Convert.ToInt32(((EditBase)Form.BackUpDays).Text) >= 0;
            ((Primitives.ToggleButton)Form.BackUpTwo).IsChecked = !(Convert.ToInt32(((EditBase)Form.BackUpDays).Text) >= 0); ;
            ((EditBase)Form.BackUpDays).Text = Convert.ToInt32(((EditBase)Form.BackUpDays).Text) >= 0 ? ((EditBase)Form.BackUpDays).Text : "0";
            ((Control)Form.BackUpTwo).KeyDown += DoKeyDown;
            ((Control)Form.HomePage).KeyDown += DoKeyDown;
            ((Control)Form.DisplayTime).KeyDown += DoKeyDown;
            ((Control)Form.Cancel).KeyDown += DoTabKeyDown;
            ((DataGrid)Form.Grid).RowEnterPress += DoRowEnterPress;
            ((EditBase)Form.BalanceMode).Change += DoBalanceModeChange;
            ((EditBase)Form.MenType).Change += new System.EventHandler(this.DoMenTypeChange);

            ((EditBase)Form.DisplayTime).Text = ServerContext["DisplayTime"].ToString();
            ((Control)Form.DitTotal).IsEnabled = SysData.FINANCE ? false : true;
            #region 行业属性面板显隐
            // Industry version 4 shows the industry attribute panel and its spacer, and remembers
            // the starting text for the relogin check in SaveSysData.
            if (SysData.TraDevVersion == 4)
            {
                ((SpacerBase)Form.KwtypeNameVspacer).IsVisible = true;
                ((PanelBase)Form.KwtypeNamePanel).IsVisible = true;
                oldKwtypeName = ((EditBase)Form.KwtypeName).Text;
            }
            #endregion       
            // Version 2 hides the physical stock switch together with its spacer.
            if(SysData.TraDevVersion==2)
            {
                ((Control)Form.PhysicalStock).IsVisible = false;
                ((SpacerBase)Form.PhysicalStockSpacer).IsVisible = false;
            }
            // Version 2 also hides the stock location switch.
            if (SysData.TraDevVersion == 2)
            {
                ((Control)Form.UserStockLocation).IsVisible = false;
            }

               ((Control)Form.MenType).IsEnabled = mentype == 0;
               ((Control)Form.MenInStock).IsVisible = mentype == 1;
               ((Control)Form.MenInBtype).IsVisible = mentype == 1;
               // For a franchise store, each selector gets its code as value and a full name from
               // the base info cache. Both are written to the data controller and to the control
               // so that the display text and the value agree.
               if (mentype == 1)
               {
                   // An empty code gives an empty name without a cache lookup; otherwise the
                   // kfullname of the ktype cache entry for that code is shown.
                   string meninstockdisplaytext = string.IsNullOrEmpty(meninstock) ? string.Empty : (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", meninstock, "kfullname")).ToString();
                   Form.DataController.SetValue(Form.MenInStock.DisplayField, meninstockdisplaytext);
                   Form.DataController.SetValue(Form.MenInStock.DataField, meninstock);
                   ((EditBase)Form.MenInStock).Text = meninstockdisplaytext;
                   ((EditControl)Form.MenInStock).Value = meninstock;
                  
                   // Same pattern for the partner, using the btype cache entry and its bfullname.
                   string meninBtypedisplaytext = string.IsNullOrEmpty(meninbtype) ? string.Empty : (AppUtilsClient.GetBaseInfoCacheKeyValue("btype", meninbtype, "bfullname")).ToString();
                   Form.DataController.SetValue(Form.MenInBtype.DisplayField, meninBtypedisplaytext);
                   Form.DataController.SetValue(Form.MenInBtype.DataField, meninbtype);
                   ((EditBase)Form.MenInBtype).Text = meninBtypedisplaytext;
                   ((EditControl)Form.MenInBtype).Value = meninbtype;
               }
               // Reads usesl again, the same setting as OldSL. Once stock locations are on (1),
               // the switch is disabled, in line with DoSLChange's warning that enabling cannot be
               // undone.
               int usesl = SysCon.GetHashObject<int>("usesl", 0);
               ((Control)Form.UserStockLocation).IsEnabled = usesl == 1 ? false : true;
        }
               
        /// <summary>
        /// 加盟店类型，类型选择发生变化，显示、隐藏配送总部配送仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoMenTypeChange(object sender, EventArgs e)
        {
                 ((Control)Form.MenInStock).IsVisible = Form.MenType.SelectedIndex == 1; 
                 ((Control)Form.MenInBtype).IsVisible = Form.MenType.SelectedIndex == 1; 
        }
        #endregion
        #region 检查、保存
        /// <summary>
        /// 确定：检查成本算法和加盟店设置后保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOkClick(object sender, EventArgs e)
        {
            // The selected cost method as an integer. The checks below compare it with server
            // queries, in this order: service products, item types, version-specific product
            // rules, combo kits, then the franchise fields.
            int costMode = Convert.ToInt32(((EditControl)Form.CostMode).Value);
            string message = string.Empty;
            bool hasPtype = false;
            // Methods 1, 2 and 3 are checked against products flagged as service or labour.
            if (costMode == 1 || costMode == 2 || costMode == 3)
            {
                bool isServicePtype = Service.IsServicePtype();
                UIUtils.CheckError(isServicePtype, "存在属性为服务/劳务的商品，不能使用非移动加权平均法！");
                // When such products exist and the cost method tab (index 1) is not showing, that
                // tab is selected and CostMode gets focus once the tab switch completes.
                if (((PageControlBase)Form.tab).SelectedTabIndex != 1 && isServicePtype)
                {
                    ((PageControlBase)Form.tab).SetSelectedTabIndex(1, () => { ((Control)Form.CostMode).Focus(); });
                }
            }
            // This shows a message and returns, so the save stops before the checks below.
            if (costMode == 4 && Service.IsHasItemType())
            {
                // The callback runs after the message closes and moves to the cost method tab only
                // if another tab is showing.
                GraspMessageBox.Show("存在组合套件商品，不能使用手工指定法！", () =>
                {
                    if (((PageControlBase)Form.tab).SelectedTabIndex != 1)
                    {
                        ((PageControlBase)Form.tab).SetSelectedTabIndex(1, () => { ((Control)Form.CostMode).Focus(); });
                    }
                });
                return;
            }
            // Version 2 checks methods 1 and 2 against products with detail-code management.
            // costModeName puts the chosen method's name into the message, for example method 2
            // gives the last-in-first-out name.
            if (SysData.TraDevVersion == 2)
            {
                if (costMode == 2 || costMode == 1)
                {
                    string costModeName = string.Empty;
                    switch (costMode)
                    {
                        case 1:
                            costModeName = "先进先出法"; break;
                        case 2:
                            costModeName = "后进先出法"; break;
                        default:
                            costModeName = "非移动加权平均法"; break;
                    }
                    hasPtype = Service.HadPtype_MXM();
                    message = "存在管理明细码的商品\r\n不能使用" + costModeName + "!";
                    UIUtils.CheckError(hasPtype, message);
                    if (((PageControlBase)Form.tab).SelectedTabIndex != 1 && hasPtype)
                    {
                        ((PageControlBase)Form.tab).SetSelectedTabIndex(1, () => { ((Control)Form.CostMode).Focus(); });
                    }
                }
            }
            // Version 3 checks methods 1 and 2 against products under strict serial number
            // management.
            if (SysData.TraDevVersion == 3)
            {
                if (costMode == 1 || costMode == 2)
                {
                    hasPtype = Service.HadPtype_XLH();
                    message = "存在严格序列号管理的商品\r\n不能使用先进先出和后进先出!";
                    UIUtils.CheckError(hasPtype, message);
                    if (((PageControlBase)Form.tab).SelectedTabIndex != 1 && hasPtype)
                    {
                        ((PageControlBase)Form.tab).SetSelectedTabIndex(1, () => { ((Control)Form.CostMode).Focus(); });
                    }
                }
            }
            // Method 3 is checked against combo kit products through HadPtype_ZHTJ.
            if (costMode == 3)
            {
                hasPtype = Service.HadPtype_ZHTJ();
                message = "存在组合套件商品，不能使用手工指定法！";
                UIUtils.CheckError(hasPtype, message);
                if (((PageControlBase)Form.tab).SelectedTabIndex != 1 && hasPtype)
                {
                    ((PageControlBase)Form.tab).SetSelectedTabIndex(1, () => { ((Control)Form.CostMode).Focus(); });
                }
            }
            // A franchise store (index 1) needs both a delivery stock and a head office partner.
            // ToString is called on both Values directly.
            if (Form.MenType.SelectedIndex == 1)
            {
                UIUtils.CheckError(string.IsNullOrEmpty(((EditControl)Form.MenInStock).Value.ToString()), "请选择门店配送入库仓库！");
                UIUtils.CheckError(string.IsNullOrEmpty(((EditControl)Form.MenInBtype).Value.ToString()), "请选择配送总部往来单位！");
            }
            // Saving continues from CheckDitFormat's server callback, which picks the Flag that
            // CheckFixedModeChange, CheckMenType, SaveSysData, Savewl and DoSave pass along.
            CheckDitFormat();
            // Resets the shared selector source and writes the operation log for this
            // configuration run.
            BaseInfoSelectorSource.ClearInstance();
            BusinessComm.WriteLog("用户配置", "执行", "", 0);
        }

        #region 推广类型改为数据库设置
        /// <summary>
        /// 此处在保存时，判断加盟店类型有改变需重新登录软件才能生效提示！
        /// </summary>
        /// <param name="Flag"></param>
        private void CheckMenType(int Flag)
        {

            // Compares the current franchise type with the load value. On a change, the user must
            // confirm first, and saving continues only from the OK callback. Example: oldmentype 0
            // and Value 2 give the head office name in the message; OK then calls
            // SaveSysData(Flag).
            if (oldmentype != Convert.ToInt32(((EditControl)Form.MenType).Value))
            {
                string curMenName = string.Empty;
                if (Convert.ToInt32(((EditControl)Form.MenType).Value) == 1)
                {
                    curMenName = "加盟店";
                }
                if (Convert.ToInt32(((EditControl)Form.MenType).Value) == 2)
                {
                    curMenName = "加盟店总部";
                }
                // curMenName stays empty for any Value other than 1 and 2.
                string message = string.Format("一旦设置本账套加盟店性质将不能修改，请确认本账套使用机构确实为【{0}】？", curMenName);
                GraspMessageBox.ConfirmOk(message, () => {
                    SaveSysData(Flag);
                });
                // This return keeps SaveSysData from also running outside the confirmation.
                return;
            }
            SaveSysData(Flag);           
        }

        /// <summary>
        /// 此处在保存时，判断固定方式资产有改变需重新登录软件才能生效提示！
        /// </summary>
        /// <param name="Flag"></param>
        private void CheckFixedModeChange(int Flag)
        {
            // Going from card-based fixed assets (1) to 0 asks for confirmation, because the
            // message says the existing cards are deleted. Going from 0 to 1, or keeping the mode
            // unchanged, moves on to CheckMenType directly.
            if (OldFixedMode != Convert.ToInt32(((EditControl)Form.FixedMode).Value))
            {
                if (OldFixedMode == 1 && Convert.ToInt32(((EditControl)Form.FixedMode).Value) == 0)
                {
                    string message = "您正在由“卡片式固定资产”切换到非卡片模式，当前固定资产卡片信息将被删除，请问是否继续？";
                    GraspMessageBox.ConfirmOk(message, () =>
                    {
                        CheckMenType(Flag);
                    });
                }
                else if (OldFixedMode == 0 && Convert.ToInt32(((EditControl)Form.FixedMode).Value) == 1)
                {
                    CheckMenType(Flag);
                }
            }
            else
            {
                CheckMenType(Flag);
            }
        }

        public void SaveSysData(int Flag)
        {
            // Builds the settings record under positional szorderN keys, one field per key. Moving
            // or renaming a control must keep each key carrying the same content.
            IHashObject obj = new HashObject();
            // The record is tied to the current user's ID.
            obj["etypeid"] = UserInfo.UserID;
            obj["szorder1"] = "";
            obj["szorder2"] = ((EditBase)Form.HomePage).Text;
            obj["szorder3"] = ((EditBase)Form.CompanyName).Text;
            obj["szorder4"] = ((EditBase)Form.Telephone).Text;

            obj["szorder5"] = ((EditBase)Form.CompanyFullname).Text;
            obj["szorder6"] = ((EditBase)Form.Address).Text;
            obj["szorder7"] = ((EditBase)Form.TaxNo).Text;
            obj["szorder8"] = ((EditBase)Form.BankCode).Text;
            obj["szorder9"] = ((EditBase)Form.Postalcode).Text;
            // szorder1, szorder10 and szorder16 are always sent as fixed values rather than read
            // from controls.
            obj["szorder10"] = "0";
            obj["szorder11"] = ((EditControl)Form.CostMode).Value;
            obj["szorder12"] = ((EditBase)Form.LegalRepresentative).Text;
            // With backup on, the day count must lie in 0..100 inclusive: 30 passes, while 150 or
            // -1 raise the error. Convert.ToInt32 throws a FormatException on text that is not a
            // number.
            if (((Primitives.ToggleButton)Form.BackUpOne).IsChecked)
            {
                int backupday = Convert.ToInt32(((EditBase)Form.BackUpDays).Text);
                UIUtils.CheckError(backupday > 100 || backupday < 0, "自动备份天数必须在0-100之间！");
                obj["szorder13"] = backupday;
            }
            else
            {
                // -1 marks backup as off. On the next load, InitPageData sees the negative text,
                // checks BackUpTwo, disables BackUpDays and shows 0 instead.
                obj["szorder13"] = "-1";
            }
            obj["szorder14"] = ((EditBase)Form.Fax).Text;

            obj["szorder15"] = ((EditControl)Form.BalanceMode).Value;
          
            obj["szorder16"] = 0;
            obj["szorder17"] = ((EditControl)Form.FixedMode).Value;
            obj["szorder18"] = ((Primitives.ToggleButton)Form.IdentifyCode).IsChecked ? 1 :0;
            // The franchise type is posted as the selected index, not as the control Value that
            // CheckMenType compares.
            obj["szorder19"] = Form.MenType.SelectedIndex;
            obj["szorder20"] = ((EditControl)Form.MenInStock).Value;
            obj["szorder21"] = ((EditControl)Form.MenInBtype).Value;
            obj["kwtypename"] = ((EditBase)Form.KwtypeName).Text;

            // Everything after the post runs in the server callback with its integer result.
            Service.SaveSysData(obj,retValue=>{                 
                // -888 with a non-empty HHMSG shows that text. After it is closed, the browser
                // host and the hosting window are closed, unless an import is running. The return
                // skips every later step.
                if (retValue == -888 && !string.IsNullOrEmpty(SysData.HHMSG))
                {
                    GraspMessageBox.Show(SysData.HHMSG,()=>{
                        if (XWClientUtils.IsImporting) return;//加载数据中，不退出系统，防止出现假死状态
                            if (Galbenia.Windows.Common.CarpaBrowser.IsRunning)
                            {
                                Galbenia.Windows.Common.CarpaBrowser.Close();
                            }
                            System.Windows.Browser.HtmlPage.Window.Eval("window.parent.opener = null");
                            System.Windows.Browser.HtmlPage.Window.Eval("window.parent.close()");
                    }); return;
                }
                // The remaining negative codes each map to one error: non-average cost method,
                // fixed asset switch, and deleted or used delivery stock or partner.
                UIUtils.CheckError(retValue == -105, "已经存在负库存或价格异常的商品，不能将成本算法统一为非加权平均法！");
                UIUtils.CheckError(retValue == -106, "切换固定资产方式失败！");
                UIUtils.CheckError(retValue == -1061, "期初固定资产中存在余额为负的固定资产科目，不能将固定资产方式设置为“卡片式固定资产”！");
                UIUtils.CheckError(retValue == -1062, "期初建账已经完成，不能切换固定资产方式！");
                UIUtils.CheckError(retValue == -107, "切换固定资产方式失败，业务草稿中存在固定资产相关单据！");
                UIUtils.CheckError(retValue == -1071, "切换固定资产方式失败，固定资产管理业务设置了审核级数！");
                UIUtils.CheckError(retValue == -108, "门店配送入库仓库已删除或分类，请重新选择！");
                UIUtils.CheckError(retValue == -1081, "配送总部往来单位已删除或分类，请重新选择！");
                UIUtils.CheckError(retValue == -1082, "配送总部往来单位已使用，无法修改！");
                // On version 4, a changed industry attribute first shows a relogin notice, and
                // Savewl runs only after the notice is dismissed.
                if (SysData.TraDevVersion == 4 && obj.GetValue<string>("kwtypename") != oldKwtypeName)
                {
                    GraspMessageBox.Show("行业属性设置已经修改,请退出系统后重新登录。否则，配置无法生效。", () => { Savewl(Flag); });
                    return;
                }
                Savewl(Flag);
            });
        }
        #endregion

        /// <summary>
        /// 此处在保存时，判断配货方式有改变需重新登录软件才能生效提示！
        /// </summary>
        /// <param name="Flag"></param>
        private void Savewl(int Flag)
        {
            // Compares the delivery (BillDist) switch with the stored SysCon.SysBillDist. A
            // difference shows a relogin notice and reaches DoSave only after it is dismissed; the
            // return prevents a second DoSave.
            if (((Primitives.ToggleButton)Form.BillDist).IsChecked != SysCon.SysBillDist)
            {
                 
                GraspMessageBox.Show("物流配货设置已经修改,请退出系统后重新登录。否则，配置无法生效。", () =>
                {                   
                    DoSave(Flag);
                });
                return ;
            }
            
            DoSave(Flag);
        }

        /// <summary>
        /// 保存到数据库
        /// </summary>
        /// <param name="Flag"></param>
        private void DoSave(int Flag)
        {
            #region 成本算法
            // Runs only while the cost method is still editable, which means initial setup is not
            // finished.
            if (((Control)Form.CostMode).IsEnabled)
            {
                // -1 is treated as no choice. Example: OldCostMode 0 and a new value 1 load every
                // product and refresh the ptype cache entries for all their ptypeids.
                if (FormatData.ObjToInt32(((EditControl)Form.CostMode).Value ,0) != -1 &&
                    OldCostMode != FormatData.ObjToInt32(((EditControl)Form.CostMode).Value, 0))
                {
                    IList list = Service.GetAllPtype();
                    ArrayList ptypeids = new ArrayList();
                    foreach (IHashObject item in list)
                    {
                        ptypeids.Add(item.GetValue<string>("ptypeid",string.Empty));
                    }
                    XWClientBaseInfoCache.UpdateCache("ptype", "ptypeid", ptypeids.ToArray());
                }              
            }
            #endregion

            //记录固定参数设置
            IList logList = ((DataGrid)Form.Grid).SaveData();          
            // Each switch adds one entry to the fixed-parameter grid rows: order is a Merge value
            // and stats is 1 for checked, 0 for unchecked. obj is replaced after each Add so that
            // every entry is a separate object.
            IHashObject obj = new HashObject();
            obj["order"] = (int) Merge.MergeStatus;
            obj["stats"] = (((Primitives.ToggleButton)Form.FStock).IsChecked ? 1 : 0);
            logList.Add(obj);
            obj = new HashObject();

            //保存物流 应收结算类型1:启用 0：不用           
            obj["order"] = (int)Merge.CanUseApBalancekz;
            obj["stats"] = (((Primitives.ToggleButton)Form.GatheringBtype).IsChecked ? 1 : 0);
            logList.Add(obj);
            obj = new HashObject();
            //保存物流 配货启用1:启用 0：不用           
            obj["order"] = (int)Merge.MergeBillDist;
            obj["stats"] = (((Primitives.ToggleButton)Form.BillDist).IsChecked ? 1 : 0);
            logList.Add(obj);
            obj = new HashObject();

            //保存物流 实物库存启用1:启用 0：不用           
            obj["order"] = (int)Merge.IsPhysicalStock;
            obj["stats"] = (((Primitives.ToggleButton)Form.PhysicalStock).IsChecked ? 1 : 0);
            logList.Add(obj);
            obj = new HashObject();
            //保存售价权限
            obj["order"] = (int)Merge.PriceAuditslpriceauth;
            obj["stats"] = (((Primitives.ToggleButton)Form.PriceAudit).IsChecked ? 1 : 0);
            logList.Add(obj);
            // 启用货位
            obj = new HashObject();
            obj["order"] = (int)Merge.UserStockLocation;
            obj["stats"] = ((Primitives.ToggleButton)Form.UserStockLocation).IsChecked ? 1 : 0;
            logList.Add(obj);

            // All grid rows and switch entries go to the server in one UpdateSysCon call.
            Service.UpdateSysCon(logList);
            int PhysicalStock = ((Primitives.ToggleButton)Form.PhysicalStock).IsChecked ? 1 : 0;

            int SL = ((Primitives.ToggleButton)Form.UserStockLocation).IsChecked ? 1 : 0;

            // Alerts for stock location and physical stock changes compare the switches with the
            // values read at load.
            UIUtils.CheckAlert(OldSL != SL, "货位设置已经修改，请退出系统重新登录。否则，配置无法生效。");
            UIUtils.CheckAlert(OldPhysicalStock != PhysicalStock, "实物库存设置已经修改，请退出系统重新登录。否则，配置无法生效。");

            // Tip settings are saved before the decimal step, on every Flag.
            SaveSetTip();
            IHashObject param = new HashObject();
            // Flag 1 comes from the confirmed shortening case in CheckDitFormat. CutDecimal is
            // sent cmode S, tablename 1, and the quantity, price, total and discount places.
            if (Flag == 1)
            {
                param["cmode"] = "S";
                param["ditqty"] = ((EditBase)Form.DitQty).Text;
                param["ditprice"] = ((EditBase)Form.DitPrice).Text;
                param["dittotal"] = ((EditBase)Form.DitTotal).Text;
                param["ditdiscount"] = ((EditBase)Form.DitDisCount).Text;
                param["tablename"] = 1;
                IHashObject result = Service.CutDecimal(param);
                int retCode = result.GetValue<int>("result");
                // -44 reports, through @tablename, where shortening is refused, and stops with the
                // form still open. 0 runs the notice chain. Any other code shows nothing more and
                // leaves the form open.
                if (retCode == -44)
                {
                    AppUtilsClient.ShowReturnMessage(result.GetValue<int>("@tablename"), "不能缩短小数位数！");
                    return;
                }
                else if (retCode == 0)
                {
                    // Notice chain: the decimal notice, then the fixed asset notice if the mode
                    // changed, then the franchise alert if the type changed, and finally
                    // Form.Close.
                    GraspMessageBox.Show("小数配置已经修改,请退出系统后重新登录，否则，配置无法生效！", ()=>{
                    if (OldFixedMode != Convert.ToInt32(((EditControl)Form.FixedMode).Value))
                    {
                        GraspMessageBox.Show("固定资产方式有变化，需要重新登录才能生效！", new MessageBoxShowClosedHandler(() =>
                        {
                            UIUtils.CheckAlert(oldmentype != Form.MenType.SelectedIndex, "加盟店模式有变化，需要重新登录才能生效！"); Form.Close();
                        }));
                    }
                    else
                    {
                        UIUtils.CheckAlert(oldmentype != Form.MenType.SelectedIndex, "加盟店模式有变化，需要重新登录才能生效！"); Form.Close();
                    }
                    });
                }
            }
            else if (Flag == 0)
            {
                // Flag 0 means the places were lengthened. SaveDecimal also receives the tax
                // places, and the notice chain follows without checking any result.
                param["ditqty"] = ((EditBase)Form.DitQty).Text;
                param["ditprice"] = ((EditBase)Form.DitPrice).Text;
                param["dittotal"] = ((EditBase)Form.DitTotal).Text;
                param["ditdiscount"] = ((EditBase)Form.DitDisCount).Text;
                param["dittax"] = ((EditBase)Form.DitTax).Text;
                Service.SaveDecimal(param);
                GraspMessageBox.Show("小数配置已经修改,请退出系统后重新登录，否则，配置无法生效！",()=>{
                    if (OldFixedMode != Convert.ToInt32(((EditControl)Form.FixedMode).Value))
                    {
                        GraspMessageBox.Show("固定资产方式有变化，需要重新登录才能生效！", new MessageBoxShowClosedHandler(() => {
                            UIUtils.CheckAlert(oldmentype != Form.MenType.SelectedIndex, "加盟店模式有变化，需要重新登录才能生效！"); Form.Close();
                        }));
                    }
                    else
                    {
                        UIUtils.CheckAlert(oldmentype != Form.MenType.SelectedIndex, "加盟店模式有变化，需要重新登录才能生效！"); Form.Close();
                    }
                });
            }
            else
            {
                // Any other Flag, such as -1 from CheckDitFormat, saves no decimals and runs only
                // the fixed asset and franchise notices before closing.
                if (OldFixedMode != Convert.ToInt32(((EditControl)Form.FixedMode).Value))
                {
                    GraspMessageBox.Show("固定资产方式有变化，需要重新登录才能生效！", new MessageBoxShowClosedHandler(() => {
                        UIUtils.CheckAlert(oldmentype != Form.MenType.SelectedIndex, "加盟店模式有变化，需要重新登录才能生效！"); Form.Close();
                    }));
                }
                else
                {
                    UIUtils.CheckAlert(oldmentype != Form.MenType.SelectedIndex, "加盟店模式有变化，需要重新登录才能生效！"); Form.Close();
                }                
            }
        }

        public void SaveSetTip()
        {
            // Sends the rows of the bubble display grid with the trimmed DisplayTime text. The
            // failure handler is assigned on the proxy before the call and is not cleared anywhere
            // in this class.
            IList list = ((DataGrid)Form.BubbleDisplayGrid).SaveData();
            ((WebServiceProxy)Service).FailedCallback = new WebServiceFailedEventHandler(e =>
            {
                UIUtils.CheckError(true, "系统配置保存失败！");      
            });

            Service.UpdateTipSetting(list,((EditBase)Form.DisplayTime).Text.Trim());
        }
        /// <summary>
        /// 检查小数位数格式 是否缩放小数位数
        /// </summary>
        public void CheckDitFormat()
        {
            // Sends only quantity, total, discount and price places; tax is not part of this
            // check.
            IHashObject param = new HashObject();
            param["qty"] = ((EditBase)Form.DitQty).Text;
            param["total"] = ((EditBase)Form.DitTotal).Text;
            param["discount"] = ((EditBase)Form.DitDisCount).Text;
            param["price"] = ((EditBase)Form.DitPrice).Text;
            Service.CheckDFloat(param,result => {
                switch (result)
                {
                    // -1: decimal places were already configured and the books are not opened, so
                    // everything is saved with Flag -1.
                    case -1:    //配置过小数位数，未曾开账
                        CheckFixedModeChange(-1); break;//保存所有的数据
                    case 0:
                        // First pass: the user is asked to confirm lengthening. OK sets NoticeNum
                        // to 1 and repeats the server check. If it returns 0 again, the else
                        // branch resets NoticeNum and saves with Flag 0. Cancel saves nothing.
                        if (NoticeNum == 0)
                        {
                            string mes = "小数位数放长后，系统开账后将不能缩短，是否确定放长小数位数？";
                            GraspMessageBox.Confirm(mes, delegate(bool onOK)
                            {
                                if (onOK == true)
                                {
                                    NoticeNum = 1;

                                    CheckDitFormat();
                                }
                                else
                                {
                                    NoticeNum = 0;
                                    return;//不保存任何东西，直接返回
                                }
                            });
                        }
                        else
                        {
                            NoticeNum = 0;
                            CheckFixedModeChange(0); break;//小数位数放长
                        }
                        break;
                    case -10: //不能缩短小数位数
                        // -10: the books are opened, so shortening is refused and nothing is
                        // saved.
                        UIUtils.CheckError(true, "系统已经开账，不能缩短小数位数！"); break;
                    case -11:
                        // -11: shortening rounds existing data, so it needs confirmation; OK saves
                        // with Flag 1 and cancel stops. Any result not listed here saves nothing.
                        string message = "缩短小数位数，将对已存在的数据进行四舍五入处理，可能会引起数据的不准确，是否继续缩短小数位数？";
                        GraspMessageBox.Confirm(message, delegate(bool OnOk)
                        {
                            if (!OnOk) return;
                            CheckFixedModeChange(1);
                        });
                        break;
                }
            });
        }
        #endregion
        /// <summary>
        /// Backup off: the day field is disabled, and SaveSysData will send -1.
        /// </summary>
        internal void DoBackUpTwoClick(object sender, EventArgs e)
        {
            ((Control)Form.BackUpDays).IsEnabled = false;
        }
        /// <summary>
        /// Backup on: the day field is enabled, and SaveSysData will range-check it.
        /// </summary>
        internal void DoBackUpOneClick(object sender, EventArgs e)
        {
            ((Control)Form.BackUpDays).IsEnabled = true;
        }
        internal void DoFullNameLostFocus(object sender, EventArgs e)
        {
            // Leaving the full name field fills the short company name from
            // AppUtilsClient.CopyLeft(compName, 8), but only when the short name is still empty
            // and the full name is not.
            string compName = ((EditBase)Form.CompanyFullname).Text;
            if (string.IsNullOrEmpty(compName)) return;
            if (string.IsNullOrEmpty(((EditBase)Form.CompanyName).Text))
                ((EditBase)Form.CompanyName).Text = AppUtilsClient.CopyLeft(compName, 8);
        }
        internal void DoKeyDown(object sender, KeyEventArgs e)
        {
            // On the DisplayTime number field, Up moves focus to the bubble display grid and Down
            // moves it to the OK button.
            if (sender is NumberEdit && ((System.Windows.FrameworkElement)(NumberEdit)sender).Name.Equals("DisplayTime"))
            {
                if (e.Key == Key.Up)
                {
                    ((DataGrid)Form.BubbleDisplayGrid).Focus();
                }
                else if (e.Key == Key.Down)
                {
                    ((Control)Form.Ok).Focus(true);
                }
            }
            // On any control wired to this handler, Enter or Tab moves focus to the OK button.
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                ((Control)Form.Ok).Focus(true);
            }
        }

        internal void DoTabKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                // Tab on Cancel sends focus back to the first field of the current tab, for tabs 0
                // to 4; any other index leaves focus where it is.
                switch (((PageControlBase)Form.tab).SelectedTabIndex)
                {
                    case 0:
                        ((Control)Form.CompanyFullname).Focus(true); break;
                    case 1:
                        ((Control)Form.FStock).Focus(true); break;
                    case 2:
                        ((DataGrid)Form.Grid).Focus();break;
                    case 3:
                        ((Control)Form.DitQty).Focus(true); break;
                    case 4:
                        ((DataGrid)Form.BubbleDisplayGrid).Focus();break;
                }

            }
        }

        internal void DoRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;//key enter修改值后不跳转到下一行
        }

        internal void DoSetLoginType(object sender, EventArgs e)
        {
            // The login type dialog opens only when the current user ID is 00000; for anyone else
            // nothing happens.
            if (UserInfo.UserID == "00000")
            {
                LoginTypeSetAction action = new LoginTypeSetAction();
                action.ExecuteModal();
            }
        }
        /// <summary>
        /// 设置LOGO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSetLogo(object sender, EventArgs e)
        {
            #region LOGO文件选择
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "图片(JPEG,PNG)|*.jpg;*.png;";
            fileDialog.Multiselect = false;
            bool? dialogResult = fileDialog.ShowDialog();
            // Cancelling or closing the dialog gives false or null, and nothing is uploaded.
            if (!dialogResult.GetValueOrDefault() || !dialogResult.HasValue)
            {
                return;
            }
            // Files larger than 83887 bytes are rejected.
            UIUtils.CheckError(fileDialog.File.Length > 83887, "图片文件不能超过80K");
            string imageType = Path.GetExtension(fileDialog.File.Name).ToLower();
            // Only the lower-cased extensions .png and .jpg are accepted.
            UIUtils.CheckError(imageType != ".png" && imageType != ".jpg", "请上传png或者bmp格式的图片！");
            IList<FileInfo> files = new List<FileInfo>();
            files.Add(fileDialog.File);
            #endregion

            if (files.Count > 0)
            {
                if (files == null) return;
                MultiFileUploader up = new MultiFileUploader();
                // SaveLogo is asked for only after the upload completes. It receives the
                // extension, and its result decides the message and the new logo URL.
                up.Upload(files, () =>
                {
                    Service.SaveLogo(imageType, result =>
                    {
                        // A missing filePath sets an empty URL on the logo.
                        string message = !result.GetValue<bool>("isSuccess") ? "Logo设置失败！" : "Logo设置成功！";
                        UIUtils.CheckAlert(true, message);
                        string filePath = result.GetValue<string>("filePath", string.Empty);
                        Form.Logo.Url = filePath;
                    });
                });
            }
        }

        /// <summary>
        /// 清除LOGO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCleanLogo(object sender, EventArgs e)
        {
            // The logo image is cleared and the notice shown only in the server's completion
            // callback.
            Service.DelLogo(() =>
            {
                Form.Logo.Url = null;
                UIUtils.CheckAlert(true, "Logo清除成功！");
            });
        }
        /// <summary>
        /// 备份设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBackUpSet(object sender, EventArgs e)
        {
            BackUpSetAction action = new BackUpSetAction();
            action.ExecuteModal();
        }

        /// <summary>
        /// 余额方式修改后检查是否允许
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBalanceModeChange(object sender, EventArgs e)
        {
            // Unboxing with (int) needs the Value to hold an int. Mode 1 needs no server check.
            int balanceMode = (int)((EditControl)Form.BalanceMode).Value;
            if (balanceMode == 1)
            {
                return;
            }
            // For any other mode, the server checks existing gathering vouchers. A negative
            // returnvalue shows its @msg text, then resets the control to SysData.BalanceMode.
            IHashObject returnvalue = Service.CheckExistGatheringVch(balanceMode);
            if (returnvalue.GetValue<int>("returnvalue") < 0)
            {
                string msg = returnvalue.GetValue<string>("@msg", string.Empty);
                GraspMessageBox.Show(msg, () =>
                {
                    ((EditControl)Form.BalanceMode).Value = SysData.BalanceMode;
                });
            }
        }

        /// <summary>
        /// 商品货位开关发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSLChange(object sender, EventArgs e)
        {
            // Only switching on asks for confirmation; cancelling unchecks the switch again, and
            // switching off asks nothing.
            if (((Primitives.ToggleButton)Form.UserStockLocation).IsChecked)
            {
                string message = "货位一旦启用后将不能取消，请确认是否继续？";
                GraspMessageBox.Confirm(message, delegate(bool result)
                {
                    if (result == false)
                    {
                        ((Primitives.ToggleButton)Form.UserStockLocation).IsChecked = false;
                    }
                });
            }
        }
    }
}
