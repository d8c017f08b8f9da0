/*
 * Shows the base records behind a bill, each in its own tab that embeds the matching edit page:
 * goods, two branch slots, employee, two warehouse slots, trading partner and VIP card. Initialize
 * reads the ids passed as page parameters and, for each non-empty one, gives the embedded frame
 * its page parameters and URL. OnLoaded then hides every tab whose id is empty, captions the
 * others, and finally shows the tab container. Both methods test the same parameter names, so a
 * tab is visible exactly when its frame was given a page, and each embedded page receives
 * IsBillShow set to true.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.vch.Proxy;
using Galbenia.Windows;


namespace CarpaClient.vch
{
    /// <summary>
    /// ShowBillBaseInfoAction用于处理ShowBillBaseInfoForm窗体的功能。
    /// </summary>
    public class ShowBillBaseInfoAction : PageAction<ShowBillBaseInfoForm, ShowBillBaseInfoServiceProxy>
    {
        #region overrides
        public override void Initialize()
        {
            base.Initialize();
            IHashObject hash;
            // Each block builds a fresh HashObject, so no two frames are given the same parameter
            // object.
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("ptypeid")))
            {
                hash = new HashObject();
                hash["IsBillShow"] = true;
                hash["typeid"] = PageParams.GetValue<string>("ptypeid");
                Form.runPtype.PageParams = hash;
                Form.runPtype.Url = "~/Base/PtypeEdit.gaml";
            }
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("bctypeid2")))
            {
                hash = new HashObject();
                hash["IsBillShow"] = true;
                hash["typeid"] = PageParams.GetValue<string>("bctypeid2");
                Form.runBCtype2.PageParams = hash;
                // Both branch tabs load the same branch edit page, each with its own id.
                Form.runBCtype2.Url = "~/Base/BranchEdit.gaml";
            }
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("bctypeid")))
            {
                hash = new HashObject();
                hash["IsBillShow"] = true;
                hash["typeid"] = PageParams.GetValue<string>("bctypeid");
                Form.runBCtype.PageParams = hash;
                Form.runBCtype.Url = "~/Base/BranchEdit.gaml";
            }
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("etypeid")))
            {
                hash = new HashObject();
                hash["IsBillShow"] = true;
                hash["typeid"] = PageParams.GetValue<string>("etypeid");
                Form.runEtype.PageParams = hash;
                Form.runEtype.Url = "~/Base/EmployeeEdit.gaml";
            }
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("ktypeid2")))
            {
                hash = new HashObject();
                hash["IsBillShow"] = true;
                hash["typeid"] = PageParams.GetValue<string>("ktypeid2");
                Form.runKtype2.PageParams = hash;
                // Both warehouse tabs likewise share the stock edit page.
                Form.runKtype2.Url = "~/Base/StockEdit.gaml";
            }
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("ktypeid")))
            {
                hash = new HashObject();
                hash["IsBillShow"] = true;
                hash["typeid"] = PageParams.GetValue<string>("ktypeid");
                Form.runKtype.PageParams = hash;
                Form.runKtype.Url = "~/Base/StockEdit.gaml";
            }
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("btypeid")))
            {
                hash = new HashObject();
                hash["IsBillShow"] = true;
                hash["typeid"] = PageParams.GetValue<string>("btypeid");
                // The trading-partner page also receives a branch id: bctypeid3 is preferred, then
                // bctypeid2, then bctypeid. For example, with bctypeid3 empty and bctypeid2
                // holding B1, billbranchid becomes B1. The first two lookups default to an empty
                // string, so a missing key counts as empty.
                if (!string.IsNullOrEmpty(PageParams.GetValue<string>("bctypeid3", "")))
                    hash["billbranchid"] = PageParams.GetValue<string>("bctypeid3");
                else if (!string.IsNullOrEmpty(PageParams.GetValue<string>("bctypeid2", "")))
                    hash["billbranchid"] = PageParams.GetValue<string>("bctypeid2");
                else
                    hash["billbranchid"] = PageParams.GetValue<string>("bctypeid");
                Form.runBtype.PageParams = hash;
                Form.runBtype.Url = "~/Base/BtypeEdit.gaml";
            }
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("vipid")))
            {
                hash = new HashObject();
                hash["IsBillShow"] = true;
                hash["fTag"] = "B";
                // The VIP page takes the card id as an int under iCardID, together with fTag set
                // to B.
                hash["iCardID"] = PageParams.GetValue<int>("vipid");
                Form.runVip.PageParams = hash;
                Form.runVip.Url = "~/Vip/ZalbenixVipEnroll.gaml";
            }
        }
        internal void OnLoaded(object sender, EventArgs e)
        {
            // The goods and VIP tabs use fixed captions, and every other tab takes its caption
            // from the matching parameter with the _label suffix.
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("ptypeid")))
                Form.tpPtype.IsVisible = false;
            else
                Form.tpPtype.Caption = "商品";

            if (string.IsNullOrEmpty(PageParams.GetValue<string>("bctypeid2")))
                Form.tpBCtype2.IsVisible = false;
            else
                Form.tpBCtype2.Caption = PageParams.GetValue<string>("bctypeid2_label");
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("bctypeid")))
                Form.tpBCtype.IsVisible = false;
            else
                Form.tpBCtype.Caption = PageParams.GetValue<string>("bctypeid_label");
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("etypeid")))
                Form.tpEtype.IsVisible = false;
            else
                Form.tpEtype.Caption = PageParams.GetValue<string>("etypeid_label");
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("ktypeid2")))
                Form.tpKtype2.IsVisible = false;
            else
                Form.tpKtype2.Caption = PageParams.GetValue<string>("ktypeid2_label");
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("ktypeid")))
                Form.tpKtype.IsVisible = false;
            else
                Form.tpKtype.Caption = PageParams.GetValue<string>("ktypeid_label");
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("btypeid")))
                Form.tpBtype.IsVisible = false;
            else
                Form.tpBtype.Caption = PageParams.GetValue<string>("btypeid_label");
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("vipid")))
                Form.tpVip.IsVisible = false;
            else
                Form.tpVip.Caption = "VIP信息";
            // The tab container is made visible only after every tab's visibility and caption have
            // been set.
            Form.pc.IsVisible = true;
        }
        #endregion
        public ShowBillBaseInfoAction(ShowBillBaseInfoForm form)
            : base(form)
        {
        }
        public ShowBillBaseInfoAction()
        {
        }
        protected override ShowBillBaseInfoForm CreateForm()
        {
            // The page layout is loaded from the vch/ShowBillBaseInfo.gaml file.
            return GamlReader.LoadForm<ShowBillBaseInfoForm>("vch/ShowBillBaseInfo.gaml");
        }
    }
}
