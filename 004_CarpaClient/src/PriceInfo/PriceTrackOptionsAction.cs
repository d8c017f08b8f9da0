/*
 * Drives the price-tracking options dialog, tying the enabled and checked state of the per-bill
 * buy and sale checkboxes to two master tracking boxes on each side, and saves the form through
 * the service proxy. On load, and again on each master-box click, the Load helpers toggle
 * IsEnabled on the dependent controls. The matching Validate helper then reads the saved option
 * hash in ServerContext["obj"] to decide whether the bill boxes should be bulk-set. Bulk-setting
 * happens only while the saved option for that side has tracking off. Saving forces a -1 flag for
 * a side whose two master boxes are both off.
 */
#pragma warning disable 1591

namespace CarpaClient.PriceInfo
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaServer.PriceInfo;
    using CarpaServer.PriceInfo.Proxy;

    /// <summary>
    /// PriceTrackOptions - 基础基因.
    /// </summary>
    public class PriceTrackOptionsAction : PageAction<PriceTrackOptionsForm, PriceTrackOptionsServiceProxy>
    {
        /// <summary>初始化.</summary>
        public override void Initialize()
        {
            base.Initialize();
            // The handler body runs later, when the form raises Loaded; the visibility changes
            // below take effect during Initialize itself.
            this.Form.Loaded += (sender, args) =>
            {
                this.BuyPriceTrackLoad();
                this.SalePriceTrackLoad();
                // On load the buy check passes true, so a form whose buypricetrack box is already
                // ticked skips the bulk-set; the sale check below passes false, so only the saved
                // salepricetrack option decides for that side.
                if (this.ValidateNewOrOldUserForBuyTrack(true))
                {
                    this.BuyPriceTracIsChecked();
                }

                if (this.ValidateNewOrOldUserForSaleTrack(false))
                {
                    this.SalePriceTrackIsChecked();
                }
            };
            // When SysData.IfSType is false the StockPriceTrack control is hidden.
            if (!SysData.IfSType)
            {
                this.Form.StockPriceTrack.IsVisible = false;
            }

            // Hiding these panels does not stop the helpers below from enabling and checking
            // appraisalbill, appraisalBackbill, sendbill and sendBackbill, which they do
            // regardless of IsInvoice.
            if (!SysData.IsInvoice)
            {
                this.Form.appraisalbillpanel.IsVisible = false;
                this.Form.sendbillpanel.IsVisible = false;
            }
        }


        /// <summary>保存表单数据.</summary>
        /// <param name="sender">事件源.</param>
        /// <param name="e">事件参数.</param>
        [Designer("Carpa.Windows.Gaml.Designer.EventHandlerDesigner, Carpa.Windows.Controls.Design", Binding = "@save")]
        internal void save(object sender, EventArgs e)
        {
            // The returned hash is adjusted below before it is sent, so the service receives the
            // forced flags.
            IHashObject obj = this.Form.SaveData(false, true);
            // Convert.ToBoolean gives false for a null entry, so a missing key counts as
            // unchecked; when both buy master values are off, buybtypeflag is overwritten with -1
            // whatever the form held.
            if (!Convert.ToBoolean(obj["buypricetrack"]) && !Convert.ToBoolean(obj["buystypepricetrack"]))
            {
                obj["buybtypeflag"] = -1;
            }

            // Same rule for the sale side: both sale master values off forces salebtypeflag to -1.
            if (!Convert.ToBoolean(obj["salepricetrack"]) && !Convert.ToBoolean(obj["salestypepricetrack"]))
            {
                obj["salebtypeflag"] = -1;
            }

            this.Service.ShowWaiting(this.Form, "正在保存");
            // The success message and Form.Close run inside the callback, so the dialog stays open
            // until Save calls it.
            this.Service.Save(obj, () =>
            {
                MessageBox.Show("保存成功！");
                this.Form.Close();
            });
        }


        /// <summary>请选择进货价格跟踪价格. 的 Click 事件.</summary>
        /// <param name="sender">事件源.</param>
        /// <param name="e">事件参数.</param>
        [Designer("Carpa.Windows.Gaml.Designer.EventHandlerDesigner, Carpa.Windows.Controls.Design", Binding = "@doBuyPriceTrackCheck")]
        internal void doBuyPriceTrackCheck(object sender, EventArgs e)
        {
            // Enabled state is refreshed on every click, but bulk-setting follows only when the
            // saved buypricetrack option is off. Example: saved value false, user ticks
            // buystypepricetrack, isCheck becomes true and all ten buy bill boxes are checked;
            // unticking both masters then clears them all.
            this.BuyPriceTrackLoad();
            if (this.ValidateNewOrOldUserForBuyTrack(false))
            {
                this.BuyPriceTracIsChecked();
            }
        }

        /// <summary>
        /// 进货选中控制
        /// </summary>
        private void BuyPriceTrackLoad()
        {
            // A side counts as active when either its price or its stype master box is ticked;
            // save applies the same either-box test to the saved values.
            bool isCheck = this.Form.buypricetrack.IsChecked || this.Form.buystypepricetrack.IsChecked;
            this.Form.buypricetracktype.IsEnabled = isCheck;
            this.Form.buypricetrackddetails.IsEnabled = isCheck;
            this.Form.askpricebill.IsEnabled = isCheck;
            this.Form.buyorderbill.IsEnabled = isCheck;
            this.Form.buybill.IsEnabled = isCheck;
            this.Form.buybackbill.IsEnabled = isCheck;
            this.Form.buygoodsexchangebill.IsEnabled = isCheck;
            this.Form.commissionbill1.IsEnabled = isCheck;
            this.Form.commissionbill2.IsEnabled = isCheck;
            this.Form.commissionbill3.IsEnabled = isCheck;
            this.Form.appraisalbill.IsEnabled = isCheck;
            this.Form.appraisalBackbill.IsEnabled = isCheck;
            // These three boxes, like the type and details controls above, are only enabled or
            // disabled here and are never bulk-checked.
            this.Form.askpricetrack.IsEnabled = isCheck;
            this.Form.buyorderpricetrack.IsEnabled = isCheck;
            this.Form.zangupricetrack.IsEnabled = isCheck;
        }
        /// <summary>
        /// 进货选中
        /// </summary>
        private void BuyPriceTracIsChecked()
        {
            // Sets the ten buy bill boxes to the master state, so switching tracking on selects
            // every buy bill type and switching it off clears them all.
            bool isCheck = this.Form.buypricetrack.IsChecked || this.Form.buystypepricetrack.IsChecked;
            this.Form.askpricebill.IsChecked = isCheck;
            this.Form.buyorderbill.IsChecked = isCheck;
            this.Form.buybill.IsChecked = isCheck;
            this.Form.buybackbill.IsChecked = isCheck;
            this.Form.buygoodsexchangebill.IsChecked = isCheck;
            this.Form.commissionbill1.IsChecked = isCheck;
            this.Form.commissionbill2.IsChecked = isCheck;
            this.Form.commissionbill3.IsChecked = isCheck;
            this.Form.appraisalbill.IsChecked = isCheck;
            this.Form.appraisalBackbill.IsChecked = isCheck;
        } 
         
        /// <summary>请选择销售价格跟踪价格. 的 Click 事件.</summary>
        /// <param name="sender">事件源.</param>
        /// <param name="e">事件参数.</param>
        [Designer("Carpa.Windows.Gaml.Designer.EventHandlerDesigner, Carpa.Windows.Controls.Design", Binding = "@doSalePriceTrackCheck")]
        internal void doSalePriceTrackCheck(object sender, EventArgs e)
        {
            // Mirrors the buy click handler, consulting the saved salepricetrack option.
            this.SalePriceTrackLoad();
            if (this.ValidateNewOrOldUserForSaleTrack(false))
            {
                this.SalePriceTrackIsChecked();
            }
        }

        /// <summary>
        /// 销售选中控制
        /// </summary>
        private void SalePriceTrackLoad()
        {
            bool isCheck = this.Form.salepricetrack.IsChecked || this.Form.salestypepricetrack.IsChecked;
            this.Form.salepricetracktype.IsEnabled = isCheck;
            this.Form.salepricetrackddetails.IsEnabled = isCheck;
            this.Form.quotepricebill.IsEnabled = isCheck;
            this.Form.saleorderbill.IsEnabled = isCheck;
            this.Form.salebill.IsEnabled = isCheck;
            this.Form.retailbill.IsEnabled = isCheck;
            this.Form.salebackbill.IsEnabled = isCheck;
            this.Form.commissionbill5.IsEnabled = isCheck;
            this.Form.commissionbill6.IsEnabled = isCheck;
            this.Form.commissionbill7.IsEnabled = isCheck;
            this.Form.salegoodsexchangebills.IsEnabled = isCheck;
            this.Form.sendbill.IsEnabled = isCheck;
            this.Form.sendBackbill.IsEnabled = isCheck;
            this.Form.combinationorderbill.IsEnabled = isCheck;
            this.Form.combinationsalebill.IsEnabled = isCheck;
            this.Form.combinationsalebackbill.IsEnabled = isCheck;
            // As on the buy side, these three boxes and the type and details controls are enabled
            // here but never bulk-checked.
            this.Form.quotepricetrack.IsEnabled = isCheck;
            this.Form.saleorderpricetrack.IsEnabled = isCheck;
            this.Form.fachupricetrack.IsEnabled = isCheck;
        }
        /// <summary>
        /// 销售选中
        /// </summary>
        private void SalePriceTrackIsChecked()
        {
            // Sets the fourteen sale bill boxes to the combined master state.
            bool isCheck = this.Form.salepricetrack.IsChecked || this.Form.salestypepricetrack.IsChecked;
            this.Form.quotepricebill.IsChecked = isCheck;
            this.Form.saleorderbill.IsChecked = isCheck;
            this.Form.salebill.IsChecked = isCheck;
            this.Form.retailbill.IsChecked = isCheck;
            this.Form.salebackbill.IsChecked = isCheck;
            this.Form.commissionbill5.IsChecked = isCheck;
            this.Form.commissionbill6.IsChecked = isCheck;
            this.Form.commissionbill7.IsChecked = isCheck;
            this.Form.salegoodsexchangebills.IsChecked = isCheck;
            this.Form.sendbill.IsChecked = isCheck;
            this.Form.sendBackbill.IsChecked = isCheck;
            this.Form.combinationorderbill.IsChecked = isCheck;
            this.Form.combinationsalebill.IsChecked = isCheck;
            this.Form.combinationsalebackbill.IsChecked = isCheck;
        }
        /// <summary>
        /// 验证是否要设置进货启用价格跟踪
        /// </summary>
        /// <param name="isLoad">表单打开加载时必须要设置</param>
        /// <returns>判断价格跟踪是否要启用</returns>
        private bool ValidateNewOrOldUserForBuyTrack(bool isLoad)
        {
            // Only on load does a ticked buypricetrack box on the form short-circuit to false,
            // without reading the saved option.
            if (isLoad && this.Form.buypricetrack.IsChecked)
            {
                return false;
            }
            // A missing entry or a value that is not an IHashObject yields null through the as
            // cast, and the method throws; the string is passed as the exception's parameter name.
            IHashObject currentOption = this.ServerContext["obj"] as IHashObject;
            if (currentOption == null)
            {
                throw new ArgumentNullException("刷新...");
            }

            // Returns true only when the saved option has buypricetrack off; with it on, the
            // user's bill selections are left as they are and only enabled state changes.
            if (currentOption.GetValue<bool>("buypricetrack"))
            {
                return false;
            }
            return true;
        } 
        /// <summary>
        /// 验证是否要设置销售启用价格跟踪
        /// </summary>
        /// <param name="isLoad">表单打开加载时必须要设置</param>
        /// <returns>判断价格跟踪是否要启用</returns>
        private bool ValidateNewOrOldUserForSaleTrack(bool isLoad)
        {
            // Load-time short-circuit for the sale side, keyed on the form's salepricetrack box.
            if (isLoad && this.Form.salepricetrack.IsChecked)
            {
                return false;
            }
            // Same null rule as the buy check: no IHashObject under "obj" means an exception,
            // which on load escapes the Loaded handler.
            IHashObject currentOption = this.ServerContext["obj"] as IHashObject;
            if (currentOption == null)
            {
                throw new ArgumentNullException("刷新...");
            }

            // True only when the saved salepricetrack option is off.
            if (currentOption.GetValue<bool>("salepricetrack"))
            {
                return false;
            }
            return true;
        } 
     
        /// <summary>
        /// Wraps an already created form instead of loading one.
        /// </summary>
        public PriceTrackOptionsAction(PriceTrackOptionsForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Passes no form to the base class.
        /// </summary>
        public PriceTrackOptionsAction()
        {
        }

        protected override PriceTrackOptionsForm CreateForm()
        {
            // Loads the form definition from the relative gaml path
            // PriceInfo/PriceTrackOptions.gaml as a PriceTrackOptionsForm.
            return GamlReader.LoadForm<PriceTrackOptionsForm>("PriceInfo/PriceTrackOptions.gaml");
        }
    }
}
