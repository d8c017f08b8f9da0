/*
 * Static helpers for bill screens that turn server-side configuration (IHashObject entries) into
 * client UI. They apply config to form controls, build grid columns, and toggle state recursively
 * through panels. They also map a bill type and field name to a price or discount mode code, and
 * build "id=name" drop-down strings from operator lists. Two more decide from server context flags
 * whether printing is allowed, and open a sized browser popup while pointing a frame at a portal
 * page. The class keeps no state of its own; the popup code reads user and connection values from
 * AppUtils and talks to the hosting page through HtmlPage.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using ServerContext = Carpa.Collections.IHashObject;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.vch
{
    /// <summary>
    /// Holds no fields, so every member works only from its arguments, AppUtils and the browser
    /// page, and the methods can be called in any order.
    /// </summary>
    public static class VchUtils
    {
        /// <summary>
        /// Applies config keys to a control according to its runtime type. The type checks are
        /// separate ifs, not else-if, so a control that matches more than one type receives every
        /// matching block. A null control returns at once; the config object is not null-checked.
        /// </summary>
        public static void SetFormControl(IControl objControl, IHashObject objControlConfig)
        {
            if (objControl == null)
                return;

            // Every non-null control is shown before any config is read, so calling this on a
            // hidden control makes it visible even when the config sets nothing else.
            objControl.IsVisible = true;

            if (objControlConfig.ContainsKey("isreadonly") && objControlConfig["isreadonly"] != null)
                (objControl as TextEditBase).IsReadOnly = objControlConfig.GetValue<bool>("isreadonly");

            if (objControl is TextEditBase)
            {
                // Each property is assigned only when its config string is non-empty, so a missing
                // or empty entry leaves the control's current value in place.
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("label")))
                    (objControl as TextEditBase).Label = objControlConfig["label"].ToString();
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("datafield")))
                    (objControl as TextEditBase).DataField = objControlConfig["datafield"].ToString();
                // The config tag is appended to the existing Tag with a "|" separator rather than
                // replacing it. For example, Tag "a" and config "b" give "a|b", and a second call
                // with the same config gives "a|b|b".
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("tag")))
                    (objControl as TextEditBase).Tag = (objControl as TextEditBase).Tag + "|" +
                                                       objControlConfig["tag"].ToString();
            }

            if (objControl is NumberEdit)
            {
                // The bounds are tested as non-empty strings first and only then read as decimal,
                // so an empty entry leaves the current limit unchanged.
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("minvalue")))
                    (objControl as NumberEdit).MinValue = objControlConfig.GetValue<decimal>("minvalue");
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("maxvalue")))
                    (objControl as NumberEdit).MaxValue = objControlConfig.GetValue<decimal>("maxvalue");
            }

            if (objControl is DropDownEdit)
            {
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("label")))
                    (objControl as DropDownEdit).Label = objControlConfig["label"].ToString();
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("datafield")))
                    (objControl as DropDownEdit).DataField = objControlConfig["datafield"].ToString();
                // For a DropDownEdit the same "tag" key feeds ListItems, so its value is the list
                // definition here, not text appended to Tag.
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("tag")))
                    (objControl as DropDownEdit).ListItems = objControlConfig["tag"].ToString();
            }

            if (objControl is XWSelectorEdit)
            {
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("displayfield")))
                    (objControl as XWSelectorEdit).DisplayField = objControlConfig["displayfield"].ToString();

                // The where clause text is handed as-is to SelectorUtils, which applies it to the
                // selector.
                if (!string.IsNullOrEmpty(objControlConfig.GetValue<string>("sqlforwhere")))
                    SelectorUtils.SetSelectorSqlForWhere(objControl as XWSelectorEdit,
                                                         objControlConfig["sqlforwhere"].ToString());

                // Both the key and a non-null list are required before the parent-control links
                // are passed to SelectorUtils.
                if (objControlConfig.ContainsKey("changesetbyparentcontrolid") &&
                    objControlConfig.GetValue<IList>("changesetbyparentcontrolid") != null)
                    SelectorUtils.ChangeSetByParentControlId(objControl as XWSelectorEdit, objControlConfig.GetValue<IList>("changesetbyparentcontrolid"));
            }
        }

        /// <summary>
        /// Builds grid columns from config entries keyed by "type" ("0" to "4"); entries with other
        /// types are skipped. Every entry must carry "type", "datafield" and "label", or the
        /// indexers fail. Without an index the columns are appended (0), as the selector pages
        /// (ReportSelectorVAction, VchPCSelectorVAction) ask for them.
        /// </summary>
        public static void SetGridColumn(DataGrid CurGrid, IList lstGridField, int nColInIdx = 0)
        {
            // A null grid, a null list or an empty list leaves the grid untouched.
            if (CurGrid == null || lstGridField == null || lstGridField.Count == 0)
                return;

            // Each list element is cast to IHashObject by the foreach, so an element of any other
            // type throws InvalidCastException.
            foreach (IHashObject objGirdConfig in lstGridField)
            {
                // The type values are mutually exclusive, so each entry builds at most one column;
                // an entry whose type is not "0" to "4" adds nothing.
                if (objGirdConfig["type"].ToString() == "0")
                {
                    XWSelectorColumn colField = new XWSelectorColumn();
                    colField.TypeName = "vsAtypeG";
                    colField.ColumnName = objGirdConfig["datafield"].ToString();


                    colField.DataField = objGirdConfig["datafield"].ToString();


                    colField.Caption = objGirdConfig["label"].ToString();


                    // Only the string "1" makes the column visible; any other value hides it.
                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";


                    // A read-only grid forces every new column read-only; otherwise the entry's
                    // own "readonly" flag of "1" decides.
                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    // The insert position is counted from the end of the column list. With 5
                    // existing columns, nColInIdx 0 inserts at 5 (append), and -2 inserts at 3,
                    // ahead of the last two columns.
                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);

                    // Sorting is enabled only when the key exists and converts to 1; a missing key
                    // or any other value turns it off. This is set after the column has been
                    // inserted.
                    if (objGirdConfig.ContainsKey("allowsort") && Convert.ToInt32(objGirdConfig["allowsort"]) == 1)
                        colField.AllowSort = true;
                    else
                        colField.AllowSort = false;
                }

                if (objGirdConfig["type"].ToString() == "1")
                {
                    TextColumn colField = new TextColumn();
                    colField.ColumnName = objGirdConfig["datafield"].ToString();


                    colField.DataField = objGirdConfig["datafield"].ToString();


                    colField.Caption = objGirdConfig["label"].ToString();


                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";


                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    // MaxLength is applied only for text columns; a non-numeric value throws
                    // FormatException.
                    if (objGirdConfig.ContainsKey("maxlength") && objGirdConfig["maxlength"] != null)
                        colField.MaxLength = Convert.ToInt32(objGirdConfig["maxlength"].ToString());

                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);

                    if (objGirdConfig.ContainsKey("allowsort") && Convert.ToInt32(objGirdConfig["allowsort"]) == 1)
                        colField.AllowSort = true;
                    else
                        colField.AllowSort = false;
                }

                if (objGirdConfig["type"].ToString() == "2")
                {
                    XWNumberColumn colField = new XWNumberColumn();
                    colField.TypeName = "total";
                    colField.ColumnName = objGirdConfig["datafield"].ToString();


                    colField.DataField = objGirdConfig["datafield"].ToString();


                    colField.Caption = objGirdConfig["label"].ToString();

                    // Type "2" always gets decimal numbers and a Sum summary in this overload;
                    // only the other overload lets the caller choose the number type.
                    colField.NumberType = Galbenia.Windows.Controls.NumberType.Decimal;

                    colField.SummaryKind = ColumnSummaryKind.Sum;

                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";

                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);

                    if (objGirdConfig.ContainsKey("allowsort") && Convert.ToInt32(objGirdConfig["allowsort"]) == 1)
                        colField.AllowSort = true;
                    else
                        colField.AllowSort = false;
                }

                if (objGirdConfig["type"].ToString() == "3")
                {
                    XWSelectorColumn colField = new XWSelectorColumn();
                    colField.TypeName = "vmAtypeG";
                    colField.ColumnName = objGirdConfig["datafield"].ToString();


                    colField.DataField = objGirdConfig["datafield"].ToString();


                    colField.Caption = objGirdConfig["label"].ToString();


                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";


                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    // Type "3" gets no AllowSort assignment, so it keeps the column's own default.
                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);
                }


                if (objGirdConfig["type"].ToString() == "4")
                {
                    XWNumberColumn colField = new XWNumberColumn();
                    // Type "4" takes its TypeName from the entry, so such entries must also carry
                    // "typename".
                    colField.TypeName = objGirdConfig["typename"].ToString();
                    colField.ColumnName = objGirdConfig["datafield"].ToString();


                    colField.DataField = objGirdConfig["datafield"].ToString();


                    colField.Caption = objGirdConfig["label"].ToString();

                    // The stored value is cast directly to ColumnSummaryKind, so it must already
                    // hold the enum or its underlying integer; a string value fails the cast.
                    if (objGirdConfig.ContainsKey("summarykind"))
                        colField.SummaryKind = (ColumnSummaryKind)objGirdConfig["summarykind"];

                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";


                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);

                    if (objGirdConfig.ContainsKey("allowsort") && Convert.ToInt32(objGirdConfig["allowsort"]) == 1)
                        colField.AllowSort = true;
                    else
                        colField.AllowSort = false;
                }
            }
        }

        /// <summary>
        /// Unlike the first overload, this one takes the insert offset without a default and uses
        /// numType for type "2" columns. It sets AllowSort on no column, ignores type "4", and
        /// builds a different column class for type "3".
        /// </summary>
        public static void SetGridColumn(DataGrid CurGrid, IList lstGridField, int nColInIdx,
                                         NumberType numType)
        {
            if (CurGrid == null || lstGridField == null || lstGridField.Count == 0)
                return;

            foreach (IHashObject objGirdConfig in lstGridField)
            {
                if (objGirdConfig["type"].ToString() == "0")
                {
                    XWSelectorColumn colField = new XWSelectorColumn();
                    colField.TypeName = "vsAtypeG";
                    colField.ColumnName = objGirdConfig["datafield"].ToString();


                    colField.DataField = objGirdConfig["datafield"].ToString();


                    colField.Caption = objGirdConfig["label"].ToString();


                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";


                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);
                }

                if (objGirdConfig["type"].ToString() == "1")
                {
                    TextColumn colField = new TextColumn();
                    colField.ColumnName = objGirdConfig["datafield"].ToString();


                    colField.DataField = objGirdConfig["datafield"].ToString();


                    colField.Caption = objGirdConfig["label"].ToString();


                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";


                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    if (objGirdConfig.ContainsKey("maxlength") && objGirdConfig["maxlength"] != null)
                        colField.MaxLength = Convert.ToInt32(objGirdConfig["maxlength"].ToString());

                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);
                }

                if (objGirdConfig["type"].ToString() == "2")
                {
                    XWNumberColumn colField = new XWNumberColumn();
                    colField.TypeName = "total";
                    colField.ColumnName = objGirdConfig["datafield"].ToString();


                    colField.DataField = objGirdConfig["datafield"].ToString();


                    colField.Caption = objGirdConfig["label"].ToString();

                    colField.NumberType = numType;

                    colField.SummaryKind = ColumnSummaryKind.Sum;

                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";

                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);
                }


                if (objGirdConfig["type"].ToString() == "3")
                {
                    // In this overload, type "3" produces a base-info column bound only by
                    // DataField; "label" is not read, so no Caption is set.
                    XWBaseInfoColumn colField = new XWBaseInfoColumn();
                    colField.TypeName = "vchtype";

                    colField.DataField = objGirdConfig["datafield"].ToString();


                    // DisplayFields is cleared, and the entry's "displayfield" value is assigned
                    // to DisableFields.
                    colField.DisplayFields = "";
                    colField.DisableFields = objGirdConfig["displayfield"].ToString();


                    colField.IsVisible = objGirdConfig.GetValue<string>("visible") == "1";


                    colField.IsReadOnly = (CurGrid.IsReadOnly || objGirdConfig.GetValue<string>("readonly") == "1");

                    if (objGirdConfig.ContainsKey("width") && objGirdConfig["width"] != null)
                        colField.Width = new DataGridLength(Convert.ToDouble(objGirdConfig["width"].ToString()));

                    CurGrid.Columns.Insert(CurGrid.Columns.Count + nColInIdx, colField);
                }
            }
        }

        /// <summary>
        /// Returns a mode code chosen by the numeric bill type and by whether the field name
        /// contains "price" or "discount". Unlisted types, and names containing neither word, give
        /// "".
        /// </summary>
        public static string GetVchPriceDiscountMode(string VchType, string DataField)
        {
            string strMode = "";
            // VchType must be numeric text: Convert.ToInt32 throws FormatException on other text
            // and turns null into 0, which matches no case and yields "".
            switch (Convert.ToInt32(VchType))
            {
                case 6:
                case 7:
                case 34:
                    // Matching ignores case because of ToLower. The discount test runs second, so
                    // a name holding both words ends on the discount code. For example, VchType
                    // "6" with "Price" gives "B", and with "PriceDiscount" gives "K".
                    if (DataField.ToLower().IndexOf("price") >= 0)
                        strMode = "B";
                    if (DataField.ToLower().IndexOf("discount") >= 0)
                        strMode = "K";
                    break;
                case 8:
                case 11:
                case 12:
                case 21:
                case 24:
                case 45:
                case 100:
                case 212:
                case 218:
                case 221:
                case 222:
                case 223:
                case 234:
                    // For example, VchType "11" with field "SalePrice" gives "SR", and with
                    // "Discount" gives "D".
                    if (DataField.ToLower().IndexOf("price") >= 0)
                        strMode = "SR";
                    if (DataField.ToLower().IndexOf("discount") >= 0)
                        strMode = "D";
                    break;
                // Types 219 and 220 are listed but break without assigning anything, so they
                // return "" like unlisted types.
                case 219:
                case 220:
                    break;
            }
            return strMode;
        }


        /// <summary>
        /// Builds an "id=name,id=name" list for a drop-down; the first entry flagged isdefault
        /// becomes the default, later ones are ignored. An empty source yields "" for both outputs.
        /// Returns whether the source held any entry.
        /// </summary>
        public static bool GetOpTypeDataSource(IList source, out string opTypeListItems,
                                               out string opTypeDefault)
        {
            opTypeListItems = "";
            opTypeDefault = "";

            foreach (IHashObject opType in source)
            {
                // Every entry adds "opid=opername," to the list. For example, entries (1, A) and
                // (2, B) build "1=A,2=B,", which the trim below turns into "1=A,2=B".
                opTypeListItems += string.Format("{0}={1},", opType.GetValue<string>("opid"),
                                                 opType.GetValue<string>("opername"));
                if (opType.GetValue<bool>("isdefault") && string.IsNullOrEmpty(opTypeDefault))
                {
                    opTypeDefault = opType.GetValue<string>("opid");
                }
            }
            // TrimEnd strips only the trailing commas left by the loop; commas inside names are
            // kept.
            opTypeListItems = opTypeListItems.TrimEnd(new char[] { ',' });
            return opTypeListItems.Length > 0;
        }

        /// <summary>
        /// Same list format as the overload above, but a null source returns empty outputs and
        /// nothing is returned. The default is the first entry that is both flagged "issysdefault"
        /// and has an opername equal to operName; the match is case-sensitive.
        /// </summary>
        public static void GetOpTypeDataSource(IList source, string operName, out string opTypeListItems, out string opTypeDefault)
        {
            opTypeListItems = "";
            opTypeDefault = "";
            if (source == null)
                return;
            foreach (IHashObject opType in source)
            {
                opTypeListItems += string.Format("{0}={1},", opType.GetValue<string>("opid"),
                                                 opType.GetValue<string>("opername"));
                // The IsNullOrEmpty check keeps the first matching opid; later matches do not
                // overwrite it.
                if (opType.GetValue<bool>("issysdefault") && opType.GetValue<string>("opername").Equals(operName) && string.IsNullOrEmpty(opTypeDefault))
                {
                    opTypeDefault = opType.GetValue<string>("opid");
                }
            }
            opTypeListItems = opTypeListItems.TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// Opens a 500 by 225 popup on a relative asp page, sending the bill name, input number and
        /// bill number from Params plus the current user and the encoded connection string. Before
        /// that, it points the top page's "First" frame at the portal page.
        /// </summary>
        public static void VchSendMessage(Form CurForm, IHashObject Params)
        {
            string convertParams = string.Format("Oa/BBS_PersonalInvite.asp?billtype={0}&flag=1&host={1}&billnumberid={2}&userID={3}&userName={4}&conn={5}",
                Params.GetValue<string>("vchname"), Params.GetValue<string>("inputnoname"), Params.GetValue<string>("number"), AppUtils.UserID, AppUtils.UserName, AppUtils.SimpleUrlEncode(AppUtils.OaConnstr));

            string bootUpUrl = string.Format("Oa/portal.asp?userID={0}&userName={1}&conn={2}", AppUtils.UserID,
                                             AppUtils.UserName, AppUtils.SimpleUrlEncode(AppUtils.OaConnstr));

            // The screen size comes from JavaScript through Eval, and the popup is roughly
            // centred. For example, a width of 1920 gives left=(1920-500)/2=710, and a height of
            // 1080 gives top=(1080-200)/2=440. A null result leaves that offset out of the feature
            // string.
            object objScreenWidth = HtmlPage.Window.Eval("screen.width");
            string strScreenWidth = objScreenWidth == null
                                        ? ""
                                        : " left=" + (Convert.ToInt32(objScreenWidth) - 500)/2 + ", ";

            object objScreenHeight = HtmlPage.Window.Eval("screen.height");
            string strScreenHeight = objScreenHeight == null
                                         ? ""
                                         : " top=" + (Convert.ToInt32(objScreenHeight) - 200)/2 + ", ";
            // Inside CarpaBrowser the computed offsets are replaced, so the popup opens at the
            // top-left corner.
            if (CarpaBrowser.IsRunning)
            {
                strScreenWidth = " left=0,";
                strScreenHeight = " top=0,";
            }

            // The frame is looked up on window.top, so it is found even when this page is nested
            // inside other frames. If no element has id 'First', this step is skipped and only the
            // popup opens.
            ScriptObject firstFrame = HtmlPage.Window.Eval("window.top.document.getElementById('First')") as ScriptObject;
            if (firstFrame != null)
                firstFrame.SetProperty("src", bootUpUrl);

            var negativeUrl = new Uri(convertParams, UriKind.Relative);
            // The "_blank" target and the feature string make the browser open a separate
            // fixed-size window without menu or status bar.
            HtmlPage.Window.Navigate(negativeUrl, "_blank", "menu=no,statusbar=no,width=500,height=225," + strScreenWidth + strScreenHeight + "resizable=no");
        }

        /// <summary>
        /// Sets visibility (nType 1), enabled (2) or read-only (3, only for TextEditBase) to
        /// bState; any other nType changes nothing. Panels are not changed themselves; the call
        /// recurses into their items, so nested panels are handled at any depth.
        /// </summary>
        public static void SetControlState(IControl objControl, int nType, bool bState)
        {
            if (objControl is HPanel || objControl is VPanel)
            {
                IControl ctrl;
                if (objControl is HPanel)
                    foreach (object cctrl in (objControl as HPanel).Items)
                    {
                        // Every panel item is cast to IControl, so a non-control item throws
                        // InvalidCastException.
                        ctrl = (IControl)cctrl;
                        SetControlState(ctrl, nType, bState);
                    }

                if (objControl is VPanel)
                    foreach (object cctrl in (objControl as VPanel).Items)
                    {
                        ctrl = (IControl)cctrl;
                        SetControlState(ctrl, nType, bState);
                    }
            }
            else
            {
                switch (nType)
                {
                    case 1:
                        objControl.IsVisible = bState;
                        break;
                    case 2:
                        objControl.IsEnabled = bState;
                        break;
                    case 3:
                        if (objControl is TextEditBase)
                            (objControl as TextEditBase).IsReadOnly = bState;
                        break;
                }
            }
        }

        /// <summary>
        /// Decides whether printing is allowed; draft == 2 is the state that the "print after save"
        /// rule requires.
        /// </summary>
        public static bool CanPrint(ServerContext ServerContext, int draft, bool isMoneyBill)
        {
            bool canPrint = false;

            if (!isMoneyBill)
            {
                // A non-money bill without a "Bill" hash object in the context can never print.
                if (ServerContext["Bill"] as IHashObject == null)
                    return false;

                // Bill types 7, 8, 70, 221, 211 and 223 go through the after-save rule below;
                // every other type simply uses the CanPrint flag.
                if (!(((IHashObject)(ServerContext["Bill"])).GetValue<int>("vchtype") == 7 ||
                    ((IHashObject)(ServerContext["Bill"])).GetValue<int>("vchtype") == 8 ||
                    ((IHashObject)(ServerContext["Bill"])).GetValue<int>("vchtype") == 70 ||
                    ((IHashObject)(ServerContext["Bill"])).GetValue<int>("vchtype") == 221 ||
                    ((IHashObject)(ServerContext["Bill"])).GetValue<int>("vchtype") == 211 ||
                    ((IHashObject)(ServerContext["Bill"])).GetValue<int>("vchtype") == 223))
                {
                    // Convert.ToBoolean turns a null value into false, so a missing flag value
                    // means no printing.
                    canPrint = Convert.ToBoolean(ServerContext["CanPrint"]);
                }
                else
                {
                    // When both AllowPrintAfterSave and CanPrint are true, only draft 2 may print.
                    // For example, vchtype 8 with both flags on prints at draft 2 but not at draft
                    // 1. With either flag off, CanPrint alone decides.
                    if (Convert.ToBoolean(ServerContext["AllowPrintAfterSave"]) && Convert.ToBoolean(ServerContext["CanPrint"]))
                    {
                        canPrint = draft == 2;
                    }
                    else
                    {
                        canPrint = Convert.ToBoolean(ServerContext["CanPrint"]);
                    }
                }
            }
            else
            {
                // Money bills skip the type check and always apply the after-save rule, so they
                // need no "Bill" entry in the context.
                if (Convert.ToBoolean(ServerContext["AllowPrintAfterSave"]) && Convert.ToBoolean(ServerContext["CanPrint"]))
                {
                    canPrint = draft == 2;
                }
                else
                {
                    canPrint = Convert.ToBoolean(ServerContext["CanPrint"]);
                }
            }

            return canPrint;
        }
    }
}
