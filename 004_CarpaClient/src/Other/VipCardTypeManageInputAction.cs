/*
 * Edits one membership card type through a tabbed form covering discounts, points rules,
 * extended-use limits, member prices, stored value, upgrades and referral rewards. Initialize
 * reads the control mode and card type id from the page parameters, sets up grid columns and
 * handlers, and calls IniFormData. IniFormData either fills defaults or loads the type from the
 * service in a callback, sending each returned record to a filler chosen by the key it carries.
 * Checkbox and radio handlers keep dependent controls enabled, defaulted or cleared, and
 * SetReadOnly recomputes all enable states in one pass after loading. On OK, DoOkClick may confirm
 * a discount change, CheckAndSaveData runs DataIsValid and warns about gaps in the tier table that
 * validation built, and SaveData sends everything in one ModifyData call. The fields array,
 * Dcount, checkPtypeList and two remembered enable flags carry state between these steps.
 */
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Linq;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Other.Proxy;
using CarpaServer.Base.Proxy;
using CarpaServer.Sale.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using System.Collections.Generic;
using GraspControls;
using GraspControls.Tc;

namespace CarpaClient.Other
{
    /// <summary>
    /// The base type arguments fix the form type, which CreateForm loads from GAML, and the service
    /// proxy type whose calls appear below; most of those calls return their results through
    /// callbacks.
    /// </summary>
    public class VipCardTypeManageInputAction : PageAction<VipCardTypeManageInputForm, VipCardTypeManageInputServiceProxy>
    {
        #region 字段属性

        /// <summary>
        /// 科目设置默认为积分转储值
        /// </summary>
        const string CN_ATYPE_CTS = "000040000300003";
        /// <summary>
        /// 保存当前的会员卡状态
        /// </summary>
        private CardStatus cardStatus;
        /// <summary>
        /// Card type id taken from the CardTypeId page parameter; zero makes IniFormData show
        /// defaults with no service call, and GetFormData sends this value back as cardTypeId.
        /// </summary>
        private Int32 cardId;//类型编号
        /// <summary>
        /// Filled by CheckDiscountData with one [lower, upper] pair per non-empty tier row, sorted
        /// by lower limit; CheckAndSaveData scans the first Dcount pairs for gaps, so its contents
        /// are whatever the last validation pass left.
        /// </summary>
        private double[,] array;//区间值数组
        /// <summary>
        /// Remembered enable state for the integral card checkbox: true after Initialize, set false
        /// by SetReadOnly when the card is checked and ServerContext reports CheckConsumed, and
        /// read back by DoUpdateTypeChange when the upgrade target is cleared.
        /// </summary>
        private Boolean aCBIntegralRD;//判断 积分卡对应的radiobutton是否被禁用
        /// <summary>
        /// Same role as the integral flag above but for the stored-value card, driven by the
        /// ChecklsSaved server context flag in SetReadOnly and restored into LsSaveCard.IsEnabled
        /// by DoUpdateTypeChange.
        /// </summary>
        private Boolean aCblsSaveRD;//判断储值卡对应的 radiobutton是否被禁用
        /// <summary>
        /// Holds one entry per duplicate product found by CheckPtype during one selector pick;
        /// RegisterTC replaces it with a new list at the start of each pick, and ShowMessage walks
        /// it to show one message per entry.
        /// </summary>
        private IHashObjectList checkPtypeList = new HashObjectList();
        /// <summary>
        /// Number of non-empty tier rows counted by CheckDiscountData; it sizes array and bounds
        /// the gap scan in CheckAndSaveData.
        /// </summary>
        private int Dcount;//储存断档检查累计折扣have sets

        #endregion

        #region 构造函数

        /// <summary>
        /// Initializes a new instance of the <see cref="VipCardTypeManageInputAction"/> class.
        /// </summary>
        /// <param name="form">The form.</param>
        public VipCardTypeManageInputAction(VipCardTypeManageInputForm form)
            : base(form)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VipCardTypeManageInputAction"/> class.
        /// </summary>
        public VipCardTypeManageInputAction()
        {
        }

        /// <summary>
        /// Creates the form.
        /// </summary>
        /// <returns></returns>
        protected override VipCardTypeManageInputForm CreateForm()
        {
            // The layout comes from this GAML path, so every control reached below as
            // Form.Something has to be declared in that file under the same name.
            return GamlReader.LoadForm<VipCardTypeManageInputForm>("Other/VipCardTypeManageInput.gaml");
        }

        #endregion

        #region 初始化及公共方法

        /// <summary>
        /// 初始化及参数设置
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // ControlMode drives the Add, Edit and Query branches in IniFormData, DoOkClick,
            // SaveData and the "A"/"M" edit type; CardTypeId picks the record to load.
            cardStatus = PageParams.GetValue<CardStatus>("ControlMode");
            cardId = PageParams.GetValue<Int32>("CardTypeId");
            // Both remembered flags start true so that DoUpdateTypeChange re-enables the card
            // kinds unless SetReadOnly later locks them.
            aCBIntegralRD = aCblsSaveRD = true;

            // Loading starts before the column setup and handler wiring below; when an id is
            // present the data arrives in a service callback, so the grids can fill after
            // Initialize has returned.
            IniFormData();

            InitGrid(Form.PtypeGrid);
            // Member price numbers keep DitPrice decimals, and precision grows by the same amount
            // so ten digits remain for the rest; DitPrice 2 gives scale 2 and precision 12.
            Form.BlbeNum.DecimalScale = DitDefInfo.DitPrice;           //保留金额会员价小数点位数
            Form.BlbeNum.DecimalPrecision = 10 + DitDefInfo.DitPrice;
            // Discount fields use two fewer decimals than DitDiscount, so DitDiscount 4 gives 2
            // decimals; the tier rate column switches to whole numbers when that result is zero or
            // less.
            Form.FixeDiscountMul.DecimalScale = DitDefInfo.DitDiscount - 2;       //保留商品折扣小数点位数
            (Form.ProdSetGrid.FindColumn("discount") as NumberColumn).DecimalScale = DitDefInfo.DitDiscount - 2;
            (Form.AutoDiscountGrid.FindColumn("discrate") as NumberColumn).DecimalScale = DitDefInfo.DitDiscount - 2;//保留金额消费折扣小数点
            (Form.AutoDiscountGrid.FindColumn("discrate") as NumberColumn).NumberType = DitDefInfo.DitDiscount - 2 > 0 ? NumberType.Decimal : NumberType.Number;
            // Every delete request on the tier grid is cancelled here; tier rows are removed only
            // through DoDrlDiscountLineClick, which restores the default row count.
            Form.AutoDiscountGrid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(AutoDiscountGrid_SelectedRowDeleting);
            //处理最后一行删除
            Form.AutoDiscountGrid.FindColumn("discrate").Change += new EventHandler<ColumnChangeEventArgs>(VipCardTypeManageInputAction_Change);
            (Form.AutoDiscountGrid.FindColumn("comment") as TextColumn).EnterPress += new EventHandler<TextColumnEnterPressEventArgs>(DoEnterPress);
            //处理回车后最后一行添加
            Form.ProdSetGrid.FindColumn("discount").Change += new EventHandler<ColumnChangeEventArgs>(VipCardTypeManageInputAction_Change);
            // Clearing a product code or name cell in either product grid goes through DoRowDelete
            // and removes that row.
            Form.ProdSetGrid.FindColumn("pusercode").Change += new EventHandler<ColumnChangeEventArgs>(DoProdCodeChange);
            Form.ProdSetGrid.FindColumn("pfullname").Change += new EventHandler<ColumnChangeEventArgs>(DoProdNameChange);
            Form.PtypeGrid.FindColumn("pusercode").Change += new EventHandler<ColumnChangeEventArgs>(DoPtypeCodeChange);
            Form.PtypeGrid.FindColumn("pfullname").Change += new EventHandler<ColumnChangeEventArgs>(DoPtypeNameChange);
            // Clearing the first cell of a stored-value or points-to-value row removes that row.
            Form.GridCZYH.FindColumn("cztotal").Change += new EventHandler<ColumnChangeEventArgs>(DoCztotaleChange);
            Form.GridCTS.FindColumn("ctsintegral").Change += new EventHandler<ColumnChangeEventArgs>(DoCtsintegralChange);

            // Both stored-value bonus amount columns use the total-amount decimal setting.
            NumberColumn cztotalNumberColumn = (Form.GridCZYH.FindColumn("cztotal") as NumberColumn);//cztotal yhtotal
            NumberColumn yhtotalNumberColumn = (Form.GridCZYH.FindColumn("yhtotal") as NumberColumn);
            cztotalNumberColumn.DecimalScale = DitDefInfo.DitTotal;
            yhtotalNumberColumn.DecimalScale = DitDefInfo.DitTotal;

            // PtypeGrid is read-only with expression, export, filter and locate turned off; rows
            // come from the selector picks or the product selection dialog.
            Form.PtypeGrid.AllowExpression = false;
            Form.PtypeGrid.AllowExport = false;
            Form.PtypeGrid.AllowFilter = false;
            Form.PtypeGrid.AllowLocate = false;
            Form.PtypeGrid.AllowDisplayNumberFormat = false;
            Form.PtypeGrid.AllowSort = true;
            Form.PtypeGrid.IsReadOnly = true;
            ReportCommon.GridRowDeleted(Form.PtypeGrid);
            ReportCommon.GridRowDeleted(Form.ProdSetGrid);
            
            // The same always-cancelling handler guards both stored-value grids, so their rows go
            // only through the delete buttons or by clearing the first cell.
            Form.GridCTS.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(PtypeGrid_SelectedRowDeleting);
            Form.GridCZYH.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(PtypeGrid_SelectedRowDeleting);

            // Attaches selector behaviour to the code and name columns of both product grids.
            RegisterModeEvent();//注册所有表格列的选择器事件
        }

        private void PtypeGrid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Only the last row of the tier grid is handled; Enter on any earlier row returns at once.
        /// </summary>
        internal void DoEnterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            if (Form.AutoDiscountGrid.SelectedRowIndex < Form.AutoDiscountGrid.RowCount - 1)
            {
                return;
            }

            IHashObject itemdata = Form.AutoDiscountGrid.SelectedRowData;
            // A missing row reads as two empty limits, the same as a blank new last row.
            string lowerlimit = itemdata == null ? string.Empty : itemdata.GetValue<string>("lowerlimit", string.Empty);
            string highlimit = itemdata == null ? string.Empty : itemdata.GetValue<string>("highlimit", string.Empty);

            // Enter in the comment cell of a last row that has neither limit is cancelled, so a
            // row with no range does not lead on; a row with, say, lower limit 0 keeps normal
            // Enter.
            if (Form.AutoDiscountGrid.FocusedColumn.DataField == "comment" && string.IsNullOrEmpty(lowerlimit) && string.IsNullOrEmpty(highlimit))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 禁用选择器表格的删除按钮，由启用的选择器单独控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AutoDiscountGrid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// 载入及自身参数设置
        /// </summary>
        public void IniFormData()
        {
            int cardTypeId = cardId;

            // An id of zero shows the defaults; this path runs on first open of a new type and
            // again after each save in Add mode when no source id was given.
            if (cardTypeId == 0)
            {
                SetFormData(null);
                return;
            }

            // Since zero has already returned, this reduces to status Add, Query or Edit; any
            // other status leaves the form as it is. Add with an id loads that type's settings,
            // while GetFormData still marks the save as "A".
            if ((cardStatus == CardStatus.Add && cardTypeId != 0) || (cardStatus == CardStatus.Query || cardStatus == CardStatus.Edit))
            {
                // The callback list mixes several kinds of records, and each is sent to one filler
                // by the first key found in this order, so a record holding cardtypename goes only
                // to SetFormData even if it has other keys too.
                Service.GetCardTypeInfo(cardTypeId, delegate(IList vipCardTypeInfoList)
                {
                    foreach (IHashObject item in vipCardTypeInfoList)
                    {
                        if (item.ContainsKey("cardtypename"))
                        {
                            SetFormData(item);
                        }
                        else if (item.ContainsKey("autoid"))
                        {
                            SetAutoDiscountGrid(item);
                        }
                        else if (item.ContainsKey("dlyorder"))
                        {
                            SetPtypeGrid(item);
                        }
                        else if (item.ContainsKey("ctsid"))
                        {
                            SetCTSGrid(item);
                        }
                        else if (item.ContainsKey("ctcid"))
                        {
                            SetCZYHGrid(item);
                        }
                        else if (item.ContainsKey("ctddiscount"))
                        {
                            SetGDZKGrid(item);
                        }
                        else if (item.ContainsKey("rewardpersonlimit"))
                        {
                            SetRewardData(item);
                        }
                    }

                    // Runs once after all records so the enable states reflect the loaded
                    // checkboxes; it can lock IntegralCard or LsSaveCard through the server
                    // context flags before the test below.
                    SetReadOnly(new object(), new EventArgs());
                    SetActiveDiscountCard();

                    // CheckGZUpdate in mode 1 runs only when one of the two card kinds is still
                    // enabled, and may then disable either kind when other card types' rules
                    // depend on it.
                    if (Form.IntegralCard.IsEnabled || Form.LsSaveCard.IsEnabled)
                    {
                        CheckGZUpdate(cardTypeId, 1);
                    }
                });
            }
        }

        /// <summary>
        /// Picks the discount tab: 1 for accumulated auto discount, otherwise 0, which covers both
        /// fixed discount and neither option checked.
        /// </summary>
        internal void SetActiveDiscountCard()
        {
            int selindex = 0;
            if (Form.FixeDiscount.IsChecked)
            {
                selindex = 0;
            }
            else if (Form.AutoDiscount.IsChecked)
            {
                selindex = 1;
            }

            Form.DiscountSettingCtrl.SelectedTabIndex = selindex;
        }

        /// <summary>
        /// Appends one fixed-discount product row; the server's ctddiscount value becomes the
        /// grid's discount column that CheckGDZKData and SaveData read.
        /// </summary>
        internal void SetGDZKGrid(IHashObject obj)
        {
            IHashObject pdata = new HashObject();
            pdata["ptypeid"] = obj.GetValue<string>("ptypeid");
            pdata["pusercode"] = obj.GetValue<string>("pusercode");
            pdata["pfullname"] = obj.GetValue<string>("pfullname");
            pdata["discount"] = obj.GetValue<string>("ctddiscount");
            Form.ProdSetGrid.AppendRowData(pdata);
        }

        /// <summary>
        /// Appends one points-to-stored-value row, with both values kept as strings as the server
        /// gave them.
        /// </summary>
        internal void SetCTSGrid(IHashObject obj)
        {
            IHashObject hashObj = new HashObject();
            hashObj["ctsintegral"] = obj.GetValue<string>("ctsintegral");
            hashObj["ctstotal"] = obj.GetValue<string>("ctstotal");
            Form.GridCTS.AppendRowData(hashObj);
        }

        /// <summary>
        /// Appends one stored-value bonus row; missing values become empty strings, which
        /// CheckCZYHRowIsfull treats as an empty row.
        /// </summary>
        internal void SetCZYHGrid(IHashObject obj)
        {
            IHashObject hashObj = new HashObject();
            hashObj["cztotal"] = obj.GetValue<string>("cztotal", "");
            hashObj["yhtotal"] = obj.GetValue<string>("yhtotal", "");
            Form.GridCZYH.AppendRowData(hashObj);
        }

        /// <summary>
        /// Sets the auto discount grid.
        /// </summary>
        /// <param name="obj">The rowdata.</param>
        internal void SetAutoDiscountGrid(IHashObject obj)
        {
            // Server fields discountbegin, discountend and discountrate map onto lowerlimit,
            // highlimit and discrate, the column names that CheckDiscountData and SaveData use.
            IHashObject hashObj = new HashObject();
            hashObj["lowerlimit"] = obj.GetValue<string>("discountbegin");
            hashObj["highlimit"] = obj.GetValue<string>("discountend");
            hashObj["discrate"] = obj.GetValue<string>("discountrate");
            hashObj["comment"] = obj.GetValue<string>("comment");
            Form.AutoDiscountGrid.AppendRowData(hashObj);
        }

        internal void SetPtypeGrid(IHashObject obj)
        {
            IHashObject hashObj = new HashObject();
            hashObj["ptypeid"] = obj.GetValue<string>("ptypeid");
            hashObj["pusercode"] = obj.GetValue<string>("pusercode");
            hashObj["pfullname"] = obj.GetValue<string>("pfullname");
            // Server pertotal and integralqty are read as ints into ptypetotal and ptypenumber,
            // the columns CheckPtypeGridData limits to 1 through 999999.
            hashObj["ptypetotal"] = obj.GetValue<int>("pertotal");
            hashObj["ptypenumber"] = obj.GetValue<int>("integralqty");
            Form.PtypeGrid.AppendRowData(hashObj);
        }

        /// <summary>
        /// Sets the form data.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public void SetFormData(IHashObject obj)
        {
            //1.读数据.
            object sender = new object();
            EventArgs e = new EventArgs();
            // A null record means a new type: today's dates, the default account, every card kind
            // unchecked but enabled.
            if (obj == null)
            {
                Form.DateBegin.Value = DateTime.Now;
                Form.DateEnd.Value = DateTime.Now;

                // The account is set in four places, the control value and text plus both data
                // controller fields; the same four-step pattern recurs wherever the default
                // account is restored.
                Form.Atype.Value = CN_ATYPE_CTS;
                Form.Atype.Text = "积分转储值";
                Form.Atype.Form.DataController.SetValue(Form.Atype.DisplayField, "积分转储值");
                Form.Atype.Form.DataController.SetValue(Form.Atype.DataField, CN_ATYPE_CTS);
                Form.VipCardTypeName.Text = "";
                Form.AutoDiscountCard.IsChecked = false;
                Form.IntegralCard.IsChecked = false;
                Form.ExtendCard.IsChecked = false;
                Form.LsSaveCard.IsChecked = false;
                Form.VipPriceCard.IsChecked = false;

                Form.AutoDiscountCard.IsEnabled = true;
                Form.IntegralCard.IsEnabled = true;
                Form.ExtendCard.IsEnabled = true;
                Form.LsSaveCard.IsEnabled = true;
                Form.VipPriceCard.IsEnabled = true;

                // The change handlers are called directly with a dummy sender so dependent
                // controls follow the unchecked state; the stored-value handler also clears both
                // stored-value grids and resets the account again.
                DoAutoDiscountCardChange(sender, e);
                DoExtendCardChange(sender, e);
                DoIntegralCardChange(sender, e);
                DoVipPriceCardChange(sender, e);
                DoLsSaveCardChange(sender, e); //初始化储值卡Tab禁用


                Form.neJE.Text = string.Empty;
                Form.neJF.Text = string.Empty;
                // The chained assignments clear each upgrade rule radio and disable its editor in
                // one statement.
                Form.rbJE.IsChecked = Form.neJE.IsEnabled = false;
                Form.rbJF.IsChecked = Form.neJF.IsEnabled = false;
                Form.AutoUpdate.IsChecked = false;

                // Reloads the upgrade target list with id 0 to match, using the blank name set
                // above.
                ReadCardType(0);

                Form.Comment.Text = string.Empty;

                // Referral rewards start off and disabled for a new type; DoIntegralCardChange
                // enables the checkbox when the integral card is checked.
                Form.CbReward.IsChecked = false;
                DoCbRewardChange(sender, e);
                Form.CbReward.IsEnabled = false;

            }
            else
            {
                // The account name is looked up in the base info cache only when an id is present;
                // an empty id falls back to the default account and its fixed display text.
                string atypeid = obj.GetValue<string>("atypeid", string.Empty);
                string atypename = string.IsNullOrEmpty(atypeid) ? string.Empty : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid, "afullname").ToString();
                if (atypeid == string.Empty)
                {
                    Form.Atype.Value = CN_ATYPE_CTS;
                    Form.Atype.Text = "积分转储值";
                    Form.Atype.Form.DataController.SetValue(Form.Atype.DisplayField, "积分转储值");
                    Form.Atype.Form.DataController.SetValue(Form.Atype.DataField, CN_ATYPE_CTS);
                }
                else
                {
                    Form.Atype.Value = atypeid;
                    Form.Atype.Text = atypename;
                    Form.Atype.Form.DataController.SetValue(Form.Atype.DisplayField, atypename);
                    Form.Atype.Form.DataController.SetValue(Form.Atype.DataField, atypeid);
                }
                // The name is set before ReadCardType below, which passes the current name to the
                // service.
                Form.VipCardTypeName.Text = obj.GetValue<string>("cardtypename").Trim();
                Form.FixeDiscountMul.Text = obj.GetValue<decimal>("discount").ToString();  //固定折扣 
                Form.AutoDiscountCard.IsChecked = obj.GetValue<bool>("discountcard");
                Form.AutoDiscount.IsChecked = obj.GetValue<bool>("autodiscount");   //累计折扣
                Form.IntegralCard.IsChecked = obj.GetValue<bool>("integral");       //积分卡
                // The extended flag is stored as "T"/"F" text rather than a bool, and GetFormData
                // writes it back in the same form.
                Form.ExtendCard.IsChecked = obj.GetValue<string>("extend") == "T";   //延伸卡
                Form.LsSaveCard.IsChecked = obj.GetValue<bool>("lssave");       //储值卡
                Form.VipPriceCard.IsChecked = obj.GetValue<bool>("vipprice");       //会员价

                Form.LimitTotal.Text = obj.GetValue<decimal>("limittotal").ToString();
                Form.LimitQty.Text = obj.GetValue<decimal>("limitcount").ToString();
                // GetFormData saves LimitPeriodTime.SelectedIndex, and one is added when loading
                // into Value, so a stored 4 becomes Value 5, which DataIsValid and
                // DoLimitPeriodTimeChange treat as the custom date range.
                Form.LimitPeriodTime.Value = obj.GetValue<int>("limitperiodtime") + 1;
                // Blank or whitespace-only stored dates display today in yyyy-MM-dd form; other
                // stored text is shown unchanged.
                Form.DateBegin.Text = string.IsNullOrEmpty(obj.GetValue<string>("limituserbegin", string.Empty).Trim()) ? DateTime.Now.ToString("yyyy-MM-dd") : obj.GetValue<string>("limituserbegin");
                Form.DateEnd.Text = string.IsNullOrEmpty(obj.GetValue<string>("limituserend", string.Empty).Trim()) ? DateTime.Now.ToString("yyyy-MM-dd") : obj.GetValue<string>("limituserend");

                // Member price, weekly, monthly and other-date settings arrive as packed strings
                // that the Set methods split with ParseExpress or by character position.
                SetVipPrice(obj.GetValue<string>("priceexpress"));    //会员价                
                SetEveryWeek(obj.GetValue<string>("weekdays"), obj.GetValue<string>("weekmul"));   //每周
                SetEveryMonth(obj.GetValue<string>("monthday_a"), obj.GetValue<string>("monthday_b"), obj.GetValue<string>("monthmul"));  //每月
                Form.BirthDay.IsChecked = obj.GetValue<int>("birthday") == 1;       //会员生日
                // The birthday multiplier is shown only when the stored birthday flag is 1;
                // otherwise the field is blanked.
                Form.LebBirthMul.Text = Form.BirthDay.IsChecked ? obj.GetValue<string>("birthmul") : "";
                SetOtherDay(obj.GetValue<string>("otherdate"), obj.GetValue<string>("odmul"));  //其它日期 
                Form.Special.IsChecked = obj.GetValue<int>("specicalnot") == 1;       //特殊商品不参加积分奖励
                Form.Most.IsChecked = obj.GetValue<int>("mostmul") == 1;       //取最高倍数

                Form.LebtModifyField.Text = obj.GetValue<string>("integralaworke");  //积分奖励修正
                // integralmode 0 means by total spend and 1 means by product or class; PerTotal
                // and IntegralQty show stored values only in mode 0 and "0" otherwise.
                Form.TotalWay.IsChecked = obj.GetValue<int>("integralmode") == 0;   //按总消费计算
                Form.PerTotal.Text = Form.TotalWay.IsChecked ? obj.GetValue<string>("pertotal") : "0";
                Form.IntegralQty.Text = Form.TotalWay.IsChecked ? obj.GetValue<string>("integralqty") : "0";
                Form.PtypeWay.IsChecked = obj.GetValue<int>("integralmode") == 1;   //按商品/类别计算
                // In product mode the same stored columns hold the other-products rule: pertotal
                // 10 checks OtherPtype and shows 10, while pertotal 0 leaves it unchecked.
                if (Form.PtypeWay.IsChecked)
                {
                    Form.OtherPtype.IsChecked = !(obj.GetValue<int>("pertotal") == 0);       //其它金额累计1分            
                    Form.PtypeTotal.Text = obj.GetValue<string>("pertotal");
                    Form.PtypeIntegral.Text = obj.GetValue<string>("integralqty");
                }
                // GetFormData saves PtypeClass.SelectedIndex, and one is added on load; the -1
                // saved in total-spend mode comes back as Value 0.
                Form.PtypeClass.Value = obj.GetValue<int>("ptypemode") + 1;          //按商品/类别积分类型


                Form.Comment.Text = obj.GetValue<string>("comment");


                // Both editors start disabled; updatetype 1 enables the amount editor with the
                // stored total, 2 enables the points editor, and any other code leaves both off,
                // matching the codes GetFormData writes.
                Form.neJE.IsEnabled = false;
                Form.neJF.IsEnabled = false;
                if (obj.GetValue<int>("updatetype", 0) == 1)
                {
                    Form.rbJE.IsChecked = true;
                    Form.neJE.Value = Form.neJE.Text = obj.GetValue<double>("updatetotal", 0).ToString();
                    Form.neJE.IsEnabled = true;
                    Form.neJF.IsEnabled = false;
                }
                else if (obj.GetValue<int>("updatetype", 0) == 2)
                {
                    Form.rbJF.IsChecked = true;
                    Form.neJF.Value = Form.neJF.Text = obj.GetValue<double>("updatetotal", 0).ToString();
                    Form.neJE.IsEnabled = false;
                    Form.neJF.IsEnabled = true;
                }

                // Called after the name is set so the service sees the loaded type's name;
                // toVipCard picks which entry gets selected.
                ReadCardType(obj.GetValue<int>("tovipcard", 0));

                Form.AutoUpdate.IsChecked = obj.GetValue<bool>("autoupdate", false);
                // A loaded type always has the reward checkbox enabled, checked from
                // issponorreward, and DoCbRewardChange then sets the six reward fields to match.
                Form.CbReward.IsEnabled = true;
                Form.CbReward.IsChecked = obj.GetValue<bool>("issponorreward");
                DoCbRewardChange(sender, e);
            }
            // In both branches, when neither upgrade rule radio ends up checked, both threshold
            // editors are disabled.
            if (!Form.rbJE.IsChecked && !Form.rbJF.IsChecked)
            {
                Form.neJE.IsEnabled = Form.neJF.IsEnabled = false;
            }
        }

        private void ReadCardType(int toVipCard)
        {
            // Asks the service for upgrade candidates, passing the current type name, and binds
            // UpdateTo by cardtypeid and cardtypename inside the callback.
            Service.GetVipCardTypeData(Form.VipCardTypeName.Text, 
                delegate(IList list)
                {
                    // A null or empty list leaves UpdateTo untouched, so any previous list and
                    // selection remain.
                    if (list != null && list.Count != 0)
                    {
                        Form.UpdateTo.DataSource = list;
                        Form.UpdateTo.DataValueField = "cardtypeid";
                        Form.UpdateTo.DataTextField = "cardtypename";

                        // Selects the first entry whose cardtypeid equals toVipCard; with no match
                        // the selection is left as it was.
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (toVipCard == (list[i] as IHashObject).GetValue<int>("cardtypeid", 0))
                            {
                                Form.UpdateTo.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                });
        }

        internal void DoUpdateTypeChange(object sender, EventArgs e)
        {
            // With no upgrade target, both rules are cleared to "0" and disabled, and the card
            // kinds regain their remembered enable state rather than plain true.
            if (Form.UpdateTo.SelectedText.Equals(string.Empty))
            {

                Form.rbJE.IsChecked = false;
                Form.rbJF.IsChecked = false;
                Form.neJE.Text = "0";
                Form.neJF.Text = "0";
                Form.neJE.IsEnabled = false;
                Form.neJF.IsEnabled = false;

             

                Form.IntegralCard.IsEnabled = aCBIntegralRD;
                Form.LsSaveCard.IsEnabled = aCblsSaveRD;
            }
            else
            {
                //升级类型选择项
                //升级为非积分卡则积分达到条件将不可用                
                Form.IntegralCard.IsEnabled = false;
                // A chosen target locks both card kinds, since CheckUpdate compares them with what
                // the target type supports.
                Form.LsSaveCard.IsEnabled = false;
            }
        }

       

        /// <summary>
        ///  //设置各项可编辑状态,此处为窗口打开后参数新赋值状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SetReadOnly(object sender, EventArgs e)
        {
            // The five card kind checkboxes are read once at the start; the enable state of every
            // dependent control below is derived from them and from their sub-options' checked
            // state.
            bool IsAutoDisCard = Form.AutoDiscountCard.IsChecked;
            bool IsintegralCard = Form.IntegralCard.IsChecked;
            bool IsVipPriceCard = Form.VipPriceCard.IsChecked;
            bool IsReceiveCard = Form.LsSaveCard.IsChecked;

            bool extendCard = Form.ExtendCard.IsChecked;

            Form.FixeDiscount.IsEnabled = IsAutoDisCard;

            Form.AutoDiscount.IsEnabled = IsAutoDisCard;

            // Reads FixeDiscount.IsEnabled as assigned just above, so these two statements must
            // stay in this order.
            Form.FixeDiscountMul.IsEnabled = Form.ProdSetGrid.IsEnabled = Form.FixeDiscount.IsChecked && Form.FixeDiscount.IsEnabled;

            

            // The tier grid and its delete button follow AutoDiscount.IsChecked alone, without
            // regard to the auto discount card checkbox.
            Form.AutoDiscountGrid.IsEnabled = Form.DrlDiscountLine.IsEnabled = Form.AutoDiscount.IsChecked;

            // Auto discount and member price exclude each other: each is disabled while the other
            // is checked, here and again further down.
            Form.VipPriceCard.IsEnabled = !IsAutoDisCard;


            Form.LimitTotal.IsEnabled = extendCard;
            Form.LimitQty.IsEnabled = extendCard;
            Form.LimitPeriodTime.IsEnabled = extendCard;

            // PerTotal and IntegralQty are set from the integral card here but assigned again
            // below from TotalWay, and that later assignment is the one that stays.
            Form.EveryWeek.IsEnabled = IsintegralCard;
            Form.EveryMonth.IsEnabled = IsintegralCard;
            Form.BirthDay.IsEnabled = IsintegralCard;
            Form.OtherDay.IsEnabled = IsintegralCard;
            Form.Special.IsEnabled = IsintegralCard;
            Form.LebtModifyField.IsEnabled = IsintegralCard;
            Form.TotalWay.IsEnabled = IsintegralCard;
            Form.IntegralQty.IsEnabled = IsintegralCard;
            Form.PerTotal.IsEnabled = IsintegralCard;
            Form.PtypeWay.IsEnabled = IsintegralCard;

            //事件引起的,综合其它因素决定该事件引起状态
            DoEveryWeekChange(sender, e);
            DoBirthDayChange(sender, e);

            Form.MonthSel.IsEnabled = Form.OtherDay.IsChecked;
            Form.DaySel.IsEnabled = Form.OtherDay.IsChecked;
            Form.LebOtherMul.IsEnabled = Form.OtherDay.IsChecked;

            Form.MonthNum.IsEnabled = Form.EveryMonth.IsChecked;
            Form.MonthWeek.IsEnabled = Form.EveryMonth.IsChecked;
            // The day-of-month and week-of-month editors follow their own radio, not the monthly
            // checkbox.
            Form.MonthNumDay.IsEnabled = Form.MonthNum.IsChecked;
            Form.MonthWeekDay.IsEnabled = Form.MonthWeek.IsChecked;
            Form.MonthWeekNum.IsEnabled = Form.MonthWeek.IsChecked;
            Form.LebMonthMul.IsEnabled = Form.EveryMonth.IsChecked;

            Form.PerTotal.IsEnabled = Form.TotalWay.IsChecked;
            Form.IntegralQty.IsEnabled = Form.TotalWay.IsChecked;

            Form.PtypeClass.IsEnabled = Form.PtypeWay.IsChecked;
            Form.OtherPtype.IsEnabled = Form.PtypeWay.IsChecked;
            // The other-products amount and points fields follow the OtherPtype checkbox.
            Form.PtypeTotal.IsEnabled = Form.OtherPtype.IsChecked;
            Form.PtypeIntegral.IsEnabled = Form.OtherPtype.IsChecked;
            Form.PtypeGrid.IsEnabled = Form.PtypeWay.IsChecked;

            Form.AutoDiscountCard.IsEnabled = !IsVipPriceCard;

            Form.RePrice.IsEnabled = IsVipPriceCard;
            Form.LcbSign.IsEnabled = IsVipPriceCard;
            Form.BlbeNum.IsEnabled = IsVipPriceCard;

            Form.GridCTS.IsEnabled = IsReceiveCard;
            Form.GridCZYH.IsEnabled = IsReceiveCard;
            Form.Atype.IsEnabled = IsReceiveCard;
            Form.DelCTSLine.IsEnabled = IsReceiveCard;
            Form.DelCZYHLine.IsEnabled = IsReceiveCard;

            // The product selection button is enabled only for an integral card that earns points
            // by product or class.
            Form.btnIntegralSelPtype.IsEnabled = Form.IntegralCard.IsChecked && Form.PtypeWay.IsChecked;

            // Index 4 is the custom range, matching GetFormData's test; this step only enables the
            // dates and never disables them.
            if (Form.LimitPeriodTime.SelectedIndex == 4)
            {
                Form.DateBegin.IsEnabled = true;
                Form.DateEnd.IsEnabled = true;
            }
            // When the server context reports CheckConsumed, a checked integral card is locked and
            // the lock is remembered, so DoUpdateTypeChange will not re-enable it; nothing here
            // sets the flag back to true.
            if (Form.IntegralCard.IsChecked)
            {
                if (System.Convert.ToBoolean(ServerContext["CheckConsumed"]))
                {
                    aCBIntegralRD = Form.IntegralCard.IsEnabled = false;
                }

            }
            // Same locking for a checked stored-value card when ChecklsSaved is set, remembered in
            // the stored-value flag.
            if (Form.LsSaveCard.IsChecked)
            {
                if (System.Convert.ToBoolean(ServerContext["ChecklsSaved"]))
                {
                    aCblsSaveRD = Form.LsSaveCard.IsEnabled = false;
                }
            }


            // CheckConsumed also locks a checked auto discount card, but this lock is not
            // remembered in a field.
            if (Form.AutoDiscountCard.IsChecked)  //自动折扣
            {
                if (System.Convert.ToBoolean(ServerContext["CheckConsumed"]))
                {
                    Form.AutoDiscountCard.IsEnabled = false;
                }
            }


        }

        /// <summary>
        /// 其它日期
        /// </summary>
        /// <param name="otherDate"></param>
        /// <param name="otherMul"></param>
        public void SetOtherDay(string otherDate, string otherMul)
        {
            // A null or empty date just unchecks OtherDay; the month, day and multiplier keep
            // whatever they held.
            if (string.IsNullOrEmpty(otherDate))
            {
                Form.OtherDay.IsChecked = false;
                return;
            }
            // The date is packed as "month&day", so "3&8" gives month 3 and day 8, the same form
            // GetIntegralData builds.
            Form.MonthSel.Value = ParseExpress(otherDate, 0);
            Form.DaySel.Value = ParseExpress(otherDate, 1);
            Form.OtherDay.IsChecked = true;
            Form.LebOtherMul.Text = otherMul;
        }

        /// <summary>
        /// 每月积分奖励
        /// </summary>
        /// <param name="monthDayA"></param>
        /// <param name="monthDayB"></param>
        /// <param name="monthMul"></param>
        public void SetEveryMonth(string monthDayA, string monthDayB, string monthMul)
        {
            // Part A is a plain day of month and part B is "week number&weekday"; when both are
            // empty the monthly reward is unchecked and nothing else is touched.
            if (string.IsNullOrEmpty(monthDayA) && string.IsNullOrEmpty(monthDayB))
            {
                Form.EveryMonth.IsChecked = false;
                return;
            }
            Form.EveryMonth.IsChecked = true;

            // Each part independently sets its radio and editors, so A "" with B "2&5" checks only
            // the week-of-month option, with week 2 and weekday 5.
            if (string.IsNullOrEmpty(monthDayA))
            {
                Form.MonthNumDay.Text = "";
                Form.MonthNum.IsChecked = false;
            }
            else
            {
                Form.MonthNumDay.Value = monthDayA;
                Form.MonthNum.IsChecked = true;
            }

            if (string.IsNullOrEmpty(monthDayB))
            {
                Form.MonthWeekNum.Text = "";
                Form.MonthWeekDay.Text = "";
                Form.MonthWeek.IsChecked = false;
            }
            else
            {
                Form.MonthWeekNum.Value = ParseExpress(monthDayB, 0);
                Form.MonthWeekDay.Value = ParseExpress(monthDayB, 1);
                Form.MonthWeek.IsChecked = true;
            }
            Form.LebMonthMul.Text = monthMul;
        }

        /// <summary>
        /// 是否每周积分奖励
        /// </summary>
        /// <param name="weekExpress"></param>
        /// <param name="weekMul"></param>
        public void SetEveryWeek(string weekExpress, string weekMul)
        {
            // The mask holds one character per day from Monday to Sunday; "0000000" or empty
            // leaves weekly unchecked and the day boxes as they were, while "1010000" checks
            // Monday and Wednesday. Any other mask must be at least seven characters for the
            // Substring calls.
            Form.EveryWeek.IsChecked = (weekExpress != "0000000" && !string.IsNullOrEmpty(weekExpress));

            if (Form.EveryWeek.IsChecked)
            {
                Form.WeekMon.IsChecked = weekExpress.Substring(0, 1) == "1";
                Form.WeekTue.IsChecked = weekExpress.Substring(1, 1) == "1";
                Form.WeekWed.IsChecked = weekExpress.Substring(2, 1) == "1";
                Form.WeekThu.IsChecked = weekExpress.Substring(3, 1) == "1";
                Form.WeekFri.IsChecked = weekExpress.Substring(4, 1) == "1";
                Form.WeekSat.IsChecked = weekExpress.Substring(5, 1) == "1";
                Form.WeekSun.IsChecked = weekExpress.Substring(6, 1) == "1";
                Form.LebWeekMul.Text = weekMul;
            }
        }

        /// <summary>
        /// 会员价设置
        /// </summary>
        /// <param name="priceExpress"></param>
        public void SetVipPrice(string priceExpress)
        {
            
            // Counts a 1-based position through the member price list in ServerContext until the
            // first part of the expression matches priceType; if nothing matches the loop ends
            // with Count + 1.
            int getIndex = 1;
            IList repricename = ServerContext["repricename"] as IList;//会员价信息
            foreach (IHashObject item in repricename)
            {
                if (item.GetValue<string>("priceType") == ParseExpress(priceExpress, 0))
                {
                    break;
                }
                getIndex++;
            }

            // Example: three price types with a match on the second gives 2, so SelectedIndex 1,
            // and the operator and number come from parts 1 and 2 of the same string.
            if (getIndex <= repricename.Count)
            {
                Form.RePrice.SelectedIndex = getIndex - 1;
                Form.LcbSign.Text = ParseExpress(priceExpress, 1);
                Form.BlbeNum.Text = ParseExpress(priceExpress, 2);
            }
            else
            {
                // When no price type matches, the message and reset happen only while the member
                // price card is checked; otherwise the formula controls stay as they were.
                if (Form.VipPriceCard.IsChecked)
                {
                    GraspMessageBox.Show("该会员价已经被删除，请重新设置！");
                    Form.RePrice.Value = 0;
                    Form.LcbSign.Value = 0;
                    Form.BlbeNum.Text = "";
                }
            }
        }

        /// <summary>
        /// 字符串截取
        /// </summary>
        /// <param name="express"></param>
        /// <param name="locate"></param>
        /// <returns></returns>
        public string ParseExpress(string express, int locate)
        {
            // Null returns "" for any position; otherwise the text is split at every "&" and the
            // part at locate is returned, so "3&8" at 1 gives "8". An empty string yields one
            // empty part, and a position past the last part throws IndexOutOfRangeException.
            if (express == null)
            {
                return "";
            }
            string[] strs = System.Text.RegularExpressions.Regex.Split(express, "&", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return strs[locate];
        }

        #endregion

        #region 表格相关

        /// <summary>
        /// Initializes the grid.
        /// </summary>
        /// <param name="grid">The grid.</param>
        internal void InitGrid(DataGrid grid)
        {
            
        }

        #endregion

        #region 权限数据保存相关

        internal void JEClick(object sender, EventArgs e)
        {
            // Choosing the amount rule zeroes the points threshold and enables only the amount
            // editor.
            Form.neJF.Value = 0;
            Form.neJE.IsEnabled = true;
            Form.neJF.IsEnabled = false;
        }

        internal void JFClick(object sender, EventArgs e)
        {
            // The amount threshold is zeroed before the check; without an integral card a message
            // appears, its callback unchecks the points radio and focuses IntegralCard, and the
            // editors stay as they were.
            Form.neJE.Value = 0;
            if (!Form.IntegralCard.IsChecked)
            {
                GraspMessageBox.Show("请先设置“积分”规则！", () => { Form.rbJF.IsChecked = false; Form.IntegralCard.Focus(); });
                return;
            }
            Form.neJE.IsEnabled = false;
            Form.neJF.IsEnabled = true;
        }

        private bool CheckPtype(DataGrid grid, IHashObject rowdata)
        {
            // Returns true when a different row already holds the picked product id, comparing
            // each row's __rowIndex (0 when missing) with the selected row so the row being edited
            // is never its own duplicate.
            bool isExist = false;

            string pTypeId = rowdata.GetValue<string>("ptypeid", string.Empty);
            int curIndex = grid.SelectedRowIndex;
            IList list = grid.SaveData();
            int i = 0;
            foreach (IHashObject obj in list)
            {
                // On the first such row the product's full name from the base info cache is added
                // to checkPtypeList and the search stops; product P already in row 2 and picked
                // again for row 4 gives true and one entry.
                if (obj.GetValue<string>("ptypeid", string.Empty) == pTypeId && obj.GetValue<int>("__rowIndex", 0) != curIndex)
                {
                    isExist = true;
                    IHashObject obje = new HashObject();
                    obje["pfullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", pTypeId, "pfullname");
                    checkPtypeList.Add(obje);
                    break;
                }
                i++;
            }

            return isExist;
        }

        /// <summary>
        /// Shows the duplicate messages one after another: each message's callback refocuses the
        /// grid and calls this method again with the next index, stopping when the index equals
        /// Count, so two entries give two messages in turn.
        /// </summary>
        private void ShowMessage(DataGrid grid, int i = 0)
        {
            if (checkPtypeList.Count == i)
            {
                return;
            }
            IHashObject obje = checkPtypeList[i];
            // Both placeholders in the format string take the same product name.
            MessageBox.Show(string.Format("商品【{0}】与商品【{0}】重复，选择失败，请重新选择！", obje.GetValue<string>("pfullname", string.Empty)),
               delegate
               {
                   // Refocus goes to ptypetotal in PtypeGrid or pusercode in ProdSetGrid; any
                   // other grid name gets no refocus.
                   switch (grid.Name)
                   {
                       case "PtypeGrid":
                           Form.PtypeGrid.FocusSelectedRowColumn("ptypetotal");
                           break;
                       case "ProdSetGrid":
                           Form.ProdSetGrid.FocusSelectedRowColumn("pusercode");
                           break;
                   }
                   i++;
                   ShowMessage(grid, i);
               });
        }

        /// <summary>
        /// Toes the row data.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="selectedData">The selected data.</param>
        /// <returns></returns>
        internal HashObject ToRowData(DataGrid grid, IHashObject selectedData)
        {
            // Copies id, name and code from the selector item; PtypeGrid rows default to 1 amount
            // for 1 point, and any other grid gets discount 100.
            HashObject rowData = new HashObject();
            rowData["ptypeid"] = selectedData["ptypeid"];
            rowData["pfullname"] = selectedData["pfullname"];
            rowData["pusercode"] = selectedData["pusercode"];

            if (grid.Name.Equals("PtypeGrid"))
            {
                rowData["ptypetotal"] = 1;
                rowData["ptypenumber"] = 1;
            }
            else
            {
                rowData["discount"] = 100;
            }

            return rowData;
        }

        #endregion

        /// <summary>
        /// Dos the ok click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal void DoOkClick(object sender, EventArgs e)
        {
            // Add mode saves without asking the server whether discounts changed.
            if (cardStatus == CardStatus.Add)
            {
                CheckAndSaveData();
                return;
            }
            //如果为修改状态则要检查折扣是否被修改

            IHashObject hashObj = new HashObject();
            // The id comes from the page parameters as a string, sent with the fixed discount text
            // and the current tier rows; a true result asks for confirmation, and declining stops
            // the save.
            hashObj["cardTypeID"] = PageParams.GetValue<string>("CardTypeId", string.Empty);
            hashObj["discount"] = Form.FixeDiscountMul.Text.Trim();
            IList autoDiscountList = Form.AutoDiscountGrid.SaveData();
            Service.CheckDisChanged(hashObj, autoDiscountList,
               delegate(bool result)
               {
                   if (result)
                   {
                       MessageBox.Confirm("该类型的卡已有会员刷卡使用。是否修改折扣？",
                           delegate(bool doOk)
                           {
                               if (!doOk) return;
                               CheckAndSaveData();
                           });
                   }
                   else
                   {
                       CheckAndSaveData();
                   }
               });
        }

        /// <summary>
        /// Dos the close click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal void DoCloseClick(object sender, EventArgs e)
        {
            Form.Close();
        }



        /// <summary>
        /// 保存前最终检查数据，main
        /// </summary>
        public void CheckAndSaveData()
        {
            // A false result from DataIsValid stops here; when accumulated discount is checked
            // that validation also rebuilds array and Dcount used below.
            if (!DataIsValid()) { return; }

            bool IsWarn = false;
            if (Form.AutoDiscountCard.IsChecked)  //自动折扣
            {
                // Warns when the first tier starts above 0 or a tier starts above the previous
                // upper limit: [0,1000],[1000,5000] passes, [0,1000],[2000,5000] warns at a = 1
                // since 1000 < 2000, and a first tier starting at 100 warns.
                for (int a = 0; a < Dcount; a++)
                {
                    if ((a > 0 && array[a - 1, 1] < array[a, 0]) || (a == 0 && array[a, 0] > 0d))
                    {
                        IsWarn = true;
                        break;
                    }
                }
            }
            if (IsWarn)
            {
                // Confirming saves despite the gap; declining leaves the form open and unsaved.
                CarpaClient.GraspMessageBox.Confirm("【" + Form.VipCardTypeName.Text.Trim() + "】类型自动折扣设置存在断档数据，将会造成不可预料的错误！\n您要忽略此问题并强制保存吗？",
                    delegate(bool onOK)
                    {
                        if (onOK)
                        {
                            SaveData(); //保存数据
                        }
                    }
                    );
            }
            else
            {
                SaveData(); //保存数据
            }

        }

        private void SaveData()
        {
            // Edit mode hands off to Form.DoOk and sends none of the data collected below; every
            // other mode builds the payload and calls ModifyData.
            if (cardStatus == CardStatus.Edit)//修改
            {
                Form.DoOk();
                return;
            }
            // Copied so the save callback acts on the status as it was when the save began.
            CardStatus controlMode = cardStatus;
            #region
            IHashObject form = new HashObject(); ;
            IList autoDiscountGrid = new ArrayList();


            IList pTypeGrid = new ArrayList();
            IList gridCTS = new ArrayList();
            IList gridCZYH = new ArrayList();
            IHashObject postVipData = new HashObject();
            IHashObject rewardData = new HashObject();
            // The form data is always sent, while the other parts stay as empty lists or objects
            // unless their option is checked.
            form = GetFormData();

            if (Form.AutoDiscountCard.IsChecked)
            {
                // Accumulated tiers keep rows with any of lower, upper or rate filled, and a blank
                // rate is sent as 100.0; lower 0, upper 1000 and rate blank becomes rate 100.
                if (Form.AutoDiscount.IsChecked)     //累计折扣
                {
                    IList autoDiscountList = new ArrayList();
                    autoDiscountList = Form.AutoDiscountGrid.SaveData();
                    foreach (IHashObject autoDiscountlist in autoDiscountList)
                    {
                        if (autoDiscountlist != null)
                        {
                            if (!string.IsNullOrEmpty(autoDiscountlist.GetValue<string>("lowerlimit", null)) || !string.IsNullOrEmpty(autoDiscountlist.GetValue<string>("highlimit", null)) || !string.IsNullOrEmpty(autoDiscountlist.GetValue<string>("discrate", null)))
                            {
                                autoDiscountlist["discrate"] = System.Convert.ToDouble(autoDiscountlist.GetValue<string>("discrate","100") == string.Empty ?  "100" : autoDiscountlist.GetValue<string>("discrate", "100"));
                                autoDiscountGrid.Add(autoDiscountlist);
                            }
                        }
                    }
                }
                else if (Form.FixeDiscount.IsChecked) //固定折扣 老的方法apply 最新方法
                {
                    // Fixed mode sends its product rows that have a ptypeid in the same list as
                    // tiers, so the list holds one kind or the other, told apart by the
                    // autoDiscount flag from GetFormData.
                    IList prodSetGrid = Form.ProdSetGrid.SaveData();

                    foreach (IHashObject prodset in prodSetGrid)
                    {
                        if (prodset != null)
                        {
                            if (!string.IsNullOrEmpty(prodset.GetValue<string>("ptypeid", string.Empty)))
                            {
                                autoDiscountGrid.Add(prodset);
                            }
                        }
                    }
                }

            }
            if (Form.IntegralCard.IsChecked)
            {
                postVipData = GetIntegralData();
            }
            // Product points rows are sent whenever PtypeWay is checked, including any blank rows
            // the grid returns.
            if (Form.PtypeWay.IsChecked)
            {
                pTypeGrid = Form.PtypeGrid.SaveData();
            }
            if (Form.LsSaveCard.IsChecked)
            {
                gridCTS = Form.GridCTS.SaveData();
                gridCZYH = Form.GridCZYH.SaveData();
            }


            if (Form.CbReward.IsChecked)
            {
                rewardData = GetrewardData();
            }
            #endregion
            // On success Add mode calls IniFormData again, showing defaults when cardId is 0 or
            // reloading that same source type otherwise, and focuses the name for the next entry;
            // other modes finish through Form.DoOk.
            Service.ModifyData(controlMode, form, postVipData, autoDiscountGrid, pTypeGrid, gridCTS, gridCZYH, rewardData,
                delegate()
                {
                    if (controlMode == CardStatus.Add)
                    {
                        IniFormData();
                        Form.VipCardTypeName.Focus(true);
                    }
                    else
                    {
                    Form.DoOk();
                    }
                });


        }

        /// <summary>
        /// 积分数据整理
        /// </summary>
        /// <returns></returns>
        public IHashObject GetIntegralData()
        {
            IHashObject postVipData = new HashObject();

            // The edit type is "A" for Add and "M" for every other status, the same rule
            // GetFormData uses.
            postVipData["editType"] = cardStatus == CardStatus.Add ? "A" : "M";
            postVipData["cardTypeName"] = Form.VipCardTypeName.Text.Trim();
            postVipData["weekDays"] = GetWeekDay();
            postVipData["weekMul"] = string.IsNullOrEmpty(Form.LebWeekMul.Text.Trim()) ? "0" : Form.LebWeekMul.Text.Trim();
            // The monthly and other-date parts are written in the same "a&b" forms that
            // SetEveryMonth and SetOtherDay split, so a save followed by a load gives back the
            // same values; blank multipliers are sent as "0".
            postVipData["monthDay_A"] = Form.EveryMonth.IsChecked && Form.MonthNum.IsChecked ? System.Convert.ToString(Form.MonthNumDay.Value) : "";
            postVipData["monthDay_B"] = Form.EveryMonth.IsChecked && Form.MonthWeek.IsChecked ? System.Convert.ToString(Form.MonthWeekNum.Value) + "&" + System.Convert.ToString(Form.MonthWeekDay.Value) : "";
            postVipData["monthMul"] = string.IsNullOrEmpty(Form.LebMonthMul.Text.Trim()) ? "0" : Form.LebMonthMul.Text.Trim();
            postVipData["birthDay"] = Form.BirthDay.IsChecked ? 1 : 0;
            postVipData["birthMul"] = string.IsNullOrEmpty(Form.LebBirthMul.Text.Trim()) ? "0" : Form.LebBirthMul.Text.Trim();
            postVipData["otherDate"] = Form.OtherDay.IsChecked ? System.Convert.ToString(Form.MonthSel.Value) + "&" + System.Convert.ToString(Form.DaySel.Value) : "";
            postVipData["ODMul"] = string.IsNullOrEmpty(Form.LebOtherMul.Text.Trim()) ? "0" : Form.LebOtherMul.Text.Trim();
            postVipData["specialNot"] = Form.Special.IsChecked ? 1 : 0;
            postVipData["mostMul"] = Form.Most.IsChecked ? 1 : 0;
            return postVipData;
        }

        /// <summary>
        /// 获取每周积分奖励日期
        /// </summary>
        /// <returns></returns>
        public string GetWeekDay()
        {
            // Builds one character per day from Monday to Sunday, so Monday and Wednesday give
            // "1010000" and no days give "0000000", which SetEveryWeek reads as no weekly reward.
            string WeekDay = "";
            WeekDay = Form.WeekMon.IsChecked ? "1" : "0";
            WeekDay += Form.WeekTue.IsChecked ? "1" : "0";
            WeekDay += Form.WeekWed.IsChecked ? "1" : "0";
            WeekDay += Form.WeekThu.IsChecked ? "1" : "0";
            WeekDay += Form.WeekFri.IsChecked ? "1" : "0";
            WeekDay += Form.WeekSat.IsChecked ? "1" : "0";
            WeekDay += Form.WeekSun.IsChecked ? "1" : "0";
            return WeekDay;
        }

        /// <summary>
        /// 会员卡类型数据整理
        /// </summary>
        /// <returns></returns>
        public IHashObject GetFormData()
        {
            IHashObject FormData = new HashObject();

            // autoDiscount is 1 only when the card and the accumulated option are both checked,
            // while discountCard flags the card alone.
            FormData["autoDiscount"] = ReturnOneORZero(Form.AutoDiscountCard.IsChecked && Form.AutoDiscount.IsChecked);
            FormData["extend"] = Form.ExtendCard.IsChecked ? "T" : "F";
            FormData["comment"] = Form.Comment.Text;
            FormData["discountCard"] = Form.AutoDiscountCard.IsChecked ? 1 : 0;
            FormData["editType"] = cardStatus == CardStatus.Add ? "A" : "M";
            FormData["cardTypeId"] = cardId;
            FormData["cardTypeName"] = Form.VipCardTypeName.Text.Trim();
            // The fixed discount and points correction are sent as doubles parsed from their text.
            FormData["discount"] = System.Convert.ToDouble(Form.FixeDiscountMul.Text);
            FormData["integralAworke"] = System.Convert.ToDouble(Form.LebtModifyField.Text);

            // Total mode sends PerTotal and IntegralQty with ptypeMode -1, product mode sends the
            // other-products fields and PtypeClass.SelectedIndex, and a type without an integral
            // card sends -1, 0, 0, -1; an integral card with neither radio checked writes none of
            // these keys.
            if (Form.IntegralCard.IsChecked)
            {
                if (Form.TotalWay.IsChecked)
                {
                    FormData["integralMode"] = 0;
                    FormData["perTotal"] = System.Convert.ToInt64(Form.PerTotal.Text);
                    FormData["integralQty"] = System.Convert.ToInt64(Form.IntegralQty.Text);
                    FormData["ptypeMode"] = -1;
                }
                else if (Form.PtypeWay.IsChecked)
                {
                    FormData["integralMode"] = 1;
                    FormData["perTotal"] = System.Convert.ToInt64(Form.PtypeTotal.Text);
                    FormData["integralQty"] = System.Convert.ToInt64(Form.PtypeIntegral.Text);
                    FormData["ptypeMode"] = Form.PtypeClass.SelectedIndex;
                }
            }
            else
            {
                FormData["integralMode"] = -1;
                FormData["perTotal"] = 0;
                FormData["integralQty"] = 0;
                FormData["ptypeMode"] = -1;
            }
            //延伸卡
            if (Form.ExtendCard.IsChecked)
            {
                // Extended limits are parsed from text; the dates are sent only for the custom
                // range index 4, normalised to yyyy-MM-dd, and a non-extended type sends zeros and
                // empty dates.
                FormData["limitTotal"] = System.Convert.ToInt64(Form.LimitTotal.Text);
                FormData["limitCount"] = System.Convert.ToInt64(Form.LimitQty.Text);
                FormData["limitPeriodTime"] = Form.LimitPeriodTime.SelectedIndex;
                FormData["limitUserBegin"] = Form.LimitPeriodTime.SelectedIndex == 4 ? System.Convert.ToDateTime(Form.DateBegin.Text).ToString("yyyy-MM-dd") : "";
                FormData["limitUserEnd"] = Form.LimitPeriodTime.SelectedIndex == 4 ? System.Convert.ToDateTime(Form.DateEnd.Text).ToString("yyyy-MM-dd") : "";
            }
            else
            {

                FormData["limitTotal"] = 0;
                FormData["limitCount"] = 0;
                FormData["limitPeriodTime"] = 0;
                FormData["limitUserBegin"] = "";
                FormData["limitUserEnd"] = "";
            }
            FormData["integral"] = Form.IntegralCard.IsChecked ? 1 : 0;
            FormData["lsSave"] = Form.LsSaveCard.IsChecked ? 1 : 0;
            // CTSIntegral and CTSTotal are 0 in both cases because the tiers travel separately as
            // gridCTS; a blank account value falls back to the default, and a non-stored type
            // sends an empty account.
            if (Form.LsSaveCard.IsChecked)
            {
                FormData["CTSIntegral"] = 0;
                FormData["CTSTotal"] = 0;
                FormData["atypeId"] = string.IsNullOrEmpty(Form.Atype.Value.ToString()) ? CN_ATYPE_CTS : Form.Atype.Value;
            }
            else
            {
                FormData["CTSIntegral"] = 0;
                FormData["CTSTotal"] = 0;
                FormData["atypeId"] = "";
            }

            FormData["vipPrice"] = Form.VipPriceCard.IsChecked ? 1 : 0;
            // Packed as "type&sign&number" with an empty type when member price is off; since
            // turning it off blanks the other two fields, that usually gives "&&", whose first
            // part SetVipPrice matches against no price type.
            FormData["priceExpress"] = Form.VipPriceCard.IsChecked ? Form.RePrice.Value + "&" + Form.LcbSign.Text + "&" + Form.BlbeNum.Text : "&" + Form.LcbSign.Text + "&" + Form.BlbeNum.Text;
            // UpdateType 1 means amount, 2 means points and 0 means no rule with total "0", the
            // same codes SetFormData reads back.
            if (Form.rbJE.IsChecked)
            {
                FormData["UpdateType"] = 1;
                FormData["UpdateTotal"] = Form.neJE.Text.Trim();
            }
            else if (Form.rbJF.IsChecked)
            {
                FormData["UpdateType"] = 2;
                FormData["UpdateTotal"] = Form.neJF.Text.Trim();
            }
            else
            {
                FormData["UpdateType"] = 0;
                FormData["UpdateTotal"] = "0";
            }
            // The selected upgrade target's id, or 0 when none is selected.
            FormData["ToVIPCard"] = GetUpdateCardTypeID();
            if (Form.AutoUpdate.IsChecked)
            {
                FormData["AutoUpdate"] = 1;
            }
            else
            {
                FormData["AutoUpdate"] = 0;
            }
            FormData["issponorreward"] = Form.CbReward.IsChecked ? 1 : 0;
            return FormData;
        }

        private int GetUpdateCardTypeID()
        {
            int cardID = 0;
            // SelectedIndex -1 means nothing is selected; otherwise the id is read from the bound
            // item, with 0 when it has no cardtypeid.
            if (Form.UpdateTo.SelectedIndex == -1)
            {
                return cardID;
            }
            else
            {
                return (Form.UpdateTo.SelectedItem as IHashObject).GetValue<int>("cardtypeid", 0);
            }
        }

        private int ReturnOneORZero(bool Values)
        {
            if (Values)
            {
                return 1;
            }
            return 0;
        }

        #region 检查

        /// <summary>
        /// 验证数据正确性
        /// </summary>
        /// <returns></returns>
        public Boolean DataIsValid()
        {
            ////类型全名不为空 
            UIUtils.CheckError((Form.VipCardTypeName.Text.Trim() == ""), "会员卡类型全名不能为空!");

            ////延伸卡 
            if (Form.ExtendCard.IsChecked && (System.Convert.ToInt32(Form.LimitPeriodTime.Value) == 5))
            {
                // Dates are compared only for an extended card whose period Value is 5, the custom
                // range; the outcome is left to CheckError, and this method returns no false for
                // it.
                UIUtils.CheckError((Convert.ToDateTime(Form.DateBegin.Text) > Convert.ToDateTime(Form.DateEnd.Text)), "起始日期不能大于截止日期！");
            }

            ////会员价

            if (Form.VipPriceCard.IsChecked && !CheckVipPriceData())
            {
                // The member price check shows its own message and switches tab before this
                // returns false.
                return false;
            }

            ////积分设置

            if (Form.IntegralCard.IsChecked && !CheckIntegralSetData())  //积分卡 按商品/类别积分 grid 不能为空
            {

                // Through the else-if, the product grid is checked when integral settings pass or
                // when the integral card is off but PtypeWay is still checked.
                return false;
            }
            else if (Form.PtypeWay.IsChecked && !CheckPtypeGridData())
            {
                return false;
            }

            ////储值

            if (Form.LsSaveCard.IsChecked)
            {
                // Checks only that the account text is non-blank; CheckCTS below also checks the
                // value and asks the server about it.
                if (Form.Atype.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("科目设置不能为空！");
                    return false;
                }
            }
            // Both stored-value grid checks run on every save whether or not the stored-value card
            // is checked; on failure the stored-value tab (index 6 - 2, the same one
            // DoLsSaveCardChange opens) is shown.
            if (!CheckCTS() || !CheckCZYH()) //积分转储值 储值优惠 grid 不能为空
            {
                Form.PageCtl.SelectedTabIndex = 6 - 2;
                return false;
            }

            ////升级规则
            if (!CheckUpdate())
                return false;

            ////自动折扣 
            if (Form.AutoDiscountCard.IsChecked)
            {
                if (Form.AutoDiscount.IsChecked)
                {
                    // An accumulated discount with no rows goes to CheckError, then
                    // CheckDiscountData checks the rows and also rebuilds array and Dcount for
                    // CheckAndSaveData.
                    IList autoDiscountList = Form.AutoDiscountGrid.SaveData();
                    UIUtils.CheckError(Form.AutoDiscount.IsChecked && autoDiscountList.Count == 0, "累计折扣未设置");
                    if (!CheckDiscountData())
                    {
                        return false;
                    }
                }
                else if (Form.FixeDiscount.IsChecked)
                {
                    // Fixed discount only needs the product rows to pass CheckGDZKData.
                    if (!CheckGDZKData())
                    {
                        return false;
                    }
                }
            }

            // Mode 2 rule checks run in service callbacks, so any CheckError they raise comes
            // after this method has already returned true.
            CheckGZUpdate(cardId ,2);
            return true;
        }

        /// <summary>
        /// 验证会员价
        /// </summary>
        /// <returns></returns>
        public bool CheckVipPriceData()
        {
            // A blank number is written back into the control as "0" before the tests below read
            // it.
            if (Form.BlbeNum.Text.Trim() == "") { Form.BlbeNum.Text = "0"; }

            // A price type and an operator must both be chosen, value 0 meaning none; failures
            // open the member price tab (index 5 - 2) and focus the field.
            if ((System.Convert.ToInt32(Form.RePrice.Value) == 0) || (System.Convert.ToInt32(Form.LcbSign.Value) == 0))
            {
                UIUtils.CheckAlert(true, "会员价公式不完整，请修改！");
                Form.PageCtl.SelectedTabIndex = 5 - 2;
                Form.RePrice.Focus(true);
                return false;
            }

            // Operator value 4 with a blank or "0" number is rejected, which the message names as
            // division by zero.
            if ((System.Convert.ToInt32(Form.LcbSign.Value) == 4) && ((Form.BlbeNum.Text.Trim() == "") || (Form.BlbeNum.Text.Trim() == "0")))
            {
                UIUtils.CheckAlert(true, "会员价公式除数为零，请修改！");
                Form.PageCtl.SelectedTabIndex = 5 - 2;
                Form.LcbSign.Focus(true);
                return false;
            }

            // A synchronous server call: the price must still exist and its name must equal the
            // text shown, so a deleted or renamed price fails.
            IHashObject saleprice = Service.CheckVipPrice(System.Convert.ToString(Form.RePrice.Value));
            if (saleprice == null || saleprice.GetValue<string>("prdisname") != Form.RePrice.Text)
            {
                UIUtils.CheckAlert(true, "会员价不存在或已经被删除，请重新选择！");
                Form.PageCtl.SelectedTabIndex = 5 - 2;
                Form.RePrice.Focus(true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 验证积分设置
        /// </summary>
        /// <returns></returns>
        public bool CheckIntegralSetData()
        {
            // Each enabled date reward needs its days set and a multiplier that is neither blank
            // nor "0"; failures open the integral tab (index 3 - 2) and focus the field.
            if (Form.EveryWeek.IsChecked)
            {
                if (Form.WeekMon.IsChecked == false && Form.WeekTue.IsChecked == false && Form.WeekWed.IsChecked == false && Form.WeekThu.IsChecked == false && Form.WeekFri.IsChecked == false && Form.WeekSat.IsChecked == false && Form.WeekSun.IsChecked == false)
                {
                    UIUtils.CheckAlert(true, "选择每周后，无具体的周日期设置，请修改！");
                    Form.PageCtl.SelectedTabIndex = 3 - 2;
                    Form.WeekMon.Focus(true);
                    return false;
                }
                if ((Form.LebWeekMul.Text.Trim() == "") || (Form.LebWeekMul.Text.Trim() == "0"))
                {
                    UIUtils.CheckAlert(true, "选择每周后，对应积分奖励倍数不能为零！");
                    Form.PageCtl.SelectedTabIndex = 3 - 2;
                    Form.LebWeekMul.Focus(true);
                    return false;
                }

            }

            if (Form.EveryMonth.IsChecked)
            {
                if ((Form.LebMonthMul.Text.Trim() == "") || (Form.LebMonthMul.Text.Trim() == "0"))
                {
                    UIUtils.CheckAlert(true, "选择每月后，对应积分奖励倍数不能为零！");
                    Form.PageCtl.SelectedTabIndex = 3 - 2;
                    Form.LebMonthMul.Focus(true);
                    return false;
                }
                // The checked monthly option needs its editors filled; focus goes to the
                // day-of-month editor when that option is checked, otherwise to the week number.
                if ((Form.MonthNum.IsChecked && Form.MonthNumDay.Text == "") || (Form.MonthWeek.IsChecked && (Form.MonthWeekNum.Text == "" || Form.MonthWeekDay.Text == "")))
                {
                    UIUtils.CheckAlert(true, "选择每月后，对应日期设置不能为空！");
                    Form.PageCtl.SelectedTabIndex = 3 - 2;
                    if (Form.MonthNum.IsChecked)
                    {
                        Form.MonthNumDay.Focus(true);
                    }
                    else
                    {
                        Form.MonthWeekNum.Focus(true);
                    }
                    return false;
                }
            }

            if (Form.BirthDay.IsChecked == true)
            {
                if ((Form.LebBirthMul.Text.Trim() == "") || (Form.LebBirthMul.Text.Trim() == "0"))
                {
                    UIUtils.CheckAlert(true, "选择会员生日后，对应积分奖励倍数不能为零！");
                    Form.PageCtl.SelectedTabIndex = 3 - 2;
                    Form.LebBirthMul.Focus(true);
                    return false;
                }
            }

            if (Form.OtherDay.IsChecked == true)
            {
                if ((Form.LebOtherMul.Text.Trim() == "") || (Form.LebOtherMul.Text.Trim() == "0"))
                {
                    UIUtils.CheckAlert(true, "选择其它日期后，对应积分奖励倍数不能为零！");
                    Form.PageCtl.SelectedTabIndex = 3 - 2;
                    Form.LebOtherMul.Focus(true);
                    return false;
                }

                // The other-date rule fails only when month and day are both blank.
                if (Form.MonthSel.Text.Trim() == "" && Form.DaySel.Text.Trim() == "")
                {
                    UIUtils.CheckAlert(true, "选择其它日期后，对应日期设置不能为空！");
                    Form.PageCtl.SelectedTabIndex = 3 - 2;
                    Form.MonthSel.Focus(true);
                    return false;
                }
            }

            // Earning by product or class needs a class type chosen.
            if (Form.PtypeWay.IsChecked == true && Form.PtypeClass.Text == "") //按商品/类别积分
            {
                UIUtils.CheckAlert(true, "选择按商品/类别积分后，对应积分类型不能为空！");
                Form.PageCtl.SelectedTabIndex = 3 - 2;
                Form.PtypeClass.Focus(true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证商品积分设置
        /// </summary>
        /// <returns></returns>
        public bool CheckPtypeGridData()
        {

            IList pTypeGrid = Form.PtypeGrid.SaveData();

            // RowIndex counts every row, blank ones included, so messages give the grid row
            // number: a third row with amount 0 reports row 3. Amount and points must each be 1
            // through 999999.
            int RowIndex = 0;
            foreach (IHashObject pvwitem in pTypeGrid)
            {
                if (pvwitem == null || string.IsNullOrEmpty(pvwitem.GetValue<string>("ptypeid", null)))
                {
                    RowIndex++;
                    continue;

                }
                else
                {
                    if (pvwitem.GetValue<int>("ptypetotal") > 999999)
                    {
                        GraspMessageBox.Show("商品积分设置第" + System.Convert.ToString(RowIndex + 1) + "行金额超出最大限制999999！");
                        Form.PageCtl.SelectedTabIndex = 3 - 2;
                        return false;
                    }
                    if (pvwitem.GetValue<int>("ptypetotal") <= 0)
                    {
                        GraspMessageBox.Show("商品积分设置第" + System.Convert.ToString(RowIndex + 1) + "行金额不能为零或负数！");
                        Form.PageCtl.SelectedTabIndex = 3 - 2;
                        return false;
                    }
                    if (pvwitem.GetValue<int>("ptypenumber") > 999999)
                    {
                        GraspMessageBox.Show("商品积分设置第" + System.Convert.ToString(RowIndex + 1) + "行积分超出最大限制999999！");
                        Form.PageCtl.SelectedTabIndex = 3 - 2;
                        return false;
                    }
                    if (pvwitem.GetValue<int>("ptypenumber") <= 0)
                    {
                        GraspMessageBox.Show("商品积分设置第" + System.Convert.ToString(RowIndex + 1) + "行积分不能为零或负数！");
                        Form.PageCtl.SelectedTabIndex = 3 - 2;
                        return false;
                    }
                    RowIndex++;
                }

            }


            return true;
        }

        /// <summary>
        /// 验证自动折扣设置
        /// </summary>
        /// <returns></returns>
        public bool CheckDiscountData()
        {
            // Pass one validates non-empty rows and collects them, pass two copies their limits
            // into array, pass three sorts by lower limit, and pass four rejects overlaps.
            IList autoDiscountGridTempTable = new List<IHashObject>();

            double TotalWay = 0;
            // Reset on every run so the count reflects only this pass.
            Dcount = 0;
            double Total1 = 0;
            double Total2 = 0;
            IHashObject itemData;
            for (int i = 0; i <= Form.AutoDiscountGrid.RowCount - 1; i++)
            {

                itemData = Form.AutoDiscountGrid.FindRowData(i);
                if (itemData != null)
                {
                    // A row counts when any of its three cells has text; fully blank rows are
                    // skipped and never counted.
                    if (!string.IsNullOrEmpty(itemData.GetValue<string>("lowerlimit", null)) || !string.IsNullOrEmpty(itemData.GetValue<string>("highlimit", null)) || !string.IsNullOrEmpty(itemData.GetValue<string>("discrate", null)))
                    {
                        // A rate with no limits at all is rejected and that row is selected.
                        if (string.IsNullOrEmpty(itemData.GetValue<string>("lowerlimit", null)) && string.IsNullOrEmpty(itemData.GetValue<string>("highlimit", null)) && !string.IsNullOrEmpty(itemData.GetValue<string>("discrate", null)))
                        {
                            UIUtils.CheckAlert(true, "请输入消费金额上下限");
                            Form.PageCtl.SelectedTabIndex = 0;
                            Form.AutoDiscountGrid.Focus();
                            Form.AutoDiscountGrid.SetSelectedRowIndex(i, true);
                            return false;
                        }

                        // Blank limits read as 0 and lower must stay below upper, so [500,500]
                        // fails, as does lower 100 with a blank upper.
                        decimal LLimit = System.Convert.ToDecimal(itemData.GetValue<string>("lowerlimit", "0") == string.Empty ? "0" : itemData.GetValue<string>("lowerlimit", "0"));
                        decimal HLimit = System.Convert.ToDecimal(itemData.GetValue<string>("highlimit", "0") == string.Empty ? "0" : itemData.GetValue<string>("highlimit", "0"));
                        if (LLimit >= HLimit)
                        {
                            UIUtils.CheckAlert(true, "下限金额不能大于等于上限金额");
                            Form.PageCtl.SelectedTabIndex = 0;
                            Form.AutoDiscountGrid.Focus();
                            Form.AutoDiscountGrid.SetSelectedRowIndex(i, true);
                            return false;

                        }

                        // A rate of 0 or less is replaced by 100 in the grid row and read again; a
                        // blank rate also reads as 100.
                        TotalWay = System.Convert.ToDouble(itemData.GetValue<string>("discrate", "100") == string.Empty ? "100" : itemData.GetValue<string>("discrate", "100"));

                        if (TotalWay <= 0)
                        {
                            itemData["discrate"] = 100;
                
                            Form.AutoDiscountGrid.ModifyRowData(i, itemData, true);
                        }

                        TotalWay = System.Convert.ToDouble(itemData.GetValue<string>("discrate", "100") == string.Empty ? "100" : itemData.GetValue<string>("discrate", "100"));
                        // After that rewrite only a rate above 100 can fail here.
                        if (TotalWay > 100 || TotalWay < 0)
                        {
                            UIUtils.CheckAlert(true, "自动折扣比率只能为 0..100");
                            Form.PageCtl.SelectedTabIndex = 0;
                            Form.AutoDiscountGrid.Focus();
                            Form.AutoDiscountGrid.SetSelectedRowIndex(i, true);
                            return false;
                        }
                        autoDiscountGridTempTable.Add(itemData);



                        Dcount++;   //所有的行存在数

                    }

                }

            }

            // One [lower, upper] pair per counted row, in grid order until the sort below.
            array = new double[Dcount, 2];
            int currnetRowCount = 0;

            foreach (IHashObject autoDiscountGridTemptableItem in autoDiscountGridTempTable)
            {
                if (autoDiscountGridTemptableItem != null)
                {
                    Total1 = System.Convert.ToDouble(autoDiscountGridTemptableItem.GetValue<string>("lowerlimit", "0") == string.Empty ? "0" : autoDiscountGridTemptableItem.GetValue<string>("lowerlimit", "0"));
                    Total2 = System.Convert.ToDouble(autoDiscountGridTemptableItem.GetValue<string>("highlimit", "0") == string.Empty ? "0" : autoDiscountGridTemptableItem.GetValue<string>("highlimit", "0"));
                    array[currnetRowCount, 0] = Total1;
                    array[currnetRowCount, 1] = Total2;
             
                    currnetRowCount++;
                }
            }

            // Exchange sort on the lower limit that moves each pair together: (1000,2000),(0,1000)
            // becomes (0,1000),(1000,2000).
            for (int i = 0; i < Dcount; i++)
            {
                for (int j = i + 1; j < Dcount; j++)
                {
                    if (array[i, 0] > array[j, 0])
                    {
                        Total1 = array[j, 0];
                        Total2 = array[j, 1];
                        array[j, 0] = array[i, 0];
                        array[j, 1] = array[i, 1];
                        array[i, 0] = Total1;
                        array[i, 1] = Total2;
                    }
                }
            }
            for (int i = 0; i < Dcount; i++)
            {
                if (array[i, 0] == 0 && array[i, 1] == 0)
                {
                    break;
                }
                // Overlap means the previous upper is above the current lower; touching tiers
                // pass, [0,1000],[1000,2000] is fine, while [0,1000],[800,2000] fails and
                // GetColRow(800) selects the row whose lower limit is 800.
                if (i > 0 && (array[i - 1, 1] > array[i, 0]))
                {
                    UIUtils.CheckAlert(true, "上下限起始金额不能有交叉");
                    Form.PageCtl.SelectedTabIndex = 0;
                    Form.AutoDiscountGrid.Focus();
                    Form.AutoDiscountGrid.SetSelectedRowIndex(GetColRow(array[i, 0]), true);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 检查积分、储值类型是否被其他卡使用
        /// </summary>
        /// <param name="cardTypeID"></param>
        public void CheckGZUpdate(int cardTypeID,int atype)
        {
            // An id of 0 does nothing; otherwise two service calls run, and their results are
            // handled in callbacks after this method returns.
            if (cardTypeID == 0) return;
            Service.CheckPassiveUpdateRule(cardTypeID.ToString(), delegate(IList passiveUpdateRuleList)
                {
                    if (passiveUpdateRuleList.Count > 0)
                    {
                        foreach (IHashObject obj in passiveUpdateRuleList)
                        {
                            // A passive rule row with integral 1 disables IntegralCard in mode 1
                            // or raises CheckError in mode 2 when the card is unchecked; the
                            // lssave block below does the same for stored value, and other mode
                            // values do nothing.
                            if (obj.GetValue<int>("integral", 0) == 1)
                            {
                                if (atype == 1)
                                {
                                    Form.IntegralCard.IsEnabled = false;
                                }
                                else if (atype == 2)
                                {
                                    UIUtils.CheckError(!Form.IntegralCard.IsChecked
                                        , "该卡已被其他卡类型使用，不能设置为非积分卡类型");

                                }
                            }
                            if (obj.GetValue<int>("lssave", 0) == 1 )
                            {
                                if (atype == 1)
                                {
                                    Form.LsSaveCard.IsEnabled = false;
                                }
                                else if (atype == 2)
                                {
                                    UIUtils.CheckError(!Form.LsSaveCard.IsChecked
                                        , "该卡已被其他卡类型使用，不能设置为非储值卡类型");
                                }
                            }
                        }
                    }
                });

            // Update rule rows apply in every mode: integral 0 disables IntegralCard and lssave 0
            // disables LsSaveCard, and a missing key reads as 0 and also disables.
            Service.CheckUpdateRule(cardTypeID.ToString(), delegate(IList updateRuleList)
                {
                    if (updateRuleList.Count > 0)
                    {
                        foreach (IHashObject obj in updateRuleList)
                        {
                            if (obj.GetValue<int>("integral", 0) == 0)
                            {
                                Form.IntegralCard.IsEnabled = false;
                            }
                            if (obj.GetValue<int>("lssave", 0) == 0)
                            {
                                Form.LsSaveCard.IsEnabled = false;
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// 检查升级设定
        /// </summary>
        /// <returns></returns>
        public bool CheckUpdate()
        {
            bool flag = false;

            // The target name comes from the selected item; an empty name, or no selected item,
            // means no upgrade target.
            string ToVIPCard = (Form.UpdateTo.SelectedItem as IHashObject) == null ? string.Empty : (Form.UpdateTo.SelectedItem as IHashObject).GetValue<string>("cardtypename", string.Empty);
            if (!ToVIPCard.Equals(string.Empty))
            {
                Int32 cardTypeId = (Form.UpdateTo.SelectedItem as IHashObject).GetValue<Int32>("cardtypeid", 0);
                // The synchronous overload returns the target's records, and a null or empty list
                // means the target is gone.
                IList list = Service.GetCardTypeInfo(cardTypeId);

                if (list == null || list.Count == 0)
                {
                    GraspMessageBox.Show("会员卡升级为的<" + Form.UpdateTo.Text.Trim() + ">卡类型不存在，或者已经删除，不能保存！");
                    Form.PageCtl.SelectedTab = Form.VipCardUpdate;
                    Form.UpdateTo.Focus();
                    return false;
                    
                }

                // Only the first record's flags are used; a card kind checked here must be
                // supported by the target, so an integral card cannot upgrade to a type with
                // integral 0.
                Int32 isIntegral = (list[0] as IHashObject).GetValue<Int32>("integral", 0); //是否是积分卡
                Int32 isLssave = (list[0] as IHashObject).GetValue<Int32>("lssave", 0); //是否是储值卡

                if (Form.IntegralCard.IsChecked && isIntegral != 1)
                {
                    GraspMessageBox.Show("会员卡升级为的<" + Form.UpdateTo.Text.Trim() + ">卡类型不支持积分卡，不能保存！");
                    Form.PageCtl.SelectedTab = Form.VipCardUpdate;
                    Form.UpdateTo.Focus();
                    return false;
                }
                if (Form.LsSaveCard.IsChecked && isLssave != 1)
                {
                    GraspMessageBox.Show("会员卡升级为的<" + Form.UpdateTo.Text.Trim() + ">卡类型不支持储值卡，不能保存！");
                    Form.PageCtl.SelectedTab = Form.VipCardUpdate;
                    Form.UpdateTo.Focus();
                    return false;
                }
                // With a target, one rule radio is required, its threshold text must not be
                // exactly "0", and the points rule needs an integral card.
                if (!Form.rbJE.IsChecked && !Form.rbJF.IsChecked)
                {
                    GraspMessageBox.Show("会员卡升级为的卡类型不为空时，必须选择一种升级规则！");
                    return false;
                }

                if (Form.rbJF.IsChecked && Form.neJF.Text.Equals("0"))
                {
                    GraspMessageBox.Show("按积分条件升级时，积分必须大于0！");
                    return false;
                }

                if (Form.rbJE.IsChecked && Form.neJE.Text.Equals("0"))
                {
                    GraspMessageBox.Show("按消费金额条件升级时，消费金额必须大于0！");
                    return false;
                }

                if (Form.rbJF.IsChecked && !Form.IntegralCard.IsChecked)
                {
                    GraspMessageBox.Show("选择积分条件升级时，卡类型必须包含积分卡！");
                    return false;
                }
            }
            else
            {
                // Without a target, auto upgrade and either rule radio are rejected.
                if (Form.AutoUpdate.IsChecked)
                {
                    GraspMessageBox.Show("选择自动升级时，会员卡升级为的卡类型不能为空！");
                    return false;
                }

                if (Form.rbJF.IsChecked)
                {
                    GraspMessageBox.Show("会员卡升级为的卡类型为空时，不能选择积分达到条件！");
                    return false;
                }
                if (Form.rbJE.IsChecked)
                {
                    GraspMessageBox.Show("会员卡升级为的卡类型为空时，不能选择消费金额达到条件！");
                    return false;
                }
            }
           
            flag = true;
            return flag;
        }

        /// <summary>
        /// 检查固定折扣设置
        /// </summary>
        /// <returns></returns>
        public bool CheckGDZKData()
        {
            bool flag = false;

            IList list = Form.ProdSetGrid.SaveData();

            foreach (IHashObject item in list)
            {
                // A missing discount reads as 100; rows with a product and discount exactly 0 are
                // rejected, and rows without a product are ignored.
                double discount = FormatData.GetHashObject(item, "discount", 100.0);
                string ptypeId = item.GetValue<string>("ptypeid", string.Empty).Trim();
                if (!string.IsNullOrEmpty(ptypeId) && discount == 0)
                {
                    GraspMessageBox.Show("固定折扣的商品设置的折扣必须大于0！");
                    return false;
                }

            }
            flag = true;
            return flag;

        }

        /// <summary>
        /// 检查积分转储值
        /// </summary>
        /// <returns></returns>
        public bool CheckCTS()
        {
            // CheckCTSRowIsfull returns true for a row with both cells empty, so its negation
            // means the row has data; for each row, the inner loop notes whether any later row has
            // data.
            int indexOfLastFullRow = 0;
            for (int i = 0; i < Form.GridCTS.DefaultRowCount; i++)
            {
                bool isHaveFullRow = false;
                for (int j = i + 1; j < Form.GridCTS.DefaultRowCount; j++)
                {
                    if (!CheckCTSRowIsfull(j))
                    {
                        isHaveFullRow = true;
                        break;
                    }
                }
                // Each row with data needs both values non-zero and both above the last row with
                // data: 100 points to 10 then 200 to 15 passes, 200 to 5 fails on the amount, and
                // 100 to 20 fails on points.
                if (!CheckCTSRowIsfull(i))
                {
                    bool isNeedShowMessage = true;
                    IHashObject rowData = GetCTSRowData(i);
                    int ctsintegral = rowData.GetValue<int>("ctsintegral",0);
                    double ctstotal = rowData.GetValue<double>("ctstotal",0);
                    if (ctsintegral == 0 || ctstotal == 0)
                    {
                        UIUtils.CheckError(true,"积分转储值设置，第"+(i+1).ToString()+"行积分额或转储值额不能设置为0");
                        isNeedShowMessage = false;
                    }
                    if (i > 0)
                    {
                        if (isNeedShowMessage)
                        {
                            // indexOfLastFullRow starts at 0, so a data row after an empty first
                            // row compares with zeros and passes.
                            IHashObject lastRow = GetCTSRowData(indexOfLastFullRow);
                            int integral = CustomString.Empty(lastRow.GetValue<string>("ctsintegral", string.Empty)) ? 0 : Convert.ToInt32(lastRow.GetValue<string>("ctsintegral", string.Empty));
                            double total = CustomString.Empty(lastRow.GetValue<string>("ctstotal", string.Empty)) ? 0 : Convert.ToDouble(lastRow.GetValue<string>("ctstotal", string.Empty));
                            if (integral >= ctsintegral)
                            {
                                UIUtils.CheckError(true, "第" + (i + 1).ToString() + "行积分额设置需要高于" + integral.ToString() + "！");
                                isNeedShowMessage = false;
                            }
                            if (total >= ctstotal)
                            {
                                UIUtils.CheckError(true, "第" + (i + 1).ToString() + "行转储值额（元）设置需要高于" + total.ToString() + "！");
                                isNeedShowMessage = false;
                            }
                        }
                    }
                    if (!isNeedShowMessage)
                    {
                        if (Form.PageCtl.SelectedTab != Form.PageCtlStored)
                        {
                            Form.PageCtl.SelectedTab = Form.PageCtlStored;
                        }
                        Form.GridCTS.Focus();
                        return false;
                    }
                    indexOfLastFullRow = i;
                }
                // After handling a row, the scan stops when no later row has data.
                if (!isHaveFullRow)
                {
                    break;
                }
            }
            // The account value must be set, then two synchronous proxy checks reject an account
            // that has been deleted or one the proxy reports as classed.
            if (Form.Atype.Value == null || Form.Atype.Value == string.Empty)
            {
                Form.Atype.Focus();
                GraspMessageBox.Show("科目设置不能为空！");
                return false;
            }

            GetBasicInformationProxy proxy = new GetBasicInformationProxy();
            if (proxy.CheckAtypeDelete(Form.Atype.Value.ToString()))
            {
                Form.Atype.Focus();
                GraspMessageBox.Show("【" + Form.Atype.Text + "】该科目已经被删除,不能存盘！");
                return false;
            }
            if (proxy.CheckAtypeClass(Form.Atype.Value.ToString()))
            {
                Form.Atype.Focus();
                GraspMessageBox.Show("【" + Form.Atype.Text + "】该科目已经被分类,不能存盘！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查当前行是否是完整的
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool CheckCTSRowIsfull(int rowIndex)
        {
            // Returns true when both cells are null or empty, and false as soon as either has
            // text.
            bool isHaveEmptyColumn = true;
            IHashObject rowdata = GetCTSRowData(rowIndex);
            if (!string.IsNullOrEmpty(rowdata.GetValue<string>("ctsintegral", string.Empty)))
            {
                isHaveEmptyColumn = false;
            }
            if (!string.IsNullOrEmpty(rowdata.GetValue<string>("ctstotal", string.Empty)))
            {
                isHaveEmptyColumn = false;
            }
            return isHaveEmptyColumn;
        }

        private IHashObject GetCTSRowData(int rowIndex)
        {
            IHashObject hashobj = null;
            // When GetRowData throws or returns null, a placeholder with both cells empty is
            // returned, so callers can read keys without null checks, for example for an index
            // past the last row.
            try
            {
                hashobj = Form.GridCTS.GetRowData(rowIndex);
            }
            catch
            {
                hashobj = new HashObject();
                hashobj["ctsintegral"] = string.Empty;
                hashobj["ctstotal"] = string.Empty;
            }
            finally 
            {
                if (hashobj == null)
                {
                    hashobj = new HashObject();
                    hashobj["ctsintegral"] = string.Empty;
                    hashobj["ctstotal"] = string.Empty;
                }
            }
            return hashobj;
        }

        /// <summary>
        /// 检查储值优惠设置
        /// </summary>
        /// <returns></returns>
        public bool CheckCZYH()
        {
            int indexOfLastFullRow = 0;
            // Same scan as CheckCTS over the bonus grid: 1000 stored with 50 bonus, then 2000 with
            // 120, passes; zeros or a non-increasing row fail. No account check here.
            for (int i = 0; i < Form.GridCZYH.DefaultRowCount; i++)
            {
                bool isHaveFullRow = false;
                for (int j = i + 1; j < Form.GridCZYH.DefaultRowCount; j++)
                {
                    if (!CheckCZYHRowIsfull(j))
                    {
                        isHaveFullRow = true;
                        break;
                    }
                }
                if (!CheckCZYHRowIsfull(i))
                {
                    bool isNeedShowMessage = true;
                    IHashObject rowData = GetCZYHRowData(i);
                    double cztotal = rowData.GetValue<double>("cztotal", 0);
                    double yhtotal = rowData.GetValue<double>("yhtotal", 0);
                    if (cztotal == 0 || yhtotal == 0)
                    {
                        UIUtils.CheckError(true,"储值优惠设置，第"+(i+1).ToString()+"行金额满或赠送金额不能设置为0");
                        isNeedShowMessage = false;
                    }
                    if (i > 0)
                    {
                        if (isNeedShowMessage)
                        {
                            IHashObject lastRow = GetCZYHRowData(indexOfLastFullRow);
                            double cz = CustomString.Empty(lastRow.GetValue<string>("cztotal", string.Empty)) ? 0 : Convert.ToDouble(lastRow.GetValue<string>("cztotal", string.Empty));
                            double yh = CustomString.Empty(lastRow.GetValue<string>("yhtotal", string.Empty)) ? 0 : Convert.ToDouble(lastRow.GetValue<string>("yhtotal", string.Empty));
                            if (cz >= cztotal)
                            {
                                UIUtils.CheckError(true, "第" + (i + 1).ToString() + "行金额满设置需要高于" + cz.ToString() + "！");
                                isNeedShowMessage = false;
                            }
                            if (yh >= yhtotal)
                            {
                                UIUtils.CheckError(true, "第" + (i + 1).ToString() + "行赠送金额设置需要高于" + yh.ToString() + "！");
                                isNeedShowMessage = false;
                            }
                        }
                    }
                    if (!isNeedShowMessage)
                    {
                        if (Form.PageCtl.SelectedTab != Form.PageCtlStored)
                        {
                            Form.PageCtl.SelectedTab = Form.PageCtlStored;
                        }
                        Form.GridCZYH.Focus();
                        return false;
                    }
                    indexOfLastFullRow = i;
                }
                if (!isHaveFullRow)
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查当前行是否是完整的
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public bool CheckCZYHRowIsfull(int rowIndex)
        {
            // Same emptiness test as for the points grid, on the two bonus columns.
            bool isHaveEmptyColumn = true;
            IHashObject rowdata = GetCZYHRowData(rowIndex);
            if (!string.IsNullOrEmpty(rowdata.GetValue<string>("cztotal", string.Empty)))
            {
                isHaveEmptyColumn = false;
            }
            if (!string.IsNullOrEmpty(rowdata.GetValue<string>("yhtotal", string.Empty)))
            {
                isHaveEmptyColumn = false;
            }
            return isHaveEmptyColumn;
        }

        private IHashObject GetCZYHRowData(int rowIndex)
        {
            // Same placeholder rule as GetCTSRowData, for the bonus grid's columns.
            IHashObject hashobj = null;
            try
            {
                hashobj = Form.GridCZYH.GetRowData(rowIndex);
            }
            catch
            {
                hashobj = new HashObject();
                hashobj["cztotal"] = string.Empty;
                hashobj["yhtotal"] = string.Empty;
            }
            finally
            {
                if (hashobj == null)
                {
                    hashobj = new HashObject();
                    hashobj["cztotal"] = string.Empty;
                    hashobj["yhtotal"] = string.Empty;
                }
            }
            return hashobj;
        }

        /// <summary>
        /// 获取折扣值的行
        /// </summary>
        /// <param name="Total"></param>
        /// <returns></returns>
        public int GetColRow(Double Total)
        {
            int rowSelect = 0;
            // Scans rows 0 through RowCount - 2, so the last row is never matched; returns the
            // first row whose lower limit equals Total, with blank read as 0, or row 0 when none
            // matches.
            for (int i = 0; i <= Form.AutoDiscountGrid.RowCount - 2; i++)
            {
                IHashObject itemData = Form.AutoDiscountGrid.FindRowData(i);
                if (itemData != null)
                {
                    if (Total == System.Convert.ToDouble(itemData.GetValue<string>("lowerlimit", "0") == string.Empty ? "0" : itemData.GetValue<string>("lowerlimit", "0")))
                    {
                        rowSelect = i;
                        break;
                    }
                }
            }

            return rowSelect;
        }

        #endregion

        #region combox,radiobuttom,checkbox事件处理
        internal void DoAutoDiscountCardChange(object sender, EventArgs e)
        {
            // Checking enables the discount choices, disables member price, opens tab 0, and
            // enables only the grid of whichever discount option is checked.
            if (Form.AutoDiscountCard.IsChecked)
            {
                Form.FixeDiscount.IsEnabled = true;
                Form.FixeDiscountMul.IsEnabled = true;
                Form.AutoDiscount.IsEnabled = true;
                Form.VipPriceCard.IsEnabled = false;
                Form.PageCtl.SelectedTabIndex = 0;
                if (Form.FixeDiscount.IsChecked)
                {
                    Form.ProdSetGrid.IsEnabled = true;
                    Form.AutoDiscountGrid.IsEnabled = false;
                }
                else if (Form.AutoDiscount.IsChecked)
                {
                    Form.ProdSetGrid.IsEnabled  = false;
                    Form.AutoDiscountGrid.IsEnabled = true;
                }
                else
                {
                    Form.ProdSetGrid.IsEnabled = false;
                    Form.AutoDiscountGrid.IsEnabled = false;
                }
            }
            else
            {
                // Unchecking disables everything, re-enables member price, resets to fixed 100 and
                // clears both grids, so tiers and product discounts are dropped.
                Form.FixeDiscount.IsEnabled = false;
                Form.FixeDiscountMul.IsEnabled = false;
                Form.AutoDiscount.IsEnabled = false;
                Form.ProdSetGrid.IsEnabled = false;
                Form.AutoDiscountGrid.IsEnabled = false;
                Form.VipPriceCard.IsEnabled = true;
                Form.FixeDiscount.IsChecked = true;
                Form.FixeDiscountMul.Text = "100";
                Form.AutoDiscountGrid.Clear();
                Form.ProdSetGrid.Clear();
            }
        }

        internal void DoAutoDiscountChange(object sender, EventArgs e)
        {
            // Choosing accumulated discount resets the fixed multiplier to 100 and locks it;
            // unchecking does nothing here, since checking fixed discount runs the other handler.
            if (Form.AutoDiscount.IsChecked)
            {
                Form.ProdSetGrid.IsEnabled = false;
                Form.AutoDiscountGrid.IsEnabled = true;
                Form.DrlDiscountLine.IsEnabled = true;
                Form.FixeDiscountMul.Value = 100;
                Form.FixeDiscountMul.IsEnabled = false;
                Form.DiscountSettingCtrl.SelectedTab = Form.AutoDiscountPage;
            }
        }

        internal void DoFixeDiscountChange(object sender, EventArgs e)
        {
            // Choosing fixed discount enables the product grid and multiplier, disables the tier
            // grid and its delete button, and shows the product tab.
            if (Form.FixeDiscount.IsChecked)
            {
                Form.ProdSetGrid.IsEnabled = true;
                Form.FixeDiscountMul.IsEnabled = true;
                Form.AutoDiscountGrid.IsEnabled = false;
                Form.DrlDiscountLine.IsEnabled = false;
                Form.DiscountSettingCtrl.SelectedTab = Form.ProdSetPage;
            }
        }


        internal void DoDrlDiscountLineClick(object sender, EventArgs e)
        {
            // When a delete leaves fewer rows than DefaultRowCount, a blank row is inserted at the
            // end: with default 10, one delete leaves 9, a row goes in at index 9, and the deleted
            // index is selected again.
            int rowCount = Form.AutoDiscountGrid.DefaultRowCount;
            int ndx = Form.AutoDiscountGrid.SelectedRowIndex;
            Form.AutoDiscountGrid.DeleteSelectedRow();
            if (Form.AutoDiscountGrid.RowCount < rowCount)
            {
                Form.AutoDiscountGrid.GridInsertRowAt(rowCount - 1);
                Form.AutoDiscountGrid.SelectedRowIndex = ndx;
            }
        }

        internal void btnIntegralSelPtypeClick(object sender, EventArgs e)
        {
            // The selection dialog gets this form as its target; Ok refreshes PtypeGrid with the
            // configured list and Cancel restores the list it started from.
            IntegralSelPtypeAction action = new IntegralSelPtypeAction();
            action.TargetForm = this.Form;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Form.PtypeGrid.Refresh(action.ConfigedSource);
            };
            action.Form.Cancel += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IList list = action.OrignSource;
                Form.PtypeGrid.Refresh(list);
            };
        }

        internal void DoDelCZYHLineClick(object sender, EventArgs e)
        {
            // Same refill as the tier delete, then the selection moves up one row, so deleting row
            // 3 selects row 2 and deleting row 0 stays on row 0.
            int rowCount = Form.GridCZYH.DefaultRowCount;
            int ndx = Form.GridCZYH.SelectedRowIndex;
            Form.GridCZYH.DeleteSelectedRow();
            if (Form.GridCZYH.RowCount < rowCount)
            {
                Form.GridCZYH.GridInsertRowAt(rowCount - 1);
                Form.GridCZYH.SelectedRowIndex = ndx;
            }
            int rowIndex = ndx > 0 ? ndx - 1 : ndx;
            Form.GridCZYH.SelectedRowIndex = rowIndex;
        }

        internal void DoDelCTSLineClick(object sender, EventArgs e)
        {
            // Mirrors the bonus grid delete for the points-to-value grid.
            int rowCount = Form.GridCTS.DefaultRowCount;
            int ndx = Form.GridCTS.SelectedRowIndex;
            Form.GridCTS.DeleteSelectedRow();
            if (Form.GridCTS.RowCount < rowCount)
            {
                Form.GridCTS.GridInsertRowAt(rowCount - 1);
                Form.GridCTS.SelectedRowIndex = ndx;
            }
            int rowIndex = ndx > 0 ? ndx - 1 : ndx;
            Form.GridCTS.SelectedRowIndex = rowIndex;
        }

        internal void DoIntegralCardChange(object sender, EventArgs e)
        {
            // Checking opens the integral tab, sets correction 1, defaults to total-spend mode at
            // 1 amount for 1 point, and enables the reward checkbox.
            if (Form.IntegralCard.IsChecked)
            {
                Form.PageCtl.SetSelectedTabIndex(3 - 2, delegate() { });
                Form.EveryWeek.IsEnabled = true;
                Form.EveryMonth.IsEnabled = true;
                Form.BirthDay.IsEnabled = true;
                Form.OtherDay.IsEnabled = true;
                Form.Special.IsEnabled = true;
                Form.LebtModifyField.IsEnabled = true;
                Form.LebtModifyField.Text = "1";
                Form.TotalWay.IsEnabled = true;
                Form.TotalWay.IsChecked = true;
                Form.PerTotal.Text = "1";
                Form.IntegralQty.Text = "1";
                Form.IntegralQty.IsEnabled = true;
                Form.PerTotal.IsEnabled = true;
                Form.PtypeWay.IsEnabled = true;
                Form.CbReward.IsEnabled = true;
            }
            else
            {
                // Unchecking clears each sub-option and calls its handler so dependent editors are
                // cleared too, then zeroes the six reward fields and disables rewards.
                Form.EveryWeek.IsEnabled = false;
                Form.EveryWeek.IsChecked = false;
                DoEveryWeekChange(sender, e);
                Form.EveryMonth.IsEnabled = false;
                Form.EveryMonth.IsChecked = false;
                DoEveryMonthChange(sender, e);
                Form.BirthDay.IsEnabled = false;
                Form.BirthDay.IsChecked = false;
                DoBirthDayChange(sender, e);
                Form.OtherDay.IsEnabled = false;
                Form.OtherDay.IsChecked = false;
                DoOtherDayChange(sender, e);
                Form.Special.IsEnabled = false;
                Form.Special.IsChecked = false;
                Form.LebtModifyField.IsEnabled = false;
                Form.LebtModifyField.Text = "0";
                Form.TotalWay.IsEnabled = false;
                Form.PerTotal.Text = "0";
                Form.IntegralQty.Text = "0";
                Form.TotalWay.IsChecked = false;// 注：有触发事件
                DoTotalWayChange(sender, e);
                Form.IntegralQty.IsEnabled = false;
                Form.PerTotal.IsEnabled = false;
                Form.PtypeWay.IsEnabled = false;
                Form.PtypeWay.IsChecked = false;// 注：有触发事件
                DoPtypeWayChange(sender, e);
                Form.CbReward.IsChecked = false;
                Form.RewardPersonLimit.Text = "0";
                Form.RewardValiddate.Text = "0";
                Form.SponorIntegral.Text = "0";
                Form.NewCardIntegral.Text = "0";
                Form.FirstRewardRatio.Text = "0";
                Form.EveryRewardRatio.Text = "0";
                Form.CbReward.IsEnabled = false;
                DoCbRewardChange(sender, e);
            }
        }

        internal void DoEveryWeekChange(object sender, EventArgs e)
        {
            // Unchecking clears every day and the multiplier, so GetWeekDay then gives "0000000".
            if (Form.EveryWeek.IsChecked)
            {
                Form.WeekMon.IsEnabled = true;
                Form.WeekTue.IsEnabled = true;
                Form.WeekWed.IsEnabled = true;
                Form.WeekThu.IsEnabled = true;
                Form.WeekFri.IsEnabled = true;
                Form.WeekSat.IsEnabled = true;
                Form.WeekSun.IsEnabled = true;
                Form.LebWeekMul.IsEnabled = true;
            }
            else
            {
                Form.WeekMon.IsEnabled = false;
                Form.WeekTue.IsEnabled = false;
                Form.WeekWed.IsEnabled = false;
                Form.WeekThu.IsEnabled = false;
                Form.WeekFri.IsEnabled = false;
                Form.WeekSat.IsEnabled = false;
                Form.WeekSun.IsEnabled = false;
                Form.WeekMon.IsChecked = false;
                Form.WeekTue.IsChecked = false;
                Form.WeekWed.IsChecked = false;
                Form.WeekThu.IsChecked = false;
                Form.WeekFri.IsChecked = false;
                Form.WeekSat.IsChecked = false;
                Form.WeekSun.IsChecked = false;
                Form.LebWeekMul.IsEnabled = false;
                Form.LebWeekMul.Text = "";
            }
        }

        internal void DoEveryMonthChange(object sender, EventArgs e)
        {
            // Checking defaults to the day-of-month option; unchecking clears both options and
            // their editors through their handlers.
            if (Form.EveryMonth.IsChecked)
            {
                Form.MonthNum.IsEnabled = true;
                Form.MonthNum.IsChecked = true;
                Form.MonthWeek.IsEnabled = true;
                Form.LebMonthMul.IsEnabled = true;
                DoMonthNumChange(sender, e);
            }
            else
            {
                Form.MonthNum.IsEnabled = false;
                Form.MonthNum.IsChecked = false;
                Form.MonthWeek.IsEnabled = false;
                Form.MonthWeek.IsChecked = false;
                Form.LebMonthMul.IsEnabled = false;
                Form.LebMonthMul.Text = "";
                DoMonthNumChange(sender, e);
                DoMonthWeekChange(sender, e);
            }
        }

        internal void DoMonthNumChange(object sender, EventArgs e)
        {
            // The day-of-month option defaults its day to 1 and then refreshes the week-of-month
            // editors.
            if (Form.MonthNum.IsChecked)
            {
                Form.MonthNumDay.IsEnabled = true;
                Form.MonthNumDay.Value = 1;
                DoMonthWeekChange(sender, e);
            }
            else
            {
                Form.MonthNumDay.IsEnabled = false;
                Form.MonthNumDay.Text = "";
            }
        }

        internal void DoMonthWeekChange(object sender, EventArgs e)
        {
            // The week-of-month option defaults to week 1, weekday 1, and then refreshes the
            // day-of-month editor.
            if (Form.MonthWeek.IsChecked)
            {
                Form.MonthWeekNum.IsEnabled = true;
                Form.MonthWeekNum.Value = 1;
                Form.MonthWeekDay.IsEnabled = true;
                Form.MonthWeekDay.Value = 1;
                DoMonthNumChange(sender, e);
            }
            else
            {
                Form.MonthWeekNum.IsEnabled = false;
                Form.MonthWeekNum.Text = "";
                Form.MonthWeekDay.IsEnabled = false;
                Form.MonthWeekDay.Text = "";
            }
        }

        internal void DoBirthDayChange(object sender, EventArgs e)
        {
            // Unchecking blanks the multiplier, which GetIntegralData then sends as "0".
            if (Form.BirthDay.IsChecked)
            {
                Form.LebBirthMul.IsEnabled = true;
            }
            else
            {
                Form.LebBirthMul.IsEnabled = false;
                Form.LebBirthMul.Text = "";
            }
        }

        internal void DoOtherDayChange(object sender, EventArgs e)
        {
            // Checking defaults the date to month 1, day 1; unchecking blanks date and multiplier.
            if (Form.OtherDay.IsChecked)
            {
                Form.MonthSel.IsEnabled = true;
                Form.MonthSel.Value = 1;
                Form.DaySel.IsEnabled = true;
                Form.DaySel.Value = 1;
                Form.LebOtherMul.IsEnabled = true;
            }
            else
            {
                Form.MonthSel.IsEnabled = false;
                Form.DaySel.IsEnabled = false;
                Form.MonthSel.Text = "";
                Form.DaySel.Text = "";
                Form.LebOtherMul.IsEnabled = false;
                Form.LebOtherMul.Text = "";
            }
        }

        internal void DoOtherPtypeChange(object sender, EventArgs e)
        {
            // On gives 1 amount for 1 point; off writes "0", which GetFormData sends as perTotal 0
            // in product mode and SetFormData reads back as unchecked.
            if (Form.OtherPtype.IsChecked)
            {
                Form.PtypeTotal.IsEnabled = true;
                Form.PtypeTotal.Text = "1";
                Form.PtypeIntegral.IsEnabled = true;
                Form.PtypeIntegral.Text = "1";
            }
            else
            {
                Form.PtypeTotal.IsEnabled = false;
                Form.PtypeTotal.Text = "0";
                Form.PtypeIntegral.IsEnabled = false;
                Form.PtypeIntegral.Text = "0";
            }
        }

        internal void DoPtypeWayChange(object sender, EventArgs e)
        {
            // Product mode enables the selector button and class type (Value 1), then refreshes
            // the total-mode editors; leaving it clears the product grid and the other-products
            // rule.
            if (Form.PtypeWay.IsChecked)
            {
                Form.btnIntegralSelPtype.IsEnabled = true;
                Form.PtypeClass.IsEnabled = true;
                Form.PtypeClass.Value = 1;
                Form.OtherPtype.IsEnabled = true;
                Form.PtypeGrid.IsEnabled = true;

                DoTotalWayChange(sender, e);
            }
            else
            {
                Form.btnIntegralSelPtype.IsEnabled = false;
                Form.PtypeGrid.IsEnabled = false;
                Form.PtypeGrid.Clear();
                Form.PtypeClass.IsEnabled = false;
                Form.PtypeClass.Text = "";
                Form.OtherPtype.IsEnabled = false;
                Form.OtherPtype.IsChecked = false; //且触发
                DoOtherPtypeChange(sender, e);
            }
        }

        internal void DoTotalWayChange(object sender, EventArgs e)
        {
            // Total mode defaults to 1 amount for 1 point, disables the product button and then
            // refreshes the product-mode controls; leaving it writes "0" to both fields.
            if (Form.TotalWay.IsChecked)
            {
                Form.btnIntegralSelPtype.IsEnabled = false;
                Form.IntegralQty.IsEnabled = true;
                Form.IntegralQty.Text = "1";
                Form.PerTotal.IsEnabled = true;
                Form.PerTotal.Text = "1";

                DoPtypeWayChange(sender, e);
            }
            else
            {
                Form.IntegralQty.IsEnabled = false;
                Form.IntegralQty.Text = "0";
                Form.PerTotal.IsEnabled = false;
                Form.PerTotal.Text = "0";
            }
        }

        internal void DoExtendCardChange(object sender, EventArgs e)
        {
            // Checking opens the extended tab (index 4 - 2); unchecking resets the period to Value
            // 1 and lets DoLimitPeriodTimeChange reset the dates.
            if (Form.ExtendCard.IsChecked)
            {
                Form.PageCtl.SetSelectedTabIndex(4 - 2, delegate() { });
                Form.LimitTotal.IsEnabled = true;
                Form.LimitQty.IsEnabled = true;
                Form.LimitPeriodTime.IsEnabled = true;
            }
            else
            {
                Form.LimitQty.IsEnabled = false;
                Form.LimitTotal.IsEnabled = false;
                Form.LimitPeriodTime.IsEnabled = false;
                Form.LimitPeriodTime.Value = 1;
                DoLimitPeriodTimeChange(sender, e);
            }
        }

        internal void DoLimitPeriodTimeChange(object sender, EventArgs e)
        {
            // Only an enabled period at Value 5 keeps the typed dates, using today for blanks, and
            // makes them editable; every other case sets both to today and locks them.
            if (Form.LimitPeriodTime.IsEnabled)
            {
                if (System.Convert.ToInt32(Form.LimitPeriodTime.Value) == 5)
                {
                    Form.DateBegin.Text = Form.DateBegin.Text.Trim() == string.Empty ? DateTime.Now.ToString("yyyy-MM-dd") : Form.DateBegin.Text;
                    Form.DateEnd.Text = Form.DateEnd.Text.Trim() == string.Empty ? DateTime.Now.ToString("yyyy-MM-dd") : Form.DateEnd.Text;
                    Form.DateBegin.IsEnabled = true;
                    Form.DateEnd.IsEnabled = true;
                }
                else
                {
                    Form.DateBegin.Text = DateTime.Now.ToString("yyyy-MM-dd");
                    Form.DateEnd.Text = DateTime.Now.ToString("yyyy-MM-dd");
                    Form.DateBegin.IsEnabled = false;
                    Form.DateEnd.IsEnabled = false;
                }
            }
            else
            {
                Form.DateBegin.Text = DateTime.Now.ToString("yyyy-MM-dd");
                Form.DateEnd.Text = DateTime.Now.ToString("yyyy-MM-dd");
                Form.DateBegin.IsEnabled = false;
                Form.DateEnd.IsEnabled = false;
            }
        }
        internal void DoVipPriceCardChange(object sender, EventArgs e)
        {
            // Checking opens the member price tab, disables auto discount and preselects the first
            // price with operator 1; unchecking blanks the formula that GetFormData would send.
            if (Form.VipPriceCard.IsChecked)
            {
                Form.PageCtl.SetSelectedTabIndex(5 - 2, delegate() { });
                Form.AutoDiscountCard.IsEnabled = false;
                Form.RePrice.IsEnabled = true;
                Form.RePrice.SelectedIndex = 0;
                Form.LcbSign.IsEnabled = true;
                Form.LcbSign.Value = 1;
                Form.BlbeNum.IsEnabled = true;
            }
            else
            {
                Form.AutoDiscountCard.IsEnabled = true;
                Form.RePrice.IsEnabled = false;
                Form.RePrice.Text = "";
                Form.LcbSign.IsEnabled = false;
                Form.LcbSign.Text = "";
                Form.BlbeNum.IsEnabled = false;
                Form.BlbeNum.Text = "";
            }
        }

        internal void DoLsSaveCardChange(object sender, EventArgs e)
        {
            // Both checking and unchecking reset the account to the default and clear both
            // stored-value grids, so any toggle drops their rows.
            if (Form.LsSaveCard.IsChecked)
            {
                Form.PageCtl.SetSelectedTabIndex(6 - 2, delegate() { });
            }
            Form.GridCTS.IsEnabled = Form.LsSaveCard.IsChecked;
            Form.GridCZYH.IsEnabled = Form.LsSaveCard.IsChecked;
            Form.Atype.IsEnabled = Form.LsSaveCard.IsChecked;
            Form.DelCTSLine.IsEnabled = Form.LsSaveCard.IsChecked;
            Form.DelCZYHLine.IsEnabled = Form.LsSaveCard.IsChecked;
            Form.Atype.Value = CN_ATYPE_CTS;
            Form.Atype.Text = "积分转储值";
            Form.Atype.Form.DataController.SetValue(Form.Atype.DisplayField, "积分转储值");
            Form.Atype.Form.DataController.SetValue(Form.Atype.DataField, CN_ATYPE_CTS);
            Form.GridCTS.Clear();
            Form.GridCZYH.Clear();
        }

        internal void DoRowDelete(object sender, ColumnChangeEventArgs e)
        {
            // Edits starting from empty are ignored; clearing a non-empty code or name cell
            // deletes the selected row of the owning product grid, and other grids are left alone.
            if (e.OldValue == string.Empty)
            {
                return;
            }
            if (e.Value == string.Empty)
            {
                switch ((sender as GraspXWSelectorColumn).OwningGrid.Name)
                {
                    case "ProdSetGrid":
                        Form.ProdSetGrid.DeleteSelectedRow();
                        break;
                    case "PtypeGrid":
                        Form.PtypeGrid.DeleteSelectedRow();
                        break;
                }
            }
        }

        internal void DoCztotaleChange(object sender, ColumnChangeEventArgs e)
        {
            // Clearing a non-empty bonus amount, to empty or null, deletes the selected bonus row.
            if (e.OldValue == string.Empty)
            {
                return;
            }
            if (e.Value == string.Empty || e.Value == null)
            {
                Form.GridCZYH.DeleteSelectedRow();
            }
        }

        internal void DoCtsintegralChange(object sender, ColumnChangeEventArgs e)
        {
            // Same deletion rule for the points column of the points-to-value grid.
            if (e.OldValue == string.Empty)
            {
                return;
            }
            if (e.Value == string.Empty || e.Value == null)
            {
                Form.GridCTS.DeleteSelectedRow();
            }
        }

        internal void DoPtypeCodeChange(object sender, ColumnChangeEventArgs e)
        {
            DoRowDelete(sender, e);
        }

        internal void DoPtypeNameChange(object sender, ColumnChangeEventArgs e)
        {
            DoRowDelete(sender, e);
        }

        internal void DoProdCodeChange(object sender, ColumnChangeEventArgs e)
        {
            DoRowDelete(sender, e);
        }

        internal void DoProdNameChange(object sender, ColumnChangeEventArgs e)
        {
            DoRowDelete(sender, e);
        }

        internal void DoPtypeTotalChange(object sender, ColumnChangeEventArgs e)
        {
            // No row clears the new value; a row without a product name blanks the amount so it
            // cannot precede the product; a value above 2147483647 restores the old one, keeping
            // it within the int range that CheckPtypeGridData reads.
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                e.Value = string.Empty;
                return;
            }
            if (rowData.GetValue<string>("pfullname") == null)
            {
                rowData["ptypetotal"] = string.Empty;
                Form.PtypeGrid.ModifySelectedRowData(rowData);
                return;
            }
            if (System.Convert.ToInt64(e.Value) > 2147483647)
            {
                rowData["ptypetotal"] = e.OldValue;
                Form.PtypeGrid.ModifySelectedRowData(rowData);
            }
        }

        internal void DoPtypeNumberChange(object sender, ColumnChangeEventArgs e)
        {
            // Same three rules as the amount handler, for the points column.
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                e.Value = string.Empty;
                return;
            }
            if (rowData.GetValue<string>("pfullname") == null)
            {
                rowData["ptypenumber"] = string.Empty;
                Form.PtypeGrid.ModifySelectedRowData(rowData);
                return;
            }
            if (System.Convert.ToInt64(e.Value) > 2147483647)
            {
                rowData["ptypenumber"] = e.OldValue;
                Form.PtypeGrid.ModifySelectedRowData(rowData);
            }
        }

        internal void DoDateBeginChanged(object sender, EventArgs e)
        {
            // A blank begin date becomes the user's login date.
            if (string.IsNullOrEmpty(Form.DateBegin.Text.Trim()))
            {
                Form.DateBegin.Text = CarpaClient.UserInfo.LoginDate;
            }
        }

        internal void DoDateEndChanged(object sender, EventArgs e)
        {
            // A blank end date becomes the user's login date.
            if (string.IsNullOrEmpty(Form.DateEnd.Text.Trim()))
            {
                Form.DateEnd.Text = CarpaClient.UserInfo.LoginDate;
            }
        }

        internal void DoHelpClick(object sender, EventArgs e)
        {
            // Opens the help topic for card type management.
            HelpOcx help = new HelpOcx();
            help.UseHelpChm("会员卡类型管理");
        }

        private void VipCardTypeManageInputAction_Change(object sender, ColumnChangeEventArgs e)
        {
            // Used by both the tier rate and the product discount columns: null, blank or numeric
            // zero becomes blank, so a rate of 0 is sent as 100 by SaveData and a product discount
            // of 0 reads as 100 in CheckGDZKData.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()) || Convert.ToDouble(e.Value) == 0)
            {
                e.Value = string.Empty;
            }
        }

        /// <summary>
        /// 固定折扣改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFixedDiscountMulChange(object sender, EventArgs e)
        {
            // A blank or zero fixed discount becomes 100.
            if (Form.FixeDiscountMul.Text == string.Empty || System.Convert.ToDecimal(Form.FixeDiscountMul.Value) == 0)
            {
                Form.FixeDiscountMul.Value = 100;
            }
        }


        internal void OnLostFocusAtype(object sender, EventArgs e)
        {
            // Leaving the account field blank restores the default account in all four places.
            if (Form.Atype.Text == "")
            {
                Form.Atype.Value = CN_ATYPE_CTS;
                Form.Atype.Text = "积分转储值";
                Form.Atype.Form.DataController.SetValue(Form.Atype.DisplayField, "积分转储值");
                Form.Atype.Form.DataController.SetValue(Form.Atype.DataField, CN_ATYPE_CTS);
            }
        }

        internal void DoCztotalChange(object sender, ColumnChangeEventArgs e)
        {
            // Deletes the selected row of whichever grid owns the changed column when the new
            // value is empty.
            if (e.Value == string.Empty)
            {
                (sender as GraspXWSelectorColumn).OwningGrid.DeleteSelectedRow();
            }
        }

        #endregion validate

        #region 推荐奖励

        internal void DoCbRewardChange(object sender, EventArgs e)
        {
            // Only the enable state changes; the values stay, and GetrewardData is read only when
            // the checkbox is checked.
            if (Form.CbReward.IsChecked)
            {
                Form.RewardPersonLimit.IsEnabled = true;
                Form.RewardValiddate.IsEnabled = true;
                Form.SponorIntegral.IsEnabled = true;
                Form.NewCardIntegral.IsEnabled = true;
                Form.FirstRewardRatio.IsEnabled = true;
                Form.EveryRewardRatio.IsEnabled = true;
            }
            else
            {
                Form.RewardPersonLimit.IsEnabled = false;
                Form.RewardValiddate.IsEnabled = false;
                Form.SponorIntegral.IsEnabled = false;
                Form.NewCardIntegral.IsEnabled = false;
                Form.FirstRewardRatio.IsEnabled = false;
                Form.EveryRewardRatio.IsEnabled = false;
            }
        }

        /// <summary>
        /// 推荐奖励数据整理
        /// </summary>
        /// <returns></returns>
        public IHashObject GetrewardData()
        {
            IHashObject rewardData = new HashObject();
            // Sends the card type name with the six reward fields, blanks as "0".
            rewardData["cardTypeName"] = Form.VipCardTypeName.Text.Trim();
            rewardData["rewardpersonlimit"] = string.IsNullOrEmpty(Form.RewardPersonLimit.Text.Trim()) ? "0" : Form.RewardPersonLimit.Text.Trim();
            rewardData["rewardvaliddate"] = string.IsNullOrEmpty(Form.RewardValiddate.Text.Trim()) ? "0" : Form.RewardValiddate.Text.Trim();
            rewardData["sponorintegral"] = string.IsNullOrEmpty(Form.SponorIntegral.Text.Trim()) ? "0" : Form.SponorIntegral.Text.Trim();
            rewardData["newcardintegral"] = string.IsNullOrEmpty(Form.NewCardIntegral.Text.Trim()) ? "0" : Form.NewCardIntegral.Text.Trim();
            rewardData["firstrewardratio"] = string.IsNullOrEmpty(Form.FirstRewardRatio.Text.Trim()) ? "0" : Form.FirstRewardRatio.Text.Trim();
            rewardData["everyrewardratio"] = string.IsNullOrEmpty(Form.EveryRewardRatio.Text.Trim()) ? "0" : Form.EveryRewardRatio.Text.Trim();
            return rewardData;
        }

        /// <summary>
        /// 推荐奖励数据显示
        /// </summary>
        /// <param name="obj"></param>
        public void SetRewardData(IHashObject obj)
        {
            // Fills the six reward fields as strings from the record IniFormData routes here by
            // its rewardpersonlimit key.
            Form.RewardPersonLimit.Text = obj.GetValue<string>("rewardpersonlimit");
            Form.RewardValiddate.Text = obj.GetValue<string>("rewardvaliddate");
            Form.SponorIntegral.Text = obj.GetValue<string>("sponorintegral");
            Form.NewCardIntegral.Text = obj.GetValue<string>("newcardintegral");
            Form.FirstRewardRatio.Text = obj.GetValue<string>("firstrewardratio");
            Form.EveryRewardRatio.Text = obj.GetValue<string>("everyrewardratio");
        }

        #endregion

        #region Tc产品功能

        private void RegisterModeEvent()
        {
            // The same two selector hooks go on the code and name columns of both product grids.
            RegisterTC(Form.ProdSetGrid, "pusercode");
            RegisterTC(Form.ProdSetGrid, "pfullname");
            RegisterTC(Form.PtypeGrid, "pusercode");
            RegisterTC(Form.PtypeGrid, "pfullname");
        }

        void RegisterTC(XWGrid grid, string dataField)
        {
            // Only existing selector columns get the two hooks: one writes picked items into rows
            // and one updates the selector mode.
            if (ClientBillUtils.GridColumnIsExist(grid, dataField))
            {
                GraspXWSelectorColumn column = grid.Columns[dataField] as GraspXWSelectorColumn;
                GraspSelector selector = (GraspSelector)column.Selector;
                selector.bindDataSelf += delegate(GraspXWSelectorEdit edit, Carpa.Collections.IHashObjectList list, bool isSelected)
                {
                    // A new duplicate list for each pick, so old duplicates are not shown again.
                    checkPtypeList = new HashObjectList();
                    if (list.Count == 0)
                    {
                        return;
                    }
                    // The form is disabled while rows are written and re-enabled on every path,
                    // including before an exception from CheckCanAppend is rethrown.
                    Form.IsTemporaryDisabled = true;
                    int ndx = grid.SelectedRowIndex;
                    foreach (IHashObject item in list)
                    {
                        // Duplicate products are skipped here and recorded by CheckPtype for the
                        // messages below.
                        if (!CheckPtype(grid, item))
                        {
                            HashObject rowData = ToRowData(grid, item);
                            try
                            {
                                grid.CheckCanAppend();
                            }
                            catch (System.Exception)
                            {
                                Form.IsTemporaryDisabled = false;
                                throw;
                            }
                            // A multi-item pick fills rows one after another from the selected row
                            // and stops once ndx reaches RowCount as read at that moment; row 3
                            // picked with four items and five rows fills rows 3 and 4 if the count
                            // stays 5. A single item replaces the selected row.
                            if (list.Count > 1)
                            {
                                if (ndx >= grid.RowCount)
                                {
                                    break;
                                }
                                if (ndx < grid.RowCount - 1)
                                {
                                    grid.ModifyRowData(ndx, rowData, true);
                                }
                                else if (ndx == grid.RowCount - 1)
                                {
                                    grid.ModifyRowData(ndx, rowData, true);
                                }
                                ndx++;
                            }
                            else
                            {
                                grid.ModifyRowData(ndx, rowData, true);
                            }

                        }
                    }
                    // Any duplicates start the ShowMessage chain before focus moves on.
                    if (checkPtypeList.Count > 0)
                    {
                        this.ShowMessage(grid);
                        Form.IsTemporaryDisabled = false;
                    }
                    else
                    {
                        Form.IsTemporaryDisabled = false;
                    }

                    // Focus moves to amount in PtypeGrid or discount in the other grid, ready for
                    // the next value.
                    grid.FocusSelectedRowColumn(grid.Name.Equals("PtypeGrid") ? "ptypetotal" : "discount");
                };
                ((GraspSelector)column.Selector).selectorCollForTc += delegate(bool isEnterPrice)
                {
                    // Rebuilds this column's selector mode whenever the selector asks for it.
                    UpdateTcMode(column, isEnterPrice);
                };
            }
        }


        /// <summary>
        /// Updates the tc mode.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="isEnterPrice">if set to <c>true</c> [is enter price].</param>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            //获取当前行代号和简称是否都为空
            bool isNull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            // Only code and name columns change: their mode is rebuilt from the multi-select
            // product selector with the category unit removed.
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                column.Mode = GraspSelectorManager.FindSelector("ptype", "ptypenormalmult");
                column.Mode.Units.Remove(SelectorUnit.CategorySelector);
                // When isEnterPrice is set, code columns use search type 10 and name columns 20.
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {          
                        column.SearchType = 20;
                    }
                }
                // BaseUnit ends up 0 on every call, and free, price edit and input-without-search
                // units are always added.
                column.BaseUnit = 0;
                column.Mode.Units.Add(SelectorUnit.FreeSelector);
                column.Mode.Units.Add(SelectorUnit.PriceEditSelector);
                column.Mode.Units.Add(SelectorUnit.InputWithoutSearch);

                string text = column.Selector.OwningEdit.Text;
                // Typed text removes the list unit; then an empty row adds the list and input
                // units back, while a filled row removes them, so the isNull result decides the
                // final mode.
                if (text != string.Empty)
                {
                    column.Mode.Units.Remove(SelectorUnit.ListSelector);
                }
                if (isNull)
                {
                    column.Mode.Units.Add(SelectorUnit.ListSelector);
                    column.Mode.Units.Add(SelectorUnit.InputWithoutSearch);
                    column.Mode.Units.Add(SelectorUnit.InputWithReturnSearch);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.ListSelector);
                    column.Mode.Units.Remove(SelectorUnit.InputWithoutSearch);
                    column.Mode.Units.Remove(SelectorUnit.InputWithReturnSearch);
                }
            }

        }

        #endregion
    }
}
