/*
 * Lets the user pick several base-info entries from a layered grid and returns their typeids as
 * one comma-separated string. The field strStockList holds the picks across events. doCheckBox
 * adds or removes ids as check boxes change, and bindHistoryData re-ticks rows whose ids are
 * already in the list. doConfirm compacts the list into the typeid field before closing.
 * doFormLoading chooses from the page parameters which kind of base info the typeid column shows.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Stat
{
    //高级选入
    public class SearchMoreInfoAllAction : PageAction<SearchMoreInfoAllForm, CarpaServer.Stat.Proxy.SearchMoreInfoAllServiceProxy>
    {
        /// <summary>
        /// Holds the picked typeids, comma-separated. Removals leave empty slots such as ",,001",
        /// which doConfirm strips out.
        /// </summary>
        string strStockList = "";

        public override void Initialize()
        {
            base.Initialize();
        }

        //全部选择
        public void doSelAll(object sender, EventArgs e)
        {
            // Select-all closes with an empty typeid page parameter instead of a list.
            this.Form.PageParams["typeid"] = "";
            this.Form.DoOk();
        }

        //确定选择
        public void doConfirm(object sender, EventArgs e)
        {
            int i = 0;
            string strT = "";
            // Non-empty entries are rejoined without gaps, so ",,001,,002" becomes "001,002". An
            // empty result stops with an error.
            string[] arrT = strStockList.Split(',');
            for (i = 0; i < arrT.Length; i++)
            {
                if (arrT[i] != "")
                {
                    if (strT != "")
                    {
                        strT += "," + arrT[i];
                    }
                    else
                    {
                        strT = arrT[i];
                    }
                }
            }
            strStockList = strT;
            if (strStockList == "") UIUtils.CheckError(true, "请选择基本信息！");

            this.Form.typeid.Value = strStockList;

            this.Form.DoOk();
        }

        //处理多选操作
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            int i = 0;
            int j = 0;
            // intM starts at 1 to count the row being ticked, so it ends as the number of existing
            // non-empty ids plus one. It is compared with sysInputCount on the form, and this
            // check only runs when the list already has content.
            int intM = 1;
            string strT = "";
            IHashObject row = e.RowData;
            if (row.GetValue<bool>("selected") == true)
            {
                if (strStockList != "")
                {
                    string[] arrT = strStockList.Split(',');
                    for (j = 0; j < arrT.Length; j++)
                    {
                        if (arrT[j] != "")
                        {
                            intM++;
                        }
                    }
                    if (Convert.ToInt32(intM) > Convert.ToInt32(this.Form.sysInputCount.Value))
                    {
                        // The change is cancelled and the list is left as it was.
                        e.Cancel = true;
                        MessageBox.Show("选择基本信息数目不能超过30个，请确认！");
                        return;
                    }
                }
                // Entries that start with the new typeid, the id itself included, are replaced by
                // empty slots before the id is appended. With list "001,001002,002", ticking "001"
                // gives ",,,002,001".
                string[] arrTT = strStockList.Split(',');
                for (i = 0; i < arrTT.Length; i++)
                {
                    if ((string)arrTT[i].ToString() != "")
                    {
                        // Shorter entries cannot start with the new id, so they are kept. The
                        // length check also keeps Substring in range.
                        if (arrTT[i].ToString().Length >= row["typeid"].ToString().Length)
                        {
                            if (arrTT[i].ToString().Substring(0, row["typeid"].ToString().Length) == row["typeid"].ToString())
                            {
                                strT += ",";
                            }
                            else
                            {
                                strT += "," + arrTT[i];
                            }
                        }
                        else
                        {
                            strT += "," + arrTT[i];
                        }
                    }
                }
                strStockList = strT;
                if (strStockList != "")
                {
                    strStockList += "," + row["typeid"].ToString();
                }
                else
                {
                    strStockList = row["typeid"].ToString();
                }
            }
            else
            {
                // Unticking removes only the exact id, leaving an empty slot in its place.
                string[] arrT = strStockList.Split(',');
                for (i = 0; i < arrT.Length; i++)
                {
                    if (arrT[i] != "")
                    {
                        if (arrT[i] == row["typeid"].ToString())
                        {
                            strT += ",";
                        }
                        else
                        {
                            strT += "," + arrT[i];
                        }
                    }
                }
                strStockList = strT;
            }
        }

        //保存历史数据
        public void bindHistoryData(object sender, EventArgs e)
        {
            IList items = (sender as DataGrid).DataSource;
            IHashObject row;
            int i;
            int j;
            // Each grid row is ticked when its typeid equals an entry in the list. Rows are never
            // unticked here.
            string[] arrT = strStockList.Split(',');
            for (i = 0; i < items.Count; i++)
            {
                row = items[i] as IHashObject;
                for (j = 0; j < arrT.Length; j++)
                {
                    if (row["typeid"].ToString() == arrT[j].ToString())
                    {
                        row["selected"] = true;
                    }
                }
            }
        }

        //显示详细信息tip
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipSearchOneTraveler().Set(sender, e);
        }

        //录入事件
        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enter is cancelled as a normal key action and treated as confirmation.
            e.Cancel = true;
            doConfirm(sender, e);
        }

        private object _nameMap = new object();
        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Only moving into a child layer is checked. No selected row, or a row with sonnum 0,
            // returns early and leaves e.Cancel as it is. A ticked parent cannot be entered.
            if (e.IsNext)
            {
                IHashObject row = this.Form.grid.SelectedRowData;
                if (row == null || row.GetValue<Int32>("sonnum") == 0)
                {
                    return;
                }
                if (!row.GetValue<bool>("selected"))
                {
                    e.Cancel = false;
                }
                else
                {
                    UIUtils.CheckError(true,"父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }

        //要选择的类型和添加行信息
        public void doFormLoading(object sender, EventArgs e)
        {
            string _flag;
            // strFlag is uppercased and defaults to "E". Any non-empty BTypeLx forces the flag to
            // "B", while an empty BTypeLx defaults to "3".
            if (!string.IsNullOrEmpty(this.PageParams.GetValue<String>("strFlag", string.Empty)))
            { _flag = this.PageParams.GetValue<String>("strFlag", string.Empty).ToUpper(); }
            else
            { _flag = "E"; }

            string _bTypeLx;
            _bTypeLx = this.PageParams.GetValue<String>("BTypeLx");

            if (String.IsNullOrEmpty(_bTypeLx))
            { _bTypeLx = "3"; }
            else
            { _flag = "B"; }

            string _bILLFLAG = this.PageParams.GetValue<String>("durl");
            string _dbilltypeflag = this.PageParams.GetValue<string>("dbilltypeflag");

            string _xmlName = "btype";

            // For B, BTypeLx "3" gives btype, "1" gives jtype and any other value gives gtype. For
            // example, strFlag "k" with no BTypeLx gives ktype, and an unrecognised flag keeps
            // btype.
            if (_flag == "B")
            {
                if (_bTypeLx == "3")
                { _xmlName = "btype"; }
                else if (_bTypeLx == "1")
                { _xmlName = "jtype"; }
                else
                { _xmlName = "gtype"; }
            }
            else if (_flag == "J")
            {
                _xmlName = "jtype";
            }
            else if (_flag == "G")
            {
                _xmlName = "gtype";
            }
            else if (_flag == "D")
            {
                _xmlName = "dtype";
            }
            else if (_flag == "K")
            {
                _xmlName = "ktype";
            }
            else if (_flag == "E")
            {
                _xmlName = "etype";
            }
            else if (_flag == "P")
            {
                _xmlName = "ptype";
            }
            else if (_flag == "FY")
            {
                _xmlName = "fy";
            }
            else if (_flag == "A")
            {
                _xmlName = "atype";
            }
            else if (_flag == "GDZC")
            {
                _xmlName = "gdzc";
            }
            else if (_flag == "SR")
            {
                _xmlName = "sr";
            }
            else if (_flag == "AREA")
            {
                _xmlName = "areatype";
            }

            (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = _xmlName;
        }

        public SearchMoreInfoAllAction() { }
        public SearchMoreInfoAllAction(SearchMoreInfoAllForm form) : base(form) { }
        protected override SearchMoreInfoAllForm CreateForm()
        {
            return GamlReader.LoadForm<SearchMoreInfoAllForm>("Stat/SearchMoreInfoAll.gaml");
        }
    }
}
