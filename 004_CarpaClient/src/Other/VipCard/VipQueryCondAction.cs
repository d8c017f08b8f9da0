/*
 * Drives the membership-card query condition dialog: it loads the layout, shows the Etype field
 * only when the page parameter CondType is 1, and lets the user pick a card by number or holder
 * name. Enter in either field runs a direct lookup through the service. One match fills the fields
 * at once; otherwise the VipQueryCondSVAction picker opens, and the buttons open it directly.
 * fsCardno and fsHolderName hold the last accepted values so DealFormDis can undo stray edits on
 * focus loss, and IsEnter makes the next lookup call after a direct hit do nothing. DoOK collects
 * the conditions into result and sends the check box and date range to the service.
 */
using CarpaServer.Other.VipCard.Proxy;
using SelneFen.Other.VipCard;
using System;
using System.Windows;
using CarpaClient.Common;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClientScheme.Report;

namespace CarpaClient.Other.VipCard
{
    #region 窗口
    /// <summary>
    /// 会员卡查询条件窗
    /// </summary>
    public class VipQueryCondAction : PageAction<VipQueryCondForm, VipQueryCondServiceProxy>
    {
        #region 变量
        private int condType;
        /// <summary>
        /// Set after a single-match lookup; the next SelectVipCondData call only clears it and
        /// returns. DoKeyDownCardno and DoReadCard clear it before calling, while
        /// DoKeyDownHolderName and the button handlers do not.
        /// </summary>
        private bool IsEnter;//标志按下Enter键后已直接调入会员卡
        /// <summary>
        /// Card number last accepted from a lookup or the picker; DealFormDis restores the field
        /// text to it when the field was edited but not cleared.
        /// </summary>
        private string fsCardno = string.Empty;     //进入会员卡号
        private string fsHolderName = string.Empty; //进入持卡人
        /// <summary>
        /// Replaced by DoOK with the form's saved data plus cardid and the card and holder display
        /// values.
        /// </summary>
        public IHashObject result = new HashObject();

        #endregion


        #region 构造函数

        /// <summary>
        /// 构造函数。
        /// </summary>
        public VipQueryCondAction(VipQueryCondForm form):base(form)
        {

        }
        /// <summary>
        /// 构造函数。
        /// </summary>
        public VipQueryCondAction()
        {

        }
        #endregion

        #region 构造窗口

        /// <summary>
        /// 创建一窗口实例。
        /// </summary>
        protected override VipQueryCondForm CreateForm()
        {
            return GamlReader.LoadForm<VipQueryCondForm>("Other/VipCard/VipQueryCond.gaml");
        }
        #endregion
        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // CondType defaults to 0 when absent; it must be read before CreatePage, which
            // switches on it.
            condType = PageParams.GetValue<int>("CondType", 0);  //赋值
            CreatePage();
        }
        #endregion

        #region 创建页面 （初始化页面显示）
        internal void CreatePage()
        {
            //根据窗口创建不同的页面
            //1、查询条件
            Form.SaveData.IsVisible = true;
            Form.Cardno.Value = 0;
            Form.Cardno.Text = "";
            // 0 hides Etype and 1 shows it, with both card fields visible; any other value leaves
            // all three as loaded from the layout.
            switch (condType)
            {
                case 0:
                    Form.Cardno.IsVisible = true;
                    Form.HolderName.IsVisible = true;
                    Form.Etype.IsVisible = false;
                    break;
                case 1:
                    Form.Cardno.IsVisible = true;
                    Form.HolderName.IsVisible = true;
                    Form.Etype.IsVisible = true;
                    break;
            }
        }
        #endregion

        #region 保存结果
        internal void DoOK(object sender, EventArgs e)
        {
            // result is replaced, not merged, so keys from an earlier OK press do not survive.
            result = Form.SaveData();
            result["cardid"] = Form.CardId.Value;
            if (result.GetValue<DateTime>("begindate") > result.GetValue<DateTime>("enddate"))
            {
                UIUtils.CheckError(true, "开始时间不能大于结束时间");
            }
            // An empty card number means no card filter; the card and holder entries then carry
            // the labels for all cards and all members instead of the field texts.
            if (Form.Cardno.Text == "")
            {
                result["cardno"] = "全部会员卡";
                result["holdername"] = "全部会员";
            }
            else
            {
                result["cardno"] = Form.Cardno.Text;
                result["holdername"] = Form.HolderName.Text;
            }
            // Only the check box state, the current user id and the two date texts go to the
            // service; the card conditions stay in result.
            IHashObject paramsObj = new HashObject();
            paramsObj["IsCheck"] = Form.SaveData.IsChecked;
            paramsObj["ETypeid"] = UserInfo.UserID;
            paramsObj["BeginDate"] = Form.BeginDate.Text;
            paramsObj["EndDate"] = Form.EndDate.Text;
            Service.SavaData(paramsObj);
        }
        #endregion

        #region 按键

        /// <summary>
        /// 取消
        /// </summary>
        internal void DoCancle(object sender, EventArgs e)
        {
            Form.Close();
        }

        /// <summary>
        /// 会员卡号按钮回调事件
        /// </summary>
        internal void DoButtonClickCardno(object sender, EventArgs e)
        {           
            ButtonEdit tmpEdit = sender as ButtonEdit;
            SelectVipCondData(tmpEdit, 0, 1); 
        }

        /// <summary>
        /// 持卡人按钮回调事件
        /// </summary>
        internal void DoButtonClickHolderName(object sender, EventArgs e)
        {
            ButtonEdit tmpEdit = sender as ButtonEdit;
            SelectVipCondData(tmpEdit, 1, 1);           
        }
        #endregion
        #region 助手函数
        internal void SelectVipCondData(ButtonEdit edit,int SFlag,int ActMode)
        {
            // Consume the flag set by a single-match lookup: this call does nothing, and the call
            // after it proceeds normally.
            if (IsEnter == true)
            {
                IsEnter = false;
                return;
            }

            string szcard= string.Empty;
            string szname = string.Empty;

            //SFlag：0 会员卡号查询 1持卡人查询 ActMode 0:回车 1按钮
            if (ActMode == 0)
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

            VipQueryCondSVAction  action = new VipQueryCondSVAction();
            action.PageParams["CondFlag"] = 1;
            action.PageParams["szcard"] = szcard;
            action.PageParams["szname"] = szname;

            // Direct lookup only for Enter with non-empty text. Example: Enter in the card field
            // holding " 123 " gives SFlag 0, ActMode 0, szcard "123", so GetVipInfo runs; an empty
            // field goes straight to the picker.
            if ((SFlag == 0 && ActMode == 0 && szcard != "") || (SFlag == 1 && ActMode == 0 && szname != ""))
            {
                IHashObject result = new HashObject();
                result = this.Service.GetVipInfo(action.PageParams);
                int rowcount = 0;
                rowcount = result.GetValue<int>("rowcount");
                // Exactly one match fills id, number and holder, snapshots them, sets IsEnter and
                // moves focus to BeginDate without opening the picker.
                if (rowcount == 1)
                {
                     //当只符合编码时直接调入
                    Form.CardId.Value = result.GetValue<string>("cardid");
                    Form.Cardno.Text = result.GetValue<string>("cardno");
                    Form.HolderName.Text = result.GetValue<string>("holdername");
                    fsCardno = Form.Cardno.Text;
                    fsHolderName = Form.HolderName.Text;
                    IsEnter = true;
                    Form.BeginDate.Focus();
                    return;
                }
                else
                {
                    // rowcount 0 is passed to CheckError with the not-found message; with two or
                    // more matches the picker below opens with the same filters.
                    UIUtils.CheckError(rowcount == 0, "没有找到符合条件的会员卡。");
                }
            }

            action.ExecuteModal();
            
            // On the picker's Ok, the chosen row's id, number and holder fill the fields and
            // become the new snapshot used by DealFormDis.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Form.CardId.Value = action.resultObj.GetValue<string>("cardid");
                Form.Cardno.Text = action.resultObj.GetValue<string>("cardno");
                Form.HolderName.Text = action.resultObj.GetValue<string>("holdername");
                fsCardno = Form.Cardno.Text;
                fsHolderName = Form.HolderName.Text;
                Form.BeginDate.Focus();
               
            };
        }

        internal void DoKeyDownCardno(object sender, EventArgs e)
        {
            IsEnter = false;
            ButtonEdit tmpEdit = sender as ButtonEdit;
            // PlatformKeyCode 13 is Enter; any other key only clears IsEnter.
            if (((System.Windows.Input.KeyEventArgs)e).PlatformKeyCode == 13)
            {
                SelectVipCondData(tmpEdit, 0,0);                
            }
        }


        internal void DoKeyDownHolderName(object sender, EventArgs e)
        {
            ButtonEdit tmpEdit = sender as ButtonEdit;
            // IsEnter is not cleared here, so right after a single-match hit the first Enter in
            // this field is consumed.
            if (((System.Windows.Input.KeyEventArgs)e).PlatformKeyCode == 13)
            {
                SelectVipCondData(tmpEdit, 1, 0); //0：按回车
            }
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
        /// Compares both texts with the snapshot. Example: snapshot A01, user types A0 and leaves:
        /// card text returns to A01, and a non-empty holder text returns to its snapshot. If the
        /// card text is cleared, CardId becomes 0 and the holder name is emptied, so the holder
        /// check below is skipped.
        /// </summary>
        private void DealFormDis()
        {
          
            //进入窗口后记录 会员卡信息，如果发生了变动，那么就将其文本还原
            if (fsCardno != Form.Cardno.Text || fsHolderName != Form.HolderName.Text)
            {
                //如果为空，将清空会员信息
                if (Form.Cardno.Text.Trim() != string.Empty)
                {
                    Form.Cardno.Text = fsCardno;
                }
                else
                {
                    Form.CardId.Value = 0;
                    Form.HolderName.Text = string.Empty;
                }

                if (Form.HolderName.Text != string.Empty) //空为不选择持卡人
                {
                    Form.HolderName.Text = fsHolderName;
                }
            }
        }


        #endregion



        internal void DoReadCard(object sender, EventArgs e)
        {
            CardOcx ocx = CardOcx.CreateInstance();
            // A null reader leaves the form untouched.
            if (null == ocx) return;
            Form.Cardno.Text = ocx.ReadCard();
            Form.Cardno.Focus();
            IsEnter = false;
            // The read number is handled like an Enter in the card field, so a single match fills
            // the form directly.
            SelectVipCondData(Form.Cardno, 0, 0); //0：按回车
        }
    }

    #endregion
}
