/*
 * Lets the user pick a promotion row in a modal form and hands that row's data back to the caller.
 * The form's layout comes from a gaml file through CreateForm. Both doOk and a row Enter press
 * lead to the same path. That path saves the form data, adds a promotion message built from the
 * FullName text, merges in the caller's page parameters and then calls Form.DoOk. The caller reads
 * the finished result through SelectedRowData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Plug;
using System.ComponentModel;
using Galbenia.Windows.Common;
using SelneFen.PromoForBill;
namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// 满额即打折-查看
    /// </summary>
    public class EnoughDiscountShowAction : PageAction<EnoughDiscountShowForm, CarpaServer.PromoForBill.Proxy.EnoughDiscountShowServiceProxy>,
        IPromoReturn<IHashObject>
    {
        #region override method

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion
        #region ResponseEvent

        /// <summary>
        /// 获取操作获取已选择行数据，获取操作是否成功，并关闭窗体
        /// </summary>
        private IHashObject selectedRowData = new HashObject();
        /// <summary>
        /// Holds the result for the caller. It starts as an empty HashObject, so reading it before
        /// OK gives an empty set rather than null.
        /// </summary>
        public IHashObject SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }

        /// <summary>
        /// Does nothing when the grid has no rows, which leaves SelectedRowData as it was.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            //获取数据，并检查数据
            if (Form.grid.SaveData().Count < 1)
                return;

            // Replaces the initial empty object with the form's saved data, which is then extended
            // in place.
            selectedRowData = Form.SaveData();//获取数据
            selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，商品打折", Form.FullName.Text);//记录促销活动标题
            // Copies the caller's page parameters into the same result, so they travel back
            // alongside the form data.
            PageParams.CopyTo(selectedRowData);

            // Runs only after the result is fully built, so anything that reacts to DoOk sees the
            // complete data.
            Form.DoOk();
        }

        #region 双击回车，回退，方向键事件
        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            // Passes nulls because doOk reads neither sender nor event args.
            doOk(null, null);
        }
        #endregion
        #endregion
        #region constructor
        public EnoughDiscountShowAction(EnoughDiscountShowForm form)
            : base(form)
        {
        }

        public EnoughDiscountShowAction()
        {
        }
        #endregion
        #region factory method
        protected override EnoughDiscountShowForm CreateForm()
        {
            return GamlReader.LoadForm<EnoughDiscountShowForm>("PromoForBill/EnoughDiscountShow.gaml");
        }
        #endregion
    }
}
