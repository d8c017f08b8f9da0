using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    /// <summary>
    /// Item balance details (Account/ItemBalanceDetails.gaml), opened from the item balance report
    /// and from its condition screen; its query button asks for new conditions and refreshes.
    /// </summary>
    public class ItemBalanceDetailsAction : ReportBasePager<ItemBalanceDetailsForm, ItemBalanceDetailsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stype.IsVisible = SysData.IfSType;
            Form.startdate.Text = PageParams.GetValue<string>("startdate", "");
            Form.enddate.Text = PageParams.GetValue<string>("enddate", "");
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<ItemBalanceDetailsInputAction>(typeof(ItemBalanceDetailsInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                Form.Refresh(Form.Url, action.saveData);
            };
        }

        public ItemBalanceDetailsAction(ItemBalanceDetailsForm form)
            : base(form)
        {
        }

        public ItemBalanceDetailsAction()
        {
        }

        protected override ItemBalanceDetailsForm CreateForm()
        {
            return GamlReader.LoadForm<ItemBalanceDetailsForm>("Account/ItemBalanceDetails.gaml");
        }
    }
}
