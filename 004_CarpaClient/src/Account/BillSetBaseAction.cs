/*
 * Lets the user tick income and expense items in two check-box lists and saves the chosen ids to
 * the server. Each tick is checked against a combined limit and against the item tree. An item
 * cannot be ticked together with its parent or child in the same list, and tree relations come
 * from ntypeid prefixes looked up by GetNtypeIds. Confirm joins both selections into one comma
 * list and closes the form only when the server reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

using CarpaServer.Account.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
    public class BillSetBaseAction : PageAction<BillSetBaseForm, BillSetBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 确定
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // Each list must have at least one item ticked; otherwise the error stops
            // confirmation.
            object[] aryatypeid1 = (object[])base.Form.atypeid1.Value;
            object[] aryatypeid2 = (object[])base.Form.atypeid2.Value;
            UIUtils.CheckError(aryatypeid1.Length <= 0, "收入类项目不能为空！");
            UIUtils.CheckError(aryatypeid2.Length <= 0, "支出类项目不能为空！");
            // Income ids come first, then expense ids, all in one comma-separated string; income 3
            // and 7 with expense 12 give "3,7,12".
            string ids = "";
            for (int i = 0, l = aryatypeid1.Length; i < l; i++)
            {
                if (ids == "")
                {
                    ids = aryatypeid1[i].ToString();
                }
                else
                {
                    ids = ids + "," + aryatypeid1[i].ToString();
                }
            }
            for (int i = 0, l = aryatypeid2.Length; i < l; i++)
            {
                if (ids == "")
                {
                    ids = aryatypeid2[i].ToString();
                }
                else
                {
                    ids = ids + "," + aryatypeid2[i].ToString();
                }
            }
            IHashObject pageValues = new HashObject();
            // The joined string may hold at most 7999 characters, matching the 8000 limit named in
            // the message.
            UIUtils.CheckError(ids.Length > 7999, "项目配置项超过最大长度8000，无法保存！");
            pageValues["atypeids"] = ids;
            // The server message is always shown, and only when re is "0" does the message box
            // callback close the form with OK.
            this.Service.SaveAtype(pageValues, delegate(IHashObject hashResult)
                                                   {
                                                       MessageBox.Show(hashResult["msg"].ToString(), delegate
                                                                                                         {
                                                                                                             if (hashResult["re"].ToString() == "0")
                                                                                                             {
                                                                                                                 this.Form.DoOk();
                                                                                                             }
                                                                                                         });
                                                   });
        }
        /// <summary>
        /// 用于勾选项目，方便查询时使用
        /// </summary>
        public void doCheckBoxListChange(object sender, EventArgs e)
        {
            // The list that raised the event decides which selection and which data source are
            // checked: type 1 for income, 2 for expense.
            CheckBoxList checklist = (CheckBoxList)sender;
            object[] arr = null;
            int type = 0;
            if (checklist == this.Form.atypeid1)
            {
                arr = (object[])base.Form.atypeid1.Value;
                type = 1;
            }
            else
            {
                arr = (object[])base.Form.atypeid2.Value;
                type = 2;
            }
            // This compares the combined item count of the two lists against 300. Unticking here
            // does not return, so the parent/child check below still runs.
            if (((object[])base.Form.atypeid1.Value).Length + ((object[])base.Form.atypeid2.Value).Length > 300)
            {
                MessageBox.Show("所选收入项目与费用项目总计不能超过300！");
                checklist.SelectedItemChecked = false;
            }
            // Tree codes of the ticked ids in the same list, used for the parent and child checks
            // below.
            List<string> aryntypeids = GetNtypeIds(arr, type);
            int count = aryntypeids.Count;
            // Only a ticked state is checked; unticking needs no tree check.
            if (checklist.SelectedItemChecked)
            {
                IHashObject data = (IHashObject)checklist.SelectedItemData;
                string dValue = data["dvalue"].ToString();
                string ntypeid = data["ntypeid"].ToString();
                string dtext = data["dtext"].ToString();
                if (count != 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // Skipping entries equal to the item's own code, another code starting
                        // with ntypeid means a child is ticked, and ntypeid starting with another
                        // code means a parent is ticked. With 0001 ticked, ticking 000102 is
                        // undone as having a parent.
                        if (aryntypeids[i].ToString() != ntypeid)
                        {
                            if (aryntypeids[i].ToString().IndexOf(ntypeid) == 0)
                            {
                                MessageBox.Show("此项目【" + dtext.Trim() + "】有子级项目存在，不能选择此项目！");
                                checklist.SelectedItemChecked = false;
                                return;
                            }
                            if (ntypeid.IndexOf(aryntypeids[i].ToString()) == 0)
                            {
                                MessageBox.Show("此项目【" + dtext.Trim() + "】有父级项目存在，不能选择此项目！");
                                checklist.SelectedItemChecked = false;
                                return;
                            }
                        }
                    }

                }
            }
        }
        //根据主键Id得到保存树形结构ntypeId
        public List<string> GetNtypeIds(object[] nids, int type)
        {
            // Looks up each id among the list's data-source rows by dvalue and collects that row's
            // ntypeid. Results follow data-source order, not id order; an id with no matching row
            // adds nothing, and a duplicated id adds its code twice.
            object[] allData;
            if (type == 1)
            {
                allData = base.Form.atypeid1.DataSource as object[];
            }
            else
            {
                allData = base.Form.atypeid2.DataSource as object[];
            }
            List<string> ntypeids = new List<string>();
            for (int i = 0, r = allData.Length; i < r; i++)
            {
                for (int j = 0, n = nids.Length; j < n; j++)
                {
                    IHashObject data = (IHashObject)allData[i];
                    if (nids[j].ToString() == data["dvalue"].ToString())
                    {
                        ntypeids.Add(data.GetValue<string>("ntypeid"));
                    }
                }
            }
            return ntypeids;
        }
        public BillSetBaseAction(BillSetBaseForm form) : base(form)
        {
        }

        public BillSetBaseAction()
        {
        }

        protected override BillSetBaseForm CreateForm()
        {
            return GamlReader.LoadForm<BillSetBaseForm>("Account/BillSetBase.gaml");//"Account/BillSetBase.gaml"
        }
    }
}
