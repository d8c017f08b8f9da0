/*
 * Lets the user pick one VIP card from a grid and returns it through the form's cardid, cardno and
 * vipobj fields before closing with OK. When the page loads and the server's dataSource reports an
 * ItemCount of '1' with exactly one grid row, that row is taken at once without user input.
 * Otherwise the user double-clicks a row, which doSEL handles in the same way.
 */
using System;
using System.Collections;
using System.Collections.Generic; 
using System.Windows;
using Galbenia.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.vch;

namespace CarpaClient.Vip
{
	[Component]
	public class SelVipMakeCardAction : PageAction<SelVipMakeCardForm, CarpaServer.Vip.Proxy.SelVipMakeCardServiceProxy>
	{
        public SelVipMakeCardAction(SelVipMakeCardForm form)
            : base(form)
        {
        }

        public SelVipMakeCardAction()
        {
        }

        protected override SelVipMakeCardForm CreateForm()
        {
            return GamlReader.LoadForm<SelVipMakeCardForm>("Vip/SelVipMakeCard.gaml");
        }

        #region ----API----
        public override void Initialize()
        {
            base.Initialize();

            Form.Loaded += new EventHandler(Form_Loaded);
        }
		#endregion

        void Form_Loaded(object sender, EventArgs e)
        {
            // ItemCount is compared as text; any other value leaves the dialog open for a manual
            // choice.
            string ItemCount = ((IHashObject)ServerContext["dataSource"])["ItemCount"].ToString();
            if (ItemCount == "1")
            {
                IList list = Form.grid.DataSource;
                // A count of 1 that disagrees with the number of grid rows also leaves the dialog
                // open.
                if (list.Count != 1)
                {
                    return;
                }

                // A row that is not a HashObject closes the dialog without setting the result
                // fields.
                IHashObject registorHOS = list[0] as HashObject;

                if (registorHOS == null)
                {
                    Form.Close();
                    return;
                }

                Form.cardid.Value = registorHOS["cardid"].ToString();
                Form.cardno.Value = registorHOS["cardno"].ToString();
                Form.vipobj.Value = registorHOS;

                Form.DoOk();
            }
        }

        #region ----Events----
        /// <summary>
        /// 双击选择vip卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSEL(object sender, EventArgs e)
        {
            IHashObject registorHOS = Form.grid.SelectedRowData;

            // With no selected row, the dialog closes with no result.
            if (registorHOS == null)
            {
                Form.Close();
                return;
            }

            Form.cardid.Value = registorHOS["cardid"].ToString();
            Form.cardno.Value = registorHOS["cardno"].ToString();
            Form.vipobj.Value = registorHOS;

            Form.DoOk();
        }
        #endregion
	}
}
