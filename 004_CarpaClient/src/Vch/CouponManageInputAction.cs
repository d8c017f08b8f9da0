/*
 * Drives a coupon-management filter form loaded from Vch/CouponManageInput.gaml. Initialize shows
 * the stype panel only when SysData.IfSType is set. Three "all" checkboxes each set or clear a
 * group of type, source or status checkboxes together. doConfirm gathers the form values and
 * closes the form only when the page was opened with notre equal to 1.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch {
	public class CouponManageInputAction : ReportBasePager<CouponManageInputForm, CouponManageInputServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 确定
        /// </summary>
        internal void doConfirm(object sender, EventArgs e) {
			// SaveData(false, true) gathers the filter values from the form controls before the
			// dialog may be closed; the returned object is not used further in this method.
			IHashObject ho = Form.SaveData(false,true);
            // Only a notre page parameter of exactly 1 closes the form through DoOk; any other
            // value leaves the form open with nothing else done.
            if (PageParams.GetValue<int>("notre") == 1) 
            {
				Form.DoOk();
			} else {
              
			}
        }
        /// <summary>
        /// 全部类型 多选
        /// </summary>
        internal void doAllTypeChange(object sender, EventArgs e) 
        {
            // The group follows how alltype reads when this handler runs: read as unchecked,
            // voucher, discount and exchange are all set checked; read as checked, all three are
            // cleared.
            if (!Form.alltype.IsChecked)
            {
                Form.voucher.IsChecked = true;
                Form.discount.IsChecked = true;
                Form.exchange.IsChecked = true;
            }
            else
            {
                Form.voucher.IsChecked = false;
                Form.discount.IsChecked = false;
                Form.exchange.IsChecked = false;
            }
        
        }
        /// <summary>
        /// 全部来源 多选
        /// </summary>
        internal void doAllSourceChange(object sender, EventArgs e)
        {
            // Same rule as doAllTypeChange, applied to the two source boxes selfmade and outside.
            if (!Form.allsource.IsChecked)
            {
                Form.selfmade.IsChecked = true;
                Form.outside.IsChecked = true;
            }
            else
            {
                Form.selfmade.IsChecked = false;
                Form.outside.IsChecked = false;
            }
        }
        /// <summary>
        /// 全部状态 多选
        /// </summary>
        internal void doAllStatusChange(object sender, EventArgs e)
        {
            // Same rule again for the five status boxes, which are set or cleared together.
            if (!Form.allstatus.IsChecked)
            {
                Form.save.IsChecked = true;
                Form.instock.IsChecked = true;
                Form.outstock.IsChecked = true;
                Form.consume.IsChecked = true;
                Form.invalid.IsChecked = true;
            }
            else
            {
                Form.save.IsChecked = false;
                Form.instock.IsChecked = false;
                Form.outstock.IsChecked = false;
                Form.consume.IsChecked = false;
                Form.invalid.IsChecked = false;
            }
        }
		public CouponManageInputAction(CouponManageInputForm form) : base(form) {
		}

		public CouponManageInputAction() {
		}

		protected override CouponManageInputForm CreateForm() {
			return GamlReader.LoadForm<CouponManageInputForm>("Vch/CouponManageInput.gaml");
		}
	}
}
