/*
 * Issues member cards in a batch from a numeric range. Initialize narrows the card-type selector
 * with SQL filters, hooks its pick callbacks and, on type change, narrows the issuing-department
 * selector. doChangeLen caps the range boxes to the chosen serial length, and doOK validates the
 * form and previews one generated card row per number in the grid. doSave repeats the same checks
 * and sends the form values to the server. _fullNameExit derives a pinyin code from the holder
 * name.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Selector;
using CarpaServer.Vip.Proxy;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using System.Collections;

namespace CarpaClient.Vip
{
    public class ZalbenixVipEnrollMoreAction : PageAction<ZalbenixVipEnrollMoreForm, ZalbenixVipEnrollMoreServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            ((ReportSelector)Form.VipType.Selector).AfterEnterPress = doVipSelectedPress;
            ((ReportSelector)Form.VipType.Selector).AfterSelected = doVipSelectedPress;

            // For IsJmOperator users, only card types bound to their branch with IsStop=1 are
            // listed. Single quotes in the id are doubled before it is placed in the SQL literal.
            if (AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(Form.VipType, " And EXISTS (SELECT CardTypeId FROM  dbo.VipCardbound WHERE OtypeId = CardTypeId AND IsStop=1 AND BranchId = '" + System.Convert.ToString(AppUtils.branchid).Replace("'", "''") + "') ");
            }
            else
            {
                // Other users see types whose branchid starts with '00001' and that are bound to a
                // branch inside the range that FN_GetPowerRangeBCList returns for their UserID.
                SelectorUtils.SetSelectorSqlForWhere(Form.VipType, " AND A.branchid like '00001%' And EXISTS (SELECT DISTINCT B.CardTypeId FROM DBO.FN_GetPowerRangeBCList('" + System.Convert.ToString(AppUtils.UserID).Replace("'", "''") + "','') A INNER JOIN dbo.VipCardbound B ON A.BranchID = B.BranchId WHERE B.CardTypeId = OrderID)");
            }

            if (AppUtils.IsJmOperator)
            {
                // The "|CLEARCONTROL=HandOutDept" part is removed from the selector's Tag string,
                // and the start-state box is pre-checked.
                Form.VipType.Tag = Form.VipType.Tag.ToString().Replace("|CLEARCONTROL=HandOutDept", "");
                Form.cardStateIsStart.IsChecked = true;
            }

            Form.VipType.Change += new EventHandler(VipType_Change);


        }

        /// <summary>
        /// 选择类型后修改发卡机构
        /// </summary>
        private void VipType_Change(object sender, EventArgs e)
        {
            string vipTypeId = System.Convert.ToString(Form.VipType.Value);
            long typeId;
            // Only an id that parses as a long is concatenated into the filter. An empty or
            // non-numeric value leaves the previous department filter in place.
            if (!string.IsNullOrEmpty(vipTypeId) && long.TryParse(vipTypeId, out typeId))
            {
                SelectorUtils.SetSelectorSqlForWhere(Form.HandOutDept, "AND EXISTS (SELECT VipCardbound.BranchId FROM VipCardbound WHERE CardTypeId = " + vipTypeId + " AND VipCardbound.BranchId LIKE BCtypeid+'%')");
            }
        }

      internal  void  doVipSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
              // A null result means nothing was picked, and the label keeps its text.
              if (objReturn == null) return ;
            IList returndata = objReturn.GetValue<IList>("returndata");
            foreach (IHashObject hoData in returndata)
            {
                string returndatabranchid = hoData.GetValue<string>("branchid", "");
                bool isAllowAdd = hoData.GetValue<bool>("isallowadd", false);
                // Every returned row rewrites the label, so the last row with a branchid of at
                // least five characters decides it. Shorter ids are skipped, because Substring(0,
                // 5) needs five characters.
                if (returndatabranchid.Length < 5) continue;
                if (AppUtils.IsJmOperator)
                {
                    // For IsJmOperator users, stored value is allowed only when the branch id
                    // starts with "00004" and isallowadd is true.
                    if (returndatabranchid.Substring(0, 5) == "00004" && isAllowAdd)
                    {
                        Form.lblIsAllowAdd.Text = "允许储值";
                    }
                    else
                    {
                        Form.lblIsAllowAdd.Text = "不允许储值";
                    }

                }
                else
                {
                    // Other users follow isallowadd alone.
                    if (isAllowAdd)
                    {
                        Form.lblIsAllowAdd.Text = "允许储值";
                    }
                    else
                    {
                        Form.lblIsAllowAdd.Text = "不允许储值";
                    }

                }
            }
        }

      internal  void doChangeLen(object sender, EventArgs e)
        {
            NumberEdit vipLen = (NumberEdit)sender;
            int len = 0;
            // A value that does not parse counts as 0.
            if (!int.TryParse(vipLen.Value.ToString(), out len))
            {
                len = 0;
            }
            // Lengths of 0 or less, or of 8 and over, fall back to eight digits with a maximum of
            // 99999999.
            if (len <= 0 || len >= 8)
            {
                Form.cardMin.MaxLength = 8;
                Form.cardMax.MaxLength = 8;
                Form.cardMin.MaxValue = 99999999;
                Form.cardMax.MaxValue = 99999999;
            }
            else
            {
                // Otherwise both boxes allow exactly len digits, and the maximum is len nines. For
                // example, 3 gives "999", which becomes 999.
                Form.cardMin.MaxLength = len;
                Form.cardMax.MaxLength = len;
                string rep = "";
                for (int i = 0; i < len; i++)
                {
                    rep += "9";
                }
                decimal repint = System.Convert.ToDecimal(rep);
                Form.cardMin.MaxValue = repint;
                Form.cardMax.MaxValue = repint;
            }
        }


      internal  void doOK(object sender, EventArgs e)
        {
            List<IHashObject> vipList = new List<IHashObject>();
            IHashObject structHO = Form.SaveData();
            string password = structHO.GetValue<string>("cardpassword");
            string password2 = structHO.GetValue<string>("cardpassword2");
            string cardFirst = structHO.GetValue<string>("cardfirst");//获取卡号前缀
            if (structHO == null)
            {
                MessageBox.Show("信息有误!");
            }
            else if (password != password2)
            {
                MessageBox.Show("两次输入的密码不一致");
            }
            else if (!string.IsNullOrEmpty(password) && !AppUtils.IsNumberOrChar(password))
            {
                MessageBox.Show("新密码只能为数字或字母，请重新输入。");
            }
            else if (!string.IsNullOrEmpty(password) &&
                (password.Length < 6 || password.Length > 10))
            {
                MessageBox.Show("密码的长度为6到10位");
            }
            else if (AppUtils.GetStringLen(cardFirst) + structHO.GetValue<int>("cardlen", 0) > 18)
            {
                MessageBox.Show("卡号太长，请缩减卡前缀或者卡号位数");
            }
            else if (AppUtils.GetStringLen(cardFirst) + structHO.GetValue<string>("cardmax").Length > 18)
            {
                MessageBox.Show("卡号太长，请缩减卡号前缀");
            }
            else
            {
                //判断卡号前缀和流水号加起来的长度不大于18个字符


                string fistLen = structHO.GetValue<string>("cardfirst", "");
                int length = fistLen.Length;
                int Lens = structHO.GetValue<int>("cardlen", 0);
                int min = structHO.GetValue<int>("cardmin", 0);
                int max = structHO.GetValue<int>("cardmax", 0);

                string mincardLen = min.ToString();
                string maxcardLen = max.ToString();
                // maxcardLens holds the digit count of min and mincardLens that of max, despite
                // the names.
                int maxcardLens = mincardLen.Length;
                int mincardLens = maxcardLen.Length;
                //流水号<开始卡号或者结尾卡号位数
                UIUtils.CheckError(Lens < maxcardLens && Lens != 0, "流水号长度小于起始卡号长度");
                UIUtils.CheckError(Lens < mincardLens && Lens != 0, "流水号长度小于结束卡号长度");
                UIUtils.CheckError((length + Lens) > 18, "卡号前缀长度加流水号长度大于18个字符");
                UIUtils.CheckError((max < min), "结束卡号不能小于起始卡号");
                //卡号前缀加起始卡号长度大于18个不能生成
                UIUtils.CheckError(length + maxcardLens > 18 && Lens == 0, "卡号前缀长度加起始卡号长度大于18个字符不能生成");

                UIUtils.CheckError(length + mincardLens > 18 && Lens == 0, "卡号前缀长度加结束卡号长度大于18个字符不能生成");

                //一次最多能发1000张卡作为限制
                UIUtils.CheckError((max - min + 1) > 1000, "批量发卡一次性最多可发1000张VIP卡，请缩减范围！");

                //VIP卡种Id
                int vipcardtypeid = structHO.GetValue<int>("vipcardtypeid", 0);
                string fullname = structHO.GetValue<string>("fullname", "");//卡种名称
                DateTime sendCardDate = structHO.GetValue<DateTime>("cardsenddate", DateTime.Now);//开卡时间
                DateTime validateDate = structHO.GetValue<DateTime>("validatedate", DateTime.Now);//失效截止日期
                string newPassword = structHO.GetValue<string>("cardpassword", "");//密码              
                decimal cumulateIntegralotal = structHO.GetValue<decimal>("necumulateintegraltotal", 0);//初始积分
                double cumulateSonsumeTotal = structHO.GetValue<double>("necumulateconsumetotal", 0);//累积消费
                string userName = structHO.GetValue<string>("cardholdname", "");//会员姓名
                string mobilePhone = structHO.GetValue<string>("cardholdpart", "");//联系电话
                bool cardStates = structHO.GetValue<bool>("cardstate", false);//卡片状态
                // Every previewed card starts with a saved money value of 0.
                int savemoney = 0;
                bool isAllowAdd = structHO.GetValue<bool>("cardisallowadd", false);//储值


                // Each card number is the prefix plus i padded with leading zeros to Lens digits.
                // For example, "VIP", Lens 6 and i 42 give "VIP000042". When Lens is 0 or shorter
                // than the digits, i is used unpadded.
                for (int i = min; i <= max; i++)
                {
                    //生成卡号
                    string cardNo = fistLen + i.ToString().PadLeft(Lens, '0');

                    IHashObject vipHO = new HashObject();
                    vipHO["cardno"] = cardNo;
                    vipHO["cardtypeid"] = vipcardtypeid;
                    vipHO["cardtypename"] = fullname;
                    vipHO["makedate"] = sendCardDate;
                    vipHO["validdate"] = validateDate;
                    vipHO["password"] = newPassword;
                    // The grid keys differ from the form keys: the initial points go under
                    // "discountname" and the cumulative spend under "discountmoney".
                    vipHO["discountname"] = cumulateIntegralotal;
                    vipHO["discountmoney"] = cumulateSonsumeTotal;
                    vipHO["holdtname"] = userName;
                    vipHO["holdtpart"] = mobilePhone;
                    // The card state is stored as display text rather than a bool.
                    vipHO["cardstate"] = cardStates ? "使用" : "停用";
                    vipHO["savemoney"] = savemoney;
                    vipHO["cardisallowadd"] = isAllowAdd;

                    vipList.Add(vipHO);

                }
            }
            // This runs even after a validation message, so in that case the grid is set to the
            // empty list.
            Form.grid.PagerDataSource = vipList;//VIP显示在列表中

        }

       internal  void doSave(object sender, EventArgs e)
        {
            // Starting cards as active requires an issuing department.
            if (Form.cardStateIsStart.IsChecked && string.IsNullOrEmpty(System.Convert.ToString(Form.HandOutDept.Value)))
            {
                MessageBox.Show("如需启用，请选择发卡机构！");
                return;
            }
            // An empty spend value is written back to the control as 0 before it is checked.
            if (Form.neCumulateConsumeTotal.Value == null) Form.neCumulateConsumeTotal.Value = 0m;
            decimal temp = (decimal)Form.neCumulateConsumeTotal.Value;
            // Amounts of 1,000,000 or more are rejected.
            if (temp >= 1000000)
            {
                MessageBox.Show("累积消费金额必须小于" + AppUtils.FormatNumberZeroString(1000000, "other"));
            }

            else
            {
                IHashObject structHO = Form.SaveData();
                string password = structHO.GetValue<string>("cardpassword");
                string password2 = structHO.GetValue<string>("cardpassword2");
                string cardFirst = structHO.GetValue<string>("cardfirst");//获取卡号前缀
                if (structHO == null)
                {
                    MessageBox.Show("信息有误!");
                    return;
                }
                if (password != password2)
                {
                    MessageBox.Show("两次输入的密码不一致");
                    return;
                }
                if (!string.IsNullOrEmpty(password) && !AppUtils.IsNumberOrChar(password))
                {
                    MessageBox.Show("新密码只能为数字或字母，请重新输入。");
                    return;
                }

                if (!string.IsNullOrEmpty(password) &&
                    (password.Length < 6 || password.Length > 10))
                {
                    MessageBox.Show("密码的长度为6到10位");
                    return;
                }

                if (AppUtils.GetStringLen(cardFirst) + structHO.GetValue<int>("cardlen", 0) > 18)
                {
                    MessageBox.Show("卡号太长，请缩减卡前缀或者卡号位数");
                    return;
                }

                if (AppUtils.GetStringLen(cardFirst) + structHO.GetValue<string>("cardmax").Length > 18)
                {
                    MessageBox.Show("卡号太长，请缩减卡号前缀");
                    return;
                }

                //判断卡号前缀和流水号加起来的长度不大于18个字符


                string fistLen = structHO.GetValue<string>("cardfirst", "");
                int length = fistLen.Length;
                int Lens = structHO.GetValue<int>("cardlen", 0);
                int min = structHO.GetValue<int>("cardmin", 0);
                int max = structHO.GetValue<int>("cardmax", 0);

                string mincardLen = min.ToString();
                string maxcardLen = max.ToString();
                int maxcardLens = mincardLen.Length;
                int mincardLens = maxcardLen.Length;
                //流水号<开始卡号或者结尾卡号位数
                UIUtils.CheckError(Lens < maxcardLens && Lens != 0, "流水号长度小于起始卡号长度");
                UIUtils.CheckError(Lens < mincardLens && Lens != 0, "流水号长度小于结束卡号长度");
                UIUtils.CheckError((length + Lens) > 18, "卡号前缀长度加流水号长度大于18个字符");
                UIUtils.CheckError((max < min), "结束卡号不能小于起始卡号");
                //卡号前缀加起始卡号长度大于18个不能生成
                UIUtils.CheckError(length + maxcardLens > 18 && Lens == 0, "卡号前缀长度加起始卡号长度大于18个字符不能生成");

                UIUtils.CheckError(length + mincardLens > 18 && Lens == 0, "卡号前缀长度加结束卡号长度大于18个字符不能生成");

                //一次最多能发1000张卡作为限制
                UIUtils.CheckError((max - min + 1) > 1000, "批量发卡一次性最多可发1000张VIP卡，请缩减范围！");

                // The server receives the raw form values, not the previewed grid rows. Its reply
                // text is shown and the form closes in the callback.
                Service.SaveData(structHO, (re) =>
                {
                    MessageBox.Show(re);
                    Form.DoOk();
                });
            }

        }

       /// <summary>
      /// 增加拼音检索--客户名称数据触发
       /// </summary>
       /// <param name="e"></param>
       /// <param name="sender"></param>
      internal void _fullNameExit(object sender, EventArgs e)
      {
          // 添加拼音
          IHashObject _formHo = Form.SaveData(true);
          // The pinyin code of the holder name is written into holderpy when the name field is
          // left.
          Form.holderpy.Text = StringUtils.GetPinyinCode(_formHo["cardholdname"].ToString());
     }

        public ZalbenixVipEnrollMoreAction(ZalbenixVipEnrollMoreForm form)
            : base(form)
        {
        }

        public ZalbenixVipEnrollMoreAction()
        {
        }

        protected override ZalbenixVipEnrollMoreForm CreateForm()
        {
            return GamlReader.LoadForm<ZalbenixVipEnrollMoreForm>("Vip/ZalbenixVipEnrollMore.gaml");
        }
    }
}
