/*
 * Collects the VIP card query conditions (card, holder, phone and card type) and hands them back
 * in result. When OK is pressed, result holds display labels plus a SQL fragment under "paramsql".
 * A card number or holder name is resolved in one of two ways. Pressing Enter runs a direct lookup
 * through VipQueryCondServiceProxy, and a button or a failed direct lookup opens the
 * VipQueryCondSVAction selection dialog. fsCardno and fsHolderName keep the last resolved values,
 * so that leaving a field after a hand edit restores them. IsEnter makes the next lookup call
 * return once after a successful direct lookup.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Browser;
using CarpaClient.Other.VipCard;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaClient;
using SelneFen.Other.VipCard;

namespace CarpaClient.Other.VipCard
{
    public class VipQueryCond_WithVIPTypeAction : Galbenia.Windows.Controls.PageAction<VipQueryCond_WithVIPTypeForm, CarpaServer.Other.VipCard.Proxy.VipQueryCond_WithVIPTypeServiceProxy>//requires reference to CarpaClient.CarpaClientScheme.dll
    {
        #region 构造方法

        public VipQueryCond_WithVIPTypeAction(VipQueryCond_WithVIPTypeForm form)
            : base(form)
        {
        }

        public VipQueryCond_WithVIPTypeAction()
        {
        }
        #endregion

        #region 需要实现的方法

        protected override VipQueryCond_WithVIPTypeForm CreateForm()
        {
            #region 代码区域
            return GamlReader.LoadForm<VipQueryCond_WithVIPTypeForm>("Other/VipCard/VipQueryCond_WithVIPType.gaml");//不能删除  
            #endregion
        }

        #endregion

        #region 代码区域
        /// <summary>
        /// The last card number and holder name filled in from a lookup. DealFormDis compares the
        /// fields against these values and restores them.
        /// </summary>
        private string fsCardno = string.Empty;
        private string fsHolderName = string.Empty;
        /// <summary>
        /// Set from "CondType", defaulting to 10. It decides which table alias the card-type filter
        /// uses.
        /// </summary>
        private int condType;
        public override void Initialize()
        {
            base.Initialize();
            condType = this.PageParams.GetValue<int>("CondType", 10); //10 VIP 11 抵用券  12 返利卡  
            CreatePage();
        }
        internal void CreatePage()
        {
            // Clears the card number field when the page is created.
            this.Form.Cardno.Value = 0;
            this.Form.Cardno.Text = "";
        }

        /// <summary>
        /// Read by the caller after OK. It is replaced on every DoOK call.
        /// </summary>
        public IHashObject result = new HashObject();
        internal void DoOK(object sender, System.EventArgs e)
        {
            this.result = this.Form.SaveData();
            this.result["cardid"] = this.Form.CardId.Value;
            // A blank field gets a display placeholder in result. Only non-blank fields add a
            // condition to paramsql below.
            this.result["cardno"] = string.IsNullOrEmpty(this.Form.Cardno.Text.Trim()) ? "全部会员卡" : this.Form.Cardno.Text.Trim();
            this.result["holdername"] = string.IsNullOrEmpty(this.Form.HolderName.Text.Trim()) ? "全部会员" : this.Form.HolderName.Text.Trim();
            this.result["phone"] = string.IsNullOrEmpty(this.Form.Phone.Text.Trim()) ? string.Empty : this.Form.Phone.Text.Trim();
            this.result["cardtypeid"] = string.IsNullOrEmpty(this.Form.VipCardType.Text.Trim()) ? "全部卡类型" : this.Form.VipCardType.Text.Trim();
            string strSql = string.Empty;
            if (!string.IsNullOrEmpty(this.Form.Cardno.Text.Trim()))
            {
                // Filters on CardId, not on the typed text, so it relies on an earlier lookup
                // having set CardId.
                strSql += string.Format(" and A.CardID = {0}", this.Form.CardId.Value);
            }
            if (!string.IsNullOrEmpty(this.Form.Phone.Text.Trim()))
            {
                // Substring match with single quotes doubled. For example, phone 138 gives " and
                // A.HolderTel like '%138%'".
                strSql += string.Format(" and A.HolderTel like '%{0}%'", this.Form.Phone.Text.Trim().Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(this.Form.VipCardType.Text.Trim()))
            {
                // CondType 10 and 11 filter through alias B and 12 through alias c. Any other
                // CondType adds no card-type condition.
                if (condType == 10 || condType == 11)
                {
                    strSql += string.Format(" and B.CardTypeName = '{0}'", this.Form.VipCardType.Text.Trim().Replace("'", "''"));
                }
                else if (condType == 12)
                {
                    strSql += string.Format(" and c.CardTypeName = '{0}'", this.Form.VipCardType.Text.Trim().Replace("'", "''"));
                }
            }
            this.result["paramsql"] = strSql;
        }
        internal void DoCancle(object sender, System.EventArgs e)
        {
            this.Form.Close();
        }
        internal void DoButtonClickCardno(object sender, EventArgs e)
        {
            ButtonEdit btn = sender as ButtonEdit;
            SelectVipCondData(btn, 0, 1);
        }
        /// <summary>
        /// 查询用户定义条件
        /// </summary>
        /// <param name="SFlag">查询条件 0为卡号 1为姓名</param>
        /// <param name="ActMode">
        /// 查询方式  0:直接查询 1按打开选择界面查询
        /// </param>
        internal void SelectVipCondData(ButtonEdit edit, int SFlag, int ActMode)
        {
            // After a successful direct lookup sets IsEnter, the next call does nothing except
            // clear the flag.
            if (this.IsEnter)
            {
                this.IsEnter = false;
                return;
            }
            string szcard = string.Empty, szname = string.Empty;
            // With ActMode 1 both filters stay empty, so the dialog opens with no card or name
            // filter.
            if (ActMode == 0)
            {
                if (SFlag == 0)
                {
                    szcard = this.Form.Cardno.Text.Trim();
                    szname = "";
                }
                else
                {
                    szcard = "";
                    szname = this.Form.HolderName.Text.Trim();
                }
            }
            VipQueryCondSVAction action = new VipQueryCondSVAction();
            action.PageParams["CondFlag"] = 1;
            action.PageParams["szcard"] = szcard;
            action.PageParams["szname"] = szname;
            // A direct lookup runs only for Enter-mode calls whose field is not blank. Every other
            // case goes straight to the dialog.
            if ((SFlag == 0 && ActMode == 0 && szcard != "")
                || (SFlag == 1 && ActMode == 0 && szname != ""))//直接查询
            {
                IHashObject ret = new HashObject();
                VipQueryCondServiceProxy proxy = new VipQueryCondServiceProxy();
                ret = proxy.GetVipInfo(action.PageParams);
                int RecordCount = 0;
                RecordCount = ret.GetValue<int>("rowcount");
                // Only an exact single match fills the form and moves focus to OK.
                if (RecordCount == 1)//说明返回的记录是正确的
                {
                    this.Form.CardId.Value = ret.GetValue<string>("cardid");
                    this.Form.Cardno.Text = ret.GetValue<string>("cardno");
                    this.Form.HolderName.Text = ret.GetValue<string>("holdername");
                    this.Form.VipCardType.Text = ret.GetValue<string>("cardtypename").Trim();
                    this.Form.Phone.Text = ret.GetValue<string>("holdertel");
                    fsCardno = this.Form.Cardno.Text;
                    fsHolderName = this.Form.HolderName.Text;
                    IsEnter = true;
                    this.Form.BtnOk.Focus();
                    return;
                }
                // With zero matches the message is raised. With two or more the condition is
                // false, and the dialog opens filtered by the typed value.
                UIUtils.CheckError(RecordCount == 0, "没有找到符合条件的会员卡。");
            }
            // The Ok handler copies the dialog's resultObj into the fields and updates the
            // remembered values.
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                this.Form.CardId.Value = action.resultObj.GetValue<string>("cardid");
                this.Form.Cardno.Text = action.resultObj.GetValue<string>("cardno");
                this.Form.HolderName.Text = action.resultObj.GetValue<string>("holdername");
                this.Form.VipCardType.Text = action.resultObj.GetValue<string>("cardtypename").Trim();
                this.Form.Phone.Text = action.resultObj.GetValue<string>("holdertel");
                this.fsCardno = this.Form.Cardno.Text;
                this.fsHolderName = this.Form.HolderName.Text;
                this.Form.BtnOk.Focus();
            };
        }
        /// <summary>
        /// Set only by a successful direct lookup. It is cleared by the skipped call, by
        /// DoKeyDownCardno and by DoReadCard.
        /// </summary>
        private bool IsEnter;
        /// <summary>
        /// Key code 13 is Enter. IsEnter is cleared first so that this lookup is not skipped.
        /// </summary>
        internal void DoKeyDownCardno(object sender, System.EventArgs e)
        {
            this.IsEnter = false;
            ButtonEdit btn = sender as ButtonEdit;
            if (((System.Windows.Input.KeyEventArgs)e).PlatformKeyCode == 13)
            {
                SelectVipCondData(btn, 0, 0);
            }
        }

        /// <summary>
        /// This handler leaves IsEnter as it is, so a pending IsEnter turns this Enter press into a
        /// no-op.
        /// </summary>
        internal void DoKeyDownHolderName(object sender, System.EventArgs e)
        {
            ButtonEdit btn = sender as ButtonEdit;
            if (((System.Windows.Input.KeyEventArgs)e).PlatformKeyCode == 13)
            {
                SelectVipCondData(btn, 1, 0);
            }
        }
        internal void DoButtonClickHolderName(object sender, EventArgs e)
        {
            ButtonEdit btn = sender as ButtonEdit;
            SelectVipCondData(btn, 1, 1);
        }
        internal void OnLostFocusCardno(object sender, EventArgs e)
        {
            DealFormDis();
        }

        internal void OnLostFocusHolderName(object sender, EventArgs e)
        {
            DealFormDis();
        }
        /// <summary>
        /// 处理会员卡信息
        /// </summary>
        private void DealFormDis()
        {
            // If a field differs from the last resolved value, a non-blank card number is
            // restored. A blank card number instead clears CardId and the holder name. A non-blank
            // holder name is then restored. For example, with 1001 resolved, typing 1002 and
            // leaving the field brings back 1001.
            if (fsCardno != this.Form.Cardno.Text || fsHolderName != this.Form.HolderName.Text)
            {
                if (this.Form.Cardno.Text.Trim() != string.Empty)
                {
                    this.Form.Cardno.Text = fsCardno;
                }
                else
                {
                    this.Form.CardId.Value = 0;
                    this.Form.HolderName.Text = string.Empty;
                }
                if (this.Form.HolderName.Text != string.Empty)
                {
                    this.Form.HolderName.Text = fsHolderName;
                }
            }
        }

        internal void OnChangeVipCardType(object sender, EventArgs e)
        {
            SetOtherInfo();
        }

        private void SetOtherInfo()
        {
            IList list = (IList)this.Form.VipCardType.DataSource;
        }

        internal void DoReadCard(object sender, EventArgs e)
        {
            // If no reader instance is returned, nothing changes. Otherwise the read card number
            // is looked up directly, as if Enter had been pressed.
            CardOcx card = CardOcx.CreateInstance();
            if (card == null)
            {
                return;
            }
            this.Form.Cardno.Text = card.ReadCard();
            this.Form.Cardno.Focus();
            this.IsEnter = false;
            SelectVipCondData(this.Form.Cardno, 0, 0);
        }

        #endregion
    }
}
