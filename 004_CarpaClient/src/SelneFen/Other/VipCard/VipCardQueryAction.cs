/*
 * Collects filters for a VIP card query and stores them in the public result object when OK is
 * pressed. A card can be picked in three ways: typing a card number or holder name and pressing
 * Enter, clicking the field's button, or reading a physical card. All of them go through
 * SelectVipCondData, which fills the form directly on a single service match and otherwise opens a
 * search dialog. fsCardno and fsHolderName remember the last accepted pick, so a field edited and
 * then left is put back.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using Carpa.Collections;
using SelneFen;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using System.ComponentModel;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows;
using Carpa.Net;
using System.Windows.Browser;
using CarpaClient.Other.VipCard;
namespace SelneFen.Other.VipCard
{
    public class VipCardQueryAction : PageAction<VipCardQueryForm, VipCardQueryServiceProxy>
    {
        /// <summary>
        /// Hold the last card number and holder name accepted from a lookup; DealFormDis restores
        /// the fields to these.
        /// </summary>
        private string fsCardno = string.Empty;
        private string fsHolderName = string.Empty;
        private int condType;
        public IHashObject result = new HashObject();

        public VipCardQueryAction(VipCardQueryForm form)
            : base(form)
        {
        }

        public VipCardQueryAction()
        {
        }

        protected override VipCardQueryForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardQueryForm>("Other/VipCard/VipCardQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Defaults to 10 when the caller passes no "CondType".
            this.condType = PageParams.GetValue<int>("CondType",10);
            CreatePage();
        }
        internal void CreatePage()
        {
            Form.Cardno.Value = 0;
            Form.Cardno.Text = "";
        }
        /// <summary>
        /// An empty card number, holder name or card type is stored as its "all" label, and an
        /// empty phone as empty. paramsql gathers extra SQL conditions, each beginning with " and",
        /// with single quotes doubled. For example, phone 138 alone yields " and vi.HolderTel like
        /// '%138%'". A card type equal to the "all" label adds no condition.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            result = Form.SaveData();
            result["cardid"] = Form.CardId.Value;
            result["cardno"] = String.IsNullOrEmpty(Form.Cardno.Text.Trim()) ? "全部会员卡" : Form.Cardno.Text.Trim();
            result["holdername"] = String.IsNullOrEmpty(Form.HolderName.Text.Trim()) ? "全部会员" : Form.HolderName.Text.Trim();
            result["phone"] = String.IsNullOrEmpty(Form.Phone.Text.Trim()) ? string.Empty : Form.Phone.Text.Trim();
            result["cardtypeid"] = String.IsNullOrEmpty(Form.VipCardType.Text.Trim()) ? "全部卡类型" : Form.VipCardType.Text.Trim();
            result["BeginDate"] = Form.BeginDate.Text;
            result["EndDate"] = Form.EndDate.Text;
            string strsql = string.Empty;
            if (!string.IsNullOrEmpty(Form.Phone.Text.Trim()))
            {
                strsql += string.Format(" and vi.HolderTel like '%{0}%'", Form.Phone.Text.Trim().Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(Form.VipCardType.Text.Trim()) && !Form.VipCardType.Text.Trim().Equals("全部卡类型"))
            {
                strsql += string.Format(" and vt.CardTypeName = '{0}'", Form.VipCardType.Text.Trim().Replace("'", "''"));
            }
            result["paramsql"] = strsql;
        }

        internal void DoCancle(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void DoButtonClickCardno(object sender, EventArgs e)
        {
            ButtonEdit be = sender as ButtonEdit;
            SelectVipCondData(be, 0, 1);
        }
        /// <summary>
        /// Set after an Enter lookup fills the form. The next SelectVipCondData call only clears it
        /// and returns.
        /// </summary>
        private bool IsEnter = false;
        /// <summary>
        /// SFlag 0 searches by card number and 1 by holder name. ActMode 0 means Enter and 1 means
        /// the button. A button click leaves both search strings empty, so the dialog opens with no
        /// prefilled filter.
        /// </summary>
        internal void SelectVipCondData(ButtonEdit edit, int SFlag, int ActMode)
        {
            if (IsEnter)
            {
                IsEnter = false;
                return;
            }
            string szcard = string.Empty;
            string szname = string.Empty;
            if (ActMode == 0)//回车
            {
                if (SFlag == 0)
                {
                    szcard = Form.Cardno.Text.Trim();
                    szname = "";
                }
                else
                {
                    szcard = "";
                    szname = Form.HolderName.Text.Trim();

                }
            }

            VipQueryCondSVAction action = new VipQueryCondSVAction();
            action.PageParams["CondFlag"] = 1;
            action.PageParams["szcard"] = szcard;
            action.PageParams["szname"] = szname;
            // && binds tighter than ||. A direct lookup happens only on Enter when the field being
            // searched is non-empty.
            if (SFlag == 0 && ActMode == 0 && szcard != "" || SFlag == 1 && ActMode == 0 && szname != "")
            {//查询相关会员信息
                IHashObject result = new HashObject();
                VipQueryCondServiceProxy service = new VipQueryCondServiceProxy();
                result = service.GetVipInfo(action.PageParams);
                int rowCount = 0;
                rowCount = result.GetValue<int>("rowcount");
                // Exactly one match fills every field and skips the dialog. Zero matches raise the
                // not-found message. Two or more matches fall through to the dialog so the user
                // can choose.
                if (rowCount == 1)
                {
                    Form.CardId.Value = result.GetValue<string>("cardid");
                    Form.Cardno.Text = result.GetValue<string>("cardno");
                    Form.HolderName.Text = result.GetValue<string>("holdername");
                    Form.VipCardType.Text = result.GetValue<string>("cardtypename").Trim();
                    Form.Phone.Text = result.GetValue<string>("holdertel");
                    this.fsCardno = Form.Cardno.Text;
                    this.fsHolderName = Form.HolderName.Text;
                    IsEnter = true;
                    Form.BeginDate.Focus();
                    return;
                }
                else
                {
                    UIUtils.CheckError(rowCount == 0, "没有找到符合条件的会员卡。");
                }
            }
            action.ExecuteModal();
            
            // Copies the chosen card from the dialog's resultObj, the same fields as a direct
            // single match, and updates the remembered values.
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Form.CardId.Value = action.resultObj.GetValue<string>("cardid");
                Form.Cardno.Text = action.resultObj.GetValue<string>("cardno");
                Form.HolderName.Text = action.resultObj.GetValue<string>("holdername");
                Form.VipCardType.Text = action.resultObj.GetValue<string>("cardtypename").Trim();
                Form.Phone.Text = action.resultObj.GetValue<string>("holdertel");
                this.fsCardno = Form.Cardno.Text;
                this.fsHolderName = Form.HolderName.Text;

                Form.BeginDate.Focus();
            });


        }

        internal void DoKeyDownCardno(object sender, EventArgs e)
        {
            // Any key in the card-number field clears the flag, even keys other than Enter. The
            // holder-name handler does not clear it.
            IsEnter = false;
            ButtonEdit be = sender as ButtonEdit;
            // The EventArgs is cast through object to KeyEventArgs. Key code 13 is Enter, and any
            // other key stops here.
            if (((System.Windows.Input.KeyEventArgs)(object)e).PlatformKeyCode != 13) return;
            SelectVipCondData(be, 0, 0);
        }

        internal void DoKeyDownHolderName(object sender, EventArgs e)
        {
            ButtonEdit be = sender as ButtonEdit;
            if (((System.Windows.Input.KeyEventArgs)(object)e).PlatformKeyCode != 13) return;
            SelectVipCondData(be, 1, 0);
        }

        internal void DoButtonClickHolderName(object sender, EventArgs e)
        {
            ButtonEdit be = sender as ButtonEdit;
            SelectVipCondData(be, 1, 1);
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
        /// Acts only when either field differs from the last accepted pick. A non-empty card number
        /// is put back to fsCardno. An empty one clears CardId to 0 and empties the holder name,
        /// which then stays empty. Example: with "A001"/"Li" accepted, editing the card to "A00"
        /// and leaving returns the fields to "A001" and "Li".
        /// </summary>
        private void DealFormDis()
        {
            if (this.fsCardno != Form.Cardno.Text || this.fsHolderName != Form.HolderName.Text)
            {
                if (Form.Cardno.Text.Trim() != string.Empty)
                {
                    Form.Cardno.Text = this.fsCardno;
                }
                else
                {
                    Form.CardId.Value = 0;
                    Form.HolderName.Text = string.Empty;
                }
                if (Form.HolderName.Text != string.Empty)
                {
                    Form.HolderName.Text = this.fsHolderName;
                }
            }
        }
        internal void OnChangeVipCardType(object sender, EventArgs e)
        {
            SetOtherInfo();
        }
        private void SetOtherInfo()
        {
            object rows = Form.VipCardType.DataSource;
        }

        internal void DoReadCard(object sender, EventArgs e)
        {
            CarpaClient.CardOcx card = CarpaClient.CardOcx.CreateInstance();
            // Nothing changes when no card reader instance can be created.
            if (card == null) return;
            Form.Cardno.Text = card.ReadCard();
            Form.Cardno.Focus();
            // Cleared so the Enter-style lookup of the number just read is not swallowed.
            IsEnter = false; 
            SelectVipCondData(Form.Cardno, 0, 0);
        }


    }
}
