/*
 * Drives the add and edit dialog for a member card type. Initialize fetches the points-rule
 * description and sets which controls are enabled or visible from the level, discount-type and
 * upgrade settings, and the change handlers keep those controls in step as the user edits.
 * doConfirm validates the form field by field, builds a hash object from SaveData, overrides or
 * clears fields that do not apply, and sends it to DealLxSet, whose integer reply chooses the
 * message shown. Two private helpers reset the birthday-multiple and date-multiple controls
 * whenever their check boxes flip.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Report;
using CarpaClient.Utils;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Galbenia.Common;
using CarpaServer.Nvip;
using System.Windows.Controls;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// 添加和编辑会员卡类型界面的ACTION
    /// </summary>
    public class VipCardLxSetEditAction : PageAction<VipCardLxSetEditForm, CarpaServer.Nvip.Proxy.VipCardLxSetEditServiceProxy>
    {
        #region override
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.GetJFComment();
            // Level indexes 0 and 1 disable both upgrade-point fields, and only index 2 and above
            // enable them; DoLevelChange applies the same test when the level changes.
            this.Form.standardcent.IsEnabled = this.Form.deductcent.IsEnabled = (this.Form.typelevel.SelectedIndex > 1);
            // The card-type discount panel appears only for discount type index 10; doSelectChange
            // uses the same test.
            this.Form.cardtypediscountpanel.IsVisible = (this.Form.discounttype.SelectedIndex == 10);
            // levelup
            this.Form.levelup.IsVisible = UserConfig.UpgradePoint;
        }
        #endregion
        #region 事件
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // Checks run in this order, each paired with its own message. The name and the
            // validity number must not be empty strings.
            UIUtils.CheckError((this.Form.typename.Value).ToString() == "", "会员卡类型名称不能为空！");
            UIUtils.CheckError(this.Form.validdate.Text == "", "有效期必填！");
            // Convert.ToDecimal yields 0 for a null value, so an empty discount passes this 0 to 1
            // range check. For example, 1.0000 as set by doSelectChange passes, while 1.2 does
            // not.
            UIUtils.CheckError(Convert.ToDecimal(this.Form.cardtypediscount.Value) < 0 || Convert.ToDecimal(this.Form.cardtypediscount.Value) > 1, "卡类型折扣必须大于等于0小于等于1！");
            // The upper bound of the validity number depends on the unit text: 1000 for years or
            // months, 100000 for days. Any other unit text gets no bound check, and doLostFocus
            // clamps to the same limits.
            switch (this.Form.validtype.Text.ToString())
            {
                case "年":
                    UIUtils.CheckError(Convert.ToInt32(this.Form.validdate.Text) > 1000, "卡类型有效期必须小于1000年");
                    break;
                case "月":
                    UIUtils.CheckError(Convert.ToInt32(this.Form.validdate.Text) > 1000, "卡类型有效期必须小于1000月");
                    break;
                case "日":
                    UIUtils.CheckError(Convert.ToInt32(this.Form.validdate.Text) > 100000, "卡类型有效期必须小于100000天");
                    break;
            }
            // The upgrade threshold must be positive only when points are on and the level index
            // is above 1, which matches when the field is enabled.
            UIUtils.CheckError(Convert.ToDecimal(this.Form.standardcent.Value) <= 0 && this.Form.ifjf.IsChecked && this.Form.typelevel.SelectedIndex > 1, "升级达标积分必须大于0！");
            if (this.Form.typelevel.SelectedIndex > 1)
            {
                UIUtils.CheckError(Convert.ToDecimal(this.Form.deductcent.Value) > Convert.ToDecimal(this.Form.standardcent.Value), "升级扣除积分必须小于等于升级达标积分！");
            }
            // IFAppropriate answers directly with a bool, unlike the callback-based DealLxSet; the
            // service decides whether this threshold fits the chosen level.
            if (this.Form.typelevel.SelectedIndex >= 2 && this.Form.ifjf.IsChecked)
                UIUtils.CheckError(!this.Service.IFAppropriate(this.Form.typelevel.SelectedIndex, this.Form.standardcent.Text), "高级别的达标积分不能小于低级别的达标积分！");
            if (this.Form.ifjf.IsChecked)
            {
                UIUtils.CheckError((this.Form.VipDate.IsChecked && (string.IsNullOrEmpty(this.Form.StartTime.Text) || string.IsNullOrEmpty(this.Form.EndTime.Text))), "开始日期或者结束日期不能为空！");
                UIUtils.CheckError((this.Form.VipBirthDay.IsChecked && string.IsNullOrEmpty(this.Form.VipBirthDayMultiple.Text)), "生日积分倍数不能为空");
                UIUtils.CheckError((this.Form.VipDate.IsChecked && string.IsNullOrEmpty(this.Form.DateMultiple.Text)), "指定日期倍数积分不能为空");
                // Comparing two nullable DateTime values with > gives false when either is null,
                // so empty or unparsed dates do not trip the start-after-end check.
                DateTime? StartDate = DateUtils.StrToDate(this.Form.StartTime.Text);
                DateTime? Enddate = DateUtils.StrToDate(this.Form.EndTime.Text);
                UIUtils.CheckError((StartDate > Enddate), "开始日期不能大于结束日期！");
                // Multipliers must lie strictly between 0 and 10000, so 1 passes while 0 or 10000
                // fail. Each is checked only when its check box is on.
                UIUtils.CheckError((this.Form.VipBirthDay.IsChecked && (Convert.ToDouble(this.Form.VipBirthDayMultiple.Text) >= 10000 || Convert.ToDouble(this.Form.VipBirthDayMultiple.Text) <= 0)), "只能输入0到10000之间的数字！");
                UIUtils.CheckError((this.Form.VipDate.IsChecked && (Convert.ToDouble(this.Form.DateMultiple.Text) >= 10000 || Convert.ToDouble(this.Form.DateMultiple.Text) <= 0)), "只能输入0到10000之间的数字！");
            }
            // SaveData gathers the form values; the lines below then override flags and clear
            // fields that the current choices make irrelevant.
            IHashObject obj = this.Form.SaveData();
            obj["ifjf"] = this.Form.ifjf.IsChecked ? "1" : "0";
            obj["IfBirthDay"] = this.Form.VipBirthDay.IsChecked ? "0" : "1";
            obj["IfDate"] = this.Form.VipDate.IsChecked ? "0" : "1";
            // With points off, the points fields are forced to fixed values: jfgz to 99999, and
            // the level and amounts to 0, whatever the form held.
            if (!this.Form.ifjf.IsChecked)
            {
                obj["jfgz"] = "99999";
                obj["givecent"] = 0;
                obj["typelevel"] = 0;
                obj["standardcent"] = 0;
                obj["deductcent"] = 0;
            }
            // A discount is sent only for discount type index 10; for other types the key is set
            // to null.
            if (this.Form.discounttype.SelectedIndex != 10)
                obj["cardtypediscount"] = null;

            // Dates are kept only when both points and the date option are on. DateToStr is then
            // applied to both keys whether or not they were just set to null.
            if (!this.Form.ifjf.IsChecked || !this.Form.VipDate.IsChecked)
            {
                obj["StartDate"] = null;
                obj["EndDate"] = null;
            }
            obj["StartDate"] = DateUtils.DateToStr(obj["StartDate"]);
            obj["EndDate"] = DateUtils.DateToStr(obj["EndDate"]);
            // The type being modified: the list row's id that VipCardLxSetAction copies into the page parameters.
            obj["vipcardtypeid"] = PageParams["vipcardtypeid"];
            // Reply codes: -1 duplicate name, -2 save failure, -3 a type for level one to five
            // already exists, -5 discount below the user's permitted minimum, 0 success. Codes
            // outside these cases show nothing.
            this.Service.DealLxSet(obj, delegate(int result)
            {
                switch (result)
                {
                    case -1: UIUtils.CheckError(true, "会员卡类型名称已经存在！"); break;
                    case -2: UIUtils.CheckError(true, "保存数据失败,请确认后重试！"); break;
                    case -3: UIUtils.CheckError(true, "级别一到五的会员卡类型只能存在一个！"); break;
                    case -5: UIUtils.CheckError(true, "您所设置的折扣低于您权限的最低折扣，请确认！"); break;
                    case 0:
                        // On success the message box is given a callback that calls DoOk on the
                        // form.
                        Galbenia.Windows.Common.MessageBox.Show("保存数据成功！", delegate()
                        {
                            this.Form.DoOk();
                        });
                        break;
                }
            });
        }   
        /// <summary>
        /// 级别计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoLevelChange(object sender, EventArgs e)
        {
            
            // Levels 0 and 1 make both upgrade-point fields read-only and reset them to 0, so
            // leftover values are not kept for levels that do not use them.
            if (this.Form.typelevel.SelectedIndex == 0 || this.Form.typelevel.SelectedIndex == 1)
            {
                this.Form.standardcent.IsReadOnly = true;
                this.Form.standardcent.Value = 0;
                this.Form.deductcent.IsReadOnly = true;
                this.Form.deductcent.Value = 0;
            }
            else
            {
                this.Form.standardcent.IsReadOnly = false;
                this.Form.deductcent.IsReadOnly = false;
            }
            this.Form.standardcent.IsEnabled = this.Form.deductcent.IsEnabled = (this.Form.typelevel.SelectedIndex > 1);
            // For any non-zero level, GetIfLower asks the service; a true answer resets the level
            // to 0, zeroes and disables both fields, then reports that the level already exists.
            // Example: choosing index 3 when the service answers true ends with index 0 and both
            // fields at 0.
            if (this.Form.typelevel.SelectedIndex != 0 && this.Service.GetIfLower(this.Form.typelevel.SelectedIndex))
            {
                this.Form.typelevel.SelectedIndex = 0;
                this.Form.standardcent.Value = 0;
                this.Form.deductcent.Value = 0;
                this.Form.standardcent.IsEnabled = false;
                this.Form.deductcent.IsEnabled = false;
                UIUtils.CheckError(true, "该级别已存在，不能重复设置！");
            }
        }
        /// <summary>
        /// 积分计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoJfChange(object sender, EventArgs e)
        {
            // The points panel follows the ifjf check box; OnJfbind applies the same rule.
            this.Form.cent.IsVisible = this.Form.ifjf.IsChecked;
        }
        /// <summary>
        /// 绑定积分
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnJfbind(object sender, EventArgs e)
        {
            this.Form.cent.IsVisible = this.Form.ifjf.IsChecked;
        }
        /// <summary>
        /// 获取积分规则
        /// </summary>
        public void GetJFComment()
        {
            // The cast expects jfgz's value to be a boxed int. The description arrives through the
            // callback and replaces the jfgzms text. Initialize and doChange both call this
            // method.
            this.Service.GetJFComment((int)this.Form.jfgz.Value, delegate(string result)
            {
                this.Form.jfgzms.Text = result;
            });
        }
        /// <summary>
        /// 积分规则选中计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChange(object sender, EventArgs e)
        {
            this.GetJFComment();
        }

        public void doLostFocus(object sender, EventArgs e)
        {
            int validValue;
            // Text that is not an integer is left alone here and is caught by doConfirm on submit.
            // Example: unit 年 with 1500 becomes 1000, while 50000 with unit 日 stays as it is.
            if (!int.TryParse(this.Form.validdate.Text, out validValue))
                return;
            switch (this.Form.validtype.Text.ToString())
            {
                case "年":
                    if (Convert.ToInt32(this.Form.validdate.Text) > 1000)
                        this.Form.validdate.Text = "1000";
                    break;
                case "月":
                    if (Convert.ToInt32(this.Form.validdate.Text) > 1000)
                        this.Form.validdate.Text = "1000";
                    break;
                case "日":
                    if (Convert.ToInt32(this.Form.validdate.Text) > 100000)
                        this.Form.validdate.Text = "100000";
                    break;
            }
        }
        /// <summary>
        /// 卡类型选中计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectChange(object sender, EventArgs e)
        {
            // Switching to index 10 fills the discount with 1.0000, which passes doConfirm's 0 to
            // 1 check; any other index empties it.
            this.Form.cardtypediscountpanel.IsVisible = (this.Form.discounttype.SelectedIndex == 10);
            if (this.Form.discounttype.SelectedIndex != 10)
            {
                this.Form.cardtypediscount.Text = string.Empty;
            }
            else
            {
                this.Form.cardtypediscount.Text = "1.0000";
            }
        }

        public void doBirthChange(object sender, EventArgs e)
        {
            this.chageobirthday();
        }

        public void doDateChange(object sender, EventArgs e)
        {
            this.changedate();
        }
        #endregion
        #region 私有
        private void changedate()
        {
            // Turning the date option on sets the multiple to 1 and today's date as both start and
            // end, which satisfies doConfirm's non-empty and start-not-after-end checks. Turning
            // it off clears and disables all three controls.
            if (this.Form.VipDate.IsChecked)
            {
                this.Form.DateMultiple.Text = "1";
                this.Form.StartTime.Text = DateTime.Now.Date.ToShortDateString();
                this.Form.EndTime.Text = DateTime.Now.Date.ToShortDateString();
                this.Form.StartTime.IsEnabled = true;
                this.Form.EndTime.IsEnabled = true;
                this.Form.DateMultiple.IsEnabled = true;
            }
            else
            {
                this.Form.DateMultiple.Text = "0";
                this.Form.StartTime.Text = string.Empty;
                this.Form.EndTime.Text = string.Empty;
                this.Form.StartTime.IsEnabled = false;
                this.Form.EndTime.IsEnabled = false;
                this.Form.DateMultiple.IsEnabled = false;
            }
        }

        private void chageobirthday()
        {
            // Same pattern for the birthday multiple: 1 and enabled when checked, 0 and disabled
            // otherwise.
            if (this.Form.VipBirthDay.IsChecked)
            {
                this.Form.VipBirthDayMultiple.Text = "1";
                this.Form.VipBirthDayMultiple.IsEnabled = true;
            }
            else
            {
                this.Form.VipBirthDayMultiple.Text = "0";
                this.Form.VipBirthDayMultiple.IsEnabled = false;
            }
        }
        #endregion
        #region 覆盖

        /// <summary>
        /// Action初始化，为了子类不覆盖构造函数而增加此方法。
        /// </summary>
        public VipCardLxSetEditAction(VipCardLxSetEditForm form)
            : base(form)
        {

        }

        public VipCardLxSetEditAction()
        {

        }

        protected override VipCardLxSetEditForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardLxSetEditForm>("Nvip/VipCardLxSetEdit.gaml");
        }
        #endregion
    }
}
