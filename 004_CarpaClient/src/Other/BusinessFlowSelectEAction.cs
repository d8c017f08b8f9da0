/*
 * Maintains an employee list for a business-flow form. The list is seeded from the page parameter
 * "EModeFlow", grown through a modal picker and shrunk by removing the selected row. Each change
 * rebuilds a fresh list of etypeid/efullname records, rebinds it to EmployeeFlow, and enables the
 * Deleted control only while rows remain. A picked entry with children (sonnum above zero) is
 * expanded through the service's GetEtypeInfo callback; other entries are merged directly. A
 * double click confirms the form.
 */
namespace CarpaClient.Other
{
    using System.Windows.Controls;
    using System.ComponentModel;
    using Carpa.Collections;
    using CarpaClient.Tc;
    using CarpaServer.Other.Proxy;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using GraspControls;
    using Carpa.Net;
    using System;

    public class BusinessFlowSelectEAction : PageAction<BusinessFlowSelectEForm, BusinessFlowSelectEServiceProxy>
    {
        public BusinessFlowSelectEAction()
        {
        }

        public BusinessFlowSelectEAction(BusinessFlowSelectEForm form) : base(form)
        {
        }

        protected override BusinessFlowSelectEForm CreateForm()
        {
            return GamlReader.LoadForm<BusinessFlowSelectEForm>("Other/BusinessFlowSelectE.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // EmployeeFlow starts from the list passed in the "EModeFlow" page parameter, and
            // Deleted is enabled only if that list has rows.
            base.Form.EmployeeFlow.DataSource = base.PageParams.GetValue<IHashObjectList>("EModeFlow");
            base.Form.Deleted.IsEnabled = base.Form.EmployeeFlow.ItemCount != 0;
        }

        internal void doAddClick(object sender, EventArgs e)
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit edit = new GraspXWSelectorEdit {
                TypeName = "etype",
                ModeName = "eclassnostopmode"
            };
            action.Form.Tag = edit;
            action.PageParams["filter"] = string.Empty;
            action.PageParams["basetype"] = "e";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "etypenoadd";
            action.PageParams["atypetype"] = 0;
            action.PageParams["ptypeid"] = "";
            action.PageParams["ptypetype"] = 0;
            // The picker is shown modally, and its result is handled in the Ok handler attached
            // below.
            action.ExecuteModal();
            // The handler reads only the first returned row, so a multi-row selection contributes
            // just that row or its children.
            action.Form.Ok += delegate (object serder1, CancelEventArgs e1) {
                IHashObject obj2 = ((TcBasePageAction) action.Form.Action).ReturnRowDataList[0];
                Galbenia.Windows.Controls.ListItemCollection items = this.Form.EmployeeFlow.Items;
                IHashObjectList objList = new HashObjectList();
                // A row with sonnum above zero is expanded: its etypeid goes to GetEtypeInfo and
                // the list is merged later in the callback. Otherwise the row itself is merged
                // straight away.
                if (obj2.GetValue<int>("sonnum", 0) > 0)
                {
                    BusinessFlowSelectEServiceProxy service = this.Service;
                    string etypeid = obj2.GetValue<string>("etypeid", string.Empty);
                    service.GetEtypeInfo(etypeid, delegate (System.Collections.IList resultObj) {
                        // An empty result leaves the list and the Deleted state unchanged.
                        if (resultObj.Count != 0)
                        {
                            IHashObjectList list2 = new HashObjectList();
                            // flag is true only while the first result row is processed, so the
                            // existing items are copied into objList once, ahead of any new rows.
                            // If the list is empty, nothing is copied and every result row counts
                            // as new.
                            bool flag = true;
                            foreach (IHashObject row in resultObj)
                            {
                                bool flag2 = false;
                                foreach (ListItem item in items)
                                {
                                    IHashObject obj3 = new HashObject();
                                    if (flag)
                                    {
                                        obj3["etypeid"] = item.Value;
                                        obj3["efullname"] = item.Text;
                                        objList.Add(obj3);
                                    }
                                    // An item counts as a duplicate only when both its id and its
                                    // full name match. Example: with existing items A and B and
                                    // results B and C, objList becomes A, B, C.
                                    if ((Convert.ToString(item.Value) == row.GetValue<string>("etypeid")) && (item.Text == row.GetValue<string>("efullname")))
                                    {
                                        flag2 = true;
                                    }
                                }
                                flag = false;
                                if (!flag2)
                                {
                                    list2.Add(row);
                                }
                            }
                            foreach (IHashObject obj3 in list2)
                            {
                                objList.Add(obj3);
                            }
                            this.Form.EmployeeFlow.DataSource = objList;
                            this.Form.Deleted.IsEnabled = this.Form.EmployeeFlow.ItemCount != 0;
                        }
                    });
                }
                else
                {
                    // Existing items are copied in order. A match on both id and name is rewritten
                    // from the selected row in the same position, and flag records the match so
                    // the row is not appended again.
                    bool flag = false;
                    foreach (ListItem item in items)
                    {
                        IHashObject obj3 = new HashObject();
                        if ((Convert.ToString(item.Value) == obj2.GetValue<string>("etypeid")) && (item.Text == obj2.GetValue<string>("efullname")))
                        {
                            obj3["etypeid"] = obj2.GetValue<string>("etypeid");
                            obj3["efullname"] = obj2.GetValue<string>("efullname");
                            objList.Add(obj3);
                            flag = true;
                        }
                        else
                        {
                            obj3["etypeid"] = item.Value;
                            obj3["efullname"] = item.Text;
                            objList.Add(obj3);
                        }
                    }
                    // With no match, the selected row goes to the end: existing A and B plus C
                    // gives A, B, C.
                    if (!flag)
                    {
                        IHashObject obj4 = new HashObject();
                        obj4["etypeid"] = obj2.GetValue<string>("etypeid");
                        obj4["efullname"] = obj2.GetValue<string>("efullname");
                        objList.Add(obj4);
                    }
                    this.Form.EmployeeFlow.DataSource = objList;
                    this.Form.Deleted.IsEnabled = this.Form.EmployeeFlow.ItemCount != 0;
                }
            };
        }

        internal void doDelClick(object sender, EventArgs e)
        {
            if ((base.Form.EmployeeFlow.ItemCount != 0) && (base.Form.EmployeeFlow.SelectedIndex >= 0))
            {
                // The index is saved before removal so the selection can move back one place
                // afterwards.
                int selectedIndex = base.Form.EmployeeFlow.SelectedIndex;
                Galbenia.Windows.Controls.ListItemCollection items = base.Form.EmployeeFlow.Items;
                items.RemoveAt(base.Form.EmployeeFlow.SelectedIndex);
                IHashObjectList list2 = new HashObjectList();
                // The remaining items are rebuilt as etypeid/efullname records so the new data
                // source matches the displayed rows.
                foreach (ListItem item in items)
                {
                    IHashObject obj2 = new HashObject();
                    obj2["etypeid"] = item.Value;
                    obj2["efullname"] = item.Text;
                    list2.Add(obj2);
                }
                base.Form.EmployeeFlow.DataSource = list2;
                if (base.Form.EmployeeFlow.ItemCount == 0)
                {
                    base.Form.Deleted.IsEnabled = false;
                }
                // Selection moves to the previous row. Removing index 2 of four rows leaves three
                // and selects index 1, while removing index 0 sets -1.
                base.Form.EmployeeFlow.SelectedIndex = selectedIndex - 1;
            }
        }

        internal void DoDoubleClick(object sender, EventArgs e)
        {
            // A double click works as a shortcut for confirming the form.
            base.Form.DoOk();
        }
    }
}
