/*
 * Drives the query input form for vip card type changes. Initialize picks the btype selector's
 * type list and fills the default date range. doConfirm collects the form values and then either
 * returns to the caller or opens QpVipCardTypeChangeQueryAction with them. The two selector
 * handlers link the card number field to the shared VipCardSelector page: the first sends the
 * search parameters, and the second copies the picked card back into the field.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip.Proxy;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.QP.QPSelector;
namespace CarpaClient.QP.Nvip
{
	public class QpVipCardTypeChangeQueryInputAction : ReportBasePager<QpVipCardTypeChangeQueryInputForm, CarpaServer.QP.Nvip.Proxy.QpVipCardTypeChangeQueryInputServiceProxy>
	{
        #region Event

        public QpVipCardTypeChangeQueryInputAction(QpVipCardTypeChangeQueryInputForm form)
            : base(form)
		{
		}

        public QpVipCardTypeChangeQueryInputAction()
        {
        }

        #endregion

        #region override function

        public override void Initialize()
        {
            base.Initialize();
			// UserConfig.BtypeAll decides which type list the btype selector browses.
			Form.btype.TypeName = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            // The date range defaults from SysData.MonthProcDate to SysData.CruDate.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
        }

        #endregion

        #region doEvent

        public void doConfirm(object sender, EventArgs e)
        {
            var param = Form.SaveData();

            // When saveinput is set, the current inputs are stored as the default scheme before
            // the form moves on.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // A notre value of 1 closes the form with DoOk so the caller takes over. Any other
            // value opens the query action with param.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(QpVipCardTypeChangeQueryAction)), param, Form);

        }


        /// <summary>
        /// 填充会员卡号时弹出vipCardSelector选择器
        /// </summary>
        public void doBillDataSelectorInitV(object sender, EventArgs e)
        {
            var name = "";
            var el = (SelectorEdit)sender;
            // Typed text becomes the search key only when Enter was pressed after an edit.
            // Otherwise the selector opens with an empty card code.
            if (el.IsEnterPressed && el.IsTextChanged)
                name = el.Text;

            // All other search fields start empty, and state is set to all.
            el.SelectorPageParams = new HashObject
            {
                { "vipcardcode", name },
                { "bname", "" },
                { "btel", "" },
                { "bidcard", "" },
                { "enddate", "" },
                { "state", "all" }
            };
            el.SelectorPage =
                "~/Common/VipCardSelector.gaml";
        }

        public void doBillDataSelectorSelectedV(object sender, SelectorSelectedEventArgs e)
        {
            // If the selector's action is of another type, the as cast yields null and this line
            // throws.
            var rowinfo = (e.Form.Action as VipCardSelectorAction).Form.grid.SelectedRowData;
            var el = (SelectorEdit)sender;
            // The card code goes to both the data controller and the edit text, while Value holds
            // the card id.
            el.Form.DataController.SetValue(el.DisplayField, rowinfo["vipcardcode"].ToString());
            el.Text = rowinfo["vipcardcode"].ToString();
            el.Value = rowinfo["vipcardid"].ToString();
        }


        #endregion

        protected override QpVipCardTypeChangeQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<QpVipCardTypeChangeQueryInputForm>("QP/Nvip/QpVipCardTypeChangeQueryInput.gaml");
        }
	}
}
