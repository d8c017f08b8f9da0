/*
 * Backs a dialog for setting up one card-making entry. Initialize narrows the card-type selector
 * and routes its picks into the discount box. doConfirm validates the saved form data and sends it
 * to the service. The form's "mode" value decides whether a new record is added or an existing one
 * is edited, and the dialog reports Ok only after the server call returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

namespace CarpaClient.Vip
{
    public class VipMakeCardSetOneAction : PageAction<VipMakeCardSetOneForm, VipMakeCardSetOneServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            (base.Form.VipType.Selector as ReportSelector).AfterEnterPress = doVipSelectedPress;
            (base.Form.VipType.Selector as ReportSelector).AfterSelected = doVipSelectedPress;
            // Appends a NOT EXISTS condition on non-stopped vipcardtypes rows to the selector's
            // SQL, which limits which types the user can pick.
            SelectorUtils.SetSelectorSqlForWhere(base.Form.VipType, " And not Exists (select Orderid from vipcardtypes where isstop = 0 AND OtypeId = Orderid)");
        }

        /// <summary>
        /// Both pressing Enter and making a selection land here. A null result means nothing was
        /// chosen, so the display is left untouched.
        /// </summary>
        internal void doVipSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
            {
                return;
            }
            IList returndata = objReturn.GetValue<IList>("returndata");
            string dispalyname = "";
            // Only the last returned row's displayname survives the loop. An empty list leaves the
            // discount box blank.
            foreach (IHashObject data in returndata)
            {
                dispalyname = data.GetValue<string>("displayname");
            }
            Form.discount.Text = dispalyname;
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // A card type is mandatory, and the error is raised before any service call is made.
            UIUtils.CheckError(string.IsNullOrEmpty(data["vipcardtypeid"].ToString()), "必须选择卡类型");
            string Mode = "";
            Mode = data["mode"].ToString();
            // Only "Add" and "Edit" reach the server. Any other mode value sends nothing and
            // leaves the dialog open.
            switch (Mode)
            {
                case "Add":
                    // DoOk waits for the asynchronous save callback, so the caller sees Ok only
                    // after the server has answered. The returned integer is not inspected.
                    Service.SaveData(data, (int re) =>
                    {
                        Form.DoOk();
                    });
                    break;
                case "Edit":
                    Service.SaveDataEdit(data, (int re) =>
                    {
                        Form.DoOk();
                    });
                    break;
            }
        }
        public VipMakeCardSetOneAction(VipMakeCardSetOneForm form)
            : base(form)
        {
        }

        public VipMakeCardSetOneAction()
        {
        }

        #region PageAction成员

        protected override VipMakeCardSetOneForm CreateForm()
        {
            return GamlReader.LoadForm<VipMakeCardSetOneForm>("Vip/VipMakeCardSetOne.gaml");
        }

        #endregion
    }
}
