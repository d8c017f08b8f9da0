/*
 * Drives the POS terminal edit page. It loads the form from PosInfoEdit.gaml, sets up the controls
 * from PageParams (flag, posid, usercode, isstop) and from ServerContext values, and saves through
 * PosInfoEditServiceProxy. Saving is a chain: doOk checks the fields, the hotkey grid and the five
 * scope grids and tests the code for a clash; CheckExistFullName and AddData then continue inside
 * service callbacks until Service.Save runs. A GUID kept in Form.random keys the uploaded advert
 * pictures of an unsaved terminal and is used on close to remove its temporary data. The source
 * field holds the save-as template that AddData restores after each save-as save, and
 * onchangeisall keeps its scope flags in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.Proxy;
using CarpaClient.Pos;
using CarpaClient.Plug;
///<summary>
///功能描述:POS终端管理编辑页面
///</summary>
namespace CarpaClient
{
    /// <summary>
    /// Ties PosInfoEditForm to PosInfoEditServiceProxy. The flag in PageParams picks the mode: "0"
    /// adds a new terminal, "1" is save-as, "2" modifies an existing one, and flag "3" or isstop
    /// "1" opens the page without editing.
    /// </summary>
    public class PosInfoEditAction : ReportBasePager<PosInfoEditForm, PosInfoEditServiceProxy>
    {
        /// <summary>
        /// Template for the form reset after a save-as save. Initialize replaces it with a clone of
        /// ServerContext["obj"] when flag is "1", onchangeisall inverts its scope flags on every
        /// radio switch, and AddData clones it again after each save-as save. In the other modes it
        /// starts as an empty HashObject.
        /// </summary>
        private IHashObject source = new HashObject();

        public PosInfoEditAction(PosInfoEditForm form)
            : base(form)
        {
        }

        public PosInfoEditAction()
        {
        }

        /// <summary>
        /// Builds the form from the PosInfoEdit.gaml layout through GamlReader.
        /// </summary>
        protected override PosInfoEditForm CreateForm()
        {
            return GamlReader.LoadForm<PosInfoEditForm>("PosInfoEdit.gaml");
        }

        /// <summary>
        /// Sets up the page before it loads: the random key, the code and posid, the save-as
        /// template, editability, the hotkey and close handlers, the state of dependent controls,
        /// and the scope grids locked by SetIsAll.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // A fresh GUID for each page session. doUpImg passes it to the upload page as
            // imgrandom, the image list is reloaded with it, and Form_Closing deletes temporary
            // data under it when the record was never saved.
            Form.random.Value = Guid.NewGuid().ToString();
            string flag = PageParams.GetValue<string>("flag");
            Form.edPosID.Value = PageParams.GetValue<string>("posid");
            // For new ("0") and save-as ("1") the usercode passed in PageParams goes through
            // BaseUtilsClient.AutoNumber before it is shown. A missing or empty usercode leaves
            // the code field as loaded.
            if (flag=="0"||flag=="1")
            {
                if (!string.IsNullOrEmpty(PageParams.GetValue<string>("usercode")))
                    Form.edUserCode.Text = BaseUtilsClient.AutoNumber(PageParams.GetValue<string>("usercode"));
            }
            if(flag == "1")
            {
                // Save-as clears posid, so Form_Closing treats the copy as unsaved until it is
                // stored. The loaded object is cloned into source so the form can be reset to it
                // after each save.
                Form.edPosID.Value = "";
                source = ((HashObject)ServerContext["obj"]).Clone();
            }
            //当POS不处于停用状态时，才能编辑
            Form.edEnableEdit.Value = PageParams.GetValue<string>("flag")=="3"||PageParams.GetValue<string>("isstop")=="1" ? 0 : 1;
            // 快捷键：Ctrl+S -保存
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            //添加监控 当窗体关闭表时判断是否是新增，是删除临时数据
            Form.Closing += new EventHandler<CancelEventArgs>(Form_Closing);
            // 显示广告
            Form.frequencysecond.IsEnabled = Form.displayadvpic.IsChecked;
            // The rate picker follows the bank-fee checkbox from the start; dochangerate applies
            // the same rule on later changes.
            SetControlEnable();
            //当前默认为“状态”项目，无勾选效果/20120808
            Form.Prefix1checkd.IsChecked = true;
            //结账|20130507
            Form.BtnShowMonthEndConfig.IsEnabled = Form.CheckBoxMonthEnd.IsChecked;
            //快捷支付启用按钮状态|2013-09-30
            Form.gbtype.IsEnabled = Form.enablebtype.IsChecked;
            // 快捷支付UI不显示|2013-10-30
            Form.gbtype.IsVisible = false;
            // PassType is fixed to 1 and locked for every terminal opened here; RefreshForm later
            // sets its dropdown back to index 1.
            Form.PassType.Value = 1;
            Form.PassType.IsEnabled = false;// 新POS，不显示【免密额度】|2014-04-29
            //成本计算方式为【手动修改】时，自动生成相关的设置禁用|2013-11-12
            if (SysData.Costing == 1 || SysData.Costing == 2)
            {
                // With Costing 1 or 2, automatic generation is forced off and locked, whatever the
                // loaded value was.
                Form.autogenerate.IsChecked = false;
                Form.autogenerate.IsEnabled = false;
            }
            // Runs last so the scope grids are disabled after all other control setup is done.
            SetIsAll(PageParams);
        }

        /// <summary>
        /// Disables each scope grid whose flag in ServerContext is 1, so no rows can be picked
        /// while that scope is set to all. The (int) casts need every one of the five keys to be
        /// present as a boxed int.
        /// </summary>
        private void SetIsAll(IHashObject data)
        {
            if ((int)ServerContext["iseall"] == 1)
            {
                Form.gridE.IsEnabled = false;
            }
            if ((int)ServerContext["isoperatorall"] == 1)
            {
                Form.gridO.IsEnabled = false;
            }
            if ((int)ServerContext["isaccountall"] == 1)
            {
                Form.gridA.IsEnabled = false;
            }
            if ((int)ServerContext["isptypeall"] == 1)
            {
                Form.gridP.IsEnabled = false;
            }
            if ((int)ServerContext["isbtypeall"] == 1)
            {
                Form.gridB.IsEnabled = false;
            }
        }

        /// <summary>
        /// Enables the rate picker only while startbankrate is checked.
        /// </summary>
        private void SetControlEnable()
        {
            Form.rateid.IsEnabled = Form.startbankrate.IsChecked;
        }

        /// <summary>
        /// An empty edPosID means the terminal was never stored: a new entry, a save-as copy, or
        /// the form reset by AddData after a save. The temporary data filed under the current
        /// random key is then removed through Service.DelTemp.
        /// </summary>
        void Form_Closing(object sender, CancelEventArgs e)
        {
            if(Convert.ToString(Form.edPosID.Value)=="")
            {
                Service.DelTemp(Form.random.Value.ToString());
            }
        }

        /// <summary>
        /// Export and print are governed by the terminal-management permissions in Limit.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NPOS_TERMINALMANAGE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NPOS_TERMINALMANAGE_PRINT;
        }

        /// <summary>
        /// 快捷键响应
        /// </summary>
        private void DoCtrlS()
        {
            //只有UI显示出来的按钮才能响应快捷键
            if (Form.btnOk.IsVisible && Form.btnOk.IsEnabled)
            {
                // Focus is first moved off the current field. The click is queued through the
                // dispatcher so it runs after that focus change instead of inside the hotkey call.
                Form.edFullName.FocusNext();
                Form.Dispatcher.BeginInvoke(() => { Form.btnOk.DoClick(); });
            }
        }

        /// <summary>
        /// Sets whether the bill-code customisation controls can be edited. They are enabled only
        /// when the terminal has not synced data (PosIsBind false, and always false for save-as)
        /// and flag is not "3". The same rule applies whether isdiy is "0" or "1"; any other value
        /// leaves the controls as they are. Also called from onchangeisdiy each time the
        /// customisation mode changes.
        /// </summary>
        private void Init()
        {
            RadioButtonList typelist = Form.isdiy;
            HashObject data = (HashObject)ServerContext["obj"];
            bool isbind = Service.PosIsBind(PageParams.GetValue<string>("posid")); //该POS终端是否进行过同步数据
            string flag = PageParams.GetValue<string>("flag");
            // A new terminal starts with all five scopes set to all and PermitSaveNonNumber
            // checked; AddData restores the same defaults after a new entry is saved.
            if (flag == "0")//新增
            {
                Form.isAccountAll.IsChecked = true;
                Form.isPtypeAll.IsChecked = true;
                Form.isOperatorAll.IsChecked = true;
                Form.isBtypeAll.IsChecked = true;
                Form.isAll.IsChecked = true;
                Form.PermitSaveNonNumber.IsChecked = true;
            }
            // A save-as copy is a new terminal, so the bind state of its source is ignored and the
            // prefix controls stay editable.
            if (flag == "1")//另存为
                isbind = false;	//此POS终端是否进行过同步数据

            // The isdiy value, read as a string, selects the branch; both branches apply the same
            // enable rule.
            if (((EditControl)typelist).Value.ToString() == "0")
            {
                if (!isbind && flag != "3")
                {
                    Form.prefix1.IsEnabled = true;
                    Form.prefix2.IsEnabled = true;
                    Form.Prefix2value.IsEnabled = true;
                    Form.Prefix2checkd.IsEnabled = true;
                    Form.prefix2date.IsEnabled = true;
                    Form.prefix3.IsEnabled = true;
                    Form.Prefix3value.IsEnabled = true;
                    Form.Prefix3checkd.IsEnabled = true;
                    Form.prefix3date.IsEnabled = true;
                    Form.flowlength.IsEnabled = true;
                    Form.flowstartvalue.IsEnabled = true;
                    Form.separator.IsEnabled = true;
                    Form.isdiy.IsEnabled = true;
                }
                else
                {
                    Form.prefix1.IsEnabled = false;
                    Form.prefix2.IsEnabled = false;
                    Form.Prefix2value.IsEnabled = false;
                    Form.Prefix2checkd.IsEnabled = false;
                    Form.prefix2date.IsEnabled = false;
                    Form.prefix3.IsEnabled = false;
                    Form.Prefix3value.IsEnabled = false;
                    Form.Prefix3checkd.IsEnabled = false;
                    Form.prefix3date.IsEnabled = false;
                    Form.flowlength.IsEnabled = false;
                    Form.flowstartvalue.IsEnabled = false;
                    Form.separator.IsEnabled = false;
                    Form.isdiy.IsEnabled = false;
                }
            }
            else if (((EditControl)typelist).Value.ToString() == "1")
            {
                if (!isbind && flag != "3")
                {
                    Form.prefix1.IsEnabled = true;
                    Form.prefix2.IsEnabled = true;
                    Form.Prefix2value.IsEnabled = true;
                    Form.Prefix2checkd.IsEnabled = true;
                    Form.prefix2date.IsEnabled = true;
                    Form.prefix3.IsEnabled = true;
                    Form.Prefix3value.IsEnabled = true;
                    Form.Prefix3checkd.IsEnabled = true;
                    Form.prefix3date.IsEnabled = true;
                    Form.flowlength.IsEnabled = true;
                    Form.flowstartvalue.IsEnabled = true;
                    Form.separator.IsEnabled = true;
                    Form.isdiy.IsEnabled = true;
                }
                else
                {
                    Form.prefix1.IsEnabled = false;
                    Form.prefix2.IsEnabled = false;
                    Form.Prefix2value.IsEnabled = false;
                    Form.Prefix2checkd.IsEnabled = false;
                    Form.prefix2date.IsEnabled = false;
                    Form.prefix3.IsEnabled = false;
                    Form.Prefix3value.IsEnabled = false;
                    Form.Prefix3checkd.IsEnabled = false;
                    Form.prefix3date.IsEnabled = false;
                    Form.flowlength.IsEnabled = false;
                    Form.flowstartvalue.IsEnabled = false;
                    Form.separator.IsEnabled = false;
                    Form.isdiy.IsEnabled = false;
                }
            }

            // txt1 to txt3 mirror the captions of the three prefix dropdowns; the prefixN onchange
            // handlers keep them current afterwards.
            Form.txt1.Text = Form.prefix1.Text;
            Form.txt2.Text = Form.prefix2.Text;
            Form.txt3.Text = Form.prefix3.Text;
        }

        /// <summary>
        /// Load handler. Init runs first, then both prefix handlers, so the date and value boxes
        /// match the loaded prefix types and the preview code is built. After that the read-only
        /// mode is applied when the page is not editable.
        /// </summary>
        public void doLoad(object sender, EventArgs e)
        {
            Init();
            prefix2onchange();
            prefix3onchange();
            string flag = PageParams.GetValue<string>("flag");
            //当POS不处于停用状态时，才设置为可以编辑
            bool isedit = (Form.edEnableEdit.Value + "").Equals("1");
            // edEnableEdit was set in Initialize to 0 for flag "3" or a stopped terminal.
            // Appending "" turns a null value into an empty string, which also counts as not
            // editable.
            if(!isedit)
            {
                // Read-only mode locks every input, hides the delete column of the hotkey grid,
                // and disables save, picture upload and delete, the scope radios and grids,
                // select-all and batch delete.
                Form.grid.IsReadOnly = true;// 数据列表
                Form.grid.FindColumn("deletecolumn").IsVisible = false;
                Form.edUserCode.IsReadOnly = true;// 编号
                Form.edFullName.IsReadOnly = true;// 名 称
                Form.edPinyin.IsReadOnly = true;// 拼音
                Form.edcomment.IsReadOnly = true;// 备注
                Form.Btype.IsReadOnly = true;// 客户
                Form.Stock.IsReadOnly = true;// 所属仓库
                Form.AutoShowPromote.IsReadOnly = true;//自动弹出促销界面
                Form.BankCard.IsReadOnly = true;// 银行卡对应项目
                Form.rateid.IsReadOnly = true;// 费率
                Form.startbankrate.IsReadOnly = true;// 启用银行卡手续费
                Form.Cash.IsReadOnly = true;// 现金对应项目
                Form.PassType.IsReadOnly = true;//免密额度
                Form.btnOk.IsEnabled = false;// 保存按钮
                Form.canclezeroway.IsReadOnly = true;// 只以库存0成本价销售
                Form.canclezerotype.IsReadOnly = true;// 商品管理
                Form.lowlowestsaleprice.IsReadOnly = true;// 销售成本低于
                Form.lowlastbuyprice.IsReadOnly = true;// 历史采购成本低于
                Form.highhighestsaleprice.IsReadOnly = true;// 销售价格高于
                Form.codesearchway.IsReadOnly = true;// 商品条码搜索方式
                Form.stockqueryrange.IsReadOnly = true;// 查询库存范围
                Form.PermitMakeVipCard.IsReadOnly = true;// 允许会员卡制卡
                Form.PermitVipCardRecharge.IsReadOnly = true;// 允许会员卡充值退款
                Form.PermitShowBatchNo.IsReadOnly = true;//允许显示商品批号
                Form.PermitSaveNonNumber.IsReadOnly = true;//允许保存单据前缀为@NU的单据
                Form.PriceTableSelect.IsReadOnly = true;// 可选价格表
                Form.SameGoodSumQty.IsReadOnly = true;//重复录入汇总商品数量
                Form.displayptypepic.IsEnabled = false;// 商品名称和图片同时显示
                Form.displayadvpic.IsEnabled = false;// 显示广告
                Form.frequencysecond.IsReadOnly = true;// 图片轮询频率
                Form.btnUpImg.IsEnabled = false;// 上传图片按钮
                Form.btnDelImg.IsEnabled = false;// 删除图片按钮
                Form.AllowTransferGoods.IsEnabled = false;//允许转单修改单据
                Form.Alipay.IsReadOnly = true;//允许扫码-支付宝对应项目
                Form.WxPay.IsReadOnly = true;//允许扫码-微信对应项目
                Form.gbtype.IsReadOnly = true;//允许扫码-快捷支付对应项目
                Form.autopromotions.IsReadOnly = true; //启用自动检测促销
                Form.posnotposting.IsReadOnly = true; //单据草稿状态下，不记流水、不过账
                Form.isdiy.IsEnabled = false; // 单据定制
                Form.prefix1.IsReadOnly = true;// 单据定制：单据前缀
                Form.Prefix1checkd.IsReadOnly = true;// 单据定制：单据前缀-有勾选
                Form.prefix2.IsReadOnly = true;// 单据定制：单据前缀
                Form.Prefix2value.IsReadOnly = true;// 单据定制：指定值
                Form.Prefix2checkd.IsReadOnly = true;// 单据定制：单据前缀-有勾选
                Form.prefix2date.IsReadOnly = true;// 单据定制：当前日期
                Form.prefix3.IsReadOnly = true;// 单据定制：单据前缀
                Form.Prefix3value.IsReadOnly = true;// 单据定制：指定值
                Form.Prefix3checkd.IsReadOnly = true;// 单据定制：单据前缀-有勾选
                Form.prefix3date.IsReadOnly = true;// 单据定制：当前日期
                Form.flowlength.IsReadOnly = true;// 流水长度
                Form.flowstartvalue.IsReadOnly = true;// 流水起始值
                Form.separator.IsReadOnly = true;// 分隔符号
                //快捷支付启用按钮状态|2013-09-30
                Form.enablebtype.IsReadOnly = true;// 快捷支付-启用
                //结账|20130507    
                Form.BtnShowMonthEndConfig.IsEnabled = false;//设置结账时间
                Form.CheckBoxMonthEnd.IsReadOnly = true;//允许POS终端结账

                Form.AutoZeroUi.IsEnabled = false;//允许负库存开单
                Form.ForeFroegroundStock.IsEnabled = false;//商品未来单据<FG>
                Form.BarcodeType.IsEnabled = false;//用商品条码的组成部分作为商品编码
                //非多账户使用|2013-07-03
                Form.autogenerate.IsEnabled = false;//保存日记账时自动生成账户交易记录
                Form.PriceType.IsEnabled = false;//适用价格
                Form.gridA.IsEnabled = false;//账户资料
                Form.gridB.IsEnabled = false;//客户资料
                Form.gridE.IsEnabled = false;//职员资料
                Form.gridO.IsEnabled = false;//操作员资料
                Form.gridP.IsEnabled = false;//商品资料
                Form.isAccountAll.IsEnabled = false;//账户资料管辖范围 全部
                Form.isPtypeAll.IsEnabled = false;//商品资料管辖范围 全部
                Form.isOperatorAll.IsEnabled = false;//操作员资料管辖范围 全部
                Form.isBtypeAll.IsEnabled = false;//客户资料管辖范围  全部
                Form.isAll.IsEnabled = false;//职员资料管辖范围    全部
                Form.isnaall.IsEnabled = false;//账户资料管辖范围 部分
                Form.isnball.IsEnabled = false;//客户资料管辖范围 部分
                Form.isneall.IsEnabled = false;//职员资料管辖范围 部分
                Form.isnoall.IsEnabled = false;//操作员资料管辖范围  部分
                Form.isnpall.IsEnabled = false;//商品资料管辖范围    部分 
                Form.doAllCheckB.IsEnabled = false;//全选客户资料
                Form.doAllCheckA.IsEnabled = false;//全选账户资料
                Form.doAllCheckE.IsEnabled = false;//全选职员资料
                Form.doAllCheckO.IsEnabled = false;//全选操作员资料
                Form.doAllCheckP.IsEnabled = false;//全选商品资料
                Form.batchDelB.IsEnabled = false;//批量删除客户资料
                Form.batchDelA.IsEnabled = false;//批量删除账户资料
                Form.batchDelE.IsEnabled = false;//批量删除职员资料
                Form.batchDelO.IsEnabled = false;//批量删除操作员资料
                Form.batchDelP.IsEnabled = false;//批量删除商品资料
                //End|非多账户使用|2013-07-03
            }
            // When modifying, the stock becomes read-only once PosIsBind reports that the terminal
            // has synced data.
            if(flag == "2")
            {
                Form.Stock.IsReadOnly = Service.PosIsBind(Form.edPosID.Value.ToString());
            }

            //如果POS终端被停用，那么给予提示
            UIUtils.CheckAlert(PageParams.GetValue<string>("isstop") == "1", "POS终端已被停用,不能编辑！");
        }

        /// <summary>
        /// Rebuilds the pinyin field from the full name on every change, reading the current value
        /// through SaveData(true).
        /// </summary>
        public void doFullNameChange(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(true);
            Form.edPinyin.Text = StringUtils.GetPinyinCode(data["fullname"].ToString());
        }

        /// <summary>
        /// Save handler. The checks run in a fixed order: fields, hotkey completeness, hotkey
        /// duplicates, then the scope grids. Next the data is assembled, the code is tested for a
        /// clash, and on a free code the save continues asynchronously in CheckExistFullName and
        /// AddData.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            // Field checks: code, name, Alipay and WeChat items, month-end time when month-end is
            // on, stock, customer, bank card, cash, rate when the bank fee is on, and price type.
            CheckDataBeforSave();
            /*20130930 -- 商品或者快捷键为空的情况不允许保存*/
            if (!CheckGridRepeat1())
                UIUtils.CheckError(true, "商品或者快捷键不完整");
            // Completeness is tested before duplicates because CheckGridRepeat upper-cases hotkey1
            // and hotkey2 and expects them to be present.
            if (!CheckGridRepeat())
                UIUtils.CheckError(true, "商品或者快捷键有重复");
            // 数据检查
            IHashObject data = Form.SaveData();
            // ProcessDataBeforSave settles prefix2value and prefix3value before the flag and the
            // hotkey rows are added to the data.
            ProcessDataBeforSave(data);
            data["flag"] = PageParams.GetValue<string>("flag");
            data["hotkeylist"] = Form.grid.SaveData();//保存快捷键

            /*管辖范围检查*/
            //账户资料
            if (Convert.ToInt32(Form.isAccountAll.Value) == 0)
            {
                // A scope radio with Value 0 means partial scope, and a partial scope needs at
                // least one row in its grid.
                if (Form.gridA.SaveData().Count <= 0)
                    UIUtils.CheckError(true, "账户资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
            }
            //客户
            if (Convert.ToInt32(Form.isBtypeAll.Value) == 0)
            {
                if (Form.gridB.SaveData().Count <= 0)
                    UIUtils.CheckError(true, "客户资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
            }
            //商品
            if (Convert.ToInt32(Form.isPtypeAll.Value) == 0)
            {
                if (Form.gridP.SaveData().Count <= 0)
                    UIUtils.CheckError(true, "商品资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
            }
            //操作员
            if (Convert.ToInt32(Form.isOperatorAll.Value) == 0)
            {
                if (Form.gridO.SaveData().Count <= 0)
                    UIUtils.CheckError(true, "操作员资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
            }
            //职员
            if (Convert.ToInt32(Form.isAll.Value) == 0)
            {
                if (Form.gridE.SaveData().Count <= 0)
                    UIUtils.CheckError(true, "职员资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
            }
            //账户资料
            if (Convert.ToInt32(Form.isAccountAll.Value) == 0)
            {
                // Second pass: when rows exist, the first row must carry a typeid. Only row 0 is
                // tested here.
                if (Form.gridA.SaveData().Count > 0)
                {
                    IList vv = Form.gridA.SaveData();
                    if (((HashObject)vv[0]).GetValue<string>("typeid", "") == "")
                        UIUtils.CheckError(true, "账户资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
                }
            }
            //客户
            if (Convert.ToInt32(Form.isBtypeAll.Value) == 0)
            {
                if (Form.gridB.SaveData().Count > 0)
                {
                    IList vv = Form.gridB.SaveData();
                    if (((HashObject)vv[0]).GetValue<string>("typeid", "") == "")
                        UIUtils.CheckError(true, "客户资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
                }
            }
            //商品
            if (Convert.ToInt32(Form.isPtypeAll.Value) == 0)
            {
                if (Form.gridP.SaveData().Count > 0)
                {
                    IList vv = Form.gridP.SaveData();
                    if (((HashObject)vv[0]).GetValue<string>("typeid", "") == "")
                        UIUtils.CheckError(true, "商品资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
                }
            }
            //操作员
            if (Convert.ToInt32(Form.isOperatorAll.Value) == 0)
            {
                if (Form.gridO.SaveData().Count > 0)
                {
                    IList vv = Form.gridO.SaveData();
                    if (((HashObject)vv[0]).GetValue<string>("typeid", "") == "")
                        UIUtils.CheckError(true, "操作员资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
                }
            }
            //职员
            if (Convert.ToInt32(Form.isAll.Value) == 0)
            {
                if (Form.gridE.SaveData().Count > 0)
                {
                    IList vv = Form.gridE.SaveData();
                    if (((HashObject)vv[0]).GetValue<string>("typeid", "") == "")
                        UIUtils.CheckError(true, "职员资料为部分管辖，必须要选择对应的资料，请确认后再保存！");
                }
            }
            /*End|管辖范围检查*/
            //管辖范围
            Dictionary<string, IList> pDictionary = new Dictionary<string, IList>();
            // All five grids are sent under fixed keys, even when their scope is set to all.
            pDictionary.Add("employee", Form.gridE.SaveData());
            pDictionary.Add("ptype", Form.gridP.SaveData());
            pDictionary.Add("btype", Form.gridB.SaveData());
            pDictionary.Add("account", Form.gridA.SaveData());
            pDictionary.Add("operator", Form.gridO.SaveData());
            data["dic"] = pDictionary;
            //canclezeroway选择“是”时将canclezeroway处理为disabled
            Form.canclezeroway.Change += new EventHandler(canclezeroway_Change);
            // ExistsUserCode returns an empty string when no other terminal uses this code;
            // otherwise it returns the clashing terminal's identifier, which is put in the
            // message.
            string editid = Service.ExistsUserCode(data);
            if (editid == "")
            {
                // The rest of the save, including the name check and the actual Save, continues
                // asynchronously from here.
                CheckExistFullName(data);//检查重名
            }
            else
            {
                string message = "与(" + editid + ")的编号相同，请重新进行编号！\n\n要放弃编辑，按【Esc】键可关闭窗口退出";
                // Focus returns to the code field once the message is closed.
                MessageBox.Show(message, () => Form.edUserCode.Focus());
            }
        }

        /// <summary>
        /// SelectedIndex 0 is the "yes" option; choosing it disables the control.
        /// </summary>
        private void canclezeroway_Change(object sender, EventArgs e)
        {
            Form.canclezeroway.IsEnabled = !(Form.canclezeroway.SelectedIndex == 0/*选择“是”*/);
        }

        /// <summary>
        /// The prefix dropdown value "2" shows the value box and "3" shows the date box (see
        /// prefix2onchange). A visible value box keeps its own text. Otherwise prefixNvalue is
        /// overwritten by the prefixNdate setting: with prefix2 at "3" and date format "2",
        /// prefix2value is sent as "2". With both boxes hidden the date setting is still copied.
        /// </summary>
        private void ProcessDataBeforSave(IHashObject data)
        {
            // 单据定制
            if (Form.Prefix2value.IsVisible)
                data["prefix2value"] = data.GetValue<string>("prefix2value", string.Empty);
            else
                data["prefix2value"] = data.GetValue<string>("prefix2date", string.Empty);

            if (Form.Prefix3value.IsVisible)
                data["prefix3value"] = data.GetValue<string>("prefix3value", string.Empty);
            else
                data["prefix3value"] = data.GetValue<string>("prefix3date", string.Empty);
        }

        /// <summary>
        /// Field checks for doOk. Each condition is passed with its message to UIUtils.CheckError
        /// in order, and the price table is defaulted at the end.
        /// </summary>
        private void CheckDataBeforSave()
        {
            string subcode = string.Empty;
            //判断Pos机编号不能为空
            UIUtils.CheckError(Form.edUserCode.Text == "", "POS编号不能为空！");
            //判断Pos机名称不能为空
            UIUtils.CheckError(Form.edFullName.Text == "", "POS名称不能为空！");
            //支付宝对应项目不能为空
            UIUtils.CheckError(string.IsNullOrEmpty((Form.Alipay.Text)), "支付宝对应项目不能为空！");
            //微信对应项目不能为空
            UIUtils.CheckError(string.IsNullOrEmpty((Form.WxPay.Text)), "微信对应项目不能为空！");
            //未设置结账时间
            UIUtils.CheckError(Form.CheckBoxMonthEnd.IsChecked && Form.MonthEndConfig.Value == null, "请先设置结账时间！");
            //检查所属仓库项目是否为空
            UIUtils.CheckError(Form.Stock.Value == null || Form.Stock.Value.ToString() == "", "请选择所属仓库！");
            //检查对应客户项目是否为空
            UIUtils.CheckError(Form.Btype.Value == null || Form.Btype.Value.ToString() == "", "请选择对应客户！");
            //检查银行卡对应项目是否为空
            UIUtils.CheckError(Form.BankCard.Value == null || Form.BankCard.Value.ToString() == "", "请选择银行卡对应项目！");
            //检查现金对应项目是否为空
            UIUtils.CheckError(Form.Cash.Value == null || Form.Cash.Value.ToString() == "", "请选择现金对应项目！");
            //检查费率
            UIUtils.CheckError(Form.startbankrate.IsChecked && (Form.rateid.Value == null || Form.rateid.Text == ""), "请选择费率");
            //检查适用价格|2013-06-07
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.PriceType.Text), "请选择适用价格");
            // An empty price-table choice is stored as 0 instead of being left blank;
            // dochangepricetable sets the same default while editing.
            if (string.IsNullOrEmpty(this.Form.PriceTableSelect.Text))
                this.Form.PriceTableSelect.Value = 0;
        }

        /// <summary>
        /// 名称是否相同,最后的保存方法
        /// </summary>
        /// <param name="data"></param>
        public void CheckExistFullName(IHashObject data)
        {
            // ExistsFullName answers in a callback: an empty string when the name is free, or the
            // clashing terminal. On a free name the stock-stop check runs, then IsMultiCargo is
            // asked asynchronously. The customer-stop check and AddData run only inside that
            // second callback, so saving waits for both server answers.
            Service.ExistsFullName(data, result2 =>
            {
                if (result2 == "")
                {
                    // A stopped stock is rejected before the cargo-location query is sent.
                    UIUtils.CheckError(Service.IsStockStop(Form.Stock.Value.ToString()), "所属仓库已停用，请重新选择！");

                    Service.IsMultiCargo(Form.Stock.Value.ToString(), isMultiCargo =>
                    {
                        // A stock with more than one cargo location cannot be assigned to a POS
                        // terminal.
                        UIUtils.CheckError(isMultiCargo, "pos机不能选择存在多个货位的仓库，请重新选择！");
                        UIUtils.CheckError(Service.IsBtypeStop(Form.Btype.Value.ToString()), "对应客户已停用，请重新选择！");
                        AddData(data);
                    });
                }
                else
                {
                    string message = string.Format("与({0})的名称相同，请重新进行命名！\n\n要放弃编辑，按【Esc】键可关闭窗口退出", result2);
                    // The clashing terminal is named in the message, and focus returns to the name
                    // field after it is closed.
                    MessageBox.Show(message, () => Form.edFullName.Focus());
                }
            });
        }

        /// <summary>
        /// CheckMoreLimits returns a non-empty message when a further limit blocks saving, and that
        /// text goes straight to CheckError. The picture list currently bound to imglist is sent
        /// along with the data.
        /// </summary>
        private void AddData(IHashObject data)
        {
            string result = Service.CheckMoreLimits(data);
            if (!string.IsNullOrEmpty(result))
            {
                UIUtils.CheckError(true, result);
            }
            IList list = Form.imglist.DataSource;
            data["imglist"] = list;
            // On success the message says modify for flag "2" and add otherwise. Modify closes the
            // page through DoOk, while new and save-as reset the form for another entry.
            Service.Save(data, succeed =>
                                   {
                                       string message = string.Format("基本信息{0}成功!", PageParams.GetValue<string>("flag") == "2" ? "修改" : "添加");
                                       MessageBox.Show(message, () =>
                                                   {
                                                       if (PageParams.GetValue<string>("flag") == "2")
                                                       {
                                                           Form.DoOk();
                                                       }
                                                       else
                                                       {
                                                           //保存后重置界面以便继续新增，编号自动递增
                                                           IHashObject hobject = new HashObject();
                                                           // Save-as starts the next entry from a fresh clone
                                                           // of source, so each copy gets the loaded settings
                                                           // with the scope flags as last inverted by
                                                           // onchangeisall. A new entry starts from an empty
                                                           // object.
                                                           if (PageParams.GetValue<string>("flag") == "1")
                                                           {
                                                               hobject = source.Clone();//另存为
                                                           }
                                                           
                                                           // The next code comes from the code just saved, run
                                                           // through AutoNumber.
                                                           hobject["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                                           Form.DataSource = hobject;
                                                           Form.edUserCode.Focus();
                                                           // With posid cleared the reset form counts as
                                                           // unsaved, so Form_Closing discards its temporary
                                                           // pictures if it is closed without saving.
                                                           Form.edPosID.Value = "";
                                                           // Only a new entry clears the scope grids and puts
                                                           // every scope back to all, the same defaults Init
                                                           // sets for flag "0".
                                                           if (PageParams.GetValue<string>("flag") == "0")
                                                           {
                                                               //清空表格数据
                                                               Form.gridA.Clear();
                                                               Form.gridB.Clear();
                                                               Form.gridE.Clear();
                                                               Form.gridO.Clear();
                                                               Form.gridP.Clear();
                                                               //管辖范围重设
                                                               Form.gridA.IsEnabled = false;
                                                               Form.gridB.IsEnabled = false;
                                                               Form.gridE.IsEnabled = false;
                                                               Form.gridO.IsEnabled = false;
                                                               Form.gridP.IsEnabled = false;
                                                               Form.isAccountAll.IsChecked = true;
                                                               Form.isPtypeAll.IsChecked = true;
                                                               Form.isOperatorAll.IsChecked = true;
                                                               Form.isBtypeAll.IsChecked = true;
                                                               Form.isAll.IsChecked = true;
                                                               Form.PermitSaveNonNumber.IsChecked = true;

                                                           }
                                                           // RefreshForm also issues a new random key, so
                                                           // pictures uploaded for the next terminal are kept
                                                           // apart from the one just saved.
                                                           RefreshForm();
                                                       }
                                                   });

                                   });
        }
        
        /// <summary>
        /// Puts the dropdowns back to their first option and PassType to index 1 after a reset,
        /// then issues a new random key and resets the picture frequency.
        /// </summary>
        private void RefreshForm()
        {
            Form.canclezeroway.SelectedIndex = 0;
            Form.canclezerotype.SelectedIndex = 0;
            Form.PassType.SelectedIndex = 1;
            Form.lowlowestsaleprice.SelectedIndex = 0;
            Form.lowlastbuyprice.SelectedIndex = 0;
            Form.highhighestsaleprice.SelectedIndex = 0;
            Form.codesearchway.SelectedIndex = 0;
            Form.stockqueryrange.SelectedIndex = 0;
            //新增状态和备注控件下拉选项显示问题
            if (PageParams.GetValue<string>("flag") != "1")
            {
                // Outside save-as, the price type goes back to entry index 10 and
                // PermitSaveNonNumber back to checked.
                Form.PriceType.SelectedIndex = 10;
                // A disabled checkbox is enabled just for the assignment and disabled again, so it
                // ends checked but still locked.
                if (!Form.PermitSaveNonNumber.IsEnabled)
                {
                    Form.PermitSaveNonNumber.IsEnabled = true;
                    Form.PermitSaveNonNumber.IsChecked = true;
                    Form.PermitSaveNonNumber.IsEnabled = false;
                }
            }
            // A new key here separates the temporary pictures of the next entry from those of the
            // saved one.
            Form.random.Value = Guid.NewGuid().ToString();
            //刷新界面的同时将频率的值改为1，显示广告未勾选的同时频率不可输入
            Form.frequencysecond.IsEnabled = Form.displayadvpic.IsChecked;
            Form.frequencysecond.Value = 1;
        }

        /// <summary>
        /// 选择仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            #region WebService调用 有输出参数
            // Reads the chosen stock id and asks the server for its details in a callback. The
            // callback stores kid and fills the subsite; when SysData.IfSType is off, both the
            // display and data fields of the subsite are set to the fixed "00001".
            string skid = Form.Stock.Value.ToString();
            Service.GetStypeInfo(skid, result =>
            {
                Form.edKID.Value = result.GetValue<string>("kid");
                if (SysData.IfSType)
                {
                    Form.DataController.SetValue(Form.Subsite.DisplayField, result.GetValue<string>("sfullname"));
                    Form.DataController.SetValue(Form.Subsite.DataField, result.GetValue<string>("stypeid"));
                }
                else
                {
                    Form.DataController.SetValue(Form.Subsite.DisplayField, "00001");
                    Form.DataController.SetValue(Form.Subsite.DataField, "00001");
                }
            });
            #endregion
        }


        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDelImg(object sender, EventArgs e)
        {
            //获取图片网址
            HashObject temp = (HashObject)Form.imglist.SelectedItem;
            // The selected item, the list, posid and the form data are captured before the confirm
            // dialog, and the callback uses them after the user confirms.
            IList list = Form.imglist.DataSource;
            IHashObject data = Form.SaveData();
            string posid = data.GetValue<string>("posid");
            MessageBoxConfirm.ConfirmOk("是否要删除图片？", () =>
            {
                // The selection is checked again inside the callback, after the user has
                // confirmed.
                UIUtils.CheckError(Form.imglist.SelectedItem == null, "请先选择要删除的图片！");
                data["posid"] = posid;
                data["url"] = ((HashObject)Form.imglist.SelectedItem).GetValue<string>("onlyurl");
                data["orderid"] = temp["orderid"];
                // The first picture of the current list is always sent; imagelist1 is sent only
                // when the list holds at least two pictures and is removed from the data
                // otherwise.
                data["imagelist0"] = (HashObject)list[0];
                if (list.Count >= 2)
                    data["imagelist1"] = (HashObject)list[1];
                else
                    data.Remove("imagelist1");
                // The server's msg is shown, then the list is reloaded for the same posid.
                Service.DelImg(data, result1 =>
                                      {
                                          MessageBox.Show(result1["msg"].ToString());
                                          // The list is reloaded with the current random key, so
                                          // pictures not yet saved are shown as well.
                                          IList result = Service.GetImgList(posid, Form.random.Value.ToString());
                                          Form.imglist.DataSource = result;
                                      });

                // Focus moves to the save button once the delete request has been issued.
                Form.btnOk.Focus();
            });
        }

        /// <summary>
        /// A terminal holds at most 10 pictures, so with 10 already listed the upload is refused.
        /// The upload page gets style "posadv", the posid and the random key, so pictures of an
        /// unsaved terminal are filed under that key. When it reports Ok the list is reloaded with
        /// the same pair.
        /// </summary>
        internal void doUpImg(object sender, EventArgs e)
                             {
            UIUtils.CheckError(Form.imglist.DataSource.Count >= 10, "每个POS最多上传10张图片！");
            IHashObject data = Form.SaveData();

            IList list = Form.imglist.DataSource;
            string posid = data.GetValue<string>("posid");
            PosUpLoadPicAction _using = CarpaClient.Plug.ObjectFactory.Create<PosUpLoadPicAction>(typeof(PosUpLoadPicAction), new object[0]);
            _using.PageParams["style"] = "posadv";
            _using.PageParams["posid"] = posid;
            _using.PageParams["imgrandom"] = Form.random.Value;
            _using.ExecuteModal(this.Form);
            _using.Form.Ok += (s1, e1) =>
            {
                IList result = Service.GetImgList(posid, Form.random.Value.ToString());
                Form.imglist.DataSource = result;
            };
            Form.btnOk.Focus();
        }

        /// <summary>
        /// 控制秒是否可输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void dochanged(object sender, EventArgs e)
        {
            // The picture frequency can only be entered while advert display is checked.
            Form.frequencysecond.IsEnabled = Form.displayadvpic.IsChecked;
        }

        /// <summary>
        /// 点击选择的事件（使用POS端端项目）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doselectedrate(object sender, EventArgs e)
        {
            // Opens the rate picker for the current bank-card item. On Ok it writes back the
            // rate's name and id and the bank item it belongs to, falling back to "0" and an empty
            // name when those are missing. The handler is attached before the page is shown.
            BankRateSelectorAction page = CarpaClient.Plug.ObjectFactory.Create<BankRateSelectorAction>(typeof(BankRateSelectorAction), new object[0]);
            page.PageParams["bankitemid"] = Form.BankCard.Value;
            page.Form.Ok += (dd, ee) =>
            {
                IHashObject hash = page.selecteddata;
                Form.rateid.Form.DataController.SetValue(Form.rateid.DisplayField, hash.GetValue<string>("fullname", ""));
                Form.rateid.Value = hash.GetValue<string>("rateid", "");
                Form.BankCard.Value = hash.GetValue<string>("bankitemid", "0");
                Form.BankCard.Text = hash.GetValue<string>("bankitemfullname", "");
            };
            page.ExecuteModal();
        }

        /// <summary>
        /// 控制rate是否可选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void dochangerate(object sender, EventArgs e)
        {
            // Same rule as SetControlEnable, applied whenever the bank-fee checkbox changes.
            Form.rateid.IsEnabled = Form.startbankrate.IsChecked;
        }

        internal void dosalemanchange(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 可选价格表为空时默认为0|2013-09-16
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        internal void dochangepricetable(object sender, EventArgs e)
        {
            // Keeps the price table at "0" whenever its text is cleared.
            if (string.IsNullOrEmpty(this.Form.PriceTableSelect.Text))
                this.Form.PriceTableSelect.Value = "0";
        }

        internal void doNewRecord(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 限制快捷键为大写a-的数字及字母
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnSecondShortCutKeyChanged(object sender, ColumnChangeEventArgs e)
        {
            // Only the first character of the text is kept and upper-cased, so "ab" becomes "A".
            // An invalid first character restores the old value when that starts with a valid
            // character, and clears the cell otherwise; typing "#" over "K" keeps "K".
            if (e.Value == null)
                return;

            if (string.IsNullOrEmpty(e.Value.ToString()))
                return;

            char key = e.Value.ToString()[0];
            if (IsKeyValided(key))
            {
                e.Value = key.ToString().ToUpper();
            }
            else
            {
                if (e.OldValue != null && !string.IsNullOrEmpty(e.OldValue.ToString()) && IsKeyValided(e.OldValue.ToString()[0]))
                {
                    e.Value = e.OldValue.ToString().ToUpper();
                }
                else
                {
                    e.Value = string.Empty;
                }
            }

            // The result is written to hotkey2 of the row, using a new HashObject when the row has
            // no data, and the row is refreshed through ModifyRowData.
            IHashObject _object = e.RowData as IHashObject;
            if (_object == null)
            {
                _object = new HashObject();
            }
            _object["hotkey2"] = e.Value;
            Form.grid.ModifyRowData(e.RowIndex, _object, true);
        }

        /// <summary>
        /// Accepts character codes 48-57, 65-90 and 97-122, that is digits and Latin letters of
        /// either case. For example '7' (55) and 'q' (113) pass, while ':' (58) and '_' (95) fail.
        /// </summary>
        private bool IsKeyValided(char key)
        {
            if (key < 48 || key > 122)
                return false;
            else if (key > 57 && key < 65)
                return false;
            else if (key > 90 && key < 97)
                return false;
            return true;
        }

        /// <summary>
        /// 检查快捷键列表是否有重复
        /// </summary>
        /// <returns>true,无重复</returns>
        private bool CheckGridRepeat()
        {
            // Compares every pair of rows i < j. The same typeid, or equal hotkey1 + hotkey2 after
            // upper-casing, marks a duplicate: keys "a"+"1" and "A"+"1" both give "A1" and clash.
            // Once a clash is found the outer loop stops at its next pass. An empty grid counts as
            // free of duplicates.
            IList gridEntities = Form.grid.SaveData();
            if (gridEntities.Count == 0)
                return true;
            HashObject entity = new HashObject();
            HashObject entity2 = new HashObject();
            bool isuse = true;
            for (int i = 0; i < gridEntities.Count; i++)
            {
                entity = (HashObject)gridEntities[i];
                if (!isuse)
                    break;
                for (int j = i + 1; j < gridEntities.Count; j++)
                {
                    entity2 = (HashObject)gridEntities[j];
                    /*typeid相同或者快捷键相同判定为重复*/
                    if ((entity.GetValue<string>("typeid") == entity2.GetValue<string>("typeid"))
                        || (entity.GetValue<string>("hotkey1").ToUpper() + entity.GetValue<string>("hotkey2").ToUpper() == entity2.GetValue<string>("hotkey1").ToUpper() + entity2.GetValue<string>("hotkey2").ToUpper()))
                        isuse = false;
                }
            }
            return isuse;//无重复return true 有重复return false
        }

        /// <summary>
        /// 检查快捷键列表是否存在不完整的数据（检查商品，快捷键1，快捷键2是否为空）
        /// </summary>
        /// <returns>true,数据完整</returns>
        private bool CheckGridRepeat1()
        {
            // A row missing typeid, hotkey1 or hotkey2 makes the grid incomplete, and the first
            // such row ends the scan with false. An empty grid counts as complete.
            IList gridEntities = Form.grid.SaveData();
            if (gridEntities.Count == 0)
                return true;
            foreach (HashObject entity in gridEntities)
            {
                /*商品或快捷键为空判定为不完整*/
                if ((entity.GetValue<string>("typeid", "") == "")
                    || (entity.GetValue<string>("hotkey1", "") == "")
                    || (entity.GetValue<string>("hotkey2", "") == ""))
                    return false;
            }
            return true;//有异常return false 没有异常 return true
        }

        /// <summary>
        /// 单据定制切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void onchangeisdiy(object sender, EventArgs e)
        {
            // Applies Init's enable rules again for the new customisation mode, then rebuilds the
            // preview.
            Init();
            OnPrefixChange(null, null);
        }


        /// <summary>
        /// 单据定制有勾选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void prefix2onchange(object sender, EventArgs e)
        {
            prefix2onchange();
        }

        /// <summary>
        /// Dropdown value "3" shows the date-format box, "2" the free-value box, and anything else
        /// neither; ProcessDataBeforSave reads this visibility at save time. The caption is copied
        /// to txt2 and the preview is rebuilt.
        /// </summary>
        private void prefix2onchange()
        {
            DropDownEdit typelist = Form.prefix2;
            if (((EditControl)typelist).Value.ToString() == "3")
            {
                Form.prefix2date.IsVisible = true;
                Form.Prefix2value.IsVisible = false;
            }
            else if (((EditControl)typelist).Value.ToString() == "2")
            {
                Form.prefix2date.IsVisible = false;
                Form.Prefix2value.IsVisible = true;
            }
            else
            {
                Form.prefix2date.IsVisible = false;
                Form.Prefix2value.IsVisible = false;
            }

            Form.txt2.Text =Form.prefix2.Text;
            OnPrefixChange(null, null);
        }

        /// <summary>
        /// 单据定制有勾选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void prefix3onchange(object sender, EventArgs e)
        {
            prefix3onchange();
        }

        /// <summary>
        /// Same rules as prefix2onchange, applied to the third segment and txt3.
        /// </summary>
        private void prefix3onchange()
        {
            DropDownEdit typelist = Form.prefix3;
            if (((EditControl)typelist).Value.ToString() == "3")
            {
                Form.prefix3date.IsVisible = true;
                Form.Prefix3value.IsVisible = false;
            }
            else if (((EditControl)typelist).Value.ToString() == "2")
            {
                Form.prefix3date.IsVisible = false;
                Form.Prefix3value.IsVisible = true;
            }
            else
            {
                Form.prefix3date.IsVisible = false;
                Form.Prefix3value.IsVisible = false;
            }

            Form.txt3.Text = Form.prefix3.Text;
            OnPrefixChange(null, null);
        }

        /// <summary>
        /// 单据定制有勾选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void prefix1onchange(object sender, EventArgs e)
        {
            // The first segment has no extra boxes, so only the caption and the preview are
            // updated.
            Form.txt1.Text = Form.prefix1.Text;
            OnPrefixChange(null, null);
        }

        /// <summary>
        /// 结账|20130507
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        internal void OnMonthEndConfig(object sender, EventArgs e)
        {
            // Opens the month-end config page modally, passing the current MonthEndConfig value as
            // configes.
            PageAction posmonthendconfig = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PosMonthEndConfigAction), new object[0]);
            posmonthendconfig.PageParams["configes"] = Form.MonthEndConfig.Value;
            posmonthendconfig.ExecuteModal(this.Form);
        }

        /// <summary>
        /// 允许POS终端结账勾选状态改变时，“设置结账时间”按钮也改变|20130507
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        internal void OnMonthEndConfigChange(object sender, EventArgs e)
        {
            // Only a CheckBox sender is handled; the config button is enabled exactly while it is
            // checked.
            var s = sender as CheckBox;
            if (null == s)
                return;
            this.Form.BtnShowMonthEndConfig.IsEnabled = s.IsChecked;
        }

        /// <summary>
        /// 启用POS终端[快捷支付]|2013-09-30
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnEnableBTypeChanged(object sender, EventArgs e)
        {
            // The payment-item picker follows the checkbox. Unchecking also clears its value and
            // display text, so no item stays selected while it is disabled.
            CheckBox cb = sender as CheckBox;
            if (null == cb) return;
            Form.gbtype.IsEnabled = cb.IsChecked;
            if (false == cb.IsChecked)
            {
                this.Form.gbtype.Value = string.Empty;
                this.Form.DataController.SetValue(this.Form.gbtype.DisplayField, string.Empty);
            }
        }

        /// <summary>
        /// Default preview: the code field, today's date as yyyyMMdd and the flow "00001", joined
        /// with no separator. Code "P01" gives "P01", then eight date digits, then "00001".
        /// </summary>
        private string GetDefaultPriviewCode()
        {
            string prefix = this.Form.edUserCode.Value.ToString();
            string date = DateTime.Now.ToString("yyyyMMdd");
            string flowValue = "00001";
            return string.Concat(prefix, date, flowValue);
        }

        /// <summary>
        /// Builds the preview from up to four parts. The first is the code field when prefix1 is
        /// "0" and the pinyin otherwise. prefix2 and prefix3 are added only when their checkboxes
        /// are ticked. The last is the flow start padded with zeros to flowlength. Every part after
        /// the first gets the separator in front, and separators at either end are trimmed.
        /// </summary>
        private string GetCustomPreviewCode()
        {
            string seperator = string.Empty;
            string prefix = this.Form.prefix1.Value.ToString() == "0" ? this.Form.edUserCode.Value.ToString() :
                this.Form.edPinyin.Value.ToString();
            string prefix2 = string.Empty;
            string prefix3 = string.Empty;
            int length = 0;
            // A non-numeric flowlength leaves the length at 0, and PadLeft never shortens. Start
            // value 1 gives "00001" with length 5 and stays "1" with length 0.
            int.TryParse(this.Form.flowlength.Value.ToString(), out length);
            string flowValue = this.Form.flowstartvalue.Value.ToString().PadLeft(length, '0');

            if (this.Form.Prefix2checkd.IsChecked)
                prefix2 = this.GetComplexPrefix(this.Form.prefix2.Value.ToString(), (this.Form.Prefix2value.Text ?? "").ToString(), this.Form.prefix2date.Value.ToString());

            if (this.Form.Prefix3checkd.IsChecked)
            {
                // Prefix3value.Text is set to an empty string when it is null, so that the
                // ToString call below does not throw. Prefix2value is read as an empty string when null.
                if (this.Form.Prefix3value.Text == null)
                    this.Form.Prefix3value.Text = "";
                prefix3 = this.GetComplexPrefix(this.Form.prefix3.Value.ToString(), this.Form.Prefix3value.Text.ToString(), this.Form.prefix3date.Value.ToString());
            }

            // Separator "0" is '-', "1" is '/' and "2" is '.'. Any other value leaves it empty, so
            // the parts are joined directly.
            switch (this.Form.separator.Value.ToString())
            {
                case "0":
                    seperator = "-"; break;
                case "1":
                    seperator = "/"; break;
                case "2":
                    seperator = "."; break;
            }

            if (!string.IsNullOrEmpty(prefix2))
                prefix2 = seperator + prefix2;
            if (!string.IsNullOrEmpty(prefix3))
                prefix3 = seperator + prefix3;
            if (!string.IsNullOrEmpty(flowValue))
                flowValue = seperator + flowValue;

            // Worked case: code "P01", prefix2 from the value box with "X", prefix3 unticked, flow
            // "00001" and separator "0" give "P01-X-00001". If the first part is empty, Trim
            // removes the leading '-'.
            return (prefix + prefix2 + prefix3 + flowValue).Trim(seperator.ToCharArray());
        }

        /// <summary>
        /// v1 picks the segment source: "0" the code field, "1" the pinyin, "2" the free value v2,
        /// "3" today's date in the format chosen by v3 (from "0" yyyy to "4" MMddyyyy), and "4" the
        /// stock's code from the server. An unknown v1 or v3 gives an empty string, which
        /// GetCustomPreviewCode then leaves out.
        /// </summary>
        private string GetComplexPrefix(string v1, string v2, string v3)
        {
            switch (v1)
            {
                case "0":
                    {
                        return this.Form.edUserCode.Value.ToString();
                    }
                case "1":
                    {
                        return this.Form.edPinyin.Value.ToString();
                    }
                case "2":
                    {
                        return v2;
                    }
                case "3":
                    {
                        switch (v3)
                        {
                            case "0":
                                return DateTime.Now.ToString("yyyy");
                            case "1":
                                return DateTime.Now.ToString("yyyyMM");
                            case "2":
                                return DateTime.Now.ToString("yyyyMMdd");
                            case "3":
                                return DateTime.Now.ToString("MMyyyy");
                            case "4":
                                return DateTime.Now.ToString("MMddyyyy");
                        }
                        break;
                    }
                case "4":
                    {
                        // A direct service call that returns its value, made each time the preview
                        // is rebuilt with this option.
                        return Service.GetStockCode(this.Form.Stock.Value.ToString());
                    }
            }
            return string.Empty;
        }

        /// <summary>
        /// isdiy "0" uses the default layout and any other value the custom one; called from the
        /// prefix handlers and from onchangeisdiy.
        /// </summary>
        internal void OnPrefixChange(object sender, EventArgs e)
        {
            //预览单据编码
            this.Form.BillCodePreview.Text = this.Form.isdiy.Value.ToString() == "0" ? this.GetDefaultPriviewCode() : this.GetCustomPreviewCode();
        }

        /// <summary>
        /// Allows only ASCII digits, ASCII letters, '-', '_', backslash and '/'. The first other
        /// character, such as a space, '#' or a Chinese character, fails validation with a message:
        /// "AB-01" passes, "AB#1" fails at '#'. A null or empty value returns without setting
        /// e.Result.
        /// </summary>
        internal void OnBillCode_Valided(object sender, ValidateEventArgs e)
        {
            var s = sender as TextEdit;
            if (null == s || null == s.Value)
                return;
            string code = s.Value.ToString();
            if (string.IsNullOrEmpty(code))
                return;
            foreach (var al in code)
            {
                if (al >= '0' && al <= '9')
                    continue;
                if (al >= 'a' && al <= 'z')
                    continue;
                if (al >= 'A' && al <= 'Z')
                    continue;
                switch (al)
                {
                    case '-':
                    case '_':
                    case '\\':
                    case '/':
                        continue;
                }
                e.Result = false;
                e.Message = "单据代码不能包含特殊字符及汉字！";
                return;
            }
            e.Result = true;
        }

        /// <summary>
        /// 检查是否相应可选设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void onchangeisall(object sender, EventArgs e)
        {
            // The selected tab index picks the scope: 0 customer, 2 goods, 3 operator, 4 employee,
            // 5 account. Any other index falls back to the operator grid with an empty message and
            // leaves source untouched. For the chosen scope, both its all and partial flags in
            // source are inverted on every call.
            int i = this.Form.pageControl.SelectedTab.TabIndex;
            string msgTag = string.Empty;
            string msg = string.Empty;
            string c = string.Empty;
            DataGrid grid = null;
            RadioButton isall = null;
            RadioButton isnotall = null;
            switch (i)/*切换的资料类型|相应清空资料表格信息*/
            {
                case 0:
                    msgTag = "POSBtype";
                    msg = "您当前已经选择了部分客户，如果从【部分客户】切换至【全部客户】时，系统将自动清除下方表格里所选的客户信息。是否继续？";
                    grid = this.Form.GetControl<DataGrid>("gridB");
                    isall = this.Form.GetControl<RadioButton>("isBtypeAll");
                    c = "btype";
                    isnotall = this.Form.GetControl<RadioButton>("isnball");
                    source["isbtypeall"] = !source.GetValue<bool>("isbtypeall");
                    source["isnball"] = !source.GetValue<bool>("isnball");
                    break;
                case 2:
                    msgTag = "POSPtype";
                    msg = "您当前已经选择了部分商品，如果从【部分商品】切换至【全部商品】时，系统将自动清除下方表格里所选的商品信息。是否继续？";
                    grid = this.Form.GetControl<DataGrid>("gridP");
                    isall = this.Form.GetControl<RadioButton>("isPtypeAll");
                    c = "Ptype";
                    isnotall = this.Form.GetControl<RadioButton>("isnpall");
                    source["isptypeall"] = !source.GetValue<bool>("isptypeall");
                    source["isnpall"] = !source.GetValue<bool>("isnpall");
                    break;
                case 3:
                    msgTag = "POSOperator";
                    msg = "您当前已经选择了部分操作员，如果从【部分操作员】切换至【全部操作员】时，系统将自动清除下方表格里所选的操作员信息。是否继续？";
                    grid = this.Form.GetControl<DataGrid>("gridO");
                    isall = this.Form.GetControl<RadioButton>("isOperatorAll");
                    c = "POSOperator";
                    isnotall = this.Form.GetControl<RadioButton>("isnoall");
                    source["isoperatorall"] = !source.GetValue<bool>("isoperatorall");
                    source["isnoall"] = !source.GetValue<bool>("isnoall");
                    break;
                case 4:
                    msgTag = "POSEmployee";
                    msg = "您当前已经选择了部分职员，如果从【部分职员】切换至【全部职员】时，系统将自动清除下方表格里所选的职员信息。是否继续？";
                    grid = this.Form.GetControl<DataGrid>("gridE");
                    isall = this.Form.GetControl<RadioButton>("isAll");
                    c = "employee";
                    isnotall = this.Form.GetControl<RadioButton>("isneall");
                    source["iseall"] = !source.GetValue<bool>("iseall");
                    source["isneall"] = !source.GetValue<bool>("isneall");
                    break;
                case 5:
                    msgTag = "PosAccount";
                    msg = "您当前已经选择了部分账户，如果从【部分账户】切换至【全部账户】时，系统将自动清除下方表格里所选的账户信息。是否继续？";
                    grid = this.Form.GetControl<DataGrid>("gridA");
                    isall = this.Form.GetControl<RadioButton>("isAccountAll");
                    c = "PosAccount";
                    isnotall = this.Form.GetControl<RadioButton>("isnaall");
                    source["isaccountall"] = !source.GetValue<bool>("isaccountall");
                    source["isnaall"] = !source.GetValue<bool>("isnaall");
                    break;
                default:
                    grid = this.Form.GetControl<DataGrid>("gridO");
                    isall = this.Form.GetControl<RadioButton>("isOperatorAll");
                    isnotall = this.Form.GetControl<RadioButton>("isnoall");
                    break;
            }

            // Switching to all while rows are present asks for confirmation. The grid is disabled
            // right after Confirm is called; confirming clears the rows, while declining enables
            // the grid again and puts the radios back to partial.
            if ((bool)isall.Value)
            {
                if (grid.SaveData().Count != 0)//勾选资料管辖范围“全部”前，数据列表已存在数据
                {
                    MessageBox.Confirm(msg, result =>
                    {
                        if (result)
                        {
                            //存在已选数据项，选择部分确认后已经切换所以同步清空数据项
                            grid.Clear();
                        }
                        else
                        {
                            grid.IsEnabled = true;
                            isnotall.IsChecked = true;
                            isall.IsChecked = false;
                        }
                    });
                }
                grid.IsEnabled = false;
            }
            else
            {
                // Switching to partial enables the grid so rows can be picked.
                grid.IsEnabled = true;
            }
        }
        /// <summary>
        /// Uses the same tab-to-grid mapping as onchangeisall, but an unknown tab uses the employee
        /// grid. With nothing selected an error naming the type is reported. After confirmation the
        /// selected row indices are collected in ascending order and deleted.
        /// </summary>
        internal void batchDel(object sender, EventArgs e)
        {
            int i = this.Form.pageControl.SelectedTab.TabIndex;
            string msgTag = string.Empty;
            string typeName = string.Empty;
            string typeName2 = string.Empty;
            DataGrid grid = null;
            switch (i)/*切换的资料类型|相应清空资料表格信息*/
            {
                case 0:
                    msgTag = "POSBtype";
                    typeName = "客户";
                    typeName2 = "管辖客户";
                    grid = this.Form.GetControl<DataGrid>("gridB");
                    break;
                case 2:
                    msgTag = "POSPtype";
                    typeName = "商品";
                    typeName2 = "经营商品";
                    grid = this.Form.GetControl<DataGrid>("gridP");
                    break;
                case 3:
                    msgTag = "POSOperator";
                    typeName = "操作员";
                    typeName2 = "管辖操作员";
                    grid = this.Form.GetControl<DataGrid>("gridO");
                    break;
                case 4:
                    msgTag = "POSEmployee";
                    typeName = "职员";
                    typeName2 = "管辖职员";
                    grid = this.Form.GetControl<DataGrid>("gridE");
                    break;
                case 5:
                    msgTag = "PosAccount";
                    typeName = "账户";
                    typeName2 = "管辖账户";
                    grid = this.Form.GetControl<DataGrid>("gridA");
                    break;
                default:
                    grid = this.Form.GetControl<DataGrid>("gridE");
                    break;
            }

            IList indexList = grid.SelectedItems;/*记录预删除的表格行*/
            UIUtils.CheckError(indexList.Count == 0, "请选择需要删除的" + typeName + "信息！");
            MessageBox.Confirm("您确定要把所勾选的" + typeName + "信息从当前" + typeName2 + "中删除吗？删除后当前POS端将无法再选择此" + typeName + "！是否确定删除？", result =>
            {
                if (result)
                {
                    List<int> list = new List<int>();/*存放unindex*/
                    try
                    {
                        // The scan stops once as many indices are collected as the grid has rows
                        // of data. An exception during the scan is swallowed, and the indices
                        // found so far are still deleted.
                        for (int index = 0; index < grid.RowCount; index++)
                        {
                            if (grid.GetRowSelected(index))
                            {
                                list.Add(index);
                            }
                            if (list.Count == grid.SaveData().Count)
                            {
                                break;/*预删除的数据已经扫描完*/
                            }
                        }
                    }
                    catch
                    {
                    }
                    // k counts rows already deleted. Selected rows 1, 3 and 4 are removed as
                    // DeleteRow(1), DeleteRow(2) and DeleteRow(2).
                    int k = 0;
                    foreach (int index in list)
                    {
                        grid.DeleteRow(index - k);/*由于每删除一行都重新计算表格的总行数，故[预删除的行数]-[已删除的行数]=要删的行数*/
                        k++;
                    }
                }
            });
        }

        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {
        }

        /// <summary>
        /// 全选【职员/商品/客户/操作员|20130911】
        /// </summary>
        /// <param name="sender">触发多选按钮对象</param>
        /// <param name="e">事件参数</param>
        internal void doAllCheck(object sender, EventArgs e)
        {
            // Selects every row of the grid for the current tab; an unknown tab uses the employee
            // grid.
            DataGrid grid;
            switch (this.Form.pageControl.SelectedTab.TabIndex)/*切换的资料类型|相应清空资料表格信息*/
            {
                case 0:
                    grid = this.Form.GetControl<DataGrid>("gridB");
                    break;
                case 2:
                    grid = this.Form.GetControl<DataGrid>("gridP");
                    break;
                case 3:
                    grid = this.Form.GetControl<DataGrid>("gridO");
                    break;
                case 4:
                    grid = this.Form.GetControl<DataGrid>("gridE");
                    break;
                case 5:
                    grid = this.Form.GetControl<DataGrid>("gridA");
                    break;
                default:
                    grid = this.Form.GetControl<DataGrid>("gridE");
                    break;
            }
            grid.SelectAll();
        }

        /// <summary>
        /// 对管辖列表数据进行编辑后(此事件仅针对后台有表格数据的情况下有效)|2013-10-15
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PosInfoChange(object sender, ColumnChangeEventArgs e)
        {
            // After a row in the current tab's grid is edited, its usercode is sent to
            // GetPosinfoRowData with a type tag ("Btype", "Ptype", "POSOperator", "POSEmployee" or
            // "PosAccount"), and the returned record replaces the selected row. A missing usercode
            // is sent as an empty string.
            int i = this.Form.pageControl.SelectedTab.TabIndex;
            string msgTag = string.Empty;
            DataGrid grid;
            switch (i)/*切换的资料类型|相应清空资料表格信息*/
            {
                case 0:
                    msgTag = "Btype";
                    grid = this.Form.GetControl<DataGrid>("gridB");
                    break;
                case 2:
                    msgTag = "Ptype";
                    grid = this.Form.GetControl<DataGrid>("gridP");
                    break;
                case 3:
                    msgTag = "POSOperator";
                    grid = this.Form.GetControl<DataGrid>("gridO");
                    break;
                case 4:
                    msgTag = "POSEmployee";
                    grid = this.Form.GetControl<DataGrid>("gridE");
                    break;
                case 5:
                    msgTag = "PosAccount";
                    grid = this.Form.GetControl<DataGrid>("gridA");
                    break;
                default:
                    grid = this.Form.GetControl<DataGrid>("gridE");
                    break;
            }
            //选中当前行对应的数据
            IHashObject sdata = grid.GetRowData(grid.SelectedRowIndex);
            IHashObject resule = Service.GetPosinfoRowData(sdata.GetValue<string>("usercode", ""), msgTag);
            grid.ModifySelectedRowData(resule);
        }

        /// <summary>
        /// 单选按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void IsCheck(object sender, ColumnChangeEventArgs e)
        {
            // A row cannot stay selected without a usercode: its selected flag is reset to 0
            // before the row is written back to the grid.
            IHashObject temp = e.Column.OwningGrid.SelectedRowData;
            if (temp != null)
            {
                if (temp.GetValue<bool>("selected") && string.IsNullOrEmpty(temp.GetValue<string>("usercode", "")))
                {
                    temp["selected"] = 0;
                }
                e.Column.OwningGrid.ModifySelectedRowData(temp);
            }
        }

        /// <summary>
        /// When the selected row lacks a usercode or a fullname, ClearSelectedRowData is called on
        /// the grid before the selection moves.
        /// </summary>
        internal void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject temp = (sender as DataGrid).SelectedRowData;
            if (temp == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(temp.GetValue<string>("usercode")) ||
                string.IsNullOrEmpty(temp.GetValue<string>("fullname")))
            {
                (sender as DataGrid).ClearSelectedRowData();
            }
        }

        /// <summary>
        /// Rows whose sonnum is above zero get the background #99CCFF; rows without data keep the
        /// default colour.
        /// </summary>
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject temp = (IHashObject)(e.RowData);
            if (temp == null)
                return;
            int sonnum = temp.GetValue<int>("sonnum");
            if (sonnum > 0) 
                e.BackColor = "#99CCFF";
        }
    }
}
