/*
 * Input page for an item balance report. Choosing an stype reloads the item classification list
 * from the service. Items are then picked in a modal ItemListsAction page, opened by button or by
 * Enter, whose chosen ids and names fill the item field. The all checkbox and applied schemes keep
 * the level, item and noshow controls in step. Confirm either stores the conditions in saveData
 * and closes through Ok when notre is 1, or opens ItemBalanceAction with them.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    [CommonAttribute.ExtendMap]
    public class ItemBalanceInputAction : ReportBasePager<ItemBalanceInputForm, CarpaServer.Account.Proxy.ItemBalanceInputServiceProxy>
    {
        /// <summary>
        /// Set only on the notre equal to 1 path, just before DoOk, so code handling Ok can read
        /// the confirmed conditions. On the other path it stays null.
        /// </summary>
        public Carpa.Collections.IHashObject saveData = null;
        public override void Initialize()
        {
            base.Initialize();
            Form.Stype.IsVisible = SysData.IfSType;
            // noshow starts disabled. It becomes usable only when the all box is checked or a
            // scheme with alllevel True is bound.
            Form.noshow.IsEnabled = false;
        }
public void doConfirm(object sender, EventArgs e)
        {

            IHashObject hash = Form.SaveData(false, true);
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);

            }

            // With notre equal to 1 no report page opens. The conditions travel only through
            // saveData and the Ok event.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                saveData = hash;
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(ItemBalanceAction)), hash, Form);
            }


        }
        public void doSelect(object sender, EventArgs e)
        {
            // A new item list action is created on every click, even when the classification check
            // below fails and the action is never shown.
            CarpaClient.Base.ItemListsAction action = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.Base.ItemListsAction>(typeof(CarpaClient.Base.ItemListsAction));



            IHashObject hash = Form.SaveData(true, true);

            

            // The chosen classification becomes the list's ptypeid. Without one, a message is
            // shown instead of opening the list.
            if (hash["itemtypeid"] == null)
             { Galbenia.Windows.Common.MessageBox.Show("请先选择项目分类！"); }
            else
            {
                action.PageParams["typeid"] = "";
                action.PageParams["stypeid"] = Form.Stype.Value;
                action.PageParams["listall"] = 1;
                action.PageParams["ptypeid"] = hash["itemtypeid"];
                action.PageParams["filter"] = "";
                action.ExecuteModal();
                // The Ok handler copies the list page's saveData ids into item.Value and its names
                // into item.Text. Names are converted with ToString, while ids are stored as they
                // are.
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {

                    Form.item.Value = action.saveData["ids"];
                    Form.item.Text = action.saveData["names"].ToString();
                };

                
            }



        }

        public void doBind(object sender, EventArgs e)
        {
            // Asks the service for names only when item holds ids. The callback then replaces the
            // displayed text with the returned string.
            string itemids = (string)Form.item.Value;
            if (!string.IsNullOrEmpty(itemids))
                            Service.GetItemNames(itemids, delegate(string result)
                            {
                                Form.item.Text = result;
                            });

        }
        public void OnChangeStype(object sender, EventArgs e)
        {
            IHashObject hash = Form.SaveData(true);
            // OK stays disabled while the classification list loads. The callback fills the list,
            // clears the picked items chosen under the previous stype, and only then enables OK
            // again.
            Form.btnOK.IsEnabled = false;
            // stypeid is read with ToString and no null check, so the form must hold an stype when
            // this handler fires.
            Service.GetItem(hash["stypeid"].ToString(), 

                 delegate(IList result)

                {
                    Form.itemclassify.DataSource = result;

                    Form.item.Value = "";
                    Form.item.Text = "";
                    Form.btnOK.IsEnabled = true;
                   
                });

        }
        public void DoCheckAll(object sender, EventArgs e)
        {
            // Checking all forces level to 9, locks it, and unlocks item and noshow. Unchecking
            // restores level editing, clears and locks item, and locks and unchecks noshow, so
            // item picks only take effect with all checked.
            if (Form.all.IsChecked)
            {
                Form.level.Value = 9;
                Form.level.IsEnabled = false;
                Form.item.IsEnabled = true;
                Form.noshow.IsEnabled = true;

            }
            else
            {
                Form.level.IsEnabled = true;
                Form.item.Value = "";
                Form.item.Text = "";
                Form.item.IsEnabled = false;
                Form.noshow.IsEnabled = false;
                Form.noshow.IsChecked = false;
            }

        }

        public void DoChangeClass(object sender, EventArgs e)
        {
            // Only the displayed item text is cleared when the classification changes.
            Form.item.Text = "";

        }
        protected override void doBeforeSchemeDataBind(CarpaClient.SelectScheme.SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // Mirrors DoCheckAll for a scheme being applied. alllevel is compared as the string
            // True, and when it matches, the scheme's level is overwritten with 9 before the data
            // is bound.
            if (e.DataSource.ContainsKey("alllevel") && e.DataSource.GetValue<string>("alllevel").Equals("True"))
            {
                e.DataSource["level"] = 9;
                Form.level.IsEnabled = false;
                Form.item.IsEnabled = true;
                Form.noshow.IsEnabled = true;
            }
            else
            {
                Form.level.IsEnabled = true;
                Form.item.IsEnabled = false;
                Form.noshow.IsEnabled = false;
            }
            // OK is disabled until the classifications for the scheme's stype have loaded and been
            // matched.
            Form.btnOK.IsEnabled = false;
            // When the scheme has no stypeid, the fixed value "00001" is used as the stype for
            // loading classifications.
            Service.GetItem(e.DataSource.ContainsKey("stypeid") ? e.DataSource.GetValue<string>("stypeid") : "00001",

                delegate(IList result)
                {
                    Form.itemclassify.DataSource = result;

                    // Selects the classification whose itemtypeid equals the scheme's, comparing
                    // the two as strings. If several match, the last one wins; if none matches,
                    // the selection is left unchanged.
                    for (int i = 0; i < result.Count; i++)
                    {
                        IHashObject hash = (IHashObject)result[i];
                        if (e.DataSource["itemtypeid"] != null && hash["itemtypeid"].ToString() == e.DataSource["itemtypeid"].ToString())
                        {
                             Form.itemclassify.SelectedIndex = i;
                        }
                    }
                    Form.btnOK.IsEnabled = true;
                });


        }
        public void doEnter(object sender, EnterPressEventArgs e)
        {
            CarpaClient.Base.ItemListsAction action = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.Base.ItemListsAction>(typeof(CarpaClient.Base.ItemListsAction));

            IHashObject hash = Form.SaveData(true, true);



            if (hash["itemtypeid"] == null)
            { Galbenia.Windows.Common.MessageBox.Show("请先选择项目分类！"); }
            else
            {
                // Typed text becomes the list filter, but any text containing a comma gives no
                // filter. For example "a,b" yields "" while "abc" filters on abc.
                string filter = Form.item.Text;

                if (filter.Contains (","))
                {  filter=""; }
                action.PageParams["typeid"] = "";
                action.PageParams["stypeid"] = Form.Stype.Value;
                action.PageParams["listall"] = 1;
                action.PageParams["ptypeid"] = hash["itemtypeid"];
                action.PageParams["filter"] = filter;
                action.ExecuteModal();
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    Form.item.Value = action.saveData["ids"];
                    Form.item.Text = action.saveData["names"].ToString();
                };
                // The Enter press is cancelled only when the list opens. When the classification
                // message is shown instead, it is left uncancelled.
                e.Cancel = true;
            }
        }

        public ItemBalanceInputAction(ItemBalanceInputForm form)
            : base(form)
        {
        }

        public ItemBalanceInputAction()
        {
        }

        protected override ItemBalanceInputForm CreateForm()
        {
            return GamlReader.LoadForm<ItemBalanceInputForm>("Account/ItemBalanceInput.gaml");
        }

    }
}
