/*
 * Builds a multi-selection of basic-info rows from a layered grid and writes the result into
 * summary fields on the form. The private list holds checked rows and optypeList holds rows whose
 * optype was changed to "2". The checkbox and optype column handlers add and remove entries in
 * these lists. doBindHistoryData copies both lists back onto each freshly loaded page, so marks
 * survive paging and layer changes. doConfirm splits the checked rows into two groups by optype,
 * and DoLayerChanging blocks opening a parent that is already checked.
 */
using System;

using System.Collections;

using System.Collections.Generic;



using System.Windows;

using System.Windows.Controls;


using System.Windows.Ink;



using System.Windows.Media.Animation;

using CarpaServer.Base.Proxy;

using Galbenia.Windows.Gaml;

using Galbenia.Windows.Common;

using Galbenia.Windows.Controls;

using Carpa.Collections;

using Carpa.Net;





namespace CarpaClient.Base

{
    public class LoginUserAddAction : PageAction<LoginUserAddForm, LoginUserAddServiceProxy>

    {

        public override void Initialize()

        {

            base.Initialize();

        }





        internal void doFilter(object sender, EventArgs e)

        {

            // Filtering starts a new empty selection list, so rows checked before the filter are
            // dropped and will not be re-marked when the grid reloads.
            list = null;

            list = new HashObjectList();

            var parent = Convert.ToString(this.Form.filter.Value);

            IHashObject parms = new HashObject();

            parms["filter"] = parent;



            this.Form.grid.Pager.Refresh(parms);

        }



        internal void doCheckBox(object sender, ColumnChangeEventArgs e)

        {

            IHashObject rowData = (IHashObject)e.RowData;

            if (rowData.GetValue<bool>("selected") == true)

            {

                // Checking a parent node (sonnum not "0") first removes any already-checked
                // descendants, found by typeid prefix. This keeps the list from holding a parent
                // together with its children. Each outer pass removes at most one match and then
                // breaks out of the foreach, because removing inside a foreach invalidates the
                // enumerator. The outer loop runs once for every item present before removal
                // starts, which is enough passes to remove every match.
                if (rowData.GetValue<string>("sonnum") != "0")

                {

                    for (int i = list.Count - 1; i >= 0; i--)

                    {

                        foreach (var obj in list)

                        {

                            // Example: checking parent "00001" removes a checked "0000100002",
                            // because its typeid starts with the parent's; "00002" is kept.
                            if (!obj.GetValue<string>("typeid").StartsWith(rowData.GetValue<string>("typeid"), StringComparison.Ordinal))

                            {

                                continue;

                            }

                            else

                            {

                                list.Remove(obj);

                                break;

                            }

                        }

                    }

                }

                // Leaf rows (sonnum "0") are added directly without removing anything.
                list.Add(rowData);

            }

            else if (rowData.GetValue<bool>("selected") == false)

            {

                // Unchecking removes only the first entry with the same typeid, then breaks,
                // because removing inside the foreach invalidates the enumerator.
                foreach (var obj in list)

                {

                    if (obj.GetValue<string>("typeid") != rowData.GetValue<string>("typeid"))

                    {

                        continue;

                    }

                    else

                    {

                        list.Remove(obj);

                        break;

                    }

                }

            }

        }



        internal void doConfirm(object sender, EventArgs e)

        {

            // Reports an error when nothing is checked.
            UIUtils.CheckError(list.Count == 0, "请选择基本信息");

            string erptypeid = string.Empty;

            string erpfullname = string.Empty;

            int erpcount = 0;

            string postypeid = string.Empty;

            string posfullname = string.Empty;

            int poscount = 0;

            foreach (var data in list)

            {

                // Rows with optype "1" go to the erp group, and every other value, including "2",
                // goes to the pos group. For example, two optype "1" rows named X and Y give
                // erpfullname "X◆Y◆" and erpcount 2.
                if (data.GetValue<string>("optype") == "1")

                {

                    erptypeid += data.GetValue<string>("typeid") + ",";

                    erpfullname += data.GetValue<string>("fullname") + "◆";

                    erpcount++;

                }

                else

                {

                    postypeid += data.GetValue<string>("typeid") + ",";

                    posfullname += data.GetValue<string>("fullname") + "◆";

                    poscount++;

                }

            }

            if (erptypeid.Length > 1) erptypeid.Remove(erptypeid.Length - 1);

            if (postypeid.Length > 1) postypeid.Remove(postypeid.Length - 1);

            this.Form.erptypeid.Value = erptypeid;

            this.Form.erpfullname.Value = erpfullname;

            this.Form.erpcount.Value = erpcount;

            this.Form.postypeid.Value = postypeid;

            this.Form.posfullname.Value = posfullname;

            this.Form.poscount.Value = poscount;

            this.Form.DoOk();



        }



        internal void doBindHistoryData(object sender, EventArgs e)

        {

            // The sender is the grid whose page just loaded. Each loaded row is compared by typeid
            // against both lists, so a row checked or switched to optype "2" on another page or
            // layer shows that state again.
            IList list1 = (sender as Galbenia.Windows.Controls.DataGrid).DataSource;



            for (int i = 0; i < list1.Count; i++)

            {

                IHashObject data1 = (IHashObject)list1[i];



                foreach (var data in list)

                {

                    if (data1["typeid"].ToString() == data.GetValue<string>("typeid"))

                    {

                        data1["selected"] = true;

                    }

                }



                foreach (var data in optypeList )

                {

                    if (data1["typeid"].ToString() == data.GetValue<string>("typeid"))

                        data1["optype"] = "2";

                }

            }

        }



        internal void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)

        {

            // Only moving into a child layer is checked. With no selection, or with a leaf (sonnum
            // 0), the method returns without setting Cancel.
            if (e.IsNext)

            {

                IHashObject item = this.Form.grid.SelectedRowData;

                if (item == null || item.GetValue<int>("sonnum") == 0) return;



                if (item.GetValue<bool>("selected") == false)

                {

                    e.Cancel = false;

                }

                else

                {

                    // A parent that is already checked cannot be opened. This matches doCheckBox,
                    // which removes a parent's descendants when the parent is checked.
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");

                    e.Cancel = true;

                }

            }

        }



        internal void optypeChange(object sender, ColumnChangeEventArgs e)

        {

            IHashObject rowData = (IHashObject)e.RowData;

            // Setting optype to "2" appends the row. Any other value removes the first entry with
            // the same typeid and breaks out of the loop for the same enumerator reason as in
            // doCheckBox.
            if (rowData.GetValue<string>("optype") ==  "2" )

            {

                optypeList.Add(rowData);

            }

            else

            {

                foreach (var data in optypeList)

                {

                    if (data.GetValue<string>("typeid") != rowData.GetValue<string>("typeid"))

                    {

                        continue;

                    }

                    else

                    {

                        optypeList.Remove(data);

                        break;

                    }



                }

            }

        }



        /// <summary>
        /// Checked rows, in the order they were checked; doConfirm reads this list.
        /// </summary>
        HashObjectList list = new HashObjectList();

        /// <summary>
        /// Rows currently set to optype "2"; doBindHistoryData re-applies them when a page loads.
        /// </summary>
        HashObjectList optypeList = new HashObjectList();



        public LoginUserAddAction(LoginUserAddForm form)

            : base(form)

        {

        }



        public LoginUserAddAction()

        {

        }



        protected override LoginUserAddForm CreateForm()

        {

            return GamlReader.LoadForm<LoginUserAddForm>("Base/LoginUserAdd.gaml");

        }

    }

}
