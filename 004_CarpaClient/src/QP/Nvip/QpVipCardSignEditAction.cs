/*
 * Drives the edit page for a member card. It loads the form layout and decides which controls are
 * enabled from the requested operation, user permissions and configuration. It also reacts to
 * field changes by filling related values from the server. Saving goes through doConfirm or
 * doOKCharge: they validate the gathered form data and, for batches, build a comma-joined list of
 * card serials with GetVipCardBatch. Then they either save directly, or first read the physical
 * card through VipCardReaderRunner and write the new card id back after the save. The operation
 * flags set during Initialize and the IsCz snapshot are the state that later handlers consult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Browser;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using CarpaServer.QP.Nvip.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.QP.QP_Bill_Selector;
using CarpaClient.Plug;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Vch;

namespace CarpaClient.QP.Nvip
{
	public partial class QpVipCardSignEditAction : GridModelAction<QpVipCardSignEditForm, QpVipCardSignEditServiceProxy>
	{
        /// <summary>
        /// Operation flags, set from the "oper" page parameter by _InInOper; one call sets at most
        /// one of them, and an unknown or empty operation leaves all of them false.
        /// </summary>
        private bool IsAdd = false;
        private bool IsModify = false;
        private bool IsCopy = false;
        private bool Isbatch = false;        
        private bool IsView = false;
        /// <summary>
        /// Snapshot of the stored-value checkbox taken in IntDataBind, so doChkChange can tell a
        /// card that was already stored-value when loaded from one just ticked in this session.
        /// </summary>
        bool IsCz = false;
        /// <summary>
        /// Starts true and is cleared only by doReadVipCard; while it is true, Initialize locks the
        /// editors of a card opened for modification when a card reader is configured.
        /// </summary>
        private bool isReadCard = true;
        
        public QpVipCardSignEditAction(QpVipCardSignEditForm form)
            : base(form)
        {
        }

        public QpVipCardSignEditAction()
            : base()
        {

        }

        /// <summary>
        /// Builds the form from its GAML layout file.
        /// </summary>
        protected override QpVipCardSignEditForm CreateForm()
        {
            return GamlReader.LoadForm<QpVipCardSignEditForm>("QP/Nvip/QpVipCardSignEdit.gaml");
        }

        public override void Initialize()
        {
            // Order matters: the base setup runs first so Form and PageParams are ready, the flags
            // are parsed before IntDataBind and the enabling rules that read them.
            base.Initialize();
            _InInOper(PageParams.GetValue<string>("oper", ""));
            VaildPrintAndExport();
            IntDataBind();
            // The charge button needs all three: the stored-value box ticked, an existing card
            // being modified or copied, and the stored-value charge permission.
            Form.btnOKCharge.IsEnabled = Form.IsCz.IsChecked && (IsModify || IsCopy) && Limit.LIMIT_QP_VIPCZ_BILL;
            if (IsModify)//修改
            {
                // Opening money and opening points of an existing card stay editable only with the
                // initial-data edit permission.
                Form.BeginMoney.IsEnabled = Limit.LIMIT_VIPCARD_INIDATA_EDIT;
                Form.BeginCent.IsEnabled = Limit.LIMIT_VIPCARD_INIDATA_EDIT;
            }
            //会员卡管理是否显示“读取实体卡”按钮，而设置单据顶部始终不显示该按钮
            if (Form.btnReadVipCard.IsVisible)
            {
                // The read-card button follows the OK button's state, so it cannot be used when
                // saving is blocked.
                Form.btnReadVipCard.IsEnabled = Form.btnOk.IsEnabled;
            }
            //use va card
            if (UserConfig.UseCardReaderEquipment && IsModify && isReadCard)
            {
                //must be readonly
                foreach (var con in Form.Controls)
                {
                    // With a card reader in use, a card opened for modification has every text
                    // editor and checkbox disabled; buttons are untouched.
                    if (con is ITextEditControl || con is CheckBox)
                    {
                        con.IsEnabled = false;
                    }
                }
            }
        }

        private void _InInOper(string oper)
        {
            // Maps the operation string to its flag by exact, case-sensitive comparison.
            if (oper == "add") IsAdd = true;
            else if (oper == "copy") IsCopy = true;
            else if (oper == "isbatch") Isbatch = true;
            else if (oper == "modify") IsModify = true;
            else if (oper == "view") IsView = true;
        }

        public void IntDataBind()
        {
            // Records the initial stored-value state before any user change; see the IsCz field.
            IsCz = Form.IsCz.IsChecked;

            // Resets the discount type to its first entry; doChangeLx and doTextChange later
            // overwrite it from the chosen card type.
            Form.DiscountType.SelectedIndex = 0;

            // When configuration binds the employee to the logged-in user and that user is not a
            // super admin, new, copied and batch cards get the current user as employee and the
            // field is locked.
            if ((IsAdd || IsCopy || Isbatch) && UserConfig.BillEditEmployee && !UserInfo.IsSuperAdmin)
            {
                // The display field is written into the data controller as well as the editor, so
                // the saved data carries the name and not only the id.
                Form.DataController.SetValue(Form.etypeFullName.DisplayField, UserInfo.UserName);
                Form.etypeFullName.Text = UserInfo.UserName;
                Form.etypeFullName.Value = UserInfo.UserID;
                Form.etypeFullName.IsEnabled = false;
            }
            else if(IsModify && UserConfig.BillEditEmployee && !UserInfo.IsSuperAdmin)
            {
                // Modifying keeps the stored employee but still locks the field for non-admins.
                Form.etypeFullName.IsEnabled = false;
            }

            if (IsCopy)
            {
                // A copied card gets the current system date as its issue date instead of the
                // source card's date.
                Form.CreateDate.Text = SysData.CruDate;
            }
        }

        private void VaildPrintAndExport()
        {
            //VaildPrintAndExport
            (Form.btnPrint.Action as ReportAction).AllowPrint = Limit.LIMIT_QP_VIPCARDSET_PRINT;
            (Form.btnPrint.Action as ReportAction).AllowExport = Limit.LIMIT_QP_VIPCARDSET_EXPORT;
            // The print button is hidden only when neither printing nor exporting is permitted;
            // otherwise the report action enforces each permission separately.
            if (!Limit.LIMIT_QP_VIPCARDSET_PRINT && !Limit.LIMIT_QP_VIPCARDSET_EXPORT)
            {
                Form.btnPrint.IsVisible = false;
            }
            // Export from both detail grids uses the same export permission as the report.
            Form.GridServiceLimt.AllowExport = Limit.LIMIT_QP_VIPCARDSET_EXPORT;
            Form.RemindEventGrid.AllowExport = Limit.LIMIT_QP_VIPCARDSET_EXPORT;
        }

        public override void RefreshUI()
        {
            // Read-only mode is applied only when the parameter is true; a false value does not
            // re-enable anything.
            bool isReadOnly = PageParams.GetValue<bool>("isreadonly", false);
            if (isReadOnly) FormSetReadonly(isReadOnly);
        }

        private void FormSetReadonly(bool isReadOnly)
        {
            // Both detail grids become read-only whatever the argument.
            Form.GridServiceLimt.IsReadOnly = true;
            Form.RemindEventGrid.IsReadOnly = true;

            foreach (var con in Form.Controls)
            {
                if (con is ITextEditControl)
                {
                    (con as ITextEditControl).IsReadOnly = true;
                }
                else if (con is Button)
                {
                    // Close and Print stay usable so a read-only card can still be dismissed and
                    // printed; every other button is disabled.
                    if (con.Name == "btnClose" || con.Name == "btnPrint")
                    {
                        con.IsEnabled = true;
                    }
                    else
                    {
                        con.IsEnabled = false;
                    }
                }
                else if (con is CheckBox)
                {
                    (con as CheckBox).IsEnabled = false;
                }
            }
        }

        public void doChangeLx(Object sender, EventArgs e)
        {
            // The dropdown value is the card type id; an empty id skips the lookup.
            String typeid = Convert.ToString(((DropDownEdit)sender).Value);

            if (!String.IsNullOrEmpty(typeid))
            {
                // Asynchronous: the discount, repair discount, car wash price, end date and points
                // flag are filled when the card type arrives.
                Service.GetVipCardType(typeid, result =>
                {
                    Form.DiscountType.Value = result.GetValue<Int32>("discounttype");
                    Form.RepairItemsDiscount.Value = result.GetValue<decimal>("repairitemsdiscount");
                    Form.CarWashPrice.Value = result.GetValue<decimal>("carwashprice");
                    Form.EndDate.Value = getdate(result);
                    Form.ifjf.Value = result.GetValue<bool>("ifjf");
                });
            }
        }

        /// <summary>
        /// Computes the expiry date from now using the type's validity unit and length.
        /// </summary>
        private DateTime getdate(IHashObject list)
        {
            DateTime date = DateTime.Now;
            // validtype "0" adds years, "1" months and "2" days of validdate; any other value
            // returns the current time. Example: validtype "1" with validdate 6 gives now plus six
            // months.
            switch (list["validtype"].ToString())
            {
                case "0":
                    date = System.DateTime.Now.AddYears(Convert.ToInt32(list["validdate"]));
                    break;
                case "1":
                    date = System.DateTime.Now.AddMonths(Convert.ToInt32(list["validdate"]));
                    break;
                case "2":
                    date = System.DateTime.Now.AddDays(Convert.ToInt32(list["validdate"]));
                    break;
            }
            return date;
        }

        public void doChkChange(Object sender, EventArgs e)
        {
            // A card whose VipCardId is not -1 and which was stored-value when loaded cannot be
            // unticked; the box is re-ticked, charging re-enabled and a message shown.
            if (!Form.IsCz.IsChecked && Form.VipCardId.Value.ToString() != "-1" && IsCz)
            {
                Form.IsCz.IsChecked = true;
                Form.btnOKCharge.IsEnabled = true;
                Galbenia.Windows.Common.MessageBox.Show("会员储值属性保存后不允许取消！");
                return;
            }

            // The opening stored amount is editable only when inicanmodify is "t"
            // (case-insensitive) and iniModifyTotal is "1"; in every other case it ends read-only
            // or unchanged.
            if (Form.inicanmodify.Value.ToString().ToLower() == "t")
            {
                if (Form.iniModifyTotal.Value.ToString() == "1")
                {
                    if (Form.IsCz.IsChecked)
                    {
                        Form.qCczMoney.IsReadOnly = false;
                    }
                    else
                    {
                        Form.qCczMoney.IsReadOnly = true;
                        // Unticking zeroes the opening amount and recomputes the balance as
                        // opening plus accumulated, rounded to 2 places; e.g. 0 + 150.456 gives
                        // 150.46.
                        Form.qCczMoney.Value = 0;
                        Form.cZyeMoney.Value = Math.roundTo(Convert.ToDecimal(Form.qCczMoney.Value)
                           + Convert.ToDecimal(Form.lJczMoney.Value), 2);
                    }
                }
                else
                {
                    Form.qCczMoney.IsReadOnly = true;
                }
            }
            // A8不允许修改期初储值
            if (AppUtilsClient.produceName == "A8") Form.qCczMoney.IsReadOnly = true;
        }

        public void doChangeTotal(Object sender, EventArgs e)
        {
            // Balance is the opening amount plus the accumulated charges, with no rounding here;
            // e.g. 100 + 50 gives 150.
            Form.cZyeMoney.Value = Convert.ToDecimal(Form.qCczMoney.Value) + Convert.ToDecimal(Form.lJczMoney.Value);
        }

        public void doConfirm(Object sender, EventArgs e)
        {
            string sVipCardArr = String.Empty;
            // Batch mode needs a non-zero count and at least one serial; both are checked through
            // UIUtils.CheckError.
            if (Convert.ToBoolean(Form.isbatch.Value))
            {
                UIUtils.CheckError(Form.numVipCard.TextEditor.Text == "0", "录入个数不能为0！");
                sVipCardArr = GetVipCardBatch();
                UIUtils.CheckError(string.IsNullOrEmpty(sVipCardArr), "当前规则下不能生成任何会员卡，请确认！");
            }

            // The pinyin code is generated from the member name only when the user left it blank.
            if (Form.Pycode.Text == "") Form.Pycode.Text = StringUtils.GetPinyinCode(StringUtils.GetPinyinCode(Form.Bname.Value.ToString()));

            // Collects the form data that is validated and sent to the server; the batch serial
            // list and batch flag are added on top.
            IHashObject data = Form.SaveData(false, false);
            if (Convert.ToBoolean(Form.isbatch.Value)) data["vipcardarr"] = sVipCardArr;
            data["isbatch"] = Form.isbatch.Value;

            // The expiry date may not fall before the issue date.
            UIUtils.CheckError(Form.EndDate.Date < Form.CreateDate.Date, "会员卡有效期不能小于发卡日期！");
            // A filled-in settlement unit is checked synchronously with the server; if it is
            // invalid or out of the user's scope a message is shown and nothing is saved.
            if (Form.BtypeFullName.Text != ""
                && !Service.IsVaildBtype(data.GetValue<string>("btypeid")))
            {
                Galbenia.Windows.Common.MessageBox.Show(String.Format("您所填写[{0}]不是一个有效的往来单位，或者该往来单位不在您的管辖范围内！", Form.BtypeFullName.Text));
                return;
            }
            //A8、V3系统不需要该字段
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                // The wash-times field is removed from the data for the A8 and V3 products.
                data.Remove("iswashtimes");
            }
            // Every limited-repair row needs a member price and an allowed count from 0 to 9999
            // inclusive.
            IList servicelimit = data.GetValue<IList>("servicelimit");
            if (servicelimit != null && servicelimit.Count > 0)
            {
                foreach (HashObject each in servicelimit)
                {
                    UIUtils.CheckError(each.GetValue<decimal?>("vipprice") == null, "限次维修项目的会员价必须填写！");
                    UIUtils.CheckError(each.GetValue<decimal>("allowusedtimes") < 0 || each.GetValue<decimal>("allowusedtimes") > 9999, "限次维修项目的允许消费次数必须大于等于0,小于等于9999！");
                }
            }
            // Every reminder row needs a reminder date.
            IList remindevent = (IList)data["remindevent"];
            if (remindevent != null && remindevent.Count != 0)
            {
                foreach (HashObject each in remindevent)
                {
                    UIUtils.CheckError(string.IsNullOrEmpty(each.GetValue<string>("reminddate")), "提醒事件必须填写提醒时间！");
                }
            }

            // With a card reader configured the physical card is read and written as part of the
            // save; otherwise the data is saved directly.
            if (UserConfig.UseCardReaderEquipment)
            {
                WriteVipCardAndSaveData(data);
            }
            else
            {
                SaveData(data);
            }
        }

        /// <summary>
        /// Initialises the reader and reads the card before saving, so SaveData can write the new
        /// card id to it afterwards.
        /// </summary>
        void WriteVipCardAndSaveData(IHashObject data, bool isCZ = false)
        {
            VipCardReaderRunner runner = new VipCardReaderRunner(UserConfig.VipCardType);
            runner.VipCardReaderInit();
            // If initialisation fails an alert is shown and nothing is saved.
            if (!runner.IsInitSucc)
            {
                UIUtils.CheckAlert(true, "设备初始化失败，请检查设备是否准备就绪！");
                return;
            }
            else
            {
                string retValue = runner.VipCardReaderRead();
                // A read result of "wrong", in any letter case, means the card could not be read;
                // an alert is shown and nothing is saved.
                if (retValue.ToLower().Equals("wrong"))
                {
                    UIUtils.CheckAlert(true, "会员卡异常，请检测会员卡是否正确放置！");
                }
                else
                {
                    //判断读取的id是否已存在多人使用
                    int vipcardid = 0;
                    // A numeric read result is an existing card id; anything else goes straight to
                    // saving.
                    if(int.TryParse(retValue, out vipcardid))
                    {
                        IHashObject dataInfo = Service.ReadVipCardInfo(vipcardid + "");
                        // If that id already belongs to a card with a different code
                        // (case-insensitive compare), the user must confirm the overwrite;
                        // choosing the first option saves, the second does nothing.
                        if(dataInfo != null && dataInfo.Count > 0 && !dataInfo.GetValue<string>("vipcardcode", "").ToLower().Equals(Form.VipCardCode.Value.ToString().ToLower()))
                        {
                            MessageBox.Ask("该会员卡已经存在会员：" + dataInfo.GetValue<string>("vipcardcode", "") + "\r\n\r\n继续该会员卡将被覆盖为：" + Form.VipCardCode.Value.ToString() + "\r\n\r\n是否继续？",
                    new string[2] { "是", "否" }, true, onOk =>
                    {
                        if (onOk == 0)
                        {
                            SaveData(data, runner, isCZ);
                        }
                        else
                        {

                        }
                    });
                        }
                        else
                        {
                            SaveData(data, runner, isCZ);
                        }
                    }
                    else
                    {
                        SaveData(data, runner, isCZ);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Saves, then writes the new card id to the physical card. The result list is handled per
        /// entry: "ok" entries continue, others only show their message.
        /// </summary>
        void SaveData(IHashObject data, VipCardReaderRunner runner, bool isCZ = false)
        {
            string vipcardid = string.Empty;
            string vipcardcode = data.GetValue<string>("vipcardcode", "");
            Service.Save(data, resultList =>
            {
                foreach (HashObject result in resultList)
                {
                    if (result.GetValue<string>("type") == "ok")
                    {
                        // The new id is fetched synchronously by card code, as the save result
                        // does not carry it.
                        vipcardid = Service.GetVipCardId(vipcardcode);
                        if (!String.IsNullOrEmpty(vipcardid))
                        {
                            // If writing the card fails for a new card, the record just saved is
                            // deleted and an alert shown. The return leaves the whole callback, so
                            // later results are skipped. When modifying, a failed write is
                            // ignored.
                            if (!runner.VipCardReaderWrite(vipcardid) && !this.IsModify)
                            {
                                Service.DelVipCard(vipcardid);
                                UIUtils.CheckAlert(true, "写入会员卡失败，请检设备是否正常！");
                                return;
                            }
                        }
                        MessageBox.Show(result.GetValue<string>("message"), () =>
                        {
                            // After the message is dismissed the form closes when a keyword was
                            // passed or the operation is "add" (also the default when absent);
                            // otherwise it refreshes in place.
                            if (!String.IsNullOrEmpty(this.PageParams.GetValue<string>("keyword")) || this.PageParams.GetValue<string>("oper", "add").Equals("add"))
                            {
                                Form.Close();
                                if (isCZ)
                                {
                                    // When charging, a card whose deleted value is "2" is refused.
                                    // Otherwise the charge page opens as a new window with all
                                    // saved data copied into its page parameters.
                                    UIUtils.CheckError(data.GetValue<string>("deleted") == "2", "该会员卡已停用,不能充值！");
                                    PageAction action = ObjectFactory.Create<PageAction>(typeof(VipAddMoneyBillAction));
                                    data.CopyTo(action.PageParams);
                                    action.ExecuteMDI();
                                }
                            }
                            else
                            {
                                Form.Refresh();
                            }
                        });
                    }
                    else
                    {
                        MessageBox.Show(result.GetValue<string>("message"));
                    }
                }
            });
        }

        /// <summary>
        /// Same flow as the reader overload but without touching a physical card.
        /// </summary>
        void SaveData(IHashObject data, bool isCZ = false)
        {
            Service.Save(data, resultList =>
            {
                foreach (HashObject result in resultList)
                {
                    if (result.GetValue<string>("type") == "ok")
                    {
                        // The close, refresh and charge logic runs only after the user dismisses
                        // the success message.
                        MessageBox.Show(result.GetValue<string>("message"), () =>
                        {
                            if (!String.IsNullOrEmpty(this.PageParams.GetValue<string>("keyword")) || this.PageParams.GetValue<string>("oper", "add").Equals("add"))
                            {
                                Form.Close();
                                if (isCZ)
                                {
                                    UIUtils.CheckError(data.GetValue<string>("deleted") == "2", "该会员卡已停用,不能充值！");
                                    PageAction action = ObjectFactory.Create<PageAction>(typeof(VipAddMoneyBillAction));
                                    data.CopyTo(action.PageParams);
                                    action.ExecuteMDI();
                                }
                            }
                            else
                            {
                                Form.Refresh();
                            }
                        });
                    }
                    else
                    {
                        MessageBox.Show(result.GetValue<string>("message"));
                    }
                }
            });
        }

        public void doClose(Object sender, EventArgs e)
        {

        }

        public void doEmpEnterPress(Object sender, EnterPressEventArgs e)
        {
            
        }

        public void doAddCardTypeRepairItems(Object sender, EventArgs e)
        {
            
        }

        public void doRemindEventGridCellBeginEdit(Object sender, DataGridCellBeginEditEventArgs e)
        {
            QpVipCardSignEditForm form = Form;
            DataGrid grid = (DataGrid)sender;

            // Remembers the grid being edited in the shared currentGrid field.
            currentGrid = (DataGrid)sender;

            int rowIndex = e.RowIndex;
            String fieldname = e.Column.DataField;
            // Editing any column other than the reminder content is cancelled until the row exists
            // and has a remindcontent key, so content must be entered first.
            if (fieldname != "remindcontent")
            {
                IHashObject data = (HashObject)e.RowData;
                if (data == null || !data.ContainsKey("remindcontent"))
                {
                    e.Cancel = true;
                }
            }
        }

        public void doRemindEventGridSelectionBeforeChanged(Object sender, EventArgs e)
        {
            // Before the selection moves, a selected row with empty reminder content has its row
            // data cleared through the grid.
            IHashObject data = (sender as DataGrid).SelectedRowData;

            if (data == null)
                return;

            string content = data.GetValue<string>("remindcontent");

            if (string.IsNullOrEmpty(content))
            {
                (sender as DataGrid).ClearSelectedRowData();
            }
        }

        public void onNotify(Object sender, EventArgs e)
        {
            // Receives the record chosen in the bill selector and copies vehicle and settlement
            // unit fields into the form.
            QPSelectorNotifyEventArgs e2 = (QPSelectorNotifyEventArgs)e;
            Form.AutoType.Text = e2.Data.GetValue<string>("autotypename");
            Form.Color.Text = e2.Data.GetValue<string>("color");
            Form.btypeFullName.Value = e2.Data.GetValue<string>("btypeid");
            Form.btypeFullName.Text = e2.Data.GetValue<string>("bfullname");

            // Two separate editors whose names differ only in letter case both receive the
            // settlement unit id and name.
            Form.BtypeFullName.Value = e2.Data.GetValue<string>("btypeid");
            Form.BtypeFullName.Text = e2.Data.GetValue<string>("bfullname");
            if (!string.IsNullOrEmpty(e2.Data.GetValue<string>("btypeid")))
            {
                // Member contact fields are then filled asynchronously from the unit's first
                // contact; a null result leaves them as they are.
                Service.GetBtypeInfo(e2.Data.GetValue<string>("btypeid"), result =>
                {
                    if (result == null) return;

                    Form.Bname.Value = result.GetValue<string>("linkman1");
                    Form.Pycode.Text = StringUtils.GetPinyinCode(StringUtils.GetPinyinCode(Form.Bname.Value.ToString()));
                    // The contact's sex flag maps true to 1 and false to 0.
                    Form.Bsex.Value = result.GetValue<Boolean>("linksex1") ? 1 : 0;
                    Form.Bbirthday.Value = result.GetValue<String>("linkbirthday1");
                    Form.Btel.Value = result.GetValue<String>("linkmobile1");
                    Form.Baddr.Value = result.GetValue<string>("linkaddress1");
                    Form.Bpostcode.Value = result.GetValue<string>("linkpost1");
                });

            }
        }

        public void onChange(Object sender, EventArgs e)
        {

            // Clearing the plate number also clears the vehicle type and colour, text and value.
            if (Form.PlateNumber.Text == "")
            {
                Form.AutoType.Text = "";
                Form.AutoType.Value = "";
                Form.Color.Text = "";
                Form.Color.Value = "";
            }
        }

        public void doInitReportDetailData(Object sender, ReportInitDetailDataEventArgs e)
        {
            DataGrid grid = e.Grid;
            IHashObject data = e.Data;

            // Tags each detail row for the report: rows from the limited-repair grid get that
            // label and rows from any other grid get the reminder label.
            data["gridtype"] = grid == Form.GridServiceLimt ? "限次维修" : "提醒事件";
        }

        public void doCheckCzyeMoney(Object sender, EventArgs e)
        {
            // Stored value cannot be unticked while the balance or the used amount is non-zero;
            // the box is re-ticked and the handler stops.
            if (!((CheckBox)sender).IsChecked)
            {
                if (Convert.ToDecimal(Form.cZyeMoney.Value) != 0)
                {
                    ((CheckBox)sender).IsChecked = true;
                    MessageBox.Show("有储值余额，不能取消会员储值！");
                    return;
                }
                if (Convert.ToDecimal(Form.UsedMoney.Value) != 0)
                {
                    ((CheckBox)sender).IsChecked = true;
                    MessageBox.Show("已消费储值金额不为零，不能取消会员储值！");
                    return;
                }
            }
            // The charge button tracks the checkbox and the charge permission.
            Form.btnOKCharge.IsEnabled = ((CheckBox)sender).IsChecked && Limit.LIMIT_QP_VIPCZ_BILL;
        }

        public void doCheckCanWashTimes(Object sender, EventArgs e)
        {
            // Wash-by-count cannot be unticked while remaining or used wash counts are non-zero;
            // each non-zero count re-ticks the box and shows its own message.
            if (!((CheckBox)sender).IsChecked)
            {
                if (Convert.ToDecimal(Form.CanWashTimes.Value) != 0)
                {
                    ((CheckBox)sender).IsChecked = true;
                    MessageBox.Show("可洗车次数不为零，不能取消次数洗车！");
                }
                if (Convert.ToDecimal(Form.WashedTimes.Value) != 0)
                {
                    ((CheckBox)sender).IsChecked = true;
                    MessageBox.Show("已洗车次数不为零，不能取消次数洗车！");
                }
            }
        }

        public void doChkIsWashChange(Object sender, EventArgs e)
        {
            // Same gating as doChkChange, applied to the opening wash count; unticking zeroes it
            // and copies 0 to the remaining count.
            if (Form.inicanmodify.Value.ToString().ToLower() == "t")
            {
                if (Form.iniModifyTotal.Value.ToString() == "1")
                {
                    if (Form.IsWashTimes.IsChecked)
                    {
                        Form.CanWashTimes00.IsReadOnly = false;
                    }
                    else
                    {
                        Form.CanWashTimes00.IsReadOnly = true;
                        Form.CanWashTimes00.Value = 0;
                        Form.CanWashTimes.Value = Convert.ToInt32(Form.CanWashTimes00.Value);
                    }
                }
                else
                {
                    Form.CanWashTimes00.IsReadOnly = true;
                }
            }
        }

        public void doChangeWashTime00(Object sender, EventArgs e)
        {
            // The remaining wash count mirrors the opening count as it is typed.
            Form.CanWashTimes.Value = Form.CanWashTimes00.Value;
        }

        public void DoBtypeChange(Object sender, EventArgs e)
        {
            // On a settlement unit change, member contact fields are filled from the unit's first
            // contact when the lookup returns data.
            var editor = (XWSelectorEdit)sender;
            string typeid = Convert.ToString(editor.Value);

            if (!String.IsNullOrEmpty(typeid))
            {
                Service.GetBtypeInfo(typeid, result =>
                {
                    if (result == null) return;

                    Form.Bname.Value = result.GetValue<string>("linkman1");
                    Form.Bsex.Value = result.GetValue<Boolean>("linksex1") ? 1 : 0;
                    Form.Bbirthday.Value = result.GetValue<String>("linkbirthday1");
                    Form.Btel.Value = result.GetValue<String>("linkmobile1");
                    Form.Baddr.Value = result.GetValue<string>("linkaddress1");
                    Form.Bpostcode.Value = result.GetValue<string>("linkpost1");
                    Form.Pycode.Text = StringUtils.GetPinyinCode(StringUtils.GetPinyinCode(Form.Bname.Value.ToString()));
                    // If the fetched contact name is empty, the pinyin code is cleared rather than
                    // kept from the previous member.
                    if (string.IsNullOrEmpty(Form.Bname.Text)) Form.Pycode.Text = string.Empty;
                });
            }
        }

        public void doFillcode(Object sender, EventArgs e)
        {
            // The pinyin code is rebuilt from the member name whenever the name changes.
            Form.Pycode.Text = StringUtils.GetPinyinCode(StringUtils.GetPinyinCode(Form.Bname.Value.ToString()));
        }

        public void centonchang(Object sender, EventArgs e)
        {
            // Remaining points mirror the opening points text.
            Form.EndCent.Text = Form.BeginCent.Text.ToString();
        }

        public void doCardType(Object sender, EventArgs e)
        {
            // Opens the card type detail dialog only when both the id and the displayed name are
            // set.
            if (String.IsNullOrEmpty(Form.vipcardtypename.Value.ToString())
          || String.IsNullOrEmpty(Form.vipcardtypename.Text.ToString())) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipCardChooseTypeAction));
            action.PageParams["typeid"] = Form.vipcardtypename.Value;
            action.ExecuteModal();
        }

        public void doCustom(Object sender, EventArgs e)
        {
            // Opens the customer detail dialog only when both the settlement unit id and name are
            // set.
            if (String.IsNullOrEmpty(Form.BtypeFullName.Value.ToString())
          || String.IsNullOrEmpty(Form.BtypeFullName.Text.ToString())) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipCardChooseCustomAction));
            action.PageParams["typeid"] = Form.BtypeFullName.Value;
            action.ExecuteModal();
        }

        public void doOKCharge(Object sender, EventArgs e)
        {
            string sVipCardArr = String.Empty;
            // Unlike doConfirm, an empty batch list just returns, since GetVipCardBatch has
            // already shown its message; there is no zero-count check here.
            if (Convert.ToBoolean(Form.isbatch.Value))
            {
                sVipCardArr = GetVipCardBatch();
                if (string.IsNullOrEmpty(sVipCardArr)) return;
            }

            if (Form.Pycode.Text == "") Form.Pycode.Text = StringUtils.GetPinyinCode(StringUtils.GetPinyinCode(Form.Bname.Value.ToString()));

            IHashObject data = Form.SaveData(false, false);
            if (Convert.ToBoolean(Form.isbatch.Value)) data["vipcardarr"] = sVipCardArr;
            data["isbatch"] = Form.isbatch.Value;

            UIUtils.CheckError(Form.EndDate.Date < Form.CreateDate.Date, "会员卡有效期不能小于发卡日期！");
            if (Form.BtypeFullName.Text != ""
                && !Service.IsVaildBtype(data.GetValue<string>("btypeid")))
            {
                Galbenia.Windows.Common.MessageBox.Show(String.Format("您所填写[{0}]不是一个有效的往来单位，或者该往来单位不在您的管辖范围内！", Form.BtypeFullName.Text));
                return;
            }
            //A8、V3系统不需要该字段
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                data.Remove("iswashtimes");
            }
            IList servicelimit = data.GetValue<IList>("servicelimit");
            if (servicelimit != null && servicelimit.Count > 0)
            {
                foreach (HashObject each in servicelimit)
                {
                    UIUtils.CheckError(each.GetValue<decimal?>("vipprice") == null, "限次维修项目的会员价必须填写！");
                    UIUtils.CheckError(each.GetValue<decimal>("allowusedtimes") < 0 || each.GetValue<decimal>("allowusedtimes") > 9999, "限次维修项目的允许消费次数必须大于等于0,小于等于9999！");
                }
            }
            IList remindevent = (IList)data["remindevent"];
            if (remindevent != null && remindevent.Count != 0)
            {
                foreach (HashObject each in remindevent)
                {
                    UIUtils.CheckError(string.IsNullOrEmpty(each.GetValue<string>("reminddate")), "提醒事件必须填写提醒时间！");
                }
            }

            if (UserConfig.UseCardReaderEquipment)
            {
                // The true flag marks the save as a charge, so the charge page opens after a
                // successful save.
                WriteVipCardAndSaveData(data, true);
            }
            else
            {
                SaveData(data, true);
            }
        }

        public void doBillSelect(Object sender, EventArgs e)
        {
            SelectorEdit editor = (SelectorEdit)sender;
            //判断是客户还是会员卡类型
            editor.SelectorPageParams["idorname"] = Form.vipcardtypename.Text;
            editor.SelectorPage = "~/Nvip/ChooseCardType.gaml";
        }

        public void doBillSelectSelected(Object sender, SelectorSelectedEventArgs e)
        {
            // The chosen card type's full name goes to the display field in the data controller
            // and the editor text; its typeid becomes the editor value.
            IHashObject newValue = e.Form.SaveData();
            SelectorEdit editor = (SelectorEdit)sender;
            editor.Form.DataController.SetValue(editor.DisplayField, newValue["fullname"].ToString());
            editor.Text = newValue["fullname"].ToString();
            editor.Value = newValue["typeid"].ToString();
        }

        public void doChange(Object sender, EventArgs e)
        {
        }

        public void doTextChange(Object sender, EventArgs e)
        {
            // Synchronous server calls: the expiry date is derived from the card type and issue
            // date, with "/" replaced by "-".
            Form.EndDate.Text = Service.getdatetime(Form.vipcardtypename.Value.ToString(), Form.CreateDate.Text).Replace("/", "-");
            IHashObject l = Service.GetBeginCentByType(Form.vipcardtypename.Value.ToString());
            // Opening and remaining points both start at the type's given points; the points flag
            // is on only when ifjf is "1".
            Form.BeginCent.Text = l["givecent"].ToString();
            Form.ifjf.IsChecked = l["ifjf"].ToString() == "1";
            Form.DiscountType.SelectedIndex = Convert.ToInt32(l["discounttype"]);

            Form.cardtypediscount.Text = l.GetValue<string>("cardtypediscount");

            Form.EndCent.Text = l["givecent"].ToString();
        }

        bool isRightID(string tempSerial)
        {

            // Filters generated serials by CardIDSpecify: "1" drops serials ending in 4, "2" drops
            // any containing a 4, other values keep all. The check runs on the whole serial,
            // prefix and suffix included.
            string idType = Form.CardIDSpecify.Value.ToString();
            if (idType == "1" && tempSerial.EndsWith("4"))
            {
                return false;
            }
            else if (idType == "2" && tempSerial.Contains("4"))
            {
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Builds the comma-joined batch serial list, or returns an empty string after showing a
        /// message.
        /// </summary>
        string GetVipCardBatch()
        {
            string xlhList = String.Empty;
            string inputxlh = Convert.ToString(Form.bgnVipCard.Value).Trim();
            string num = Convert.ToString(Form.numVipCard.Value).Trim();

            string strMaxY = string.Empty;
            if (inputxlh != "" && num != "")
            {
                // A start value containing a comma is rejected before parsing.
                if (!(Convert.ToInt32(inputxlh.IndexOf(",")) < 0))
                {
                    MessageBox.Show("起始数要求是数字！");
                    return "";
                }
                // The start value's length, leading zeros included, fixes the digit width of every
                // serial.
                int iLeng = inputxlh.Trim().Length;

                decimal dOut;
                if (!decimal.TryParse(inputxlh, out dOut))
                {
                    MessageBox.Show("起始数要求是数字！");
                    return "";
                }

                // Fractional start values are rejected.
                if (Math.roundTo(dOut, 0) != dOut)
                {
                    MessageBox.Show("起始数要求是整数！");
                    return "";
                }

                // Last number in the run. Example: start "001" and count 5 give numbers 1 to 5 at
                // width 3.
                long iEnd = Convert.ToInt64(dOut) + Convert.ToInt64(num) - 1;

                for (int i = 1; i <= iLeng; i++)
                {
                    strMaxY = strMaxY + "9";
                }

                // The last number must fit the width, so the limit is as many 9s as the start has
                // digits. Example: start "01" with count 100 reaches 100, which exceeds 99 and is
                // refused.
                if (Convert.ToInt64(strMaxY) < iEnd)
                {
                    MessageBox.Show("输入数目的位数大于起始数的位数。\n\n例，起始数为001，则录入的会员卡个数最大数为999；\n　　起始数为 01，则录入的会员卡个数最大数为 99。\n\n请调整后重新输入！");
                    return "";
                }
                List<string> lstSerials = new List<string>();
                for (long j = Convert.ToInt64(dOut); j <= iEnd; j++)
                {
                    // Serial is prefix + zero-padded number + suffix. Example: prefix "A", start
                    // "001", count 5 gives A001 to A005. With CardIDSpecify "1" A004 is dropped,
                    // leaving "A001,A002,A003,A005".
                    string tempSerial = string.Format("{0}{1}{2}", Form.preVipCard.Value,
                        formatNumericToString((long)j, (long)iLeng), Form.extVipCard.Value);

                    // One serial that is too long aborts the whole batch and returns empty.
                    if (Serials.SysSerialLengthCheck(tempSerial))
                    {
                        MessageBox.Show("生成的序列号【" + tempSerial + "】位数过长，请确认后重试！\t\n");
                        return "";
                    }
                    if (isRightID(tempSerial))
                    {
                        lstSerials.Add(tempSerial);
                    }
                }

                xlhList = String.Join(",", lstSerials.ToArray());
            }
            else
            {
                MessageBox.Show("起始数与录入个数不能为空！");
                return "";
            }

            return xlhList;
        }

        /// <summary>
        /// Reads a physical card and reopens the page on that card.
        /// </summary>
        public void doReadVipCard(Object sender, EventArgs e)
        {
            VipCardReaderRunner runner = new VipCardReaderRunner(UserConfig.VipCardType);
            runner.VipCardReaderInit();
            if (!runner.IsInitSucc)
            {
                UIUtils.CheckAlert(true, "设备初始化失败，请检查设备是否准备就绪！");
            }
            string retValue = runner.VipCardReaderRead();
            int vipcardid = -1;
            // A numeric id loads that card for modification, or only for viewing without the card
            // edit permission. isReadCard is cleared before the refresh, and a non-numeric read
            // only shows an alert.
            if (int.TryParse(retValue, out vipcardid))
            {
                PageParams["keyword"] = vipcardid;
                PageParams["oper"] = "modify";
                if (!Limit.LIMIT_QP_VIPCARD_EDIT)
                {
                    PageParams["oper"] = "view";
                }
                isReadCard = false;
                Form.Refresh();
            }
            else
            {
                UIUtils.CheckAlert(true, "该会员卡无效，请重试！");
            }
        }

        /// <summary>
        /// Left-pads with zeros to the given length; a longer number is returned unpadded. Example:
        /// 7 at length 3 gives "007", 1234 at length 3 gives "1234".
        /// </summary>
        private string formatNumericToString(long n, long lenString)
        {
            string zerostring = "";
            string strntmp = n.ToString() ?? "";
            long lenntep = strntmp.Length;
            long len = (Convert.ToInt64(lenString)) - lenntep;
            for (int j = 1; j <= len; j++)
            {
                zerostring = '0' + zerostring;
            }
            zerostring = zerostring + n.ToString();
            return zerostring;
        }

        public void doGetReportMasterData(Object sender, ReportGetMasterDataEventArgs e)
        {
            // The report's master data is the current form data plus settlement unit details.
            IHashObject data = Pack.Form.SaveData();
            DealtypeFullData(e, data);
        }

        /// <summary>
        /// Registers the settlement unit fields for the report, then merges the unit's print
        /// details into the data.
        /// </summary>
        void DealtypeFullData(ReportGetMasterDataEventArgs e, IHashObject data)
        {
            // Code, both contact addresses, credit limit and the two payment terms are always
            // added; every other field needs its query permission.
            e.AddMasterField("结算单位-编号", "s_usercode", false);
            if (Limit.LIMIT_BTYPE_TEL1_QUERY)
                e.AddMasterField("结算单位-电话1", "s_tel1", false);
            if (Limit.LIMIT_BTYPE_TEL2_QUERY)
                e.AddMasterField("结算单位-电话2", "s_tel2", false);
            if (Limit.LIMIT_BTYPE_TEL3_QUERY)
                e.AddMasterField("结算单位-电话3", "s_tel3", false);
            if (Limit.LIMIT_BTYPE_FAX_QUERY)
                e.AddMasterField("结算单位-传真", "s_fax", false);
            if (Limit.LIMIT_BTYPE_EMAIL_QUERY)
                e.AddMasterField("结算单位-电子邮件", "s_email", false);
            if (Limit.LIMIT_BTYPE_WWW_QUERY)
                e.AddMasterField("结算单位-网络地址", "s_www", false);
            if (Limit.LIMIT_BTYPE_POSTCODE_QUERY)
                e.AddMasterField("结算单位-邮编", "s_postcode", false);
            if (Limit.LIMIT_BTYPE_TELANDADDRESS_QUERY)
                e.AddMasterField("结算单位-地址", "s_telandaddress", false);
            if (Limit.LIMIT_BTYPE_BANKANDACOUNT_QUERY)
                e.AddMasterField("结算单位-银行账号", "s_bankandacount", false);
            if (Limit.LIMIT_BTYPE_BANK_QUERY)
                e.AddMasterField("结算单位-银行户名", "s_bank", false);
            if (Limit.LIMIT_BTYPE_BANKNAME_QUERY)
                e.AddMasterField("结算单位-开户银行", "s_bankname", false);
            if (Limit.LIMIT_BTYPE_TAXNUMBER_QUERY)
                e.AddMasterField("结算单位-税号", "s_taxnumber", false);
            if (Limit.LIMIT_BTYPE_COMMENT_QUERY)
                e.AddMasterField("结算单位-备注", "s_btypecomment", false);
            if (Limit.LIMIT_BTYPE_LINKMAN1_QUERY)
                e.AddMasterField("结算单位-联系人1", "s_linkman1", false);
            if (Limit.LIMIT_BTYPE_LINKTEL1_QUERY)
                e.AddMasterField("结算单位-联1电话", "s_linktel1", false);
            if (Limit.LIMIT_BTYPE_LINKMOBILE1_QUERY)
                e.AddMasterField("结算单位-联1手机", "s_linkmobile1", false);
            e.AddMasterField("结算单位-联1地址", "s_linkaddress1", false);
            if (Limit.LIMIT_BTYPE_LINKMAN2_QUERY)
                e.AddMasterField("结算单位-联系人2", "s_linkman2", false);
            if (Limit.LIMIT_BTYPE_LINKTEL2_QUERY)
                e.AddMasterField("结算单位-联2电话", "s_linktel2", false);
            if (Limit.LIMIT_BTYPE_LINKMOBILE2_QUERY)
                e.AddMasterField("结算单位-联2手机", "s_linkmobile2", false);
            e.AddMasterField("结算单位-联2地址", "s_linkaddress2", false);
            e.AddMasterField("结算单位-信用额度", "s_btypecredit", false);
            e.AddMasterField("结算单位-收款期限", "s_arlimittime", false);
            e.AddMasterField("结算单位-付款期限", "s_btypepaymentltime", false);

            // The print info is fetched synchronously. The settlement unit id is passed in two
            // positions and the bill number id falls back to "0" when absent.
            IHashObject dealtypeInfo = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetDealtypePrintInfo(
                            data.GetValue<string>("btypeid", ""),
                            data.GetValue<string>("stypeid", ""),
                            data.GetValue<Int32>("cid", 0),
                            Pack.BillNumberId == null ? "0" : Pack.BillNumberId.Value.ToString(),
                            data.GetValue<string>("btypeid", ""));

            // With no print info, e.Data is left unset.
            if (dealtypeInfo == null) return;
            // An arlimittime of 9999 is printed as blank.
            if (dealtypeInfo.GetValue<int>("arlimittime") == 9999) dealtypeInfo["arlimittime"] = "";
            dealtypeInfo.CopyTo(data);
            e.Data = data;
        }

    }
}
