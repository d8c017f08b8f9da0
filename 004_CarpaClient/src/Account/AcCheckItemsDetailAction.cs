/*
 * Page action for a picker grid. It loads its form from the GAML layout. A double-click on a row
 * copies that row's nid and fullname into the form's nids and fullname fields, then completes the
 * form through DoOk so the caller can read both values.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Account
{
    public class AcCheckItemsDetailAction : PageAction<AcCheckItemsDetailForm, CarpaServer.Account.Proxy.AcCheckItemsDetailServiceProxy>
    {
         #region Override
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

         #region Even Handling
        /// <summary>
        /// 双击选择核算项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject selObj = Form.grid.SelectedRowData;
            // With no selected row the double-click does nothing and the form stays as it was.
            if (selObj == null) return;
            //放回前台
            Form.nids.Value = selObj["nid"].ToString();
            Form.fullname.Value = selObj["fullname"].ToString();
            Form.DoOk();
        }
        #endregion

        public AcCheckItemsDetailAction(AcCheckItemsDetailForm form) : base(form) { }

        public AcCheckItemsDetailAction() { }

        protected override AcCheckItemsDetailForm CreateForm()
        {
            return GamlReader.LoadForm<AcCheckItemsDetailForm>("Account/AcCheckItemsDetail.gaml");
        }
    }
}
