/*
 * Shows the per-record error messages passed in through page parameters, and for some record kinds
 * also writes an update flag back to the database. The integer page parameter "mode" drives both
 * steps. DoFormLoading uses it to build the grid's columns and hooks the form's Loaded event.
 * LoadGridData then runs when the form has loaded: it reads the list stored under a mode-specific
 * key and turns each entry into a code/name/message row. For modes 1–5 it first sets UpFlag on the
 * matching table row to the "actiontype" value. Last, it binds the rows to the grid.
 */
using CarpaServer.Other.SelveLio.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Other.SelveLio;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaServer.Report.Proxy;
using CarpaClient;

namespace CarpaClient.Other.SelveLio
{
    public class ErrorShowAction : Galbenia.Windows.Controls.PageAction<ErrorShowForm, ErrorShowServiceProxy>
    {
        #region 构造方法

        public ErrorShowAction(ErrorShowForm form)
            : base(form)
        {
        }

        public ErrorShowAction()
        {
        }
        #endregion
        /// <summary>
        /// Read from PageParams on every access, defaulting to 0. Values other than 6 and 7 use the
        /// generic code/name/message column layout.
        /// </summary>
        int mode
        {
            get
            {
                return this.PageParams.GetValue<int>("mode", 0);
            }
        }
        #region 需要实现的方法

        protected override ErrorShowForm CreateForm()
        {
            return GamlReader.LoadForm<ErrorShowForm>("Other/SelveLio/ErrorShow.gaml");
        }

        #endregion

        #region 代码区域

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {
            // The handler is attached here, so LoadGridData runs only after the columns below
            // exist.
            this.Form.Loaded += Form_Loaded;
            if (mode == 7)
            {
                this.Form.Grid.Columns.Add(HHColumn.TextColumn("单据编号", "ordercode", true, true, System.Windows.HorizontalAlignment.Left));
                this.Form.Grid.Columns.Add(HHColumn.MemoColumn("错误信息", "errormsg", true, true));
            }
            else if (mode == 6)
            {
                this.Form.Grid.Columns.Add(HHColumn.TextColumn("商品编号", "usercode", true, true, System.Windows.HorizontalAlignment.Left));
                this.Form.Grid.Columns.Add(HHColumn.TextColumn("规格", "fullname", true, true, System.Windows.HorizontalAlignment.Left));
                this.Form.Grid.Columns.Add(HHColumn.MemoColumn("错误信息", "errormsg", true, true));
            }
            else
            {
                // Only modes 1–5 set a prefix. Any other mode leaves it empty, so the headers are
                // just the bare suffixes.
                string name = "";
                switch (mode)
                {
                    case 1:
                        name = "商品";
                        break;
                    case 2:
                        name = "仓库";
                        break;
                    case 3:
                        name = "科目";
                        break;
                    case 4:
                        name = "职员";
                        break;
                    case 5:
                        name = "操作员";
                        break;
                }
                this.Form.Grid.Columns.Add(HHColumn.TextColumn(name + "编号", "usercode", true, true, System.Windows.HorizontalAlignment.Left));
                this.Form.Grid.Columns.Add(HHColumn.TextColumn(name + "全名", "fullname", true, true, System.Windows.HorizontalAlignment.Left));
                this.Form.Grid.Columns.Add(HHColumn.MemoColumn("错误信息", "errormsg", true, true));
            }
            // The grid has no footer row.
            this.Form.Grid.ShowFooter = false;
        }
        private void Form_Loaded(object sender, EventArgs e)
        {
            LoadGridData();

        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Brien
        /// becomes O''Brien. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public void LoadGridData()
        {
            // "actiontype" arrives as a string. If it is missing it defaults to "0", and if it is
            // not a number TryParse leaves actionFlag at 0.
            string actiontype = this.PageParams.GetValue<string>("actiontype", "0");
            int actionFlag;
            int.TryParse(actiontype, out actionFlag);
            IList list = new System.Collections.ArrayList();
            string mergecode = "";
            string mergename = "";
            string listkey = "";
            string field_update = "";
            string uppercode = "";
            // Maps the mode to the keys inside each entry and the list key in PageParams. For
            // modes 1–5 it also picks the table and the column-name prefix used in the UpFlag
            // update. Modes 6 and 7 leave the table and prefix empty because they run no update.
            // Modes 4 and 5 share the "E" prefix because mode 5 matches through the employee
            // table.
            switch (mode)
            {
                case 1://商品
                    mergecode = "goodscode";
                    mergename = "goodsname";
                    listkey = "items";
                    field_update = "ptype";
                    uppercode = "P";
                    break;
                case 2://仓库
                    mergecode = "whscode";
                    mergename = "whsname";
                    listkey = "warehouses";
                    field_update = "stock";
                    uppercode = "K";
                    break;
                case 3://科目
                    mergecode = "accountcode";
                    mergename = "accountname";
                    listkey = "accounts";
                    field_update = "atype";
                    uppercode = "A";
                    break;
                case 4://职员
                    mergecode = "clerkcode";
                    mergename = "clerkname";
                    listkey = "clerks";
                    field_update = "employee";
                    uppercode = "E";
                    break;
                case 5:
                    mergecode = "operatorcode";
                    mergename = "operatorname";
                    listkey = "operators";
                    field_update = "loginuser";
                    uppercode = "E";
                    break;
                case 6:
                    mergecode = "goods_erpid";
                    mergename = "sku_erpid";
                    listkey = "stocks";
                    break;
                case 7:
                    mergecode = "ordercode";
                    mergename = "";
                    listkey = "orders";
                    break;
            }
            // Every entry is read as an IHashObject, with its text under "message".
            IList orders_productexpands = this.PageParams.GetValue<IList>(listkey);
            foreach (IHashObject obj in orders_productexpands)
            {
                IHashObject newObj = new HashObject();
                if (mode == 7)
                {
                    // Mode 7 keeps only the order code and the message, and writes no flag.
                    newObj["ordercode"] = obj.GetValue<string>(mergecode, "");
                    newObj["ErrorMsg"] = obj.GetValue<string>("message", "");
                }
                else
                {
                    string merge_code = "";
                    string merge_name = "";
                    if (mode == 6)
                    {
                        // Mode 6 holds ids rather than codes. The goods id is turned into its user
                        // code through the "ptype" base-info cache. The second value is split on
                        // '_', and the piece GetSplitStr returns for index 2 is looked up in the
                        // "kwtype" cache.
                        merge_code = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", obj.GetValue<string>(mergecode, ""), "pusercode").ToString();

                        string kwtype = (OnRBindAction.GetSplitStr(obj.GetValue<string>(mergename, ""), 2, '_'));
                        // If that piece is empty, the second column is left blank instead of being
                        // looked up.
                        if (!string.IsNullOrEmpty(kwtype))
                        {
                            merge_name = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("kwtype", kwtype, "kwusercode").ToString();
                        }
                        else
                        {
                            merge_name = "";
                        }
                    }
                    else
                    {
                        merge_code = obj.GetValue<string>(mergecode, "");
                        merge_name = obj.GetValue<string>(mergename, "");
                    }
                    if (mode == 5)
                    {
                        // One statement is sent per entry. It sets UpFlag on the loginuser rows
                        // whose employee has the given code and name, using the columns
                        // e.Eusercode and e.Efullname.
                        SelectCodeServiceProxy servicePorxy = new SelectCodeServiceProxy();
                        servicePorxy.ExecuteNonQuerySQL(string.Format("update loginuser set UpFlag = {0} from employee e where loginuser.etypeid = e.etypeid and e.{1}usercode = '{2}'  and e.{3}fullname = '{4}'", actionFlag, uppercode, EscapeSql(merge_code), uppercode, EscapeSql(merge_name)));
                    }
                    else
                    {
                        if (mode >= 1 && mode <= 4)
                        {
                            SelectCodeServiceProxy servicePorxy = new SelectCodeServiceProxy();
                            // Example: mode 1 with actionFlag 1 and the values "A01" and "Cup"
                            // gives update ptype set UpFlag = 1 where Pusercode = 'A01' and
                            // Pfullname = 'Cup'.
                            servicePorxy.ExecuteNonQuerySQL(string.Format("update {0} set UpFlag = {1} where {2}usercode = '{3}' and {4}fullname = '{5}'", field_update, actionFlag, uppercode, EscapeSql(merge_code), uppercode, EscapeSql(merge_name)));
                        }

                    }

                    // These keys match the field names the columns were bound to in DoFormLoading.
                    newObj["usercode"] = merge_code;
                    newObj["fullname"] = merge_name;
                    newObj["errormsg"] = obj.GetValue<string>("message", "");
                }
                list.Add(newObj);
            }
            // The grid is bound once, after every entry has been processed and all updates have
            // been sent.
            this.Form.Grid.DataSource = list;
        }
        #endregion
    }


}
