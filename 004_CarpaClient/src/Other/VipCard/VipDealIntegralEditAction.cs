/*
 * Drives the member points adjustment dialog. Initialize takes cardid from the page parameters and
 * the card record from ServerContext["vipinfo"], then fills the read-only labels and the photo,
 * and keeps the card's point base. DoOK first calls CheckData, which fetches the card again from
 * the server and validates the entry against it. It then checks again against the base captured at
 * load. Only after both checks pass does SaveData send the form values, card id, user and login
 * date to the service. The dialog layout is loaded from a gaml file.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;

using CarpaClient;
using CarpaClient.Common;

using CarpaServer.Common;
using CarpaServer.Common.Proxy;

using CarpaClientScheme;

using System.Windows.Controls;
namespace CarpaClient.Other.VipCard
{
    public class VipDealIntegralEditAction : PageAction<VipDealIntegralEditForm, VipDealIntegralEditServiceProxy>
    {
        /// <summary>
        /// Holds the record read at load, and CheckData later replaces it with a fresh server copy.
        /// </summary>
        IHashObject vipInfo;
        int cardid;
        /// <summary>
        /// Point base read at load; DoOK requires the adjusted points to be a multiple of it.
        /// </summary>
        int baseValue;
        public override void Initialize()
        {
            base.Initialize();
            cardid = PageParams.GetValue<int>("cardid");
            vipInfo = new HashObject();
            vipInfo = ServerContext["vipinfo"] as IHashObject;
            InitForm();
            SetFormVipInfo(vipInfo);
        }
        /// <summary>
        /// 初始化表单信息
        /// </summary>
        private bool InitForm()
        {
            return true;
        }
        private void SetFormVipInfo(IHashObject vipObj)
        {

            this.Form.CardId.Value = vipObj.GetValue<int>("cardid");            
            this.Form.Cardno.Text = vipObj.GetValue<string>("cardno","");
            this.Form.CardTypeName.Text = vipObj.GetValue<string>("cardtypename", "");
            this.Form.HolderName.Text = vipObj.GetValue<string>("holdername", "");
            this.Form.HolderID.Text = vipObj.GetValue<string>("holderid", "");
            this.Form.HolderTel.Text = vipObj.GetValue<string>("holdertel", "");
            this.Form.NowIntegralQty.Text = vipObj.GetValue<string>("nowintegralqty", "");
            // Available points equal accumulated points minus used points, each defaulting to 0.
            // For example, 500 and 120 display "380".
            this.Form.CanUsed.Text = (vipObj.GetValue<int>("nowintegralqty", 0)-vipObj.GetValue<int>("usedintegral",0)).ToString();
            // Defaults to 1 when missing, and with a base of 1 every nonzero amount passes the
            // multiple check in DoOK.
            baseValue = vipObj.GetValue<int>("integralaworke", 1);
            SetImage();
        }
        /// <summary>
        /// 设置图片
        /// </summary>
        private void SetImage()
        {
            // The photo URL is looked up in T_VIPGlyph by the cardid column, using the cardid page
            // parameter as text.
            this.Form.ImagePhoto.Url = CarpaClient.Base.UpLoadImage.GetImageUrl("T_VIPGlyph", "cardid", PageParams.GetValue<string>("cardid", ""));
        }
        /// <summary>
        /// 保存表单数据
        /// </summary>
        /// <returns>保存成功为0</returns>
        private int SaveData()
        {
            // Starts from the form's own field values; the keys below are then set explicitly.
            IHashObject vchObj = this.Form.SaveData();
            vchObj["cardid"] = cardid;
            vchObj["inputno"] = UserInfo.UserID;
            // Uses the login date, not the clock, formatted as a short date string for the current
            // culture.
            vchObj["dealdate"] = Convert.ToDateTime(UserInfo.LoginDate).ToShortDateString();
            vchObj["dealintegral"] = this.Form.DealIntegral.Text;
            vchObj["dealwhat"] = this.Form.DealWhat.Text;
            // Returns 0 as soon as DoSave is called, and the callback does nothing with the
            // result.
            Service.DoSave(vchObj, (result) =>
            {
            });
            return 0;
        }
        /// <summary>
        /// 检查提交的数据是否有效
        /// </summary>
        /// <returns>true or false</returns>
        private bool CheckData(out string msg)
        {
            msg = "";
            // Fetches the card again so that a deleted card or changed card settings are caught at
            // save time.
            vipInfo = Service.GetVipInfo(cardid);
            if (vipInfo == null)
            {
                msg = "操作失败，该卡可能已经被删除！";
                return false;
            }
            // Only cards whose lsintegral equals 1 may be adjusted.
            if (vipInfo.GetValue<int>("lsintegral") != 1)
            {
                msg = "不是积分卡，不能操作！";
                return false;
            }
            // The base comes from the fresh record and defaults to 0, which turns the multiple
            // check off, but zero points are still rejected. For example, with base 10, an entry
            // of 25 fails (remainder 5) and 30 passes.
            int base1 = vipInfo.GetValue<int>("IntegralAworke", 0);
            int dealIntergral = Convert.ToInt32(this.Form.DealIntegral.Value);
            if ((base1 != 0 && dealIntergral % base1 != 0) || dealIntergral==0)
            {
                msg = "积分必须是基数的倍数，而且不能为零。";
                return false;
            }
            return true;
        }
        internal void OnImageClick(object sender, EventArgs e)
        {
            CarpaClient.Base.UpLoadImage.ViewImage(PageParams.GetValue<string>("filename", ""), this.Form.ImagePhoto.Url);
        }

        /// <summary>
        /// “确认修改”按钮点击后触发此动作
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            string msg = string.Empty;
            if (!CheckData(out msg))
            {
                // Shows the message only when CheckData set a nonempty one.
                UIUtils.CheckError(!string.IsNullOrEmpty(msg), msg);
                return;
            }
            int dealIntergral = Convert.ToInt32(this.Form.DealIntegral.Text.Trim());
            // Repeats the rule with the base captured at load (default 1). Focus returns to the
            // points field before the error is shown.
            if ((baseValue != 0 && dealIntergral % baseValue != 0) || dealIntergral == 0)
            {
                this.Form.DealIntegral.Focus(true);
                UIUtils.CheckError(true, "积分必须是基数的倍数，而且不能为零。");
                return;
            }
            SaveData();
        }

        internal void DoCancle(object sender, EventArgs e)
        {
        }

        public VipDealIntegralEditAction(VipDealIntegralEditForm form) : base( form)
        {
	    }	

        public VipDealIntegralEditAction()
	    {
	    }
	
        /// <summary>
        /// Builds the dialog from its gaml layout, not from code.
        /// </summary>
        protected override VipDealIntegralEditForm CreateForm()
	    {
             return GamlReader.LoadForm<VipDealIntegralEditForm>("Other/VipCard/VipDealIntegralEdit.gaml"); 
	    }
    }
}
