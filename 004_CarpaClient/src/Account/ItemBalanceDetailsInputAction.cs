/*
 * Input dialog for an item balance detail query. Confirming either hands the entered conditions
 * back to the caller or opens the ItemBalanceDetailsAction report with them. Items are picked in a
 * modal ItemListsAction list, opened by button or by Enter, whose Ok handler writes the chosen ids
 * into the item field's value and their names into its text. doBind asks the service for the names
 * of the ids held in the field.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using Carpa.Collections;
using CarpaServer.Account.Proxy;
using Carpa.Net;
using System.Windows.Controls;
using CarpaClient.Common;

using CarpaClient.Plug;

namespace CarpaClient.Account
{
    [CommonAttribute.ExtendMapAttribute]
    public class ItemBalanceDetailsInputAction : ReportBasePager<ItemBalanceDetailsInputForm, ItemBalanceDetailsInputServiceProxy>
    {
        public ItemBalanceDetailsInputAction(ItemBalanceDetailsInputForm form) : base(form) { }
        public ItemBalanceDetailsInputAction() { }

        public override void Initialize()
        {
            base.Initialize();
            // The Stype field is shown only when SysData.IfSType is true.
            Form.Stype.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// Filled only on the notre == 1 path of doConfirm, so the caller can read the conditions
        /// after the form closes with OK; it stays null otherwise.
        /// </summary>
        public IHashObject saveData = null;
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false,true);
            // With saveinput enabled, the entered conditions are registered as the default scheme
            // before the dialog moves on.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // notre == 1 means the dialog was opened to return its conditions rather than to run
            // the report itself.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                saveData = data;
                Form.DoOk();
            }
            else
            {
                new CarpaClient.ActionFormEvent().doExecuteMdiClose(
                    ObjectFactory.Create<PageAction>(typeof(ItemBalanceDetailsAction)), data, Form);
            }
        }

        public void doSelect(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(true, true);
            CarpaClient.Base.ItemListsAction action = ObjectFactory.Create<CarpaClient.Base.ItemListsAction>(typeof(CarpaClient.Base.ItemListsAction));
            action.PageParams["typeid"] = "";
            action.PageParams["stypeid"] = Form.Stype.Value;
            action.PageParams["listall"] = 2;//列表全部行
            action.PageParams["ptypeid"] = "";
            action.PageParams["filter"] = "";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The ids and names come from the list action's saveData when that list closes
                // with OK.
                Form.item.Value = action.saveData["ids"];
                Form.item.Text = action.saveData["names"].ToString();
            };
        }

        public void doBind(object sender, EventArgs e)
        {
            string itemId = (string)Form.item.Value;
            // There is nothing to look up when no ids are stored; the names arrive asynchronously
            // and replace the field text.
            if (string.IsNullOrEmpty(itemId)) return;
            Service.GetItemNames(itemId, result =>
                {
                    Form.item.Text = result;
                });
        }

        public void doEnter(object sender, EnterPressEventArgs e)
        {
            IHashObject data = Form.SaveData(true, true);
            CarpaClient.Base.ItemListsAction action = ObjectFactory.Create<CarpaClient.Base.ItemListsAction>(typeof(CarpaClient.Base.ItemListsAction));
            action.PageParams["typeid"] = "";
            action.PageParams["stypeid"] = Form.Stype.Value;
            action.PageParams["listall"] = 2;//列表全部行
            action.PageParams["ptypeid"] = "";
            string obj = Form.item.Text;
            // Text containing a comma holds several names already chosen (e.g. "A,B") and cannot
            // serve as a filter, so the list opens unfiltered; a single typed name narrows it.
            if (obj.Contains(","))
            {
                obj = "";
            }
            action.PageParams["filter"] = obj;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                Form.item.Value = action.saveData["ids"];
                Form.item.Text = action.saveData["names"].ToString();
            };
            // Marks the Enter press cancelled once the list has been opened.
            e.Cancel = true;
        }

        protected override ItemBalanceDetailsInputForm CreateForm()
        {
            return GamlReader.LoadForm<ItemBalanceDetailsInputForm>("Account/ItemBalanceDetailsInput.gaml");
        }
    }
}
