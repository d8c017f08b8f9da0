/*
 * Drives the VIP card form, which issues a new card or edits an existing one, chosen by the
 * "cMode" page parameter. Initialize reads the mode and card id, and InitForm fills the store
 * list, loads the existing record from ServerContext, then calls SetOtherInfo. SetOtherInfo
 * asynchronously fetches card types to set the feature checkboxes and money fields. Confirming
 * runs date, phone and opening-balance checks, then CheckBtypeDate, BeforeSaveData (store id,
 * optional password dialog) and SaveData, which resets the form through SetFormData. Photo
 * handlers and the sponsor lookup share state through PageParams and the fsCardno and IsEnter
 * fields.
 */
using CarpaServer.Other.VipCard.Proxy;
using SelneFen.Other.VipCard;
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using System.Collections;
using CarpaServer.Common.Proxy;
using CarpaServer.Base.Proxy;
using CarpaServer.Other.Proxy;
using CarpaClient.Other.VipCard;
using GraspControls;

namespace CarpaClient.Other
{
    /// <summary>
    /// Page action pairing VipCardInputForm with VipCardInputServiceProxy; Form and Service give
    /// the controls and the server calls used by every handler below.
    /// </summary>
    public class VipCardInputAction : PageAction<VipCardInputForm,VipCardInputServiceProxy>
    {
        /// <summary>
        /// Sponsor card number last accepted by a lookup, or loaded with an existing card;
        /// OnLostFocusSponorCardNoo puts it back when the user types something else.
        /// </summary>
        string fsCardno = string.Empty;
        /// <summary>
        /// Card id from page parameters; it keys the card-type query, the stored photo URL and the
        /// "cardId" save parameter.
        /// </summary>
        private int cardId = -1;
        /// <summary>
        /// New or edit mode, read once in Initialize; it decides which controls are enabled,
        /// whether a password can be requested, and the "A"/"M" edit type.
        /// </summary>
        private CardStatus mode;
        /// <summary>
        /// Existing card record from ServerContext, set only when not in New mode; it stays null
        /// for new cards, so a card-type change then zeroes the money fields.
        /// </summary>
        private IHashObject formDataObj;
        public VipCardInputAction(VipCardInputForm form) : base(form)
        {
        }

        public VipCardInputAction()
        {
        }

        protected override VipCardInputForm CreateForm()
        {
            // Loads the form layout from its GAML definition instead of building controls in code.
            return GamlReader.LoadForm<VipCardInputForm>("Other/VipCardInput.gaml");
        }

        /// <summary>
        /// mode and cardId must be read before InitForm, because InitForm, SetOtherInfo and
        /// SetImage all branch on them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            mode = PageParams.GetValue<CardStatus>("cMode");
            cardId = PageParams.GetValue<int>("cardid");
            InitForm();
            // Sets the limit and limit-type controls to the monetary-office and audit permission
            // values.
            Form.limit.Value = OperatorLimit.MonetaryOffice;
            Form.limittype.Value = OperatorLimit.ProceedAudit;           
            IniButtonDecimal();
        }

        //设置卡面值的小数
        private void IniButtonDecimal()
        {           
            // Precision is 9 integer digits plus the configured decimals; with DitTotal = 2,
            // precision is 11, scale 2, and GetMaxValue gives a cap of 999999999.99.
            Form.InitialSpentMoney.DecimalPrecision = 9 + DitDefInfo.DitTotal;
            Form.InitialSpentMoney.DecimalScale = DitDefInfo.DitTotal;
            Form.InitialSpentMoney.MaxValue = GetMaxValue(DitDefInfo.DitTotal);

            Form.TotalPayMoney.DecimalPrecision = 9 + DitDefInfo.DitTotal;
            Form.TotalPayMoney.DecimalScale = DitDefInfo.DitTotal;
            Form.TotalPayMoney.MaxValue = GetMaxValue(DitDefInfo.DitTotal);

            // Balance fields allow one more integer digit (10 + decimals) and get no MaxValue cap,
            // unlike the spend fields above.
            Form.InitialMoney.DecimalPrecision = 10 + DitDefInfo.DitTotal;//12+2
            Form.InitialMoney.DecimalScale = DitDefInfo.DitTotal;

            Form.TotalMoney.DecimalPrecision = 10 + DitDefInfo.DitTotal;//12+2
            Form.TotalMoney.DecimalScale = DitDefInfo.DitTotal;

            Form.RemainMoney.DecimalPrecision = 10 + DitDefInfo.DitTotal;//12+2
            Form.RemainMoney.DecimalScale = DitDefInfo.DitTotal;

            // Discount scale is two less than the discount decimal setting; with DitDiscount = 4
            // the discount shows 2 decimals.
            Form.VipCardDiscount.DecimalScale = DitDefInfo.DitDiscount - 2;
            Form.VipCardDiscount.DecimalPrecision = 9;
        }


        /// <summary>
        /// 初始化页面
        /// </summary>
        public void InitForm()
        {
            // The store list must be filled first, because the Stores value set from the record
            // and the SelectedIndex reset in SetOtherInfo both refer to its items.
            GetMenDian();        
            if (mode != CardStatus.New)
            {
                // Edit path: the card record is handed over through ServerContext under
                // "cardinfo", not fetched here.
                formDataObj = (IHashObject)ServerContext["cardinfo"];
                Form.VipCardType.Value = formDataObj.GetValue<int>("cardtypeid");
                Form.Stores.Value = formDataObj.GetValue<string>("savemenid");
                Form.VipCardState.Value = formDataObj.GetValue<int>("cardstate");
                Form.VipCardStateFullname.Text = GetCardStateFullname((int)Form.VipCardState.Value);
                SetOtherInfo(formDataObj);
                // Opening spend and opening points are locked once a card exists; SetOtherInfo
                // recomputes InitialIntegral later, and outside New mode that also comes out
                // false.
                Form.InitialSpentMoney.IsEnabled = false;
                Form.InitialIntegral.IsEnabled = false;
                // Sponsor count comes from ServerContext alongside the card record.
                Form.Sponornumber.Text = ServerContext["Sponorcount"].ToString();
                Form.SponorCardNo.IsEnabled = false;
                // Keeps the loaded sponsor number as the value to restore on lost focus.
                fsCardno = Form.SponorCardNo.Text;
            }
            else
            {
                // New card: state 0 ("in use"), money fields zeroed through SetOtherInfo(null),
                // issue date today, valid for one year.
                Form.VipCardState.Value = 0;
                Form.VipCardStateFullname.Text = GetCardStateFullname((int)Form.VipCardState.Value);
                SetOtherInfo(null);
                Form.IssuanceDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                Form.ValidDate.Text = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd");
            }
            // Clears any previous picture before SetImage, so a new card shows no photo.
            Form.ImagePhoto.ImageSource = null;
            SetImage();
        }

        private void SetImage()
        {
            // A new card has no stored photo yet, so no URL is set.
            if (mode == CardStatus.New) return;
            Form.ImagePhoto.Url = UpLoadImage.GetImageUrl("T_VIPGlyph", "cardid", cardId.ToString());
        }
        /// <summary>
        /// 设置界面其它会员类型信息
        /// </summary>
        /// <param name="moneyDateObj"></param>
        public void SetOtherInfo(IHashObject moneyDateObj )
        {
            // Asynchronous: the callback runs later and picks the type whose trimmed name equals
            // the text shown in the card-type box, matching on display text rather than id.
            Service.GetCardType("T",cardId, delegate(IList VipCardDB)
            {
                foreach (IHashObject VipCardObj in VipCardDB)
                {
                    if (VipCardObj.GetValue<string>("cardtypename").Trim() == Form.VipCardType.Text.Trim())
                    {
                        //获取折扣卡最近的折扣
                        Service.GetLastDiscount(VipCardObj.GetValue<string>("cardtypeid", string.Empty), PageParams.GetValue<string>("cardno", string.Empty), delegate(decimal result)
                        {
                            Form.VipCardDiscount.Text = result.ToString().Trim();
                        });
                        Form.DiscountCard.IsChecked = (VipCardObj.GetValue<int>("discountcard") == 1);
                        Form.IntegralCard.IsChecked = (VipCardObj.GetValue<int>("integral") == 1);
                        // Type flags are read as integers equal to 1, except "extend", which is
                        // compared to the string "T".
                        Form.LimitCard.IsChecked = (VipCardObj.GetValue<string>("extend") == "T");
                        Form.StoredValueCard.IsChecked = (VipCardObj.GetValue<int>("lssave") == 1);
                        Form.VipPriceCard.IsChecked = (VipCardObj.GetValue<int>("vipprice") == 1);
                        // Opening stored value is editable only for a stored-value type, when the
                        // context flag "initover" is true and the operator has the
                        // modify-opening-balance right.
                        Form.InitialMoney.IsEnabled = (Form.StoredValueCard.IsChecked == true && Convert.ToBoolean((ServerContext)["initover"]) == true && LimitUtils.Limit(Operator.OpName.OModifyInitBalance, OperatorLimit.MonetaryOffice));
                        // Opening points are editable only for an integral type, in New mode and
                        // with the same right.
                        Form.InitialIntegral.IsEnabled = (Form.IntegralCard.IsChecked == true && this.mode == CardStatus.New && LimitUtils.Limit(Operator.OpName.OModifyInitBalance, OperatorLimit.MonetaryOffice));
                        // A null record (new card, or reset after save) zeroes every money field;
                        // otherwise they come from the record's keys.
                        if (moneyDateObj == null)
                        {
                            Form.InitialSpentMoney.Text = "0";
                            Form.TotalPayMoney.Text = "0";
                            Form.TotalMoney.Text = "0";
                            Form.RemainMoney.Text = "0";
                            Form.InitialMoney.Text = "0";
                        }
                        else
                        {
                            Form.InitialSpentMoney.Text = moneyDateObj.GetValue<decimal>("initotal").ToString();
                            Form.TotalPayMoney.Text = moneyDateObj.GetValue<decimal>("nowtotal").ToString();
                            Form.TotalMoney.Text = moneyDateObj.GetValue<decimal>("sumsave").ToString();
                            Form.RemainMoney.Text = moneyDateObj.GetValue<decimal>("cursave").ToString();
                            Form.InitialMoney.Text = moneyDateObj.GetValue<decimal>("inisave").ToString();
                        }
                        // Point totals come from the record only for an integral type with a
                        // record; otherwise both are zero.
                        if (Form.IntegralCard.IsChecked && moneyDateObj != null)
                        {
                            Form.InitialIntegral.Text = moneyDateObj.GetValue<decimal>("iniintegralqty").ToString();
                            Form.TotalIntegral.Text = moneyDateObj.GetValue<decimal>("nowintegralqty").ToString();
                        }
                        else
                        {
                            Form.InitialIntegral.Text = "0";
                            Form.TotalIntegral.Text = "0";
                        }
                    }
                    // Runs for every returned type, matched or not: New mode selects the first
                    // store ("总店", value 0, added by GetMenDian), and the store box is disabled in
                    // either mode.
                    if (mode == CardStatus.New)
                    {
                        Form.Stores.SelectedIndex = 0;
                    }
                    Form.Stores.IsEnabled = false;

                }
            });
        }

        /// <summary>
        /// 确定按扭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ConfirmClick(object sender, EventArgs e)
        {
            // The form snapshot is taken before any prompt, and it is what GetFormDate later turns
            // into save parameters.
            IHashObject formObj = Form.SaveData();
            // Passes true to CheckError when the issue date is on or after the valid date, so the
            // valid date must be strictly later.
            UIUtils.CheckError(Convert.ToDateTime(Form.IssuanceDate.Text.Trim()) >= Convert.ToDateTime(Form.ValidDate.Text.Trim()),"有效止期必须大于签发日期！");
            // The duplicate-phone check runs only for a non-empty number and passes the card's own
            // id (0 if absent) along with the number.
            if(Form.Telephone.Text.Trim()!=""&&Service.CheckTelIsExist(Form.Telephone.Text.Trim(), formObj.GetValue<int>("cardid",0)))
            {
                // A result of 1 returns focus to the phone field without saving; any other result
                // continues along the same path as the no-duplicate branch.
                Galbenia.Windows.Common.MessageBox.Ask("电话号码重复，是否继续发卡？", new string[] { "是", "否" }, true, delegate(int onOk)
                {
                    if (onOk == 1)
                    {
                        Form.Telephone.Focus(true);
                    }
                    else
                    {
                        if (Valid())
                        {
                            Form.Btype.Focus();
                            // BeforeSaveData runs only inside the CheckBtypeDate callback.
                            Service.CheckBtypeDate(Form.Btype.Value.ToString(), delegate()
                            {
                                BeforeSaveData(formObj);
                            });
                        }
                    }
                });

            }
            else
            {
                if (Valid())
                {
                    Form.Btype.Focus();
                    Service.CheckBtypeDate(Form.Btype.Value.ToString(), delegate()
                    {
                        BeforeSaveData(formObj);
                    });
                }
            }
           
        }

        private void BeforeSaveData(IHashObject formObj)
        {
            // savePass starts empty, so modify saves and types without a stored balance send no
            // password.
            IHashObject objparam = GetFormDate(formObj);
            objparam["savePass"] = "";
            // Asynchronous: everything below runs once the store name has been resolved to an id.
            Service.GetStoreID( Form.Stores.Text, delegate(int storeID) {
                // Photo state from the upload and delete handlers is forwarded so the save can
                // handle the picture.
                objparam["filename"] = PageParams.GetValue<string>("filename");
                objparam["isSuccess"] = PageParams.GetValue<bool>("isSuccess", false);
                objparam["deleteFlag"] = PageParams.GetValue<bool>("deleteFlag", false);
                // Replaces the "saveStoreID" that GetFormDate copied from the form with the id
                // resolved from the store name.
                objparam["saveStoreID"] = storeID;
                // Edits skip the password step and save at once.
                if (mode != CardStatus.New)
                {
                    objparam["savePass"] = "";
                    SaveData(objparam);
                    return;
                }
                // For a new card, ChecklsSave and then CheckVipSave decide whether the type needs
                // a stored-value password; the second call is synchronous and reads
                // "return.VipSave".
                Service.ChecklsSave(Form.VipCardType.Value.ToString(), delegate(bool result) {
                    if (mode == CardStatus.New)
                    {
                        if (result)
                        {
                            IHashObject queryIHashObj = new HashObject();
                            queryIHashObj["cardtypeid"] = Form.VipCardType.Value;
                            IHashObject ihash = Service.CheckVipSave(queryIHashObj);
                            if (ihash.GetValue<bool>("return.VipSave"))
                            {
                                // Opens the password dialog in New mode, prefilled with the card
                                // number and holder name.
                                VipPasswordAlterAction action = new VipPasswordAlterAction();
                                IHashObject resultIHashObj = new HashObject();
                                resultIHashObj["cMode"] = VipPwdAlterMode.New;
                                resultIHashObj["szVipNo"] = Form.CardNumber.Text.Trim();
                                resultIHashObj["szHolder"] = Form.Holder.Text.Trim();
                                action.PageParams["vipPwdAlterObj"] = resultIHashObj;
                                action.ExecuteModal();
                                // OK saves with the password upper-cased; Cancel only clears
                                // savePass and does not call SaveData, so the card is not saved.
                                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                                {
                                    objparam["savePass"] = action.Form.NewPassword.Text.ToUpper();
                                    SaveData(objparam);
                                };
                                action.Form.Cancel += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                                {
                                    objparam["savePass"] = "";
                                };
                            }
                            else
                            {
                                SaveData(objparam);
                            }
                        }
                        else
                        {
                            SaveData(objparam);
                        }
                    }
                    else
                    {
                        SaveData(objparam);
                    }
                });
            });
        }

        /// <summary>
        /// 保存卡片数据
        /// </summary>
        private void SaveData(IHashObject obj)
        {
            // In Modify mode the form is closed with DoOk; SetFormData then resets the fields in
            // either mode, so a new card can be entered next.
            Service.SaveVipCard(obj, mode, delegate(int result)
            {
                if (mode == CardStatus.Modify)
                {
                    Form.DoOk();
                }
                SetFormData();
            });
        }


        /// <summary>
        /// 赋值
        /// </summary>
        public void SetFormData()
        {
            Form.ImagePhoto.ImageSource = null;
            // Clears photo state so the next card does not carry over the previous picture.
            PageParams["filename"] = string.Empty;
            PageParams["isSuccess"] = false;
            Form.CardNumber.Text = string.Empty;
            // Leaves the card-type selection as it was; both branches give the current index.
            Form.VipCardType.SelectedIndex = Form.VipCardType.SelectedIndex == 0 ? 0 : Form.VipCardType.SelectedIndex;
            Form.Holder.Text = string.Empty;
            Form.IssuanceDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            Form.ValidDate.Text = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd");
            // Default birthday, the same value DoBirthdayChanged puts back when the field is
            // cleared.
            Form.Birthday.Text = "1980-01-01";
            Form.Address.Text = string.Empty;
            Form.Telephone.Text = string.Empty;
            Form.Btype.Text = string.Empty;
            Form.VipCardState.Value = 0;
            Form.VipCardStateFullname.Text = GetCardStateFullname((int)Form.VipCardState.Value);
            Form.InitialSpentMoney.Value = 0;
            Form.Comment.Text = string.Empty;
            Form.SponorCardNo.Text = string.Empty;
            Form.CertificateNumber.Text = string.Empty;
            // Reapplies the card-type settings with a null record, zeroing the money and point
            // fields.
            SetOtherInfo(null);
            Form.CardNumber.Focus(true);
        }

        /// <summary>
        /// Maps state codes to labels: 0 in use, 1 suspended, 2 reported lost; any other code gives
        /// an empty label.
        /// </summary>
        private string GetCardStateFullname(int cardState)
        {
            switch (cardState) {
                case 0: return "使用";
                case 1: return "停用";
                case 2: return "挂失";
                default: return "";
            }
            
        }
 
        /// <summary>
        /// Checks the opening stored value only when it is editable; the allowed range is 0 to
        /// 100000 inclusive, so 100000 passes and 100000.01 fails.
        /// </summary>
        private bool Valid()
        {
            if (Form.InitialMoney.IsEnabled  )
            {
                if (Convert.ToDouble(Form.InitialMoney.Text.Trim()) > 100000||Convert.ToDouble(Form.InitialMoney.Text.Trim())<0)
                {
                    GraspMessageBox.Show("期初储值超过允许的范围，请重新录入！");
                    Form.InitialMoney.Focus(true);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 发卡包括修改需要传入的参数
        /// </summary>
        /// <param name="formObj"></param>
        /// <returns></returns>
        public IHashObject GetFormDate(IHashObject formObj)
        {
            // Maps the form's lowercase keys to the parameter names used by SaveVipCard; editType
            // is "A" for New mode and "M" otherwise.
            IHashObject objHash = new HashObject();
            objHash["editType"] = mode == CardStatus.New ? "A" :"M";
            objHash["cardId"] = cardId;
            objHash["cardNo"] = formObj["cardno"];
            objHash["handOutDate"] = formObj["handoutdate"];
            objHash["validDate"] = formObj["validdate"];
            objHash["cardTypeId"] = formObj["cardtype"];
            // The card state comes from the control, not from the form snapshot.
            objHash["cardState"] = Form.VipCardState.Value;
            objHash["holderName"] = formObj["holdername"];
            objHash["holderId"] = formObj["holderid"];
            objHash["holderBirth"] = formObj["holderbirthday"];
            objHash["holderTel"] = formObj["holdertel"];
            objHash["holderAdd"] = formObj["holderadd"];
            objHash["comment"] = formObj["comment"];
            objHash["BTypeID"] = formObj["btypeid"];
            objHash["initTotal"] = formObj["initotal"];
            objHash["initSave"] = formObj["inisave"];
            objHash["initIntegralQty"] = formObj["iniintegralqty"];
            objHash["saveStoreID"] = formObj["savestoreid"];
            // A missing sponsor card number becomes an empty string; other missing keys are copied
            // as they are.
            objHash["sponorcardno"] = formObj.GetValue<string>("sponorcardno", string.Empty);
            return objHash;
        }

        /// <summary>
        /// 卡类型改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCardTypeChange(object sender, EventArgs e)
        {
            // Reapplies the type settings with the loaded record, which is null for a new card, so
            // the money fields are then zeroed.
            SetOtherInfo(formDataObj);
        }

        /// <summary>
        /// 照片上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelPhoto(object sender, EventArgs e)
        {
            IHashObject obj = new HashObject();
            // Passes the photo category and the current file name, with the form and a size
            // argument, to the shared compress-and-upload routine.
            obj["baseType"] = "viptype";//照片类型
            obj["filename"] = PageParams.GetValue<string>("filename", string.Empty);//图片名
            UpLoadImage.ImageCompressManage(obj, Form, 83887L, false);
        }

        public void upDataImage(IHashObject obj)
        {
            // Stores the uploaded file name and success flag in PageParams, where BeforeSaveData
            // and DoDelPhoto read them, then previews the upload.
            var filename = obj.GetValue<string>("filename", string.Empty);
            PageParams["filename"] = filename;
            PageParams["isSuccess"] = obj.GetValue<bool>("isSuccess", false);
            Form.ImagePhoto.Url = UpLoadImage.GetUpDateImageUrl(filename);
        }

        /// <summary>
        /// 照片删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDelPhoto(object sender, EventArgs e)
        {
            // Returns without asking when no picture is shown or the bitmap has zero height.
            if (Form.ImagePhoto.ImageSource == null || (Form.ImagePhoto.ImageSource as System.Windows.Media.Imaging.BitmapSource).PixelHeight == 0)
            {
                return;
            }
            GraspMessageBox.Confirm("是否要删除该图片", delegate(bool Ok)
            {
                if (!Ok)
                {
                    return;
                }
                Form.ImagePhoto.ImageSource = null;
                // The server file is deleted only when this session's upload succeeded; deleteFlag
                // is set on every confirmed delete and sent with the save.
                if (PageParams.GetValue<bool>("isSuccess"))
                {
                    UploadImageServiceProxy service = new UploadImageServiceProxy();
                    IHashObject objParam = new HashObject();
                    objParam["filename"] = PageParams.GetValue<string>("filename", string.Empty);//图片名
                    service.DeleteFile(objParam, null);
                    PageParams["isSuccess"] = false;
                }
                PageParams["deleteFlag"] = true;
            });
        }

        internal void OnImageClick(object sender, EventArgs e)
        {
            // Shows the image using the uploaded file name (empty if none) and the current URL.
            UpLoadImage.ViewImage(PageParams.GetValue<string>("filename", string.Empty), Form.ImagePhoto.Url);
        }

        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help topic for card issuing.
            HelpOcx ocx = new HelpOcx();
            ocx.UseHelpChm("会员卡发卡");
        }

        internal void DoBirthdayChanged(object sender, EventArgs e)
        {
            // A cleared birthday is set back to 1980-01-01, matching the reset default.
            if (string.IsNullOrEmpty(this.Form.Birthday.Text.Trim()))
            {
                this.Form.Birthday.Text = "1980-01-01";
            }
        }

        internal void DoIssuanceDateChanged(object sender, EventArgs e)
        {
            // A cleared issue date falls back to the login date.
            if (string.IsNullOrEmpty(this.Form.IssuanceDate.Text.Trim()))
            {
                this.Form.IssuanceDate.Text = UserInfo.LoginDate;
            }
        }
        internal void DoValidDateChanged(object sender, EventArgs e)
        {
            // A cleared valid date also falls back to the login date.
            if (string.IsNullOrEmpty(this.Form.ValidDate.Text.Trim()))
            {
                this.Form.ValidDate.Text = UserInfo.LoginDate;
            }
        }
        internal void DoInitialMoneyChanged(object sender, EventArgs e)
        {
            // Total and remaining stored value copy the opening amount, since nothing has been
            // added or spent yet.
            this.Form.TotalMoney.Text = this.Form.InitialMoney.Text;
            this.Form.RemainMoney.Text = this.Form.InitialMoney.Text;
        }

        private decimal GetMaxValue(int ditDef)
        {
            // Builds nine integer 9s plus ditDef decimal 9s; ditDef = 2 gives "999999999.99".
            string temp = "999999999";
            string dit="";
            for (int i = 0; i < ditDef; i++)
            {
                dit = dit + "9";
            }
            return Convert.ToDecimal(temp+"."+dit);
        }
        /// <summary>
        /// 查找有权限的门店
        /// </summary>
        public void GetMenDian()
        {
            // Synchronous store query; the head store "总店" with value 0 is added ahead of the
            // returned stores, then the first item is selected.
            IList iList = Service.GetMenInfo(0, "");
            ListItem li = new ListItem();
            li.Text = "总店";
            li.Value = 0;
            Form.Stores.Items.Add(li);
            foreach (IHashObject cObj in iList)
            {
                ListItem itD = new ListItem();
                itD.Text = cObj.GetValue<string>("menname", "");
                itD.Value = cObj.GetValue<int>("menid", 0);
                Form.Stores.Items.Add(itD);
                
            }
            
            Form.Stores.SelectedIndex = 0;
        }

        #region 查询介绍人信息
        /// <summary>
        /// 选择介绍人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoButtonClickSponorCardNo(object sender, EventArgs e)
        {
            // Button path: ActMode 1 opens the query dialog without a prefilled card number.
            ButtonEdit edit = sender as ButtonEdit;
            SelectVipCondData(edit, 0, 1);
        }
        /// <summary>
        /// 快捷键选择介绍人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoKeyDownSponorCardNo(object sender, EventArgs e)
        {
            // Each key press clears IsEnter; Enter (key code 13) starts a quick lookup of the
            // typed card number.
            IsEnter = false;
            ButtonEdit edit = sender as ButtonEdit;
            if ((e as System.Windows.Input.KeyEventArgs).PlatformKeyCode == 13)
            {
                SelectVipCondData(edit, 0, 0);
            }
        }
        /// <summary>
        /// 切换焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLostFocusSponorCardNoo(object sender, EventArgs e)
        {
            // Typed text that differs from the last accepted number is replaced by it; an emptied
            // box is left empty.
            if (fsCardno != Form.SponorCardNo.Text && Form.SponorCardNo.Text.Trim() != string.Empty)
            {
                Form.SponorCardNo.Text = fsCardno;
            }
        }
        //标记是否已加载数据
        private bool IsEnter;
        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="edit">控件</param>
        /// <param name="SFlag">查询标志</param>
        /// <param name="ActMode">1按钮调用</param>
        internal void SelectVipCondData(ButtonEdit edit, int SFlag, int ActMode)
        {
            // Consumes the flag set by a quick-entry match, so a follow-up call right after it
            // does nothing.
            if (IsEnter)
            {
                IsEnter = false;
                return;
            }
            string szcardno;
            string szname;
            szcardno = string.Empty;
            szname = string.Empty;
            // Only the Enter-key path with SFlag 0 uses the typed card number; the button path
            // sends an empty query.
            if (ActMode == 0 && SFlag == 0)
            {
                szcardno = Form.SponorCardNo.Text.Trim();
                szname = "";
            }
            VipQueryCondSVAction action = new VipQueryCondSVAction();
            action.PageParams["CondFlag"] = 1;
            action.PageParams["szcard"] = szcardno;
            action.PageParams["szname"] = szname;
            // A quick lookup runs only when there is search text; otherwise the dialog opens
            // directly.
            if ((SFlag == 0 && ActMode == 0 && szcardno != "")
            || (SFlag == 1 && ActMode == 0 && szname != ""))
            {
                //快捷输入
                IHashObject obj = new HashObject();
                VipQueryCondServiceProxy service = new VipQueryCondServiceProxy();
                // Synchronous query using the dialog's page parameters as the condition.
                obj = service.GetVipInfo(action.PageParams);
                int rowcount = 0;
                rowcount = obj.GetValue<int>("rowcount");
                // Exactly one match: a suspended or lost card (state 1 or 2), an expired card, or
                // a sponsor at the reward limit is rejected; otherwise the number is accepted and
                // IsEnter is set.
                if (rowcount == 1)
                {
                    if (obj != null)
                    {
                        if (obj.GetValue<int>("cardstate") == 1 || obj.GetValue<int>("cardstate") == 2)//状态为挂失和暂停
                        {
                            Form.SponorCardNo.Focus(true);
                            UIUtils.CheckError(true, "该卡已经停用或挂失");
                        }

                        if (obj.GetValue<int>("validdateflag") == 1)//超过有效期
                        {
                            Form.SponorCardNo.Focus(true);
                            UIUtils.CheckError(true, "该卡不在有效期内！");
                        }
                        //检查介绍人的奖励人数是否超上限           
                        if (Service.CheckRewardPersonLimit(obj.GetValue<string>("cardno"), 1))
                        {
                            Form.SponorCardNo.Focus(true);
                            UIUtils.CheckError(true, "介绍人的会员获奖励人数已达上限，不能选择！");
                        }
                    }
                    Form.SponorCardNo.Text = obj.GetValue<string>("cardno");
                    fsCardno = Form.SponorCardNo.Text;
                    IsEnter = true;
                    return;
                }
                // No match reports that no card was found; more than one match falls through to
                // the selection dialog.
                UIUtils.CheckError(rowcount == 0, "没有找到符合条件的会员卡。");
            }
            //按钮输入 或者快捷输入找到多条数据
            action.ExecuteModal();
            // The dialog's OK handler repeats the state, validity and reward-limit checks before
            // accepting the chosen card number.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {

                if (action.resultObj != null)
                {
                    if (action.resultObj.GetValue<int>("cardstate") == 1 || action.resultObj.GetValue<int>("cardstate") == 2)//状态为挂失和暂停
                    {
                        Form.SponorCardNo.Focus(true);
                        UIUtils.CheckError(true, "该卡已经停用或挂失");
                    }

                    if (action.resultObj.GetValue<int>("validdateflag") == 1)//超过有效期
                    {
                        Form.SponorCardNo.Focus(true);
                        UIUtils.CheckError(true, "该卡不在有效期内！");
                    }
                    //检查介绍人的奖励人数是否超上限           
                    if (Service.CheckRewardPersonLimit(action.resultObj.GetValue<string>("cardno"), 1))
                    {
                        Form.SponorCardNo.Focus(true);
                        UIUtils.CheckError(true, "介绍人的会员获奖励人数已达上限，不能选择！");
                    }
                }
                Form.SponorCardNo.Text = action.resultObj.GetValue<string>("cardno");
                fsCardno = Form.SponorCardNo.Text;
            };
        }        
        #endregion
    }
}
