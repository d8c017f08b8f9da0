/*
 * Lets the user pick base-information rows from a layered grid, in one of two modes chosen by page
 * parameters. When newtcbill or newtcbilldata holds text, picks are row objects, either those
 * collected in li or the single current row, returned through Form.SelectList. Otherwise ticked
 * rows are tracked as three index-aligned delimited strings of ids, names and codes, which
 * doConfirm compacts into the typeid, fullname and code fields. doCheckBox keeps those strings and
 * li in step, doBindHistoryData re-ticks loaded rows from the stored ids, and doQuery and doFilter
 * clear the ids and li before reloading.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.PriceInfo.Proxy;
using CommonAttribute;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace CarpaClient.PriceInfo
{
    /// <summary>
    /// 提成单功能操作类[PriceTrackBtypeSelectorAction]
    /// </summary>
    [ExtendMap]
    public class PriceTrackBtypeSelectorAction : PageAction<PriceTrackBtypeSelectorForm, PriceTrackBtypeSelectorServiceProxy>
    {
        /// <summary>
        /// Ticked ids joined by ','. Entry i here pairs with entry i of strStockListName and
        /// strStockListCode, and a cleared pick leaves an empty slot so the three stay aligned,
        /// e.g. ",1001,,1003".
        /// </summary>
        string strStockList = "";
        /// <summary>
        /// Ticked names joined by '◆' while picking, e.g. "◆A◆◆C" for the ids above; doConfirm
        /// rewrites the separator to ';'.
        /// </summary>
        string strStockListName = "";
        /// <summary>
        /// Ticked user codes, kept in the same layout as strStockListName.
        /// </summary>
        string strStockListCode = "";

        /// <summary>
        /// 初始化页面。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 选中按钮。
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // GetValue with a "" default is compared against both null and "", so text in either
            // parameter selects the row-object mode.
            if ((PageParams.GetValue<string>("newtcbill", "") != null && PageParams.GetValue<string>("newtcbill", "") != "") || (PageParams.GetValue<string>("newtcbilldata", "") != null && PageParams.GetValue<string>("newtcbilldata", "") != ""))
            {
                if (PageParams.GetValue<string>("istext") != null)
                {
                    // A non-empty istext asks for the current grid row alone, whether or not
                    // anything is ticked.
                    if (PageParams.GetValue<string>("istext").Length > 0)
                    {
                        IHashObjectList HashObjectListLocal = new HashObjectList();
                        HashObjectListLocal.Add(Form.grid.SelectedRowData);
                        Form.SelectList.Value = HashObjectListLocal;
                        Form.DoOk();
                    }
                    else
                    {
                        // When istext is empty or absent, the rows ticked through doCheckBox (li)
                        // are returned, and at least one is required.
                        UIUtils.CheckError(li.Count == 0, "请选择基本信息！");

                        Form.SelectList.Value = li;
                        Form.DoOk();
                    }
                }
                else
                {
                    UIUtils.CheckError(li.Count == 0, "请选择基本信息！");

                    Form.SelectList.Value = li;
                    Form.DoOk();
                }
            }
            else
            {
                // Compacts the aligned strings by dropping empty slots. For example, ids
                // ",1001,,1003" with names "◆A◆◆C" become "1001,1003" and "A;C".
                int i = 0;
                string liststr = "";
                string liststrname = "";
                string liststrcode = "";
                string[] u =  strStockList.Split(',');
                // Names and codes are split on '◆' only, the form doCheckBox leaves them in, so
                // name[i] and code[i] belong to id u[i].
                string[] name = strStockListName.Split('◆');
                string[] code = strStockListCode.Split('◆');
                for (i = 0; i < u.Length; i++)
                {
                    if (u[i] != "")
                    {
                        if (liststr != "")
                        {
                            liststr += "," + u[i];
                            liststrname += "◆" + name[i];
                            liststrcode += "◆" + code[i];
                        }
                        else
                        {
                            liststr = u[i];
                            liststrname = name[i];
                            liststrcode = code[i];
                        }
                    }
                }
                strStockList = liststr;
                strStockListName = liststrname.Replace('◆',';');
                strStockListCode = liststrcode.Replace('◆', ';');
                // An empty id list after compaction is reported as no selection.
                UIUtils.CheckError(strStockList == "", "请选择基本信息！");
                Form.typeid.Value = strStockList;
                Form.fullname.Value = strStockListName;
                Form.code.Value = strStockListCode;
                Form.DoOk();
            }
        }
        /// <summary>
        /// Handles a change to a row's tick box. It rebuilds the three strings from scratch so slot
        /// positions stay aligned, and updates li to match.
        /// </summary>
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            int i = 0;
            string liststr = "";
            string liststrname = "";
            string liststrcode = "";
            string[] u;
            string[] name;
            string[] code;
            IHashObject list = (IHashObject)e.RowData;
            if (list.GetValue<bool>("selected"))
            {
                // Rows with sonnum above zero are categories. When CheckAlert reports that case,
                // the tick is undone on the row and the row is redrawn instead of being recorded.
                if (UIUtils.CheckAlert(list.GetValue<int>("sonnum")>0,"不允许选择大类！"))
                {
                    list["selected"] = false;
                    Form.grid.ModifyRowData(e.RowIndex, list, true);
                }
                else
                {
                    u = strStockList.Split(',');
                    // A single stored name has no '◆', so the fallback split on ';' returns it as
                    // one entry. With several names, the leading empty slot from the '◆' joins
                    // keeps name[i] aligned with u[i].
                    if (strStockListName.Contains("◆"))
                    {
                        name = strStockListName.Split('◆');
                    }
                    else
                    {
                        name = strStockListName.Split(';');
                    }
                    if (strStockListCode.Contains("◆"))
                    {
                        code = strStockListCode.Split('◆');
                    }
                    else
                    {
                        code = strStockListCode.Split(';');
                    }
                    
                    string strflag = PageParams["strflag"].ToString().ToUpper();

                    for (i = 0; i < u.Length; i++)
                    {
                        if (u[i].ToString() != "")
                        {
                            //1 ,1001,1002,1003
                            if (u[i].ToString().Length >= list["typeid"].ToString().Length)
                            {
                                // An existing id that starts with the newly ticked id is blanked
                                // unless strflag is "A", which keeps both. This covers a
                                // descendant such as 1001 under 1, or the same id ticked again.
                                if (u[i].ToString().Substring(0, list["typeid"].ToString().Length) == list["typeid"].ToString() && PageParams["strflag"].ToString().ToUpper() != "A")
                                {
                                    liststr += ",";
                                    liststrname += "◆";
                                    liststrcode += "◆";
                                }
                                else
                                {
                                    liststr += "," + u[i];
                                    liststrname += "◆" + name[i];
                                    liststrcode += "◆" + code[i];
                                }
                            }
                            else
                            {
                                liststr += "," + u[i];
                                liststrname += "◆" + name[i];
                                liststrcode += "◆" + code[i];
                            }
                        }
                    }

                    strStockList = liststr;
                    strStockListName = liststrname;
                    strStockListCode = liststrcode;
                    // The new row is appended last. For example, with "1001"/"A" stored, ticking
                    // 1002/B gives ",1001,1002" and "◆A◆B", both with the same leading empty slot.
                    if (strStockList != "")
                    {
                        strStockList += "," + list["typeid"].ToString();
                        strStockListName += "◆" + list["fullname"].ToString();
                        strStockListCode += "◆" + list["usercode"].ToString();
                    }
                    else
                    {
                        strStockList = list["typeid"].ToString();
                        strStockListName = list["fullname"].ToString();
                        strStockListCode = list["usercode"].ToString();
                    }

                    // li holds the row object itself, and Contains stops the same object being
                    // added twice.
                    if (!li.Contains(list))
                        li.Add(list);
                }
            }
            else
            {
                // Unticking blanks every slot whose id equals the row's typeid exactly, keeping
                // the slot so names and codes stay aligned. No prefix matching is done here.
                u = strStockList.Split(',');
                name = strStockListName.Contains("◆") ? strStockListName.Split('◆') : strStockListName.Split(';');
                code = strStockListCode.Contains("◆") ? strStockListCode.Split('◆') : strStockListCode.Split(';');
                
                for (i = 0; i < u.Length; i++)
                {
                    if (u[i] != "")
                    {
                        if (u[i] == list["typeid"].ToString())
                        {
                            liststr += ",";
                            liststrname += "◆";
                            liststrcode += "◆";
                        }
                        else
                        {
                            liststr += "," + u[i];
                            liststrname += "◆" + name[i];
                            liststrcode += "◆" + code[i];
                        }
                    }
                }
                strStockList = liststr;
                strStockListName = liststrname;
                strStockListCode = liststrcode;
                // The row is removed from li only if present, so unticking a row that was never
                // recorded leaves li as it is.
                if (li.Contains(list))
                     li.Remove(list);
            }
        }
        /// <summary>
        /// Marks every row in the sending grid's data source as selected when its typeid appears in
        /// strStockList, so ticks recorded earlier show on rows loaded later. An empty slot matches
        /// only a row whose typeid is empty.
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            IList objLocal = (sender as Galbenia.Windows.Controls.DataGrid).DataSource;
            if (strStockList != "")
            {
                int u;
                string[] x = strStockList.Split(',');
                for (u = 0; u < objLocal.Count; u++)
                {
                    IHashObject ooj = (IHashObject)(object)objLocal[u];
                    for (int k = 0; k < x.Length; k++)
                    {
                        if (ooj["typeid"].ToString() == (x[k]).ToString())
                        {
                            ooj["selected"] = true;
                        }
                    }
                }
            }
        }

        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IHashObject or = Form.grid.SelectedRowData;
            if (or == null)
                return;

            // In row-object mode, Enter on a category (sonnum not "0") drills down through the
            // Next button, and Enter on a leaf returns that row via doSelectData.
            if ((PageParams.GetValue<string>("newtcbill", "") != null && PageParams.GetValue<string>("newtcbill", "") != "") || (PageParams.GetValue<string>("newtcbilldata", "") != null && PageParams.GetValue<string>("newtcbilldata", "") != ""))
            {
                if (or.GetValue<string>("sonnum") != "0")
                {
                    Form.btnNext.DoClick();
                }
                else
                    doSelectData(null, null);
            }
            else
            {
                // In string mode, Enter cancels its default handling and confirms the ticked set.
                e.Cancel = true;
                this.doConfirm(sender, e);
            }
        }

        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Only moves to the next layer are checked. Leaf rows and an empty selection leave
            // Cancel untouched, an unticked category is let through, and a ticked category is
            // refused so its children can't be entered while the parent is picked.
            if (e.IsNext)//only for next button
            {
                IHashObject or = Form.grid.SelectedRowData;
                if (or == null)
                    return;

                if (or.GetValue<int>("sonnum") == 0)//末层
                    return;
                if (!or.GetValue<bool>("selected"))
                {
                    e.Cancel = false;
                }
                else
                {
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Shows column 1 and hides columns 2 and 3. For strflag "B" or "J" (any case, via
        /// ToUpper), it points the typeid column at btype or jtype and sets grid configuration 2 or
        /// 3; any other flag keeps the layout's own settings.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            (Form.grid.Columns[1] as XWBaseInfoColumn).IsVisible = true;//B类型名称
            (Form.grid.Columns[2] as XWBaseInfoColumn).IsVisible = false;//B类型名称
            (Form.grid.Columns[3] as XWBaseInfoColumn).IsVisible = false;//B类型名称

            XWBaseInfoColumn xwColumn = Form.grid.Columns["typeid"] as XWBaseInfoColumn;
            string strflag = PageParams["strflag"].ToString().ToUpper();
            switch (strflag)
            {
                case "B":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "btype";
                    Form.grid.ConfigID = 2;//B
                    break;
                case "J":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "jtype";
                    Form.grid.ConfigID = 3;//J
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 查询按钮。
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            // A new query resets the checked ids and li, but the names and codes keep their previous
            // contents.
            strStockList = string.Empty;
            li.Clear();
            string filter = string.Empty;

            // Values from the eight search fields are added to the pager's current query
            // parameters. The filter entry is set to empty, and the refresh callback tests it
            // before adjusting the layer buttons.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["usercode"] = Form.usercode.Value;
            queryParams["fullname"] = Form.pfullname.Value;
            queryParams["entrycode"] = Form.entrycode.Value;
            queryParams["dwgno"] = Form.dwgno.Value;
            queryParams["area"] = Form.area.Value;
            queryParams["type"] = Form.type.Value;
            queryParams["generaltype"] = Form.generaltype.Value;
            queryParams["generaldwgno"] = Form.generaldwgno.Value;
            queryParams["filter"] = string.Empty;

            Form.grid.Pager.Refresh(queryParams, delegate
            {
                if (queryParams["filter"].ToString() == String.Empty)
                {
                    // The Previous and Next layer buttons are hidden while any search field holds
                    // text, and shown when all are empty.
                    if (CanNotView())
                    {
                        Form.btnPre.IsVisible = false;
                        Form.btnNext.IsVisible = false;
                    }
                    else
                    {
                        Form.btnPre.IsVisible = true;
                        Form.btnNext.IsVisible = true;
                    }

                }
            });
        }

        public bool CanNotView()
        {
            // Returns true when any of the eight search fields has non-empty text; for example,
            // filling only area still returns true.
            if (((Form.usercode.Value).ToString() != "") || ((Form.pfullname.Value).ToString() != "") || ((Form.entrycode.Value).ToString() != "") || ((Form.dwgno.Value).ToString() != "") || ((Form.area.Value).ToString() != "") || ((Form.type.Value).ToString() != "") || ((Form.generaltype.Value).ToString() != "") || ((Form.generaldwgno.Value).ToString() != "")) return true;
               
            else
                return false;
            
        }
        /// <summary>
        /// 過濾按钮。
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            // Like doQuery, this clears the ticked ids and li first. It then sends a fresh query
            // holding only strbaseid and filter, so the search fields are not part of it.
            strStockList = string.Empty;
            li.Clear();
            string filter = string.Empty;
            string proFilter = string.Empty;
            string fullName = (Form.filter.Value).ToString();
            // Outside newtcbill mode, the layer buttons show only while the filter text is empty.
            // With newtcbill set, their visibility is left as it is.
            if (PageParams.GetValue<string>("newtcbill", "") == null || PageParams.GetValue<string>("newtcbill", "") == "")
            {

                XWPrevLayerButton pre = Form.btnPre;
                XWNextLayerButton next = Form.btnNext;

                bool enabled = string.IsNullOrEmpty(fullName);
                next.IsVisible = enabled;
                pre.IsVisible = enabled;
            }
            IHashObject query = new HashObject();
            query["strbaseid"] = string.Empty;
            query["filter"] = fullName;

            Form.grid.Pager.Refresh(query);
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            // This branch depends on newtcbill alone, so newtcbilldata by itself still hides
            // btnAll and btnAddType here. The check further down accepts either parameter.
            if (PageParams.GetValue<string>("newtcbill", "") == null || PageParams.GetValue<string>("newtcbill", "") == "")
            {
                // Layer buttons are shown only when the filterstr page parameter is empty.
                Form.btnPre.IsVisible = string.IsNullOrEmpty(PageParams["filterstr"].ToString());
                Form.btnNext.IsVisible = string.IsNullOrEmpty(PageParams["filterstr"].ToString());
                Form.btnAll.IsVisible = false;

                Form.btnAddType.IsVisible = false;
            }
            else
            {
                    // btnAll follows the server flag isallp for strflag "P" and isalle for "E";
                    // for other flags its visibility is not set here.
                    if (PageParams["strflag"].ToString().ToUpper() == "P")
                        Form.btnAll.IsVisible = (bool)ServerContext["isallp"];
                    else if (PageParams["strflag"].ToString().ToUpper() == "E")
                        Form.btnAll.IsVisible = (bool)ServerContext["isalle"];

                    Form.btnAddType.IsVisible = true;
            }

                if (PageParams.GetValue<string>("newtcbill", "") != null && PageParams.GetValue<string>("newtcbill", "") != "" || PageParams.GetValue<string>("newtcbilldata", "") != null && PageParams.GetValue<string>("newtcbilldata", "") != "")
                {
                // A non-empty istext means single-row picking, so the tick column and btnAddType
                // are hidden.
                if (PageParams.GetValue<string>("istext") != null)
                {
                    if (PageParams.GetValue<string>("istext").Length > 0)
                    {
                        Form.grid.FindColumn("selected").IsVisible = false;
                        Form.btnAddType.IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns one built row with typeid "00000" and parid "root" instead of grid rows.
        /// usercode is "0" for strflag "P" and "00000" for "E", and for any other flag the added
        /// object is empty.
        /// </summary>
        internal void doAll(object sender, EventArgs e)
        {
            IList all = new HashObjectList();

            IHashObject btype = new HashObject();
           if (PageParams["strflag"].ToString().ToUpper() == "P")
           {
               btype["typeid"] = "00000";
               btype["parid"] = "root";
               btype["usercode"] = "0";
               btype["fullname"] = "全部商品";
            }
            else if (PageParams["strflag"].ToString().ToUpper() == "E")
            {
                btype["typeid"] = "00000";
                btype["parid"] = "root";
                btype["usercode"] = "00000";
                btype["fullname"] = "全部提成人";
            }
            all.Add(btype);

            Form.SelectList.Value = all;

            Form.DoOk();
        }

        /// <summary>
        /// Only category rows (sonnum not "0") are accepted; their typeid is stored as the parid
        /// page parameter.
        /// </summary>
        internal void doAddType(object sender, EventArgs e)
        {
            IHashObject or = Form.grid.SelectedRowData;
            if (or == null)
                return;

            UIUtils.CheckError((or["sonnum"].ToString() == "0"), "该基本信息不是类别，请确认后重试!");
            PageParams["parid"] = or["typeid"];
        }

        internal void doSelectData(object sender, EventArgs e)
        {
            // Acts only in row-object mode: a category drills down via Next, and a leaf is
            // returned as a one-row list.
            if (PageParams.GetValue<string>("newtcbill", "") != null && PageParams.GetValue<string>("newtcbill", "") != "" || PageParams.GetValue<string>("newtcbilldata", "") != null && PageParams.GetValue<string>("newtcbilldata", "") != "")
            {
                IHashObject or = Form.grid.SelectedRowData;
                if (or.GetValue<string>("sonnum") != "0")
                {
                    Form.btnNext.DoClick();
                }
                else
                {
                    // This local list hides the li field, so the rows ticked in the field are
                    // neither used nor changed here.
                    IHashObjectList li = new HashObjectList();
                    li.Add(or);

                    Form.SelectList.Value = li;

                    Form.DoOk();
                }
                
            }
        }

        /// <summary>
        /// Row objects added by doCheckBox when ticked and removed when unticked. doConfirm returns
        /// them, and doQuery and doFilter clear them.
        /// </summary>
        IHashObjectList li = new HashObjectList();

        public PriceTrackBtypeSelectorAction(PriceTrackBtypeSelectorForm form)
            : base(form)
        {
        }

        public PriceTrackBtypeSelectorAction()
        {
        }

        protected override PriceTrackBtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PriceTrackBtypeSelectorForm>("PriceInfo/PriceTrackBtypeSelector.gaml");
        }
    }
}
