/*
 * Drives a bill query filter page. Initialize fills the shop list from the service and gives the
 * Etype selector its mode. DoOK checks the date range, saves the date choice through the service,
 * and puts the filter values into PageParams for the page.
 */
using CarpaServer.Other.SelveLio.Proxy;
namespace CarpaClient.Other.SelveLio
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Tc;
    using CarpaClient;
    using GraspControls;
    using GraspControls.Tc;
    using System;
    using System.Collections;
    using System.Windows.Controls;

    public class ConditonErpbillAction : PageAction<ConditonErpbillForm, ConditonErpbillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            IList list = base.Service.LoadShopName();
            ListItem item = new ListItem();
            // The catch-all entry is added first with value 0, while loaded shops carry their
            // erp_shopid string. Picking it therefore puts 0 into shopname in DoOK.
            item.Value = 0;
            item.Text = "全部";
            base.Form.ShopName.Items.Add(item);
            foreach (IHashObject obj2 in list)
            {
                item = new ListItem();
                item.Text = obj2.GetValue<string>("erp_name", "");
                item.Value = obj2.GetValue<string>("erp_shopid", "");
                base.Form.ShopName.Items.Add(item);
            }
            SelectorMode mode2 = GraspSelectorManager.FindSelector("etype", "ealltypemode");
            // SelectorUnit.Last is appended to the mode returned by FindSelector before the mode
            // is assigned to the control.
            mode2.Units.Add(SelectorUnit.Last);
            base.Form.Etype.Mode = mode2;
        }

        public void DoOK(object sender, EventArgs e)
        {
            IHashObject hashObject;
            DateTime? date = base.Form.BeginDate.Date;
            UIUtils.CheckError((!date.HasValue && base.Form.BeginDate.IsVisible), "请输入开始时间！");
            DateTime? nullable2 = base.Form.EndDate.Date;
            UIUtils.CheckError((!nullable2.HasValue && base.Form.EndDate.IsVisible), "请输入结束时间！");
            DateTime? nullable3 = base.Form.BeginDate.Date;
            DateTime? nullable4 = base.Form.EndDate.Date;
            // Each date test applies only while its control is visible. The order test also needs
            // both dates present: begin on the 10th and end on the 9th fails, while a missing end
            // date skips it.
            UIUtils.CheckError((((nullable3.HasValue & nullable4.HasValue) ? (nullable3.GetValueOrDefault() > nullable4.GetValueOrDefault()) : false) && base.Form.BeginDate.IsVisible) && base.Form.EndDate.IsVisible, "开始时间不能大于结束时间！");
            // The save call gets an empty callback, so nothing is done with its reply. The dates
            // are sent as control text, not as the parsed values checked above.
            base.Service.SavaData(base.Form.SaveData.IsChecked, UserInfo.UserID, base.Form.BeginDate.Text, base.Form.EndDate.Text, delegate {
            });
            hashObject = new HashObject();
            hashObject["begindate"] = base.Form.BeginDate.Text;
            hashObject["enddate"] = base.Form.EndDate.Text;
            hashObject["shopname"] = base.Form.ShopName.Value;
            hashObject["number"] = base.Form.BillNumber.Text;
            // The three combo boxes are stored as selected indices, not as item values.
            hashObject["scstutas"] = base.Form.cmbx2.SelectedIndex;
            hashObject["isnormal"] = base.Form.cmbx3.SelectedIndex;
            hashObject["orderstutas"] = base.Form.cmbx1.SelectedIndex;
            // An empty Etype value becomes "00000"; any other value is passed on as its string.
            hashObject["etypeid"] = (base.Form.Etype.Value.ToString() == "") ? "00000" : base.Form.Etype.Value.ToString();
            base.PageParams = hashObject;
        }

        public ConditonErpbillAction(ConditonErpbillForm form) : base(form)
        {
        }

        public ConditonErpbillAction()
        {
        }

        protected override ConditonErpbillForm CreateForm()
        {
            return GamlReader.LoadForm<ConditonErpbillForm>("Other/SelveLio/ConditonErpbill.gaml");
        }
    }
}
