/*
 * Runs a promotion bill page. It fills the promotion-pattern list according to PromoType, switches
 * the form's controls between editable and read-only, and sends save, audit, un-audit, stop and
 * unlock requests to service proxies. The fields status, billOpenState, billCurrentState, saveTag,
 * vchcode and isKeyPressed are shared by the handlers, and together they decide which branch each
 * handler takes. Saving turns the cycle controls into a seven-character week-flag string and a day
 * number, then posts the header through BillPromoService.SaveToPromoNDX. The save callback stores
 * the returned code and then adds a row, generates the promotion, audits, or reopens the bill.
 * Auditing a changed, unsaved bill first asks to save, and then calls SaveToSettle with audit set,
 * so the save callback calls DoAuditClick again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Base;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.OtherBill.Proxy;
using GraspControls.Tc;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Bill.OtherBill
{
    public partial class BillPosGiftPromoAction : PageAction<BillPosGiftPromoForm, BillPosGiftPromoServiceProxy>
    {
        /// <summary>
        /// Operator-limit ids passed to LimitUtils.Limit: DoAuditClick checks PPROMOAUDIO before
        /// auditing, and DoStopClick checks PPROMOSTOP before stopping or unlocking.
        /// </summary>
        private int PPROMO;
        private int PPROMOAUDIO;
        private int PPROMOSTOP;

        /// <summary>
        /// 储存下载数据的状态
        /// </summary>
        private BillSaveState billSaveState;

        /// <summary>
        /// 储存打开的单据的状态
        /// </summary>
        private BillOpenState billOpenState;

        /// <summary>
        /// 储存单键生成促销的状态
        /// </summary>
        private BillCurrentState billCurrentState;

        /// <summary>
        /// 促销管理表的表头数据
        /// </summary>
        private IHashObject formDate;

        /// <summary>
        /// 光标是否离开促销主商品状态
        /// </summary>
        private bool hasPressNextOrForward;

        /// <summary>
        /// 按键状态
        /// </summary>
        private bool isKeyPressed;

        /// <summary>
        /// 状态判定
        /// </summary>
        private int status;

        /// <summary>
        /// 周期循环方式
        /// </summary>
        private int PromoMode;

        /// <summary>
        /// 单据号
        /// </summary>
        private int vchcode;

        /// <summary>
        /// 储存单据保存状态
        /// </summary>
        private bool saveTag;

        /// <summary>
        /// 储存促销方式
        /// </summary>
        private int PromoPatternInitValue;

        /// <summary>
        /// 记录促销数量
        /// </summary>
        private int PromoCount;

        /// <summary>
        /// 用于判断是否执行了增行操作
        /// </summary>
        private bool isAddBusiness;

        /// <summary>
        /// 储存购买下拉框的选择模式
        /// </summary>
        private SelectorMode ptypeUpMode;

        private int tmpGridUpindex;

        bool multFlag;

        bool multUpFlag;

        /// <summary>
        /// 储存按单按键状态（是否执行促销生成操作）
        /// </summary>
        private bool isent;

        /// <summary>
        /// 促销方式属性
        /// </summary>
        public int PromoPattern
        {
            // Unboxes the combo's selected value. The items that LoadPromoPatterns adds store
            // boxed int values such as 1, 2 or 8, so the int cast matches them.
            get { return (int)base.Form.PromoPattern.Value; }
        }

        /// <summary>
        /// 批量促销服务
        /// </summary>
        protected BillPromoServiceProxy BillPromoService
        {
            get
            {
                // A new proxy instance is constructed on every access; SaveToSettle reads this
                // property once per save.
                return new BillPromoServiceProxy();
            }
        }

        /// <summary>
        /// 代码集服务
        /// </summary>
        protected GoodsMultiCodeSetServiceProxy GoodsService
        {
            // Also builds a new proxy on each access, like the other service properties here.
            get { return new GoodsMultiCodeSetServiceProxy(); }
        }

        /// <summary>
        /// 单据服务
        /// </summary>
        public CarpaServer.Bill.Proxy.BillWebServiceProxy BillService
        {
            // Each read returns a freshly constructed bill web service proxy.
            get { return new CarpaServer.Bill.Proxy.BillWebServiceProxy(); }
        }

        /// <summary>
        /// 重载XHash判断，确保上下来都可以使用
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool isNull(IHashObject obj)
        {
            // A null row counts as empty.
            if (obj == null) return true;
            // A row counts as empty when it has neither a pusercode nor a pfullname key. For
            // example, a row holding only qty and ptypeid is treated as empty.
            if (!obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname")) return true;
            return false;
        }

        /// <summary>
        /// 重载XHash判断，确保上下来都可以使用
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool isUpNull(IHashObject obj)
        {
            if (obj == null) return true;
            // With PromoCount 0, an upper-grid row is judged by its quantity: a missing qty, or a
            // qty of 0.0, makes it empty. For example, {pusercode:"A"} with no qty is empty.
            if (this.PromoCount == 0)
            {
                if (!obj.ContainsKey("qty") || obj.GetValue("qty", 0.0) == 0.0) return true;
            }
            else
            {
                // With a nonzero PromoCount, the same code-or-name test as isNull applies, and qty
                // is ignored.
                if (!obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname")) return true;
            }
            return false;
        }

        /// <summary>
        /// 加载促销方式
        /// </summary>
        public void LoadPromoPatterns()
        {
            // PromoType 4 fills the PROMO_PATTERNS collection with keys 1 to 8. PromoType 2 adds
            // list items directly to the PromoPattern combo instead. Any other PromoType adds
            // nothing.
            if (this.PromoType == 4)
            {
                this.PROMO_PATTERNS.Add(1, "买满金额");
                this.PROMO_PATTERNS.Add(2, "买满数量");
                this.PROMO_PATTERNS.Add(3, "买满金额减金额");
                this.PROMO_PATTERNS.Add(4, "买满金额折扣");
                this.PROMO_PATTERNS.Add(5, "买满数量折扣");
                this.PROMO_PATTERNS.Add(6, "买满数量特价");
                this.PROMO_PATTERNS.Add(7, "偶数特价");
                this.PROMO_PATTERNS.Add(8, "买N件免1件");
            }
            else if (this.PromoType == 2)
            {
                ListItem item = new ListItem();
                item.Value = 1;
                item.Text = "买满金额";
                base.Form.PromoPattern.Items.Add(item);
                ListItem item1 = new ListItem();
                item1.Value = 2;
                item1.Text = "买满数量";
                base.Form.PromoPattern.Items.Add(item1);
                // The "buy N, get 1 free" item is offered only when SysData.SupportPos is true. It
                // keeps value 8, the same number it has under PromoType 4, so checks such as
                // PromoPattern != 8 in ShowBaisicInfo behave the same for both types.
                if (SysData.SupportPos)
                {
                    ListItem item2 = new ListItem();
                    item2.Value = 8;
                    item2.Text = "买N件免1件";
                    base.Form.PromoPattern.Items.Add(item2);
                }
            }
        }

        /// <summary>
        /// 单据发生更改时SAVETAG为TRUE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPromoNameChange(object sender, EventArgs e)
        {
            // DoAuditClick combines saveTag with BillNoRank to require a save before auditing. The
            // SaveToSettle callback clears it again.
            this.saveTag = true;
        }

        /// <summary>
        /// 商品详细信息
        /// </summary>
        /// <param name="type"></param>
        public void ShowBaisicInfo(string type)
        {
            // "e" opens the employee page and "p" opens the product page, each read-only in browse
            // mode and shown modally. Strings that match neither case open nothing.
            switch (type)
            {
                case "e":
                    EtypeEditAction etypeEditPage = new EtypeEditAction();
                    string typeid = base.Form.Etype.Value.ToString();
                    // An empty id means no employee is selected, so no page is opened.
                    if (typeid == string.Empty) break;
                    etypeEditPage.PageParams["typeid"] = typeid;
                    etypeEditPage.PageParams["mode"] = BaseTypePageStatus.BrowsePage;
                    etypeEditPage.PageParams["readonly"] = true;
                    etypeEditPage.ExecuteModal();
                    break;
                case "p":
                    PtypeEditAction ptypeEditPage = new PtypeEditAction();
                    // The lower Grid is used only when the Bill option is checked and the pattern
                    // is not 8. Otherwise the upper GridUp is used, so pattern 8 always takes the
                    // product from GridUp.
                    IHashObject data = (base.Form.Bill.IsChecked && this.PromoPattern != 8) ? this.Grid.SelectedRowData : this.GridUp.SelectedRowData;
                    // Opens the page only on the first tab, and only when the selected row has a
                    // code or name and holds at least one entry.
                    if (base.Form.pageControl.SelectedTabIndex != 0 || isNull(data) || data.Count == 0) break;
                    ptypeEditPage.PageParams["typeid"] = data["ptypeid"];
                    ptypeEditPage.PageParams["mode"] = BaseTypePageStatus.BrowsePage;
                    ptypeEditPage.PageParams["readonly"] = true;
                    ptypeEditPage.ExecuteModal();
                    break;
            }
        }

        /// <summary>
        /// 供应商详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBtypeDetailClick(object sender, EventArgs e)
        {
            ShowBaisicInfo("b");
        }

        /// <summary>
        /// 商品详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPtypeDetailClick(object sender, EventArgs e)
        {
            ShowBaisicInfo("p");
        }

        /// <summary>
        /// 工号详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoEmployDetailClick(object sender, EventArgs e)
        {
            ShowBaisicInfo("e");
        }

        /// <summary>
        /// 得到POS促销的上下张单号
        /// </summary>
        /// <param name="mode">2：上张，3：下张</param>
        /// <param name="vchcode">当前单号</param>
        /// <param name="returnVchcode">当前显示的促销方式</param>
        /// <param name="ret">0：购买数据优先查找；非0：赠品数据优先查找</param>
        /// <returns>上、下张促销的单号</returns>
        public int GetLastNextPromo(int mode, string vchcode, string returnVchcode, int ret)
        {
            // Builds the query from the page's promotion type, count and pattern together with the
            // requested direction and current code, then calls GetLastNextPosPromo synchronously.
            IHashObject ps = new HashObject();
            ps["mode"] = mode;
            ps["promotype"] = this.PromoType;
            ps["promo"] = this.PromoCount;
            ps["npromopattern"] = this.PromoPattern;
            ps["vchcode"] = vchcode;
            ps["operid"] = UserInfo.UserID;
            // returnvchcode is sent empty. The answer comes back under "@nreturnvchcode", and 0 is
            // returned when the result lacks that key.
            ps["returnvchcode"] = string.Empty;
            IHashObject result = this.Service.GetLastNextPosPromo(ps);
            int lastNextvchcode = result.GetValue<int>("@nreturnvchcode", 0);

            return lastNextvchcode;
        }

        /// <summary>
        /// 单据审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAuditClick(object sender, EventArgs e)
        {
            // isKeyPressed blocks a second audit while one is being handled. Every exit below
            // resets it, and the save-first path resets it inside the dialog callback.
            if (this.isKeyPressed) return;

            LimitUtils.Limit(PPROMOAUDIO, OperatorLimit.Edit, 1);

            this.isKeyPressed = true;

            // For a bill opened for editing, the server is asked whether its promotion products
            // already appear in bills. The flag is reset before the check so that the button is
            // not left locked if the check ends the handler.
            if (this.billOpenState == BillOpenState.BillEdit)
            {
                this.isKeyPressed = false;
                UIUtils.CheckError(Service.IsExistPromoPtypeInBill(this.vchcode), string.Format("促销商品已被使用，不能进行{0}!", base.Form.Audit.Text));
            }

            // status holds 0 for unaudited, 1 for audited and 2 for stopped. A nonzero status
            // takes the un-audit path. DoStopClick disables the Audit button while status is 2.
            if (this.status == 0)//未审核状态
            {
                // An empty grid is reported before anything is sent to the server.
                if (GridIsEmpty())
                {
                    this.isKeyPressed = false;
                    UIUtils.CheckError(true, "表格中没有数据，请先录入！");
                }

                // An unsaved bill (BillNoRank) that has changed must be saved first. After the
                // save, SaveToSettle(false, true) sets saveTag false and the state to BillHasSaved
                // before calling back into this method, so the second pass takes the server-audit
                // branch.
                if ((this.billCurrentState == BillCurrentState.BillNoRank) && saveTag)
                {
                    GraspMessageBox.Ask("单据内容变动，必须先保存才能审核。是否保存后审核？", "单据提示", new string[] { "确定(S)", "取消(C)" }, MsgBoxTypeEnum.Question, 0, true, result =>
                    {
                        this.isKeyPressed = false;

                        // Button index 0 is confirm and 1 is cancel; -1 is handled the same way as
                        // cancel.
                        if (result == 1 || result == -1) return;

                        if (BeforeSaveBill())
                        {
                            //记录业务日志
                            BusinessComm.WriteLog(base.Form.Title, "保存单据", "", 0);
                            this.SaveToSettle(false, true);
                        }
                    });
                }

                else
                {
                    // flow 1 asks the server to audit. The un-audit branch sends 2, and
                    // DoStopClick sends 3 to stop and 4 to unlock, all to the same
                    // AuditQryPromotionManagement call.
                    IHashObject ps = new HashObject();
                    ps["vchcode"] = this.vchcode;
                    ps["promotype"] = this.PromoType;
                    ps["flow"] = 1;
                    ps["Operater"] = UserInfo.UserID;
                    ps["string"] = string.Empty;

                    IHashObject result = this.Service.AuditQryPromotionManagement(ps);

                    // A value of 0 means success. Any other value is passed, together with
                    // "@szstring", to ShowFlowMessage, and the form state stays unchanged.
                    int value = result.GetValue<int>("value");
                    if (value == 0)
                    {
                        this.isKeyPressed = false;

                        this.status = 1; //已审核状态
                        billCurrentState = BillCurrentState.BillHasSaved;

                        // Locking the form also drops each grid's DefaultRowCount to 1.
                        SetReadOnly(true);
                        base.Form.AuditName.Label = "审核人：";
                        base.Form.AuditName.Text = UserInfo.UserName;
                        base.Form.Audit.Text = "反审核";

                        // Each grid is rebound to the data it has just saved, so the grids redraw
                        // under the new read-only settings and row counts.
                        Grid.DataSource = Grid.SaveData();
                        GridUp.DataSource = GridUp.SaveData();
                    }
                    else
                    {
                        this.isKeyPressed = false;

                        CarpaClient.AppUtilsClient.ShowFlowMessage(value, result.GetValue<string>("@szstring", string.Empty));
                    }
                }
            }
            else //反审核按键
            {
                IHashObject ps = new HashObject();
                ps["vchcode"] = this.vchcode;
                ps["promotype"] = this.PromoType;
                ps["flow"] = 2;
                ps["Operater"] = UserInfo.UserID;
                ps["string"] = string.Empty;

                IHashObject result = this.Service.AuditQryPromotionManagement(ps);

                int value = result.GetValue<int>("value");
                if (value == 0)
                {
                    this.isKeyPressed = false;

                    status = 0; //未审核状态

                    // After un-auditing, the form stays read-only when it was opened for browsing
                    // or when LimitUtils.Limit(701, OperatorLimit.Query, 0) returns false.
                    // Otherwise it becomes editable again as an unsaved bill.
                    if (this.billOpenState == BillOpenState.BillBrowse || !LimitUtils.Limit(701, OperatorLimit.Query, 0))
                    {
                        billCurrentState = BillCurrentState.BillHasSaved;
                        SetReadOnly(true);
                    }
                    else
                    {
                        billCurrentState = BillCurrentState.BillNoRank;
                        SetReadOnly(false);
                    }

                    // The audit-name field now shows the user who reversed the audit, and the
                    // button text switches back to audit.
                    base.Form.AuditName.Label = "反审核人：";
                    base.Form.AuditName.Text = UserInfo.UserName;
                    base.Form.Audit.Text = "审核";

                    Grid.DataSource = Grid.SaveData();
                    GridUp.DataSource = GridUp.SaveData();
                }
                else
                {
                    this.isKeyPressed = false;

                    CarpaClient.AppUtilsClient.ShowFlowMessage(value, result.GetValue<string>("@szstring", string.Empty));
                }
            }
        }

        /// <summary>
        /// 单据停用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoStopClick(object sender, EventArgs e)
        {
            // Unlike DoAuditClick, this handler has no isKeyPressed guard, and it uses the service
            // overload that takes a callback.
            LimitUtils.Limit(PPROMOSTOP, OperatorLimit.Edit, 1);

            // status 2 means the bill is stopped, so the button acts as unlock and sends flow 4.
            // Any other status sends flow 3 to stop the bill.
            if (this.status == 2) // 解锁按键
            {
                IHashObject ps = new HashObject();
                ps["vchcode"] = this.vchcode;
                ps["promotype"] = this.PromoType;
                ps["flow"] = 4;
                ps["Operater"] = UserInfo.UserID;
                ps["string"] = string.Empty;

                this.Service.AuditQryPromotionManagement(ps, result =>
                {
                    int value = result.GetValue<int>("value");
                    if (value == 0)
                    {
                        status = 0; //未审核状态
                        // Unlocking re-enables the Audit button, which the stop branch disabled,
                        // and returns status to 0 (unaudited).
                        base.Form.Audit.IsEnabled = true;
                        if (this.billOpenState == BillOpenState.BillBrowse || !LimitUtils.Limit(701, OperatorLimit.Query, 0))
                        {
                            billCurrentState = BillCurrentState.BillHasSaved;
                            SetReadOnly(true);
                        }
                        else
                        {
                            billCurrentState = BillCurrentState.BillNoRank;
                            SetReadOnly(false);
                        }

                        // The Stop button text returns to stop, and StopName shows the current
                        // user.
                        base.Form.Stop.Text = "停用";
                        base.Form.StopName.Text = UserInfo.UserName;
                    }
                    else
                    {
                        CarpaClient.AppUtilsClient.ShowFlowMessage(value, result.GetValue<string>("@szstring", string.Empty));
                    }
                });
            }
            else //停用按键
            {
                IHashObject ps = new HashObject();
                ps["vchcode"] = this.vchcode;
                ps["promotype"] = this.PromoType;
                ps["flow"] = 3;
                ps["Operater"] = UserInfo.UserID;
                ps["string"] = string.Empty;

                this.Service.AuditQryPromotionManagement(ps, result =>
                {
                    int value = result.GetValue<int>("value");
                    if (value == 0)
                    {
                        // A successful stop sets status 2 and BillHasStoped, locks the form,
                        // relabels the button to unlock, and disables Audit until the bill is
                        // unlocked.
                        status = 2; //停用状态
                        billCurrentState = BillCurrentState.BillHasStoped;
                        SetReadOnly(true);

                        base.Form.Stop.Text = "解锁";
                        base.Form.Audit.IsEnabled = false;

                        Grid.DataSource = Grid.SaveData();
                        GridUp.DataSource = GridUp.SaveData();
                    }
                    else
                    {
                        CarpaClient.AppUtilsClient.ShowFlowMessage(value, result.GetValue<string>("@szstring", string.Empty));
                    }
                });

            }
        }

        /// <summary>
        /// 保存数据按键
        /// </summary>
        /// <param name="close">保存后是否关闭</param>
        /// <param name="audit">保存后是否审核</param>
        private void SaveToSettle(bool close, bool audit)
        {
            // Both flags are recorded before the asynchronous save starts.
            this.closeOnSaved = close;
            this.auditOnSaved = audit;
            int promoday = 0;
            // Index 0 is Sunday and index 6 is Saturday. The flags are later joined into
            // WeeksPromo; for example, Monday and Friday checked gives "0100010".
            string[] promoweek = { "0", "0", "0", "0", "0", "0", "0" };

            // DayWeek value 1 means a weekly cycle and 2 a monthly one. A monthly cycle by week of
            // the month is then renumbered to 3. Any other value leaves every flag "0" and
            // promoday 0.
            PromoMode = Convert.ToInt32(base.Form.DayWeek.Value);

            // The cycle description starts from the DayWeek text, and the day or week names are
            // appended to it.
            string promoCyc = base.Form.DayWeek.Text;
            //判断计算循环类别和促销周期
            switch (PromoMode)
            {
                case 1: //周
                    promoweek[0] = base.Form.Sunday.IsChecked ? "1" : "0";
                    promoweek[1] = base.Form.Monday.IsChecked ? "1" : "0";
                    promoweek[2] = base.Form.Tuesday.IsChecked ? "1" : "0";
                    promoweek[3] = base.Form.Wednesday.IsChecked ? "1" : "0";
                    promoweek[4] = base.Form.Thursday.IsChecked ? "1" : "0";
                    promoweek[5] = base.Form.Friday.IsChecked ? "1" : "0";
                    promoweek[6] = base.Form.Saturday.IsChecked ? "1" : "0";

                    // period returns true when no day is checked, which CheckError reports as a
                    // missing cycle.
                    UIUtils.CheckError(period(promoweek, ref promoCyc), "周期没有设置，请选择每周促销设置！");
                    break;

                case 2: //月
                    // Day of the month: the chosen day's text is appended to the description, and
                    // its value becomes promoday.
                    if (base.Form.MonthDay.IsChecked)//月内天
                    {
                        string promto = base.Form.MonthDayValue.Text;
                        UIUtils.CheckError(string.IsNullOrEmpty(promto), "周期没有设置，请选择促销月份！");
                        promoCyc += promto;
                        promoday = Convert.ToInt32(base.Form.MonthDayValue.Value);
                    }

                    else if (base.Form.MonthWeek.IsChecked)//月内周
                    {
                        // Week of the month is sent as mode 3. promoday holds the week value, and
                        // only one day flag is set, at the index given by MonthWeekValueDay.Value.
                        // For example, value 3 gives "0001000". That index must lie between 0 and
                        // 6.
                        PromoMode = 3;
                        string month = base.Form.MonthWeekValueWeek.Text;
                        string day = base.Form.MonthWeekValueDay.Text;
                        UIUtils.CheckError(string.IsNullOrEmpty(month) || string.IsNullOrEmpty(day), "周期没有设置，请选择促销月份！");
                        promoCyc += month + day;
                        promoday = Convert.ToInt32(base.Form.MonthWeekValueWeek.Value);
                        promoweek[Convert.ToInt32(base.Form.MonthWeekValueDay.Value)] = "1";
                    }
                    // If neither monthly option is checked, the description gets nothing appended,
                    // promoday stays 0 and every flag stays "0".
                    break;
            }


            IHashObject ps = new HashObject();//促销管理表的表头数据

            ps["VchCode"] = this.vchcode;
            ps["BillDate"] = base.Form.InputDate.Text;

            ps["BillName"] = base.Form.PromoName.Text.Trim();

            ps["Number"] = base.Form.PromoNumber.Text.Trim();

            // The store and type ids are sent empty; only the combo SelectedIndex values carry
            // those choices, and SelBT is fixed at 0.
            ps["ktypeid"] = "";
            ps["SelKT"] = base.Form.Ktype.SelectedIndex;

            ps["btypeID"] = "";
            ps["SelBT"] = 0;

            ps["SelVT"] = base.Form.VType.SelectedIndex;

            ps["etypeid"] = Convert.ToString(base.Form.Etype.Value);

            ps["summary"] = base.Form.Summary.Text;

            ps["InputNo"] = UserInfo.UserID;

            ps["PromoStartDate"] = base.Form.StartDate.Text;

            ps["PromoEndDate"] = base.Form.EndDate.Text;

            ps["PromoStartTime"] = base.Form.StartTime.Text;

            ps["PromoEndTime"] = base.Form.EndTime.Text;

            ps["PromoCyc"] = promoCyc;

            ps["PromoMode"] = this.PromoMode;
            string WeeksPromo = string.Empty;
            // Concatenates the seven flags in index order into a seven-character string.
            foreach (string week in promoweek)
            {
                WeeksPromo += week;
            }
            ps["WeeksPromo"] = WeeksPromo;
            ps["DayPromo"] = promoday;

            ps["PromoCount"] = PromoCount;

            // Sent as the literal 2, not the value of this.PromoType.
            ps["PromoType"] = 2;       //标识为单品促销

            ps["isbind"] = base.Form.RbBind.IsChecked ? 1 : 0;

            ps["isalone"] = base.Form.IsAlone.IsChecked ? 1 : 0;

            ps["promopattern"] = this.PromoPattern;

            ps["isrepeatuse"] = base.Form.IsRepeatUse.IsChecked ? 1 : 0;

            // All follow-up work happens in the callback, after the server returns an int.
            this.BillPromoService.SaveToPromoNDX(ps, result =>
            {
                // The key guard and saveTag are cleared, and the bill is marked saved, before the
                // result is examined.
                this.isKeyPressed = false;

                billCurrentState = BillCurrentState.BillHasSaved;
                saveTag = false;

                int num = result;

                // Integer division by 10,000,000 picks out the leading digit. For example,
                // 20000005 gives 2, which reports a duplicate bill and closes the form. A result
                // such as 123 gives 0 and is kept as the new vchcode.
                switch (Convert.ToInt32(num / 10000000))
                {
                    case 2:
                        UIUtils.ShowMessage("促销单据重复，正在退出！");

                        base.Form.Close();
                        break;
                    default:
                        this.vchcode = num;
                        // A pending add-row runs first, unless the page is closing. Next comes a
                        // pending promotion generation, after the user confirms. Only after that
                        // does the audit-or-finish step run.
                        if (isAddBusiness && !close) this.AddBusiness();
                        else
                        {
                            if (this.isent)
                            {
                                this.isent = false;
                                if (UIUtils.Confirm("是否存储单据生成促销信息？"))
                                {
                                    this.GenPromotion();
                                }
                            }
                            else
                            {
                                if (audit)
                                {
                                    // By this point saveTag is false and the state is
                                    // BillHasSaved, so DoAuditClick goes straight to the server
                                    // audit.
                                    this.DoAuditClick(base.Form.Audit, new EventArgs());
                                }
                                else
                                {
                                    UIUtils.ShowMessage("单据保存成功！");
                                    if (close) { base.Form.Close(); }
                                    else
                                    {
                                        // After a plain save, the page switches to edit mode and
                                        // reloads the bill under the code it was just given.
                                        this.billOpenState = BillOpenState.BillEdit;
                                        this.FormRetralate(this.vchcode);
                                    }
                                }
                            }
                        }
                        break;
                }
            });
        }

        /// <summary>
        /// 设置周期
        /// </summary>
        /// <param name="lsweeks">周数组</param>
        /// <param name="lsPromoCyc">返回设置的周期</param>
        private bool period(string[] lsweeks, ref string lsPromoCyc)
        {
            // lbnull stays true until the first checked day is found. The first name is appended
            // with no separator, and each later one is prefixed with "、". For example, flags
            // "0100010" with an empty start give "周一、周五" and return false.
            bool lbnull = true;
            for (int i = 0; i < lsweeks.Length; i++)
            {
                if (lsweeks[i] == "1")
                {
                    if (lbnull)
                    {
                        lsPromoCyc += ChangeWord(i);
                    }
                    else
                    {
                        lsPromoCyc += "、" + ChangeWord(i);
                    }
                    lbnull = false;
                }
            }
            return lbnull;
        }

        /// <summary>
        /// Maps indexes 0 to 6 to Sunday through Saturday in the order of the promoweek array. Any
        /// other index returns string.Empty.
        /// </summary>
        private string ChangeWord(int day)
        {
            string str = string.Empty;
            switch (day)
            {
                case 0:
                    str = "周日";
                    break;
                case 1:
                    str = "周一";
                    break;
                case 2:
                    str = "周二";
                    break;
                case 3:
                    str = "周三";
                    break;
                case 4:
                    str = "周四";
                    break;
                case 5:
                    str = "周五";
                    break;
                case 6:
                    str = "周六";
                    break;
            }
            return str;
        }

        /// <summary>
        /// 设置文本框和按键是否为必输状态
        /// </summary>
        /// <param name="read">TURE 设置为不可读写</param>
        private void SetReadOnly(bool read)
        {
            // Browse mode forces read-only and also disables Audit and Stop. In the other modes,
            // those two buttons keep whatever enabled state they already had.
            if (this.billOpenState == BillOpenState.BillBrowse)
            {
                read = true;

                base.Form.Audit.IsEnabled = !read;
                base.Form.Stop.IsEnabled = !read;
            }
            base.Form.PromoName.IsReadOnly = read;
            base.Form.InputDate.IsEnabled = !read;
            base.Form.PromoNumber.IsReadOnly = read;
            base.Form.Ktype.IsReadOnly = read;
            base.Form.Grid_KT.IsReadOnly = read;
            base.Form.VType.IsReadOnly = read;
            base.Form.Grid_VT.IsReadOnly = read;
            base.Form.DelVT.IsEnabled = !read;
            base.Form.Etype.IsReadOnly = read;
            base.Form.Summary.IsReadOnly = read;
            base.Form.StartDate.IsEnabled = !read;
            base.Form.EndDate.IsEnabled = !read;
            base.Form.StartTime.IsEnabled = !read;
            base.Form.EndTime.IsEnabled = !read;
            base.Form.DayWeek.IsEnabled = !read;
            base.Form.Month.IsEnabled = !read;
            base.Form.Week.IsEnabled = !read;
            base.Form.MonthDay.IsEnabled = !read;
            base.Form.MonthDayValue.IsEnabled = !read;
            base.Form.MonthWeek.IsEnabled = !read;
            base.Form.MonthWeekValueWeek.IsEnabled = !read;
            base.Form.MonthWeekValueDay.IsEnabled = !read;
            base.Form.Sunday.IsEnabled = !read;
            base.Form.Monday.IsEnabled = !read;
            base.Form.Tuesday.IsEnabled = !read;
            base.Form.Wednesday.IsEnabled = !read;
            base.Form.Thursday.IsEnabled = !read;
            base.Form.Friday.IsEnabled = !read;
            base.Form.Saturday.IsEnabled = !read;
            base.Form.Total.IsReadOnly = read;
            base.Form.UseValueTotal.IsReadOnly = read;
            base.Form.IsAlone.IsReadOnly = read;
            base.Form.IsRepeatUse.IsReadOnly = read;
            base.Form.LBtnQty.IsReadOnly = read;
            base.Form.LBtnTotal.IsReadOnly = read;
            base.Form.Radlow.IsReadOnly = read;
            base.Form.RadUp.IsReadOnly = read;
            this.Grid.IsReadOnly = read;
            this.GridUp.IsReadOnly = read;

            // Read-only shrinks the four grids to 1 default row. Editable mode gives Grid 20 rows,
            // gives GridUp, GridUp2 and the two type grids 500 rows each, and then calls
            // SetEndable.
            if (read)
            {
                this.Grid.DefaultRowCount = 1;
                this.GridUp.DefaultRowCount = 1;
                base.Form.Grid_KT.DefaultRowCount = 1;
                base.Form.Grid_VT.DefaultRowCount = 1;
            }
            else
            {
                this.Grid.DefaultRowCount = 20;
                base.Form.GridUp.DefaultRowCount = 500;
                base.Form.GridUp2.DefaultRowCount = 500;
                base.Form.Grid_KT.DefaultRowCount = 500;
                base.Form.Grid_VT.DefaultRowCount = 500;
                SetEndable();
            }
        }

        //通过促销表中的vchcode查询表头信息
        public void LoadBillData()
        {
            // Only a bill opened for browsing is marked as saved before loading. In other modes,
            // billCurrentState is left as it was when LoadBillDataBase runs.
            if (this.billOpenState == BillOpenState.BillBrowse)
            {
                billCurrentState = BillCurrentState.BillHasSaved;
            }
            this.LoadBillDataBase();
        }
    }
}
