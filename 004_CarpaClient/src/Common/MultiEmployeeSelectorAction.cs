/*
 * Backs a multi-select employee picker. The ids of checked grid rows are kept in one
 * comma-separated string, and their display names in a parallel semicolon-separated string, and
 * the two stay aligned slot for slot. doCheckBox edits both strings as boxes change, and
 * doBindHistoryData re-checks matching rows whenever the grid rebinds. doConfirm compacts the
 * strings and writes them and the option flags into PageParams. It then either closes the form
 * with OK or opens EmployeeWldzCxListAction with copied parameters. DoLayerChanging and
 * doRowDbClick govern drilling into rows whose sonnum is above zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

using CarpaClient.Account;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    public class MultiEmployeeSelectorAction : PageAction<MultiEmployeeSelectorForm, MultiEmployeeSelectorServiceProxy>
    {
        /// <summary>
        /// Selected typeids joined by commas; removals leave empty slots, so it may look like
        /// ",,02,01" until doConfirm compacts it.
        /// </summary>
        private string strStockList = "";
        /// <summary>
        /// Display names joined by semicolons, one slot per slot of strStockList; a name gets a
        /// ".." suffix when its row has children.
        /// </summary>
        private string strStockListName = "";

        public override void Initialize()
        {
            base.Initialize();
        }

        public MultiEmployeeSelectorAction(MultiEmployeeSelectorForm form)
            : base(form)
        {

        }
        public MultiEmployeeSelectorAction()
        {

        }
        protected override MultiEmployeeSelectorForm CreateForm()
        {
            // The form layout is read from the gaml resource rather than built in code.
            return GamlReader.LoadForm<MultiEmployeeSelectorForm>("Common/MultiEmployeeSelector.gaml");
        }

        public void doConfirm(object sender, EventArgs e)
        {
            int i = 0;
            string strtemp = "";
            string strtempName = "";

            // Both strings are split in step, so arrstockname[i] is the name for arrstock[i].
            string[] arrstock = strStockList.Split(',');
            string[] arrstockname = strStockListName.Split(';');
         
            // Drops empty slots from both arrays together, e.g. ids ",,,02,01" with names
            // ";;;C;A.." become "02,01" and "C;A..".
            for (i = 0; i < arrstock.Length; i++)
            {
                if (arrstock[i] != "")
                {
                    if (strtemp != "")
                    {
                        strtemp = strtemp + "," + arrstock[i];
                        strtempName = strtempName + ";" + arrstockname[i];
                    }
                    else
                    {
                        strtemp = arrstock[i];
                        strtempName = arrstockname[i];
                    }
                }
            }

            strStockList = strtemp;
            strStockListName = strtempName;
            PageParams["etypeid"] = strStockList;
            PageParams["efullname"] = strStockListName;

            string strType = "";
            // ntype is "2" when yf is checked and "1" otherwise.
            if (Form.yf.IsChecked)
            {
                strType = "2";
            }
            else
            {
                strType = "1";
            }

            PageParams["ntype"] = strType;
            if (Form.bhys.IsChecked)
            {
                PageParams["bhys"] = "1";
            }
            else
            {
                PageParams["bhys"] = "0";
            }
          
            // Passes the empty-selection condition to UIUtils.CheckError, with a message asking
            // the user to choose employees.
            UIUtils.CheckError(strStockList == "", "请选择职员！");

            // With notre set to "1" the caller takes the parameters back through DoOk; otherwise
            // the parameters are copied into a new list page, which opens as an MDI child before
            // this form closes.
            if (PageParams.GetValue<string>("notre") == "1")
            {
                Form.DoOk();
            }
            else
            {
               PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeWldzCxListAction));
               Form.PageParams.CopyTo(action.PageParams);
               action.ExecuteMDI();
               Form.Close();
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipSearchOneTraveler().Set(sender, e);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject ho = Form.grid.SelectedRowData;
            if (ho == null) return;
            // Only rows with child records drill down, by clicking btnNext, which in turn goes
            // through DoLayerChanging.
            if (Convert.ToInt32(ho["sonnum"].ToString()) > 0)
                Form.btnNext.DoClick();

        }

        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            int i = 0;
            int ab = 0;
            // Starts at 1 so the count includes the row being checked, e.g. two stored ids give 3.
            int quanxian = 1;
            string strtemp = "";
            string strtempName = "";
            IHashObject ho = (IHashObject)e.RowData;

            if ((ho.GetValue<Boolean>("selected")) == true)
            {
                if (strStockList != "")
                {
                    string[] str = strStockList.Split(',');
                    for (ab = 0; ab < str.Length; ab++)
                    {
                        if (str[ab] != "")
                        {
                            quanxian++;
                        }
                    }
                    // If the count would exceed sysInputCount, the check is cancelled and nothing
                    // changes.
                    if ((Convert.ToInt32(quanxian)) > (Convert.ToInt32(Form.sysInputCount.Value)))
                    {
                        e.Cancel = true;
                        Galbenia.Windows.Common.MessageBox.Show("选择基本信息数目不能超过30个，请确认！");
                        return;
                    }
                }

                string[] arrstock = strStockList.Split(',');
                string[] arrstockname = strStockListName.Split(';');
                // Removes every stored id that begins with the new row's typeid, including an
                // exact duplicate. Removed entries leave empty slots in both strings, which keeps
                // the ids and names aligned. For example, with ids "01,0102,02", checking "01"
                // yields ",,,02".
                for (i = 0; i < arrstock.Length; i++)
                {
                    if ((arrstock[i]).ToString() == "")
                    { continue; }
                    if ((arrstock[i]).ToString().Length >= (ho["typeid"].ToString()).Length)
                    {
                        if (((arrstock[i]).ToString().Substring(0, (ho["typeid"].ToString()).Length)) == (ho["typeid"].ToString()))
                        {
                            strtemp = strtemp + ",";
                            strtempName = strtempName + ";";
                        }
                        else
                        {
                            strtemp = strtemp + "," + arrstock[i];
                            strtempName = strtempName + ";" + arrstockname[i];
                        }
                    }
                    else
                    {
                        strtemp = strtemp + "," + arrstock[i];
                        strtempName = strtempName + ";" + arrstockname[i];
                    }
                }

                strStockList = strtemp;
                strStockListName = strtempName;

                // strtemp starts with a comma, so after any stored entry the result is non-empty;
                // the else branch only runs when nothing was stored.
                if (strStockList != "")
                {
                    // Continuing the example, the ids become ",,,02,01" and the names gain ";A.."
                    // when 01 has children.
                    strStockList = strStockList + "," + ho["typeid"].ToString();
                    if (Convert.ToInt32(ho["sonnum"]) > 0)
                        strStockListName = strStockListName + ";" + ho["fullname"].ToString()+"..";
                    else
                        strStockListName = strStockListName + ";" + ho["fullname"].ToString();
                   
                }
                else
                {
                    strStockList = ho["typeid"].ToString();
                    if (Convert.ToInt32(ho["sonnum"]) > 0)
                        strStockListName = ho["fullname"].ToString() + "..";
                    else
                        strStockListName = ho["fullname"].ToString();

                }
            }
            else
            {
                // Unchecking removes only an exact typeid match, not ids that begin with it, and
                // leaves an empty slot as on the checking path.
                string[] arrstock = strStockList.Split(',');
                string[] arrstockname = strStockListName.Split(';');
                for (i = 0; i < arrstock.Length; i++)
                {
                    if (arrstock[i] == "")
                    {
                        continue;
                    }

                    if (arrstock[i] == ho["typeid"].ToString())
                    {
                        strtemp = strtemp + ",";
                        strtempName = strtempName + ";";
                    }
                    else
                    {
                        strtemp = strtemp + "," + arrstock[i];
                        strtempName = strtempName + ";" + arrstockname[i];
                    }

                }
                strStockList = strtemp;
                strStockListName = strtempName;
            }
        }

        public void doBindHistoryData(object sender, EventArgs e)
        {
            // Only sets selected to true for rows whose typeid is in the list; it never clears
            // other rows.
            IList list = (sender as DataGrid).DataSource;
            if (strStockList != "")
            {
                int i, j;
                string[] str = strStockList.Split(',');

                for (i = 0; i < list.Count; i++)
                {
                    IHashObject ho = (IHashObject)(list[i]);
                    for (j = 0; j < str.Length; j++)
                    {
                        if (ho["typeid"].ToString() == (str[j]).ToString())
                        {
                            ho["selected"] = true;
                        }
                    }
                }
            }
        }

        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            // Cancels the grid's default Enter handling and treats Enter as confirm.
            e.Cancel = true;
            doConfirm(sender, e);
        }
        
        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Only forward moves are checked; moving back is never blocked here.
            if (e.IsNext)
            {
                IHashObject ho = Form.grid.SelectedRowData;
                // No selected row, or a leaf row, leaves e.Cancel as it was.
                if (ho == null || ho.GetValue<int>("sonnum") == 0) return;
                if (!ho.GetValue<Boolean>("selected"))
                {
                    e.Cancel = false;
                }
                else
                {
                    // A checked parent cannot be opened, since its descendants would be removed
                    // again by the prefix rule in doCheckBox.
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }

        public void doRadClick(object sender, EventArgs e)
        {
            // Switches the bhys caption between two labels according to the ys radio button; only
            // the caption changes here, and bhys is read again in doConfirm.
            if (Form.ys.IsChecked)
            {
                Form.bhys.Text = "包含预收";

            }
            else
            {
                Form.bhys.Text = "包含预付";
            }
        }
    }
}
