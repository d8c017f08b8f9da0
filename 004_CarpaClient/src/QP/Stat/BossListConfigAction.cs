/*
 * Lets the user choose which income, payout, cash and bank items to include, using four
 * CheckBoxLists in which a child's ntypeid starts with its parent's ntypeid. doLoaded gives each
 * item a flag that is 1 when every item below it is selected. doCheckBoxListChange keeps parents
 * and children checked together and updates those flags on each click. doConfirm then relies on
 * the flags in GetSaveData to send a fully checked parent instead of its children, and closes
 * after the service reports success. doChangeCategory swaps the visible list panel, tracked
 * through _lastButton.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.QP.Stat
{
    public class BossListConfigAction : PageAction<BossListConfigForm, BossListConfigServiceProxy>
    {
        /// <summary>
        /// The highlighted category button; it starts as btnIncome, the one category whose panel
        /// doLoaded leaves visible, because doChangeCategory hides the panel named from its Tag.
        /// </summary>
        private Button _lastButton;
        public override void Initialize()
        {
            base.Initialize();
            _lastButton = Form.btnIncome;
            Form.btnIncome.TextColor = AppUtilsClient.IsV1Version() ? "Yellow" : "#1889BF";
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            List<IHashObject> saveData = new List<IHashObject>();
            // The four lists are appended to one list in this order and sent as the "data" entry.
            GetSaveData(Form.InCome, saveData);
            GetSaveData(Form.PayOut, saveData);
            GetSaveData(Form.Cash, saveData);
            GetSaveData(Form.Bank, saveData);
            IHashObject hobj = new HashObject();
            hobj["data"] = saveData;
            Service.SaveData(hobj, new Carpa.Net.WebServiceSucceedEventHandler<int>(
                     (int re) =>
                     {
                         // The form closes only once the success message is dismissed.
                         MessageBox.Show("设置成功！", new MessageBoxShowClosedHandler(() => { Form.DoOk(); }));
                     }
                ));
        }

        /// <summary>
        /// Appends one list's selected items to saveData in list order, leaving out items under a
        /// selected parent whose flag is 1 so that parent stands for its branch. dimId and flag
        /// hold the current branch root.
        /// </summary>
        private void GetSaveData(CheckBoxList chckList, List<IHashObject> saveData)
        {
            object[] sources = (object[])chckList.DataSource;
            string dimId = "";
            int flag = 0;

            for (int index = 0; index < sources.Length; index++)
            {
                // Items are indexed in step with DataSource, so the loop bound over sources
                // matches the item count.
                IHashObject hashObj = (IHashObject)chckList.Items[index].Data;

                if (chckList.Items[index].IsSelected)
                {
                    // The first selected item always starts the branch and is saved, whatever its
                    // flag.
                    if (dimId == "")
                    {
                        dimId = hashObj.GetValue<string>("ntypeid");
                        flag = hashObj.GetValue<int>("flag");
                        saveData.Add(hashObj);
                    }
                    else
                    {
                        // A selected parent (sonnum > 0) with flag 1 outside the current branch,
                        // or inside a branch with flag 0, starts a new branch. Example: current
                        // "0001" with flag 1, item "0002" becomes the new branch; item "00010001"
                        // does not.
                        if (hashObj.GetValue<int>("sonnum") > 0 && hashObj.GetValue<int>("flag") == 1 && (flag == 0 || !hashObj.GetValue<string>("ntypeid").StartsWith(dimId)))
                        {
                            dimId = hashObj.GetValue<string>("ntypeid");
                            flag = hashObj.GetValue<int>("flag"); 
                        }
                        if (dimId == hashObj.GetValue<string>("ntypeid"))
                        {
                            saveData.Add(hashObj);
                        }
                        else if (hashObj.GetValue<string>("ntypeid").StartsWith(dimId) == false || flag == 0)
                        {
                            saveData.Add(hashObj);
                        }
                    }
                }
            }
        }

        public void doChangeCategory(object sender, EventArgs e)
        {
            // Panels are found by "vp" plus a button's Tag, so each category button's Tag must
            // match a VPanel name.
            string id = ((Button)_lastButton).Tag.ToString();
            VPanel vpLast = Form.FindControl<VPanel>(string.Format("vp{0}", id));
            vpLast.IsVisible = false;
            string obj = ((Button)sender).Tag.ToString();
            VPanel vp = Form.FindControl<VPanel>(string.Format("vp{0}", obj));
            // Clicking the current button hides and then shows the same panel, so it stays
            // visible.
            vp.IsVisible = true;
            Button bt = sender as Button;
            if (AppUtilsClient.IsV1Version())
            {
                _lastButton.TextColor = "#FFFFFF";
                bt.TextColor = "Yellow";
            }
            else
            {
                _lastButton.TextColor = "black";
                bt.TextColor = "#1889BF";
            }
            _lastButton = sender as Button;
        }

        /// <summary>
        /// Runs after one item is checked or unchecked and rewrites Value so that its ancestors and
        /// descendants follow it, updating the flags on the source items along the way.
        /// </summary>
        public void doCheckBoxListChange(object sender, EventArgs e)
        {
            CheckBoxList checkBoxList = (CheckBoxList)sender;
            object[] objArray = (object[])checkBoxList.Value;
            object[] sources = (object[])checkBoxList.DataSource;
            IHashObject hobj1 = (IHashObject)checkBoxList.SelectedItemData;
            List<string> hasSelectNtypeid = new List<string>();
            List<string> selectNtypeid = new List<string>();
            if (checkBoxList.SelectedItemChecked)
            {
                string dimId = hobj1.GetValue<string>("ntypeid");
                for (int index = 0; index < sources.Length; index++)
                {
                    IHashObject hobj2 = (IHashObject)sources[index];
                    string ntypeId = hobj2["ntypeid"].ToString();
                    // Checking a parent checks its whole subtree, so its flag becomes 1; checking
                    // "0001" pulls in "00010001" and "00010002".
                    if (hobj2["ntypeid"].ToString() != dimId && ntypeId.StartsWith(dimId))
                    {
                        hobj1["flag"] = 1;
                        hasSelectNtypeid.Add(ntypeId);
                    }
                    else if (hobj2["ntypeid"].ToString() != dimId && dimId.StartsWith(ntypeId))
                    {
                        hasSelectNtypeid.Add(ntypeId);
                        hobj2["flag"] = AllBelowChecked(sources, objArray, ntypeId, dimId) ? 1 : 0;
                    }
                }
                // Related ids not already in Value go first, then the existing values are
                // appended, so those already present are not added from the related list again.
                for (int i = 0; i < hasSelectNtypeid.Count; i++)
                {
                    bool b = false;
                    for (int j = 0; j < objArray.Length; j++)
                    {
                        if ((string)objArray[j] == hasSelectNtypeid[i])
                        {
                            b = true;
                            break;
                        }
                    }
                    if(!b)
                    selectNtypeid.Add(hasSelectNtypeid[i]);
                }
                for (int j = 0; j < objArray.Length; j++)
                {
                    selectNtypeid.Add((string)objArray[j]);
                }
            }
            else
            {
                string dimId = hobj1.GetValue<string>("ntypeid");
                List<string> np = new List<string>();
                for (int index = 0; index < sources.Length; index++)
                {
                    IHashObject hobj2 = (IHashObject)sources[index];
                    string ntypeId = hobj2["ntypeid"].ToString();
                    // Unchecking clears the clicked item's flag, collects its descendants for
                    // removal, and sets ancestors to flag 0 in np.
                    if (hobj2["ntypeid"].ToString() == dimId)
                    {
                        hobj2["flag"] = 0;
                    }
                    else if (hobj2["ntypeid"].ToString() != dimId && ntypeId.StartsWith(dimId))
                    {
                        hasSelectNtypeid.Add(ntypeId);
                    }
                    else if (hobj2["ntypeid"].ToString() != dimId && dimId.StartsWith(ntypeId))
                    {
                        hobj2["flag"] = 0;
                        np.Add(ntypeId);
                    }
                }
                // Checked ids that are not descendants of the clicked item, keyed by id so
                // ancestors can be removed below.
                IHashObject noshowNtypeid = new HashObject();
                for (int j = 0; j < objArray.Length; j++)
                {
                    bool b = false;
                    for (int i = 0; i < hasSelectNtypeid.Count; i++)
                    {
                        if ((string)objArray[j] == hasSelectNtypeid[i])
                        {
                            b = true;
                            break;
                        }
                    }
                    if (!b)
                    noshowNtypeid[objArray[j].ToString()] = objArray[j];
                }
                // An ancestor is unchecked when no other id left in noshowNtypeid lies below it;
                // removing it lets the next ancestor see that. Unchecking "00010001" also unchecks
                // "0001" unless, say, "00010002" is still checked.
                for (int j = np.Count - 1; j >= 0; j--)
                {
                    bool b = false;
                    string s = np[j];
                    foreach (var obj in noshowNtypeid)
                    {
                        if ((string)obj.Value != s && ((string)obj.Value).StartsWith(s))
                        {
                            b = true;
                            break;
                        }
                    }
                    if (!b)
                    {
                        hasSelectNtypeid.Add(s);
                        noshowNtypeid.Remove(s);
                    }
                }
                // The new value is the old one minus the collected descendants and released
                // ancestors.
                for (int j = 0; j < objArray.Length; j++)
                {
                    bool b = false;
                    for (int i = 0; i < hasSelectNtypeid.Count; i++)
                    {
                        if ((string)objArray[j] == hasSelectNtypeid[i])
                        {
                            b = true;
                            break;
                        }
                    }
                    if (!b)
                    {
                        selectNtypeid.Add((string)objArray[j]);
                    }
                }
               
            }
            checkBoxList.Value = selectNtypeid;
        }

        internal void doLoaded(object sender, EventArgs e)
        {
         
            // Flags come from the initial selection before any click, because GetSaveData and
            // doCheckBoxListChange rely on them.
            SetFlag((object[])Form.InCome.DataSource, Form.InCome);
            SetFlag((object[])Form.PayOut.DataSource, Form.PayOut);
            SetFlag((object[])Form.Cash.DataSource, Form.Cash);
            SetFlag((object[])Form.Bank.DataSource, Form.Bank);

            Form.vppayout.IsVisible = false;
            Form.vpcash.IsVisible = false;
            Form.vpbank.IsVisible = false;
        }

        private void SetFlag(object[] sourses,CheckBoxList ch)
        {
            // An item gets flag 1 unless it has children and some item below it is unselected:
            // "0001" with "00010001" selected and "00010002" not gets 0; items with sonnum 0
            // always get 1.
            for (int index = 0; index < sourses.Length; index++)
            {
                IHashObject sourseObj = (IHashObject)sourses[index];
                sourseObj["flag"] = 1;
                if (sourseObj.GetValue<int>("sonnum") > 0)
                {
                    string sourseTypeId = sourseObj["ntypeid"].ToString();
                    for (int i = 0; i < sourses.Length; i++)
                    {
                        IHashObject targetObj = (IHashObject)sourses[i];
                        if (targetObj.GetValue<string>("ntypeid") != sourseTypeId && targetObj.GetValue<string>("ntypeid").StartsWith(sourseTypeId))
                        {
                            if (!ch.Items[i].IsSelected)
                            {
                                sourseObj["flag"] = 0;
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// True when every descendant of parentId is checked or becomes checked along with dimId.
        /// </summary>
        private bool AllBelowChecked(object[] sources, object[] checkedIds, string parentId, string dimId)
        {
            // Items on dimId's own path, under dimId or between parentId and dimId, count as
            // checked since the click checks them; for parent "0001" and dimId "00010001",
            // "00010002" must be in checkedIds.
            foreach (object item in sources)
            {
                string id = ((IHashObject)item)["ntypeid"].ToString();
                if (id != parentId && id.StartsWith(parentId) && !id.StartsWith(dimId) && !dimId.StartsWith(id) && Array.IndexOf(checkedIds, id) < 0)
                    return false;
            }
            return true;
        }

        #region 构造
        public BossListConfigAction(BossListConfigForm form): base(form){}
        public BossListConfigAction(){}
        protected override BossListConfigForm CreateForm()
        {
            return GamlReader.LoadForm<BossListConfigForm>("QP/Stat/BossListConfig.gaml");
        }
        #endregion
    }
}
