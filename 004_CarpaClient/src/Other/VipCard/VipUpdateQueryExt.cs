/*
 * Lists member cards with the card type each can move up to, and upgrades the card on the selected
 * row. InitPage adds an upgrade button whose click runs DoUpdate. DoUpdate reads the card id from
 * that row, asks the service for the card's limit state and upgrade details, checks expiry, stored
 * value rules and card state, then asks the user to confirm. VipToUpdate runs only after
 * confirmation; on success the current page reloads and the same row index is selected again.
 */
using CarpaServer.Bill.RetailBill.Proxy;
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.Other.VipCard
{
    /// <summary>
    /// 会员升级查询
    /// </summary>
    public class VipUpdateQueryExt : ReportPage<VipUpdateQueryExtServiceProxy>
    {
        public override string HelpFileName()
        {
            // The report title doubles as the help file name.
            return "会员升级查询";
        }
        public override int Limit()
        {
            return 728; //会员升级查询
        }

        /// <summary>
        /// 业务处理类型 权限表第二个字段
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Enter;
        }
        /// <summary>
        /// 框架提供
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The grid config id is set after base.Initialize.
            MainForm.Grid.ConfigID = 1027;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // DoUpdate reads the "cardid" and "tovipcardname" keys from the selected row, so these
            // two field names must stay in step with it.
            return new List<Column>
            {
                HHColumn.TextColumn("id", "cardid", false, true, System.Windows.HorizontalAlignment.Left, 0),
                HHColumn.TextColumn("会员卡卡号", "cardno", true, true, System.Windows.HorizontalAlignment.Left, 0),
                HHColumn.TextColumn("会员卡类型", "cardtypename", true, true, System.Windows.HorizontalAlignment.Left, 0),
                HHColumn.TextColumn("状态", "cardstatename", true, true, System.Windows.HorizontalAlignment.Left, 0),
                HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false),
                HHColumn.TextColumn("持卡人", "holdername", true, true, System.Windows.HorizontalAlignment.Left, 0),
                HHColumn.TextColumn("证件号码", "holderid", true, true, System.Windows.HorizontalAlignment.Left, 0), 
                HHColumn.DateColumn("出生日期", "holderbirthday", true, true),
                HHColumn.TextColumn("联系人电话", "holdertel", true, true, System.Windows.HorizontalAlignment.Left, 0),
                HHColumn.TextColumn("联系人地址", "holderadd", true, true, System.Windows.HorizontalAlignment.Left, 0),
                HHColumn.DateColumn("发卡日期", "handoutdate", true, true),
                HHColumn.DateColumn("到期日期", "validdate", true, true),
                HHColumn.TextColumn("适用门店", "menname", false, true, System.Windows.HorizontalAlignment.Left, 0),
                HHColumn.TotalColumn("累计消费金额", "nowtotal", true, true),
                HHColumn.TotalColumn("累计积分", "nowintegralqty", true, true),
                HHColumn.TextColumn("可升级卡类型", "tovipcardname", true, true, System.Windows.HorizontalAlignment.Left, 0),
            };
        }
        /// <summary>
        /// 模板初始化
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Title = "会员升级查询";
            MainForm.PageTitle.Text = "会员升级查询";
            // The tree view is hidden.
            MainForm.BaseInfoTreeView.IsVisible = false;

            //会员升级
            GraspControls.GraspButton btnUpdate = new GraspControls.GraspButton();
            btnUpdate.Text = "会员卡升级";
            btnUpdate.Name = "Update";
            btnUpdate.Click += new EventHandler(DoUpdate);
            // The button is added both to the form's controls and to the bottom-left bar; its
            // click runs DoUpdate.
            this.MainForm.Controls.Add(btnUpdate);
            this.MainForm.BottomLeft.Items.Add(btnUpdate);

        }

        public void DoLoaded(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// 升级事件
        /// </summary>
        internal void DoUpdate(object sender, System.EventArgs e)
        {

            string sCardId = string.Empty;
            string sTovipcardname = string.Empty;

            // With no selected row, or a row holding one value or none, the upgrade stops
            // silently.
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            if (MainForm.Grid.SelectedRowData.Count <= 1)
            {
                return;
            }

            // An empty card id ends the upgrade without a message.
            sCardId = (MainForm.Grid.SelectedRowData.GetValue<string>("cardid", string.Empty)).ToString();
            if (string.IsNullOrEmpty(sCardId))
            {
                return;
            }

            // This row value is only a first guess; when the service returns upgrade details, the
            // name is replaced by the server's tovipcardname.
            sTovipcardname = (MainForm.Grid.SelectedRowData.GetValue<string>("tovipcardname", string.Empty)).ToString();

            //查询储值限制
            decimal dTotal = 0;
            decimal dLimittotal = 0;

            IHashObject sParams = new HashObject();
            sParams["vipcardid"] = sCardId;
            // Both totals and the sum go out as zero; only returnValue is read back, and 0 means
            // the check passed.
            sParams["dtotal"] = dTotal;
            sParams["dlimittotal"] = dLimittotal;
            sParams["dsumtotal"] = 0;
            IHashObject aReturn = Service.GetHighLimit(sParams); //储值范围限制
            int liReturnValue = aReturn.GetValue<int>("returnValue");
            if (liReturnValue != 0)
            {
                string sShowMsg = string.Empty;
                // Codes -1, -2 and -3 all map to the same over-limit message.
                switch (liReturnValue)
                {
                    case -1: sShowMsg = "该会员卡已经超出其最高消费限额！"; break;
                    case -2: sShowMsg = "该会员卡已经超出其最高消费限额！"; break;
                    case -3: sShowMsg = "该会员卡已经超出其最高消费限额！"; break;
                    default: break;
                }
                UIUtils.CheckError(true, sShowMsg);
            }
            bool bTrue = false;
            int lslimitsave = 0;
            decimal dlsSave = 0;
            int toviplssave = 0;
            // The card id must be numeric text, since Convert.ToInt32 throws a FormatException
            // otherwise.
            IList sCardCursave = Service.GetUpdateInfo(Convert.ToInt32(sCardId));
            if (sCardCursave.Count > 0)
            {
                IHashObject o = sCardCursave[0] as HashObject;
                string validdate = o["validdate"].ToString();
                // Expiry is checked against today's date without time, so a card valid until today
                // still passes.
                if (Convert.ToDateTime(validdate) < DateTime.Now.Date)
                {
                    UIUtils.CheckError(true, "该会员卡有效期已过！");
                }

                sTovipcardname = o["tovipcardname"].ToString();
                lslimitsave = Convert.ToInt32((o["lssave"]).ToString());
                dlsSave = Convert.ToDecimal((o["cursave"]).ToString());
                toviplssave = Convert.ToInt32((o["toviplssave"]).ToString());
                // The upgrade may go on when the card has no stored value flag, the target type
                // supports stored value, or the current balance is zero. For example, lssave 1,
                // toviplssave 0 and cursave 50 makes all three tests fail, so the method returns
                // without a message.
                if (lslimitsave != 1 || toviplssave == 1 || dlsSave == 0)
                {
                    bTrue = true;
                }
             

            }

            // An empty result from GetUpdateInfo also ends here, because bTrue stays false.
            if (bTrue == false)
            {
                return;
            }


            int cardstate = Convert.ToInt32(((IHashObject)sCardCursave[0])["cardstate"].ToString());
            // Locked and reported-lost cards are refused before any confirmation.
            if (cardstate == (int)VipCardStates.Lock || cardstate == (int)VipCardStates.LoseTake)
            {
                UIUtils.CheckError(true, "该卡已经停用或者挂失！");
            }

            string sShowMsg2 = "您的会员卡达到升级条件，可以升级到<" + sTovipcardname.Trim() + ">类型，是否需要进行升级？";
            // After the checks above, this case is reached only when the balance is zero. For
            // example, lssave 1, toviplssave 0 and cursave 0 passes, so the user is warned that
            // the new type has no stored value.
            if (lslimitsave == 1 && toviplssave != 1)
            {
                sShowMsg2 = "您的会员卡达到升级条件，即将升级到的<" + sTovipcardname.Trim() + ">类型不支持储值功能，是否需要进行升级？";
            }
            GraspMessageBox.Confirm(sShowMsg2, (Onok) =>
                {
                    if (Onok)
                    {
                        //提交升级请求
                        IHashObject sUpdateParams = new HashObject();
                        sUpdateParams["OperatorID"] = UserInfo.UserID;
                        sUpdateParams["CardID"] = sCardId;
                        // The service answers 0 for success; -6 is shown as expired and any other
                        // non-zero code as a changed upgrade rule.
                        int RetCode = Service.VipToUpdate(sUpdateParams);
                        if (RetCode != 0)
                        {
                            if (RetCode == -6)
                            {
                                //该会员卡有效期已过
                                sShowMsg2 = "该会员卡有效期已过！";
                            }
                            else
                            {
                                sShowMsg2 = "升级卡错误，卡类型升级规则已经改变，请检查数据！";
                            }
                            
                            UIUtils.CheckError(true, sShowMsg2);
                            return;
                        }
                        GraspMessageBox.Show("升级卡成功！");
                        // Row and page index are captured before the refresh, so the callback
                        // reselects the same row position on the same page.
                        int rowindex = this.MainForm.Grid.SelectedRowIndex;
                        int oldPageIndex = this.MainForm.Grid.Pager.PageIndex;
                        this.MainForm.Grid.Pager.RefreshPage(this.PageParams, oldPageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                        });
                    }
                }
                );
        }
    }
}
