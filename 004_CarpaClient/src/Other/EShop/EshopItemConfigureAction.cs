/*
 * Backs a form that binds one online shop to the contact units and accounts its postings use,
 * loading and saving that binding through EshopItemConfigureServiceProxy. When the shop selection
 * changes, DpEshoChange asks the service for the stored binding and either fills the eight lookup
 * controls or blanks them. DoSure reads the same controls back through Form.SaveData, runs them
 * through CheckError, merges in the selected shop record and sends the result to SaveDZTConfig.
 * The form itself is loaded from a GAML file by CreateForm.
 */
using CarpaServer.Other.EShop.Proxy;
using CarpaServer.ShopExchange.Proxy;
namespace CarpaClient.Other.EShop
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using System;
    using System.Collections.Generic;

    public class EshopItemConfigureAction : PageAction<EshopItemConfigureForm, EshopItemConfigureServiceProxy>
    {
        public EshopItemConfigureAction(EshopItemConfigureForm form) : base(form)
        {
        }

        public EshopItemConfigureAction()
        {
        }

        protected override EshopItemConfigureForm CreateForm()
        {
            return GamlReader.LoadForm<EshopItemConfigureForm>("Other/EShop/EshopItemConfigure.gaml");
        }

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Focus is set through BeginInvoke so it runs on a later dispatcher pass, after the
            // loading work in progress has finished, and not inside the loaded event itself.
            base.Form.Dispatcher.BeginInvoke(delegate {
                base.Form.Btype.Focus(true);
            });
        }

        internal void DoSure(object sender, EventArgs e)
        {
            // The condition passed is true when no shop is chosen, so this check comes before any
            // field is read.
            UIUtils.CheckError(base.Form.Eshop.SelectedIndex == -1, "请选择网店！");
            // SaveData supplies the ids under the "...id" keys read below, which differ from the
            // keys LoadControl reads from the service result. Each id is paired with the trimmed
            // text of its control, and that text is used only in the error messages.
            IHashObject formData = base.Form.SaveData();
            string fieldValue = formData.GetValue<string>("btypeid", string.Empty);
            string str2 = base.Form.Btype.Text.Trim();
            string str3 = formData.GetValue<string>("zfbatypeid", string.Empty);
            string str4 = base.Form.ZFBAtype.Text.Trim();
            string str5 = formData.GetValue<string>("yfsratypeid", string.Empty);
            string str6 = base.Form.YFSRAtype.Text.Trim();
            string str7 = formData.GetValue<string>("yfzcatypeid", string.Empty);
            string str8 = base.Form.YFZCAtype.Text.Trim();
            string str9 = formData.GetValue<string>("sckfbtypeid", string.Empty);
            string str10 = base.Form.SCKFBtype.Text.Trim();
            string str11 = formData.GetValue<string>("sckfatypeid", string.Empty);
            string str12 = base.Form.SCKFAtype.Text.Trim();
            string str13 = formData.GetValue<string>("saleatypeid", string.Empty);
            string str14 = base.Form.SaleAtype.Text.Trim();
            string str15 = formData.GetValue<string>("buyatypeid", string.Empty);
            string str16 = base.Form.BUYAtype.Text.Trim();
            // The first six ids must all be non-empty. The sale and buy accounts (str13, str15)
            // are not part of this check.
            UIUtils.CheckError(((((string.IsNullOrEmpty(fieldValue) || string.IsNullOrEmpty(str3)) || (string.IsNullOrEmpty(str5) || string.IsNullOrEmpty(str7))) || string.IsNullOrEmpty(str9)) || string.IsNullOrEmpty(str11)), "往来单位和科目都必须全部设置！");
            // Each id is sent to CheckBasicData with a kind code: "B" for the two contact-unit
            // fields and "A" for account fields. The two "B" messages carry extra wording beyond
            // the "A" ones.
            UIUtils.CheckError(base.Service.CheckBasicData("B", fieldValue), string.Format("{0}不存在或被停用或分类！", str2));
            UIUtils.CheckError(base.Service.CheckBasicData("A", str3), string.Format("{0}不存在或分类！", str4));
            UIUtils.CheckError(base.Service.CheckBasicData("A", str5), string.Format("{0}不存在或分类！", str6));
            UIUtils.CheckError(base.Service.CheckBasicData("A", str7), string.Format("{0}不存在或分类！", str8));
            UIUtils.CheckError(base.Service.CheckBasicData("B", str9), string.Format("{0}不存在或被停用或分类！", str10));
            UIUtils.CheckError(base.Service.CheckBasicData("A", str11), string.Format("{0}不存在或分类！", str12));
            // The sale and buy accounts are optional, so they are sent to CheckBasicData only when
            // an id was set.
            if (!string.IsNullOrEmpty(str13))
            {
                UIUtils.CheckError(base.Service.CheckBasicData("A", str13), string.Format("{0}不存在或分类！", str14));
            }
            if (!string.IsNullOrEmpty(str15))
            {
                UIUtils.CheckError(base.Service.CheckBasicData("A", str15), string.Format("{0}不存在或分类！", str16));
            }
            ((IHashObject)base.Form.Eshop.SelectedItem).CopyTo(formData);
            // SaveDZTConfig takes a callback, and the success message box is shown from it rather
            // than straight after this call returns.
            base.Service.SaveDZTConfig(formData, delegate {
                GraspMessageBox.Show("保存过账配置成功", "提示", GraspMessageBoxButton.OK, () => { });
            });
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DpEshoChange(object sender, EventArgs e)
        {
            // The shop's Value is turned into a string and used as the key for LoadInfo. The
            // controls change only inside the callback, when the reply arrives.
            string fieldValue = base.Form.Eshop.Value.ToString();
            base.Service.LoadInfo(fieldValue, delegate (IHashObject result) {
                // A null result means no binding is stored for this shop. The controls are then
                // cleared so that values from the shop shown before do not stay on screen.
                if (result != null)
                {
                    this.LoadControl(result);
                }
                else
                {
                    this.LoadNull();
                }
            });
        }

        /// <summary>
        /// Fills each control's Value with the id stored under the service's key, for example
        /// "btypejz" or "gathering". Its Text gets the full name found by GetbaseInfoCach:
        /// "bfullname" from the "btype" cache for the two contact-unit controls, and "afullname"
        /// from the "atype" cache for the six account controls. A missing key passes an empty id to
        /// the lookup.
        /// </summary>
        private void LoadControl(IHashObject obj)
        {
            base.Form.Btype.Value = obj.GetValue<string>("btypejz", string.Empty);
            base.Form.Btype.Text = AppUtilsClient.GetbaseInfoCach("btype", obj.GetValue<string>("btypejz", string.Empty)).GetValue<string>("bfullname");
            base.Form.ZFBAtype.Value = obj.GetValue<string>("atypezfb", string.Empty);
            base.Form.ZFBAtype.Text = AppUtilsClient.GetbaseInfoCach("atype", obj.GetValue<string>("atypezfb", string.Empty)).GetValue<string>("afullname");
            base.Form.YFSRAtype.Value = obj.GetValue<string>("atypetfsr", string.Empty);
            base.Form.YFSRAtype.Text = AppUtilsClient.GetbaseInfoCach("atype", obj.GetValue<string>("atypetfsr", string.Empty)).GetValue<string>("afullname");
            base.Form.YFZCAtype.Value = obj.GetValue<string>("atypeyfzc", string.Empty);
            base.Form.YFZCAtype.Text = AppUtilsClient.GetbaseInfoCach("atype", obj.GetValue<string>("atypeyfzc", string.Empty)).GetValue<string>("afullname");
            base.Form.SCKFBtype.Value = obj.GetValue<string>("btypesc", string.Empty);
            base.Form.SCKFBtype.Text = AppUtilsClient.GetbaseInfoCach("btype", obj.GetValue<string>("btypesc", string.Empty)).GetValue<string>("bfullname");
            base.Form.SCKFAtype.Value = obj.GetValue<string>("atypesckf", string.Empty);
            base.Form.SCKFAtype.Text = AppUtilsClient.GetbaseInfoCach("atype", obj.GetValue<string>("atypesckf", string.Empty)).GetValue<string>("afullname");
            base.Form.SaleAtype.Value = obj.GetValue<string>("gathering", string.Empty);
            base.Form.SaleAtype.Text = AppUtilsClient.GetbaseInfoCach("atype", obj.GetValue<string>("gathering", string.Empty)).GetValue<string>("afullname");
            base.Form.BUYAtype.Value = obj.GetValue<string>("payment", string.Empty);
            base.Form.BUYAtype.Text = AppUtilsClient.GetbaseInfoCach("atype", obj.GetValue<string>("payment", string.Empty)).GetValue<string>("afullname");
        }

        /// <summary>
        /// Clears both Value and Text on the same eight controls that LoadControl fills, so the two
        /// methods leave the form in matching states.
        /// </summary>
        private void LoadNull()
        {
            base.Form.Btype.Value = string.Empty;
            base.Form.Btype.Text = string.Empty;
            base.Form.ZFBAtype.Value = string.Empty;
            base.Form.ZFBAtype.Text = string.Empty;
            base.Form.YFSRAtype.Value = string.Empty;
            base.Form.YFSRAtype.Text = string.Empty;
            base.Form.YFZCAtype.Value = string.Empty;
            base.Form.YFZCAtype.Text = string.Empty;
            base.Form.SCKFBtype.Value = string.Empty;
            base.Form.SCKFBtype.Text = string.Empty;
            base.Form.SCKFAtype.Value = string.Empty;
            base.Form.SCKFAtype.Text = string.Empty;
            base.Form.SaleAtype.Value = string.Empty;
            base.Form.SaleAtype.Text = string.Empty;
            base.Form.BUYAtype.Value = string.Empty;
            base.Form.BUYAtype.Text = string.Empty;
        }
    }
}
