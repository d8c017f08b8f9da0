/*
 * Sets fixed widths on the header controls of a GoodsBillUI. Most text and selector fields get
 * 148, while Discount and Tax get 50. The bill UI comes in through the constructor and is kept in
 * Pack. ChangeBillHeadControlWith reads the controls from it and passes each group to
 * ControlAdustmentWidth, which skips null entries, so a bill that lacks some fields still works.
 */
using System.Windows.Controls;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 调整窗口样式
    /// </summary>
    public class ChangeWithRunner
    {
        /// <summary>
        /// Must be set through the GoodsBillUI constructor before ChangeBillHeadControlWith runs,
        /// because that method dereferences Pack on every line.
        /// </summary>
        private GoodsBillUI Pack = null;
        public ChangeWithRunner()
        {
        }

        public ChangeWithRunner(GoodsBillUI pack)
        {
            this.Pack = pack;
        }

        /// <summary>
        /// 调整头部控件的宽度
        /// </summary>
        public void ChangeBillHeadControlWith()
        {
            #region 调整控件宽度
            // Null entries are allowed in this array; ControlAdustmentWidth skips them.
            Control[] controls = { this.Pack.BillDate,                                    
                                   this.Pack.BillCode,
                                   this.Pack.Employee,
                                   this.Pack.Subsite,
                                   this.Pack.Department,
                                   this.Pack.Btype,                                    
                                   this.Pack.stockEdit,
                                   this.Pack.stockInEdit,
                                   this.Pack.stockOutEdit,
                                   this.Pack.AlertDay,
                                   this.Pack.WayBillcode,
                                   this.Pack.PackWay,
                                   this.Pack.Tel,
                                   this.Pack.GoodsNumber,
                                   this.Pack.JieJianCode,
                                   this.Pack.WxMan,
                                   this.Pack.ErrDes,
                                   this.Pack.BuyDate,
                                   this.Pack.Ptype,
                                   this.Pack.Serial,
                                   this.Pack.Stock3,
                                   this.Pack.LinkMan,
                                   this.Pack.LinkTel,
                                   this.Pack.BaoXiuCode,
                                   this.Pack.Atype,
                                   this.Pack.ReachDate};
            ControlAdustmentWidth(controls, 148);
            // Gets the same 148 width as the first group, so merging the two arrays would give the
            // same result.
            Control[] controls1 = { this.Pack.Comment,
                                   this.Pack.Explain,
                                   this.Pack.LinkAddr,
                                   this.Pack.FaPiaoCode,
                                   this.Pack.TransCompany,
                                   this.Pack.FreightAddr,
                                   this.Pack.FreightTel,
                                   this.Pack.Transport,
                                   this.Pack.FreightPerson};
            ControlAdustmentWidth(controls1, 148);
            // Discount and Tax are set one by one, each with its own null check, because they get
            // the narrower width of 50.
            if (this.Pack.Discount != null)
                this.Pack.Discount.Width = 50;
            if (this.Pack.Tax != null)
                this.Pack.Tax.Width = 50;
            #endregion
        }

        /// <summary>
        /// 调整控件大小
        /// </summary>
        public void ControlAdustmentWidth(Control[] controls,double width)
        {
            // Overwrites Width on each non-null control, so an empty array changes nothing; a null
            // array would throw in the foreach.
            foreach (Control con in controls)
            {
                if(con!=null)
                    con.Width = width;
            }
        }
    }
}
