/*
 * Shows a read-only POS sales report by stock and product, with a banner of the current filter
 * criteria. Cost and gross-profit columns are masked with "****" unless Limit.LIMIT_CHECKRECPRICE
 * is set. doInput opens a modal criteria input page; when it is confirmed, the pager reloads with
 * the new criteria and the banner is filled from them.
 */
using System;
using System.Windows;

using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Pos.Proxy;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.Pos
{
    public class PosStockPtypeSaleInfoAction : PageAction<PosStockPtypeSaleInfoForm, PosStockPtypeSaleInfoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // ReplaceText is empty when the user may view cost prices, and "****" when they may
            // not.
            Form.grid.FindColumn("costtotal").ReplaceText = Limit.LIMIT_CHECKRECPRICE ? "" : "****";
            Form.grid.FindColumn("maoli").ReplaceText = Limit.LIMIT_CHECKRECPRICE ? "" : "****";
            this.setSelectInfo(PageParams);
        }
        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosStockPtypeSaleInfoInputAction));
            // notre is set to 1 before the page opens, so the input page receives it in its
            // PageParams.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                // The labels update only after the pager's refresh callback, so they show the
                // criteria that were actually loaded.
                Form.grid.Pager.Refresh(data, () =>
                {
                    this.setSelectInfo(data);
                });
            };
        }
        private void setSelectInfo(IHashObject pageParams)
        {
            // A missing criterion shows as an empty label. The stype label shows only when
            // SysData.IfSType is on.
            Form.startdate.Text = pageParams.GetValue<string>("startdate", "");
            Form.enddate.Text = pageParams.GetValue<string>("enddate", "");
            Form.ktypename.Text = pageParams.GetValue<string>("kfullname", "");
            Form.postypename.Text = pageParams.GetValue<string>("posfullname", "");
            Form.ptypename.Text = pageParams.GetValue<string>("pfullname", "");
            Form.ptypecategoryfullname.Text = pageParams.GetValue<string>("ptypecategoryfullname", "");
            Form.btypename.Text = pageParams.GetValue<string>("bfullname", "");
            Form.etypename.Text = pageParams.GetValue<string>("efullname", "");
            Form.stypename.Text = pageParams.GetValue<string>("sfullname", "");
            Form.stypename.IsVisible = SysData.IfSType;
        }
        public PosStockPtypeSaleInfoAction(PosStockPtypeSaleInfoForm form) : base(form) { }
        public PosStockPtypeSaleInfoAction() { }
        protected override PosStockPtypeSaleInfoForm CreateForm()
        {
            return GamlReader.LoadForm<PosStockPtypeSaleInfoForm>("Pos/PosStockPtypeSaleInfo.gaml");
        }
    }
}
