/*
 * Binds a list passed in by the caller to a grid: after base initialization it reads the "data"
 * page parameter as an IList and makes it the grid's data source, loading the form from its gaml
 * layout when none is given.
 */
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch.Extensions;
namespace CarpaClient.Vch
{
    public class MinDiscountAction:PageAction<MinDiscountForm,MinDiscountServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            IList data = this.PageParams["data"] as IList;
            this.Form.grid.DataSource = data;
        }
        public MinDiscountAction( MinDiscountForm form) : base(form) { }
        public MinDiscountAction() {; }
        protected override MinDiscountForm CreateForm() { return GamlReader.LoadForm<MinDiscountForm>("Vch/MinDiscount.gaml"); }
    }
}
