/*
 * Backs a page that lists recent prices for a product: CreateForm loads the form layout from a
 * GAML file, and Initialize sets the title from the page parameters. When cmode is "B" the title
 * uses the purchase-price wording; otherwise it uses the sales wording. ChangeUtil is a toggle. It
 * switches the grid between the customer given in btypeId and all customers, and refreshes the
 * grid's pager with the matching query.
 */
namespace CarpaClient.Base
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Base.Proxy;
    using System;

    public class HistoryPriceAction : PageAction<HistoryPriceForm, HistoryPriceServiceProxy>
    {
        public HistoryPriceAction()
        {
        }

        public HistoryPriceAction(HistoryPriceForm form) : base(form)
        {
        }

        /// <summary>
        /// The button's own text is the toggle state. If it currently offers "all customers", the
        /// handler switches to the all-customer view and relabels the button; otherwise it switches
        /// back to the page's customer.
        /// </summary>
        internal void ChangeUtil(object sender, EventArgs e)
        {
            string str2 = (base.PageParams.GetValue<string>("cmode", string.Empty) == "B") ? "最近进价" : "最近销售";
            if (base.Form.ChangeUtil.Text == "针对所有客户")
            {
                base.Form.Title = string.Format(str2 + "(所有客户)", new object[0]);
                base.Form.FormTitle.Text = base.Form.Title;
                base.Form.ChangeUtil.Text = "针对具体客户";
                // An empty btypeId is the same value InitForm treats as the all-customer case;
                // ptypeId and operatorId are copied from the page so the product and operator
                // filters stay the same.
                HashObject build = new HashObject {
                    { 
                        "btypeId",
                        ""
                    },
                    { 
                        "ptypeId",
                        base.PageParams["ptypeId"]
                    },
                    { 
                        "operatorId",
                        base.PageParams["operatorId"]
                    }
                };
                base.Form.HistoryPriceGrid.Pager.Refresh(build);
            }
            else
            {
                // Here bfullName goes into the title in full, without the 42-character cut that
                // InitForm applies.
                base.Form.Title = string.Format(str2 + "({0})", base.PageParams["bfullName"]);
                base.Form.FormTitle.Text = base.Form.Title;
                base.Form.ChangeUtil.Text = "针对所有客户";
                // Passing the untouched PageParams restores the original btypeId, so the grid
                // returns to the single customer.
                base.Form.HistoryPriceGrid.Pager.Refresh(base.PageParams);
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            this.InitForm();
        }

        private void InitForm()
        {
            string str = (base.PageParams.GetValue<string>("cmode", string.Empty) == "B") ? "最近进价" : "最近销售";
            // For an empty btypeId the ChangeUtil button is left as it is. It is made visible only
            // when a specific customer was given.
            if (!(base.PageParams["btypeId"].ToString() != ""))
            {
                base.Form.Title = string.Format(str + "(所有客户)", new object[0]);
                base.Form.FormTitle.Text = base.Form.Title;
            }
            else
            {
                string str2 = base.PageParams.GetValue<string>("bfullName", string.Empty);
                // Example: a 50-character name becomes its first 42 characters plus "...", 45
                // characters in all.
                str2 = (str2.Length > 42) ? (str2.Substring(0, 42) + "...") : str2;
                base.Form.Title = string.Format(str + "({0})", str2);
                base.Form.FormTitle.Text = base.Form.Title;
                base.Form.ChangeUtil.IsVisible = true;
            }
        }

        protected override HistoryPriceForm CreateForm()
        {
            return GamlReader.LoadForm<HistoryPriceForm>("Base/HistoryPrice.gaml");
        }
    }
}
