/*
 * Fills a price-table selector and the rest of its form. Typing a code or name and pressing Enter
 * looks the text up through PriceBaseDataServiceProxy.QueryBaseInfo; the button opens a search
 * page whose picked row comes back through DoSelectorSelected. Both paths copy the chosen record
 * into the form's named controls (code, name, BillID, Currency, Subsite, Explain, Comment and four
 * option checkboxes) and lock those options. They then show, hide, place and recalculate columns
 * of the form's "grid" control from the checkbox states. When the grid already holds saved rows,
 * this work waits for a confirm prompt, and the grid is cleared at the end. DoEnterPress and
 * DoButtonClick share two fields: flag decides whether the next click filters the page by the
 * typed text, and datatemp decides whether the click sets the selector page.
 */
using System;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;
using CarpaClient.Vch;

namespace CarpaClient.Selector
{
	/// <summary>
	/// The proxy type named here is the same PriceBaseDataServiceProxy type that the Service field
	/// creates for the Enter-key lookup.
	/// </summary>
	[WebServiceProxyType(typeof(PriceBaseDataServiceProxy))]
	public class PriceBaseDataSelector :XWSelector
	{
        protected PageAction action;

        /// <summary>
        /// Callback passed to the two-argument constructor; it is null when the parameterless
        /// constructor is used.
        /// </summary>
        public AfterDataSelected AfterRunner { get; set; }

        /// <summary>
        /// DataGrid passed to the constructor. DoEnterPress and DoSelectorSelected each declare a
        /// local XWGrid named grid that hides this property, so the grid they change is the form
        /// control that FindControl("grid") returns at run time.
        /// </summary>
        public DataGrid grid { get; set; }

        /// <summary>
        /// One proxy per selector instance. DoEnterPress sends the trimmed edit text to its
        /// QueryBaseInfo and reads the result as a list of IHashObject records keyed by field name.
        /// </summary>
        private PriceBaseDataServiceProxy Service=new PriceBaseDataServiceProxy();
		/// <summary>
		/// Chains to the two-argument constructor with null for both the grid and the callback.
		/// </summary>
		public PriceBaseDataSelector()
			: this(null, null)
		{
		}
  
	    /// <summary>
	    /// Stores the grid and the callback as given; neither is checked for null here.
	    /// </summary>
	    public PriceBaseDataSelector(DataGrid grid, AfterDataSelected AfterRunner)
	    {
		this.grid = grid;
		this.AfterRunner = AfterRunner;
	    }

        /// <summary>
        /// True means the next button click opens the page with an empty filter. DoEnterPress sets
        /// it false when a lookup finds more than one record or when the user declines the
        /// overwrite prompt. The following click then carries the typed text as the filter, and
        /// DoButtonClick sets it back to true every time.
        /// </summary>
        private bool flag = true;
        /// <summary>
        /// Result list of the last Enter lookup that had non-blank text. Each such lookup replaces
        /// it, and it is emptied once a single match has been applied. DoButtonClick sets the
        /// selector page only while this list is empty.
        /// </summary>
        private IList datatemp = new HashObjectList();
        /// <summary>
        /// Sets the search page's "filter" parameter before the page opens. Example: the user types
        /// " A01 " and Enter finds three records, so flag is false and datatemp holds three items.
        /// The click then sets filter to "A01" and, because datatemp is not empty, does not assign
        /// SelectorPage.
        /// </summary>
        protected override void DoButtonClick()
        {
            
            // The as cast is followed by member access with no null check, so the owning edit must
            // be an XWSelectorEdit.
            XWSelectorEdit edit = OwningEdit as XWSelectorEdit;
            // The key is created if missing and reset to empty first. A blank or whitespace-only
            // text therefore leaves filter empty instead of keeping a value from an earlier click.
            if (!flag)
            {
                if (edit.SelectorPageParams.ContainsKey("filter"))
                    edit.SelectorPageParams["filter"] = "";
                else
                    edit.SelectorPageParams.Add("filter", "");
                // Only a non-blank trimmed text replaces the empty filter.
                if (edit.Text.Trim() != "")
                {
                    edit.SelectorPageParams["filter"] = edit.Text.Trim();
                }
                
            }
            else
            {
                // flag is true on first use, after every click, and after any Enter lookup that
                // did not set it false, so these clicks always clear the filter.
                if (edit.SelectorPageParams.ContainsKey("filter"))
                    edit.SelectorPageParams["filter"] = "";
                else
                    edit.SelectorPageParams.Add("filter", "");
            }
            
            // Reset on every click, so the typed-text filter applies to one click only.
            flag = true;
            // datatemp is empty before any lookup, after a lookup with no matches, and after a
            // single match was applied; only then does the page path come from RequirePageName.
            if (datatemp.Count == 0)
                edit.SelectorPage = RequirePageName();
        }

		/// <summary>
		/// Virtual, so a derived selector can return another search page. DoButtonClick reads it
		/// only while datatemp is empty.
		/// </summary>
		public virtual string RequirePageName()
		{
			return "~/Base/SearchPriceBaseDataInfo.gaml";
		}

        /// <summary>
        /// Handles Enter in the owning edit by querying the service with the trimmed text. One
        /// match fills the form and locks the price options, after a confirm if the grid has saved
        /// rows. No match keeps the typed text as the value. Several matches change no field and
        /// set flag so the next button click filters by the text. Blank text does nothing beyond
        /// the base handler.
        /// </summary>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // The base handler runs first; the edit text is read only after it returns.
            base.DoEnterPress(e);
            XWSelectorEdit edit = OwningEdit as XWSelectorEdit;

            // The trimmed text is the lookup key; whitespace-only input skips the query entirely.
            if (edit.Text.Trim() != "")
            {
                // datatemp now refers to the same list object that QueryBaseInfo returned, so
                // datatemp.Clear() later empties data as well. Every path reads data[0] before
                // that clear runs.
                IList data = Service.QueryBaseInfo(edit.Text.Trim());
                datatemp = data;
                // Single match. Cancel is set here, before the grid check, so it is already true
                // on the confirm path too.
                if (data.Count == 1)
                {
                    e.Cancel = true;
                    // The local XWGrid hides the grid property. SaveData().Count tells whether the
                    // grid holds saved rows that applying a new price table would clear.
                    XWGrid grid = (XWGrid)OwningEdit.Form.FindControl("grid");
                    // No saved rows: the record is applied at once, without asking.
                    if (grid.SaveData().Count == 0)
                    {
                        // The record is read by the keys usercode, fullname, id, cid, stypeids,
                        // stypenames, explain, comment, freeprice, unitprice, discountprice and
                        // taxprice, and most values are turned into strings with ToString.
                        IHashObject dataobj = (IHashObject)data[0];
                        //编码搜索
                        if (((System.Windows.FrameworkElement)OwningEdit).Name == "PriceBaseCode")
                        {
                            // The code-box case: this edit takes usercode and the PriceBaseName
                            // box takes fullname. The value goes to the form's DataController
                            // under this edit's DisplayField as well as to its Value and Text.
                            edit.Form.DataController.SetValue(edit.DisplayField, dataobj["usercode"].ToString());
                            edit.Value = dataobj["usercode"].ToString();
                            edit.Text = dataobj["usercode"].ToString();

                            // PriceBaseName takes the raw fullname object as Value and its string
                            // form as Text.
                            XWSelectorEdit temptext = (XWSelectorEdit)OwningEdit.Form.FindControl("PriceBaseName");
                            temptext.Value = dataobj["fullname"];
                            temptext.Text = dataobj["fullname"].ToString();
                        }
                        else
                        {
                            // Mirror case for any edit not named PriceBaseCode: this edit takes
                            // fullname and PriceBaseCode takes usercode.
                            edit.Form.DataController.SetValue(edit.DisplayField, dataobj["fullname"].ToString());
                            edit.Value = dataobj["fullname"].ToString();
                            edit.Text = dataobj["fullname"].ToString();
                            XWSelectorEdit temptext = (XWSelectorEdit)OwningEdit.Form.FindControl("PriceBaseCode");
                            temptext.Value = dataobj["usercode"];
                            temptext.Text = dataobj["usercode"].ToString();
                        }

                        // BillID holds the record's id. The unit-price loop below reads this field
                        // back.
                        HiddenField tempedit = (HiddenField)OwningEdit.Form.FindControl("BillID");
                        tempedit.Value = dataobj["id"];

                        // Picks the Currency item whose Data cid equals the record's cid once both
                        // are strings. For example, an item cid of 3 and a record cid of "3" both
                        // give "3" and match. index counts the items passed, so SelectedIndex is
                        // the matched item's position. The first match wins, and with no match the
                        // selection is left unchanged.
                        DropDownEdit tempdropdown = (DropDownEdit)OwningEdit.Form.FindControl("Currency");
                        int index = 0;
                        foreach (ListItem item in tempdropdown.Items)
                        {
                            // Every item's Data is cast to IHashObject and must carry a cid key.
                            object cidobj = item.Data;
                            if (((IHashObject)cidobj)["cid"].ToString()==dataobj["cid"].ToString())
                            {
                                item.IsSelected = true;
                                tempdropdown.SelectedIndex = index;
                                break;
                            }
                            index++;
                        }

                        // Subsite takes the id list as Value and the names as the displayed Text.
                        XWSelectorEdit tempedit2 = (XWSelectorEdit)OwningEdit.Form.FindControl("Subsite");
                        tempedit2.Value = dataobj["stypeids"];
                        tempedit2.Text = dataobj["stypenames"].ToString();

                        XWSelectorEdit tempedit3 = (XWSelectorEdit)OwningEdit.Form.FindControl("Explain");
                        tempedit3.Value = dataobj["explain"];
                        tempedit3.Text = dataobj["explain"].ToString();

                        XWSelectorEdit tempedit4 = (XWSelectorEdit)OwningEdit.Form.FindControl("Comment");
                        tempedit4.Value = dataobj["comment"];
                        tempedit4.Text = dataobj["comment"].ToString();

                        // The four option checkboxes mirror flags in the record; a flag counts
                        // only when its string form is exactly "1".
                        CheckBox makefreeprice = (CheckBox)OwningEdit.Form.FindControl("MakeFreePrice");
                        CheckBox makeunitprice = (CheckBox)OwningEdit.Form.FindControl("MakeUnitPrice");
                        CheckBox makediscountprice = (CheckBox)OwningEdit.Form.FindControl("MakeDiscountPrice");
                        CheckBox maketaxprice = (CheckBox)OwningEdit.Form.FindControl("MakeTaxPrice");

                        // Free price also needs SysData.IsFreeItem, and unit price also needs
                        // UserConfig.DoubleUnit. A record with freeprice "1" still leaves its box
                        // unchecked when that setting is off.
                        makefreeprice.IsChecked = (dataobj["freeprice"].ToString() == "1" && SysData.IsFreeItem) ? true : false;
                        makeunitprice.IsChecked = (dataobj["unitprice"].ToString() == "1" && UserConfig.DoubleUnit) ? true : false;
                        makediscountprice.IsChecked = (dataobj["discountprice"].ToString() == "1") ? true : false;
                        maketaxprice.IsChecked = (dataobj["taxprice"].ToString() == "1") ? true : false;

                        // All four boxes are disabled after being set, so on this form the options
                        // come only from the chosen price table.
                        makefreeprice.IsEnabled= makeunitprice.IsEnabled= makediscountprice.IsEnabled= maketaxprice.IsEnabled =false;
                        // Finds the same form control again before the column work starts.
                        grid = (XWGrid)OwningEdit.Form.FindControl("grid");

                        // itemid column: when free price is on it is shown and placed just after
                        // fullname, so fullname at display index 2 puts itemid at 3; otherwise it
                        // is hidden. DesignVisible is set together with IsVisible in both
                        // branches.
                        if (makefreeprice.IsChecked)
                        {
                            grid.FindColumn("itemid").IsVisible = true;
                            grid.FindColumn("itemid").DisplayIndex = grid.FindColumn("fullname").DisplayIndex + 1;
                            grid.FindColumn("itemid").DesignVisible = true;
                        }
                        else
                        {
                            grid.FindColumn("itemid").IsVisible = false;
                            grid.FindColumn("itemid").DesignVisible = false;
                        }


                        // Unit price on: for each saved row, munit, munitid and munitrate are
                        // copied from saleunitname, saleunitid and salemunitrate, but only while
                        // BillID is null or empty. BillID was set from the record's id above, so
                        // the copy runs only for a record whose id is null or empty. Every
                        // non-null row is still written back.
                        if (makeunitprice.IsChecked)
                        {
                            //单标单位有值，取 单标单位 及相关字段的值
                            for (int i = 0; i < grid.SaveData().Count; i++)
                            {
                                // Each row has its own try block, so an exception on one row skips
                                // that row and the loop moves on to the next.
                                try
                                {
                                    // Rows for which GetRowData returns null are skipped.
                                    IHashObject datarow = grid.GetRowData(i);
                                    if (datarow == null)
                                        continue;
                                    if ((OwningEdit.Form.FindControl("BillID") as HiddenField).Value == null || (OwningEdit.Form.FindControl("BillID") as HiddenField).Value.ToString().Equals(""))
                                    {
                                        datarow["munit"] = datarow["saleunitname"];
                                        datarow["munitid"] = datarow["saleunitid"];
                                        datarow["munitrate"] = datarow["salemunitrate"];
                                    }
                                    grid.ModifyRowData(i, datarow, true);
                                }
                                catch (Exception error)
                                {

                                }
                            }

                            // munit is placed one slot before baojiamode, so baojiamode at 6 puts
                            // munit at 5.
                            grid.FindColumn("munit").IsVisible = true;
                            grid.FindColumn("munit").DisplayIndex = grid.FindColumn("baojiamode").DisplayIndex - 1;
                            grid.FindColumn("munit").DesignVisible = true;
                        }
                        else
                        {
                            grid.FindColumn("munit").IsVisible = false;
                            grid.FindColumn("munit").DesignVisible = false;
                        }


                        // Discount on: baojiamode becomes editable, the discounted-price and
                        // discount columns are shown, and discount becomes editable. The drop-down
                        // offers keys 0 and 1, plus key 2 when tax is also on.
                        if (makediscountprice.IsChecked)
                        {
                            grid.FindColumn("baojiamode").IsEnabled = true;
                            grid.FindColumn("curmdiscountprice").IsVisible = true;
                            grid.FindColumn("discount").IsVisible = true;
                            grid.FindColumn("discount").IsReadOnly = false;

                            grid.FindColumn("curmdiscountprice").DesignVisible = true;
                            grid.FindColumn("discount").DesignVisible = true;

                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (maketaxprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价,1=折后单价";
                            }

                            // Each non-null row is recalculated by
                            // PriceBaseDataRunner.GetPriceByBaojiaMode with both option flags, and
                            // the row it returns replaces the row in the grid.
                            for (int i = 0; i < grid.SaveData().Count; i++)
                            {
                                try
                                {
                                    IHashObject datarow = grid.GetRowData(i);
                                    if (datarow == null)
                                        continue;
                                    grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(datarow, makediscountprice.IsChecked, maketaxprice.IsChecked), true);

                                }
                                catch (Exception error)
                                {

                                }
                            }

                            // discount goes right after price, and curmdiscountprice goes right
                            // before xianjiamode.
                            grid.FindColumn("discount").DisplayIndex = grid.FindColumn("price").DisplayIndex + 1;
                            grid.FindColumn("curmdiscountprice").DisplayIndex = grid.FindColumn("xianjiamode").DisplayIndex - 1;
                        }
                        else
                        {
                            // Discount off: key 1 is dropped from the list, baojiamode stays
                            // editable only when tax is on, and both discount columns are hidden
                            // with discount read-only.
                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (maketaxprice.IsChecked)
                            {
                                column.ListItems = "0=单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价";
                            }

                            grid.FindColumn("baojiamode").IsEnabled = maketaxprice.IsChecked;
                            grid.FindColumn("curmdiscountprice").IsVisible = false;
                            grid.FindColumn("discount").IsVisible = false;
                            grid.FindColumn("discount").IsReadOnly = true;

                            grid.FindColumn("curmdiscountprice").DesignVisible = false;
                            grid.FindColumn("discount").DesignVisible = false;
                        }
                        // The tax block runs after the discount block and sets baojiamode's list
                        // and IsEnabled again. Across all four cases it gives the same result:
                        // both on gives keys 0,1,2 and enabled; discount only gives 0,1 and
                        // enabled; tax only gives 0,2 and enabled; neither gives 0 and disabled.
                        if (maketaxprice.IsChecked)
                        {
                            grid.FindColumn("baojiamode").IsEnabled = true;
                            grid.FindColumn("curmtaxprice").IsVisible = true;
                            grid.FindColumn("tax").IsVisible = true;
                            grid.FindColumn("tax").IsReadOnly = false;

                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (makediscountprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价,2=含税单价";
                            }

                            // This loop is bounded by grid.RowCount, whereas the unit-price and
                            // discount loops use SaveData().Count. With discount and tax both on,
                            // each row goes through GetPriceByBaojiaMode twice with the same
                            // flags.
                            for (int i = 0; i < grid.RowCount; i++)
                            {
                                try
                                {
                                    IHashObject datarow = grid.GetRowData(i);
                                    if (datarow == null)
                                        continue;
                                    grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(datarow, makediscountprice.IsChecked, maketaxprice.IsChecked), true);
                                }
                                catch (Exception error)
                                {

                                }
                            }

                            // tax goes after price and curmtaxprice before xianjiamode. With
                            // discount also on, both discount and tax are given price's index plus
                            // one, and tax is set last.
                            grid.FindColumn("tax").DisplayIndex = grid.FindColumn("price").DisplayIndex + 1;
                            grid.FindColumn("curmtaxprice").DisplayIndex = grid.FindColumn("xianjiamode").DisplayIndex - 1;

                            grid.FindColumn("curmtaxprice").DesignVisible = true;
                            grid.FindColumn("tax").DesignVisible = true;
                        }
                        else
                        {
                            // Tax off: key 2 is dropped, the tax columns are hidden and tax is
                            // read-only, and baojiamode stays editable only when discount is on.
                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (makediscountprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价";
                            }

                            grid.FindColumn("baojiamode").IsEnabled = makediscountprice.IsChecked;
                            grid.FindColumn("curmtaxprice").IsVisible = false;
                            grid.FindColumn("tax").IsReadOnly = true;
                            grid.FindColumn("tax").IsVisible = false;

                            grid.FindColumn("curmtaxprice").DesignVisible = false;
                            grid.FindColumn("tax").DesignVisible = false;
                        }
                        (OwningEdit.Form.FindControl("PriceBaseCode") as XWSelectorEdit).IsEnabled = false;
                        // After the PriceBaseCode box, the Currency drop-down is disabled too;
                        // PriceBaseName stays enabled on this path.
                        tempdropdown.IsEnabled = false;


                        // The grid is emptied and datatemp is cleared last. With datatemp empty,
                        // the next button click sets the selector page again.
                        grid.Clear();
                        datatemp.Clear();
                        e.Cancel = true;
                    }
                    else
                    {
                        // The grid has saved rows, so the same steps run only from the confirm
                        // callback. The delegate captures data, edit and e. Declining sets flag
                        // false and leaves the single record in datatemp, so the next click
                        // filters by the typed text and does not set the selector page.
                        MessageBoxConfirmClosedHandler after = delegate(bool result)
                        {
                    // Confirmed: repeats, step for step, the no-saved-rows path above.
                    if (result)
                    {
                        IHashObject dataobj = (IHashObject)data[0];
                        //编码搜索
                        if (((System.Windows.FrameworkElement)OwningEdit).Name == "PriceBaseCode")
                        {
                            // Code-box case again: usercode goes to this edit and to the
                            // DataController, and fullname goes to PriceBaseName.
                            edit.Form.DataController.SetValue(edit.DisplayField, dataobj["usercode"].ToString());
                            edit.Value = dataobj["usercode"].ToString();
                            edit.Text = dataobj["usercode"].ToString();

                            XWSelectorEdit temptext = (XWSelectorEdit)OwningEdit.Form.FindControl("PriceBaseName");
                            temptext.Value = dataobj["fullname"];
                            temptext.Text = dataobj["fullname"].ToString();
                        }
                        else
                        {
                            // Any other edit takes fullname, and PriceBaseCode takes usercode.
                            edit.Form.DataController.SetValue(edit.DisplayField, dataobj["fullname"].ToString());
                            edit.Value = dataobj["fullname"].ToString();
                            edit.Text = dataobj["fullname"].ToString();
                            XWSelectorEdit temptext = (XWSelectorEdit)OwningEdit.Form.FindControl("PriceBaseCode");
                            temptext.Value = dataobj["usercode"];
                            temptext.Text = dataobj["usercode"].ToString();
                        }

                        // BillID is set before the unit-price loop reads it, exactly as in the
                        // direct path.
                        HiddenField tempedit = (HiddenField)OwningEdit.Form.FindControl("BillID");
                        tempedit.Value = dataobj["id"];

                        // Same Currency matching by cid string: the first match is selected, and
                        // no match leaves the selection unchanged.
                        DropDownEdit tempdropdown = (DropDownEdit)OwningEdit.Form.FindControl("Currency");
                        int index = 0;
                        foreach (ListItem item in tempdropdown.Items)
                        {
                            object cidobj = item.Data;
                            if (((IHashObject)cidobj)["cid"].ToString() == dataobj["cid"].ToString())
                            {
                                item.IsSelected = true;
                                tempdropdown.SelectedIndex = index;
                                break;
                            }
                            index++;
                        }

                        XWSelectorEdit tempedit2 = (XWSelectorEdit)OwningEdit.Form.FindControl("Subsite");
                        tempedit2.Value = dataobj["stypeids"];
                        tempedit2.Text = dataobj["stypenames"].ToString();

                        XWSelectorEdit tempedit3 = (XWSelectorEdit)OwningEdit.Form.FindControl("Explain");
                        tempedit3.Value = dataobj["explain"];
                        tempedit3.Text = dataobj["explain"].ToString();

                        XWSelectorEdit tempedit4 = (XWSelectorEdit)OwningEdit.Form.FindControl("Comment");
                        tempedit4.Value = dataobj["comment"];
                        tempedit4.Text = dataobj["comment"].ToString();

                        // The four option boxes are set from the record's "1" flags; free price
                        // and unit price again also need their system settings.
                        CheckBox makefreeprice = (CheckBox)OwningEdit.Form.FindControl("MakeFreePrice");
                        CheckBox makeunitprice = (CheckBox)OwningEdit.Form.FindControl("MakeUnitPrice");
                        CheckBox makediscountprice = (CheckBox)OwningEdit.Form.FindControl("MakeDiscountPrice");
                        CheckBox maketaxprice = (CheckBox)OwningEdit.Form.FindControl("MakeTaxPrice");

                        makefreeprice.IsChecked = (dataobj["freeprice"].ToString() == "1" && SysData.IsFreeItem) ? true : false;
                        makeunitprice.IsChecked = (dataobj["unitprice"].ToString() == "1" && UserConfig.DoubleUnit) ? true : false;
                        makediscountprice.IsChecked = (dataobj["discountprice"].ToString() == "1") ? true : false;
                        maketaxprice.IsChecked = (dataobj["taxprice"].ToString() == "1") ? true : false;

                        // All four boxes are locked against user changes once set.
                        makefreeprice.IsEnabled = makeunitprice.IsEnabled = makediscountprice.IsEnabled = maketaxprice.IsEnabled = false;
                        grid = (XWGrid)OwningEdit.Form.FindControl("grid");

                        // itemid column is shown after fullname or hidden, following the
                        // free-price box.
                        if (makefreeprice.IsChecked)
                        {
                            grid.FindColumn("itemid").IsVisible = true;
                            grid.FindColumn("itemid").DisplayIndex = grid.FindColumn("fullname").DisplayIndex + 1;
                            grid.FindColumn("itemid").DesignVisible = true;
                        }
                        else
                        {
                            grid.FindColumn("itemid").IsVisible = false;
                            grid.FindColumn("itemid").DesignVisible = false;
                        }

                        // Unit-price copy, which runs only while BillID is null or empty, followed
                        // by munit placed before baojiamode.
                        if (makeunitprice.IsChecked)
                        {
                            //单标单位有值，取 单标单位 及相关字段的值
                            for (int i = 0; i < grid.SaveData().Count; i++)
                            {
                                // As above, a failing row is skipped and the loop continues.
                                try
                                {
                                    IHashObject datarow = grid.GetRowData(i);
                                    if (datarow == null)
                                        continue;
                                    if ((OwningEdit.Form.FindControl("BillID") as HiddenField).Value == null || (OwningEdit.Form.FindControl("BillID") as HiddenField).Value.ToString().Equals(""))
                                    {
                                        datarow["munit"] = datarow["saleunitname"];
                                        datarow["munitid"] = datarow["saleunitid"];
                                        datarow["munitrate"] = datarow["salemunitrate"];
                                    }
                                    grid.ModifyRowData(i, datarow, true);
                                }
                                catch (Exception error)
                                {

                                }
                            }

                            grid.FindColumn("munit").IsVisible = true;
                            grid.FindColumn("munit").DisplayIndex = grid.FindColumn("baojiamode").DisplayIndex - 1;
                            grid.FindColumn("munit").DesignVisible = true;
                        }
                        else
                        {
                            grid.FindColumn("munit").IsVisible = false;
                            grid.FindColumn("munit").DesignVisible = false;
                        }


                        // Discount columns and baojiamode keys 0 and 1 (plus 2 with tax), then a
                        // per-row recalculation.
                        if (makediscountprice.IsChecked)
                        {
                            grid.FindColumn("baojiamode").IsEnabled = true;
                            grid.FindColumn("curmdiscountprice").IsVisible = true;
                            grid.FindColumn("discount").IsVisible = true;
                            grid.FindColumn("discount").IsReadOnly = false;

                            grid.FindColumn("curmdiscountprice").DesignVisible = true;
                            grid.FindColumn("discount").DesignVisible = true;

                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (maketaxprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价,1=折后单价";
                            }

                            // Recalculation over SaveData().Count with both flags, just as in the
                            // direct path.
                            for (int i = 0; i < grid.SaveData().Count; i++)
                            {
                                try
                                {
                                    IHashObject datarow = grid.GetRowData(i);
                                    if (datarow == null)
                                        continue;
                                    grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(datarow, makediscountprice.IsChecked, maketaxprice.IsChecked), true);

                                }
                                catch (Exception error)
                                {

                                }
                            }

                            grid.FindColumn("discount").DisplayIndex = grid.FindColumn("price").DisplayIndex + 1;
                            grid.FindColumn("curmdiscountprice").DisplayIndex = grid.FindColumn("xianjiamode").DisplayIndex - 1;
                        }
                        else
                        {
                            // Discount off: key 1 is removed, and baojiamode is enabled only when
                            // tax is on.
                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (maketaxprice.IsChecked)
                            {
                                column.ListItems = "0=单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价";
                            }

                            grid.FindColumn("baojiamode").IsEnabled = maketaxprice.IsChecked;
                            grid.FindColumn("curmdiscountprice").IsVisible = false;
                            grid.FindColumn("discount").IsVisible = false;
                            grid.FindColumn("discount").IsReadOnly = true;

                            grid.FindColumn("curmdiscountprice").DesignVisible = false;
                            grid.FindColumn("discount").DesignVisible = false;
                        }
                        // The tax block sets baojiamode's final list and enabled state, which
                        // match the discount block in every combination.
                        if (maketaxprice.IsChecked)
                        {
                            grid.FindColumn("baojiamode").IsEnabled = true;
                            grid.FindColumn("curmtaxprice").IsVisible = true;
                            grid.FindColumn("tax").IsVisible = true;
                            grid.FindColumn("tax").IsReadOnly = false;

                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (makediscountprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价,2=含税单价";
                            }

                            // Bounded by RowCount, as in the direct path.
                            for (int i = 0; i < grid.RowCount; i++)
                            {
                                try
                                {
                                    IHashObject datarow = grid.GetRowData(i);
                                    if (datarow == null)
                                        continue;
                                    grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(datarow, makediscountprice.IsChecked, maketaxprice.IsChecked), true);
                                }
                                catch (Exception error)
                                {

                                }
                            }

                            grid.FindColumn("tax").DisplayIndex = grid.FindColumn("price").DisplayIndex + 1;
                            grid.FindColumn("curmtaxprice").DisplayIndex = grid.FindColumn("xianjiamode").DisplayIndex - 1;

                            grid.FindColumn("curmtaxprice").DesignVisible = true;
                            grid.FindColumn("tax").DesignVisible = true;
                        }
                        else
                        {
                            // Tax off: key 2 is removed, and baojiamode is enabled only when
                            // discount is on.
                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (makediscountprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价";
                            }

                            grid.FindColumn("baojiamode").IsEnabled = makediscountprice.IsChecked;
                            grid.FindColumn("curmtaxprice").IsVisible = false;
                            grid.FindColumn("tax").IsReadOnly = true;
                            grid.FindColumn("tax").IsVisible = false;

                            grid.FindColumn("curmtaxprice").DesignVisible = false;
                            grid.FindColumn("tax").DesignVisible = false;
                        }
                        (OwningEdit.Form.FindControl("PriceBaseCode") as XWSelectorEdit).IsEnabled = false;
                        // Currency is locked together with the code box.
                        tempdropdown.IsEnabled = false;

                        // The grid and datatemp are cleared only after the user has confirmed.
                        grid.Clear();
                        datatemp.Clear();
                        // Cancel is set again, this time from inside the callback after the prompt
                        // has closed.
                        e.Cancel = true;
                    }
                        else
                        {
                            // Declined: no field or grid row is changed. flag false makes the next
                            // button click use the typed text as the filter.
                            flag = false;
                        }
                        };
                        // The prompt warns that the current page data will be cleared after
                        // choosing another price table and asks whether to continue. after
                        // receives the user's answer as a bool.
                        MessageBox.Confirm("重新选择价格表后，当前页面数据将清空，确定继续？", after);
                    }
                }
                else if (data.Count == 0 && edit.Text.Trim() != "")
                {
                    // No match: the trimmed text is kept as the edit's value in the
                    // DataController, Value and Text, and the event is cancelled. For example,
                    // "X9" with no record stays "X9", and BillID and the other fields are not
                    // touched. The outer check already guarantees the text is not blank.
                    edit.Form.DataController.SetValue(edit.DisplayField, edit.Text.Trim());
                    edit.Value = edit.Text.Trim();
                    edit.Text = edit.Text.Trim();
                    e.Cancel = true;
                }
                else
                {
                    // More than one match: no field is filled and e.Cancel is not set here. flag
                    // false makes the next click open the page filtered by the typed text, and
                    // datatemp keeps the list.
                    flag = false;
                }
            }
}

        /// <summary>
        /// Runs when a row is picked on the search page and applies it like a single Enter match.
        /// Both the code and name boxes are filled, whichever edit owns the selector. Unlike
        /// DoEnterPress, it never changes flag or datatemp.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            // SData is read from the search form before anything is changed here, and it is
            // returned in both branches.
            IHashObject SData = (IHashObject)e.Form.SaveData();
            // The as cast means the page's Action must be a SearchPriceBaseDataInfoAction, and its
            // selectRow must be an IHashObject with the same keys that DoEnterPress reads.
            object dataobj = (e.Form.Action as CarpaClient.Base.SearchPriceBaseDataInfoAction).selectRow;
            XWGrid grid = (XWGrid)OwningEdit.Form.FindControl("grid");
            // No saved rows: apply at once. The code box gets usercode and is disabled
            // immediately, and the name box gets fullname; both Value and Text are strings here.
            if (grid.SaveData().Count == 0)
            {
                (OwningEdit.Form.FindControl("PriceBaseCode") as XWSelectorEdit).Value = ((IHashObject)dataobj)["usercode"].ToString();
                (OwningEdit.Form.FindControl("PriceBaseCode") as XWSelectorEdit).Text = ((IHashObject)dataobj)["usercode"].ToString();
                (OwningEdit.Form.FindControl("PriceBaseCode") as XWSelectorEdit).IsEnabled=false;

                (OwningEdit.Form.FindControl("PriceBaseName") as XWSelectorEdit).Value = ((IHashObject)dataobj)["fullname"].ToString();
                (OwningEdit.Form.FindControl("PriceBaseName") as XWSelectorEdit).Text = ((IHashObject)dataobj)["fullname"].ToString();

                // BillID holds the picked row's id; the unit-price loop reads it back.
                HiddenField tempedit = (HiddenField)OwningEdit.Form.FindControl("BillID");
                tempedit.Value = ((IHashObject)dataobj)["id"];

                // Currency is matched by comparing cid strings, exactly as on the Enter path.
                DropDownEdit tempdropdown = (DropDownEdit)OwningEdit.Form.FindControl("Currency");
                int index = 0;
                foreach (ListItem item in tempdropdown.Items)
                {
                    object cidobj = item.Data;
                    if (((IHashObject)cidobj)["cid"].ToString() == ((IHashObject)dataobj)["cid"].ToString())
                    {
                        item.IsSelected = true;
                        tempdropdown.SelectedIndex = index;
                        break;
                    }
                    index++;
                }

                // Subsite, Explain and Comment each take the raw value as Value and its string
                // form as Text.
                XWSelectorEdit tempedit2 = (XWSelectorEdit)OwningEdit.Form.FindControl("Subsite");
                tempedit2.Value = ((IHashObject)dataobj)["stypeids"];
                tempedit2.Text = ((IHashObject)dataobj)["stypenames"].ToString();

                XWSelectorEdit tempedit3 = (XWSelectorEdit)OwningEdit.Form.FindControl("Explain");
                tempedit3.Value = ((IHashObject)dataobj)["explain"];
                tempedit3.Text = ((IHashObject)dataobj)["explain"].ToString();

                XWSelectorEdit tempedit4 = (XWSelectorEdit)OwningEdit.Form.FindControl("Comment");
                tempedit4.Value = ((IHashObject)dataobj)["comment"];
                tempedit4.Text = ((IHashObject)dataobj)["comment"].ToString();

                // Option boxes are set from the picked row's "1" flags. Free price also needs
                // SysData.IsFreeItem, and unit price also needs UserConfig.DoubleUnit.
                CheckBox makefreeprice = (CheckBox)OwningEdit.Form.FindControl("MakeFreePrice");
                CheckBox makeunitprice = (CheckBox)OwningEdit.Form.FindControl("MakeUnitPrice");
                CheckBox makediscountprice = (CheckBox)OwningEdit.Form.FindControl("MakeDiscountPrice");
                CheckBox maketaxprice = (CheckBox)OwningEdit.Form.FindControl("MakeTaxPrice");

                makefreeprice.IsChecked = (((IHashObject)dataobj)["freeprice"].ToString() == "1" && SysData.IsFreeItem) ? true : false;
                makeunitprice.IsChecked = (((IHashObject)dataobj)["unitprice"].ToString() == "1" && UserConfig.DoubleUnit) ? true : false;
                makediscountprice.IsChecked = (((IHashObject)dataobj)["discountprice"].ToString() == "1") ? true : false;
                maketaxprice.IsChecked = (((IHashObject)dataobj)["taxprice"].ToString() == "1") ? true : false;

                // All four boxes are disabled after being set.
                makefreeprice.IsEnabled = makeunitprice.IsEnabled = makediscountprice.IsEnabled = maketaxprice.IsEnabled = false;
                grid = (XWGrid)OwningEdit.Form.FindControl("grid");

                // itemid is shown right after fullname when free price is on, and hidden
                // otherwise.
                if (makefreeprice.IsChecked)
                {
                    grid.FindColumn("itemid").IsVisible = true;
                    grid.FindColumn("itemid").DisplayIndex = grid.FindColumn("fullname").DisplayIndex + 1;
                    grid.FindColumn("itemid").DesignVisible = true;
                }
                else
                {
                    grid.FindColumn("itemid").IsVisible = false;
                    grid.FindColumn("itemid").DesignVisible = false;
                }

                // Unit price on: the sale-unit fields are copied into munit, munitid and munitrate
                // while BillID is null or empty, then munit is placed one slot before baojiamode.
                if (makeunitprice.IsChecked)
                {
                    //单标单位有值，取 单标单位 及相关字段的值
                    for (int i = 0; i < grid.SaveData().Count; i++)
                    {
                        // A failing row is skipped and the loop continues.
                        try
                        {
                            IHashObject data = grid.GetRowData(i);
                            if (data == null)
                                continue;
                            if ((OwningEdit.Form.FindControl("BillID") as HiddenField).Value == null || (OwningEdit.Form.FindControl("BillID") as HiddenField).Value.ToString().Equals(""))
                            {
                                data["munit"] = data["saleunitname"];
                                data["munitid"] = data["saleunitid"];
                                data["munitrate"] = data["salemunitrate"];
                            }
                            grid.ModifyRowData(i, data, true);
                        }
                        catch (Exception error)
                        {

                        }
                    }

                    grid.FindColumn("munit").IsVisible = true;
                    grid.FindColumn("munit").DisplayIndex = grid.FindColumn("baojiamode").DisplayIndex - 1;
                    grid.FindColumn("munit").DesignVisible = true;
                }
                else
                {
                    grid.FindColumn("munit").IsVisible = false;
                    grid.FindColumn("munit").DesignVisible = false;
                }


                // Discount on: the discount columns are shown, baojiamode gets keys 0 and 1 (plus
                // 2 with tax), and rows are recalculated over SaveData().Count.
                if (makediscountprice.IsChecked)
                {
                    grid.FindColumn("baojiamode").IsEnabled = true;
                    grid.FindColumn("curmdiscountprice").IsVisible = true;
                    grid.FindColumn("discount").IsVisible = true;
                    grid.FindColumn("discount").IsReadOnly = false;

                    grid.FindColumn("curmdiscountprice").DesignVisible = true;
                    grid.FindColumn("discount").DesignVisible = true;

                    DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                    if (maketaxprice.IsChecked)
                    {
                        column.ListItems = "0=单价,1=折后单价,2=含税单价";
                    }
                    else
                    {
                        column.ListItems = "0=单价,1=折后单价";
                    }

                    for (int i = 0; i < grid.SaveData().Count; i++)
                    {
                        try
                        {
                            IHashObject data = grid.GetRowData(i);
                            if (data == null)
                                continue;
                            grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(data, makediscountprice.IsChecked, maketaxprice.IsChecked), true);

                        }
                        catch (Exception error)
                        {

                        }
                    }

                    grid.FindColumn("discount").DisplayIndex = grid.FindColumn("price").DisplayIndex + 1;
                    grid.FindColumn("curmdiscountprice").DisplayIndex = grid.FindColumn("xianjiamode").DisplayIndex - 1;
                }
                else
                {
                    // Discount off: key 1 is dropped, and baojiamode is enabled only when tax is
                    // on.
                    DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                    if (maketaxprice.IsChecked)
                    {
                        column.ListItems = "0=单价,2=含税单价";
                    }
                    else
                    {
                        column.ListItems = "0=单价";
                    }

                    grid.FindColumn("baojiamode").IsEnabled = maketaxprice.IsChecked;
                    grid.FindColumn("curmdiscountprice").IsVisible = false;
                    grid.FindColumn("discount").IsVisible = false;
                    grid.FindColumn("discount").IsReadOnly = true;

                    grid.FindColumn("curmdiscountprice").DesignVisible = false;
                    grid.FindColumn("discount").DesignVisible = false;
                }
                // Tax block: it sets baojiamode's final list and enabled state, then recalculates
                // rows over RowCount.
                if (maketaxprice.IsChecked)
                {
                    grid.FindColumn("baojiamode").IsEnabled = true;
                    grid.FindColumn("curmtaxprice").IsVisible = true;
                    grid.FindColumn("tax").IsVisible = true;
                    grid.FindColumn("tax").IsReadOnly = false;

                    DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                    if (makediscountprice.IsChecked)
                    {
                        column.ListItems = "0=单价,1=折后单价,2=含税单价";
                    }
                    else
                    {
                        column.ListItems = "0=单价,2=含税单价";
                    }

                    for (int i = 0; i < grid.RowCount; i++)
                    {
                        try
                        {
                            IHashObject data = grid.GetRowData(i);
                            if (data == null)
                                continue;
                            grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(data, makediscountprice.IsChecked, maketaxprice.IsChecked), true);
                        }
                        catch (Exception error)
                        {

                        }
                    }

                    // tax goes after price and curmtaxprice before xianjiamode; with discount on
                    // too, tax is placed last.
                    grid.FindColumn("tax").DisplayIndex = grid.FindColumn("price").DisplayIndex + 1;
                    grid.FindColumn("curmtaxprice").DisplayIndex = grid.FindColumn("xianjiamode").DisplayIndex - 1;

                    grid.FindColumn("curmtaxprice").DesignVisible = true;
                    grid.FindColumn("tax").DesignVisible = true;
                }
                else
                {
                    // Tax off: key 2 is dropped and the tax columns are hidden.
                    DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                    if (makediscountprice.IsChecked)
                    {
                        column.ListItems = "0=单价,1=折后单价";
                    }
                    else
                    {
                        column.ListItems = "0=单价";
                    }

                    grid.FindColumn("baojiamode").IsEnabled = makediscountprice.IsChecked;
                    grid.FindColumn("curmtaxprice").IsVisible = false;
                    grid.FindColumn("tax").IsReadOnly = true;
                    grid.FindColumn("tax").IsVisible = false;

                    grid.FindColumn("curmtaxprice").DesignVisible = false;
                    grid.FindColumn("tax").DesignVisible = false;
                }
                // Only Currency is disabled here, because the code box was already disabled at the
                // top of this branch.
                tempdropdown.IsEnabled = false;

                // The grid is cleared; datatemp is left as it is.
                grid.Clear();

            }
            else
            {
                // Saved rows exist, so the same steps wait for the confirm. A declined prompt
                // changes nothing and, unlike the Enter path, leaves flag unchanged.
                MessageBoxConfirmClosedHandler after = delegate(bool result)
                {
                    // Confirmed: the picked row is applied step for step as in the no-saved-rows
                    // branch.
                    if (result)
                    {
                        (OwningEdit.Form.FindControl("PriceBaseCode") as XWSelectorEdit).Value = ((IHashObject)dataobj)["usercode"].ToString();
                        (OwningEdit.Form.FindControl("PriceBaseCode") as XWSelectorEdit).Text = ((IHashObject)dataobj)["usercode"].ToString();
                        (OwningEdit.Form.FindControl("PriceBaseCode") as XWSelectorEdit).IsEnabled = false;

                        (OwningEdit.Form.FindControl("PriceBaseName") as XWSelectorEdit).Value = ((IHashObject)dataobj)["fullname"].ToString();
                        (OwningEdit.Form.FindControl("PriceBaseName") as XWSelectorEdit).Text = ((IHashObject)dataobj)["fullname"].ToString();

                        // BillID is set before the unit-price loop reads it.
                        HiddenField tempedit = (HiddenField)OwningEdit.Form.FindControl("BillID");
                        tempedit.Value = ((IHashObject)dataobj)["id"];

                        // First Currency item whose cid string matches is selected; with no match
                        // the selection stays unchanged.
                        DropDownEdit tempdropdown = (DropDownEdit)OwningEdit.Form.FindControl("Currency");
                        int index = 0;
                        foreach (ListItem item in tempdropdown.Items)
                        {
                            object cidobj = item.Data;
                            if (((IHashObject)cidobj)["cid"].ToString() == ((IHashObject)dataobj)["cid"].ToString())
                            {
                                item.IsSelected = true;
                                tempdropdown.SelectedIndex = index;
                                break;
                            }
                            index++;
                        }

                        XWSelectorEdit tempedit2 = (XWSelectorEdit)OwningEdit.Form.FindControl("Subsite");
                        tempedit2.Value = ((IHashObject)dataobj)["stypeids"];
                        tempedit2.Text = ((IHashObject)dataobj)["stypenames"].ToString();

                        XWSelectorEdit tempedit3 = (XWSelectorEdit)OwningEdit.Form.FindControl("Explain");
                        tempedit3.Value = ((IHashObject)dataobj)["explain"];
                        tempedit3.Text = ((IHashObject)dataobj)["explain"].ToString();

                        XWSelectorEdit tempedit4 = (XWSelectorEdit)OwningEdit.Form.FindControl("Comment");
                        tempedit4.Value = ((IHashObject)dataobj)["comment"];
                        tempedit4.Text = ((IHashObject)dataobj)["comment"].ToString();

                        // Option boxes are set from the row's flags, with the same system-setting
                        // conditions for free price and unit price.
                        CheckBox makefreeprice = (CheckBox)OwningEdit.Form.FindControl("MakeFreePrice");
                        CheckBox makeunitprice = (CheckBox)OwningEdit.Form.FindControl("MakeUnitPrice");
                        CheckBox makediscountprice = (CheckBox)OwningEdit.Form.FindControl("MakeDiscountPrice");
                        CheckBox maketaxprice = (CheckBox)OwningEdit.Form.FindControl("MakeTaxPrice");

                        makefreeprice.IsChecked = (((IHashObject)dataobj)["freeprice"].ToString() == "1" && SysData.IsFreeItem) ? true : false;
                        makeunitprice.IsChecked = (((IHashObject)dataobj)["unitprice"].ToString() == "1" && UserConfig.DoubleUnit) ? true : false;
                        makediscountprice.IsChecked = (((IHashObject)dataobj)["discountprice"].ToString() == "1") ? true : false;
                        maketaxprice.IsChecked = (((IHashObject)dataobj)["taxprice"].ToString() == "1") ? true : false;

                        makefreeprice.IsEnabled = makeunitprice.IsEnabled = makediscountprice.IsEnabled = maketaxprice.IsEnabled = false;
                        grid = (XWGrid)OwningEdit.Form.FindControl("grid");

                        if (makefreeprice.IsChecked)
                        {
                            grid.FindColumn("itemid").IsVisible = true;
                            grid.FindColumn("itemid").DisplayIndex = grid.FindColumn("fullname").DisplayIndex + 1;
                            grid.FindColumn("itemid").DesignVisible = true;
                        }
                        else
                        {
                            grid.FindColumn("itemid").IsVisible = false;
                            grid.FindColumn("itemid").DesignVisible = false;
                        }

                        // Unit-price copy runs while BillID is null or empty, then munit is placed
                        // before baojiamode.
                        if (makeunitprice.IsChecked)
                        {
                            //单标单位有值，取 单标单位 及相关字段的值
                            for (int i = 0; i < grid.SaveData().Count; i++)
                            {
                                try
                                {
                                    IHashObject data = grid.GetRowData(i);
                                    if (data == null)
                                        continue;
                                    if ((OwningEdit.Form.FindControl("BillID") as HiddenField).Value == null || (OwningEdit.Form.FindControl("BillID") as HiddenField).Value.ToString().Equals(""))
                                    {
                                        data["munit"] = data["saleunitname"];
                                        data["munitid"] = data["saleunitid"];
                                        data["munitrate"] = data["salemunitrate"];
                                    }
                                    grid.ModifyRowData(i, data, true);
                                }
                                catch (Exception error)
                                {

                                }
                            }

                            grid.FindColumn("munit").IsVisible = true;
                            grid.FindColumn("munit").DisplayIndex = grid.FindColumn("baojiamode").DisplayIndex - 1;
                            grid.FindColumn("munit").DesignVisible = true;
                        }
                        else
                        {
                            grid.FindColumn("munit").IsVisible = false;
                            grid.FindColumn("munit").DesignVisible = false;
                        }


                        // Discount columns and list keys, then a recalculation over
                        // SaveData().Count.
                        if (makediscountprice.IsChecked)
                        {
                            grid.FindColumn("baojiamode").IsEnabled = true;
                            grid.FindColumn("curmdiscountprice").IsVisible = true;
                            grid.FindColumn("discount").IsVisible = true;
                            grid.FindColumn("discount").IsReadOnly = false;

                            grid.FindColumn("curmdiscountprice").DesignVisible = true;
                            grid.FindColumn("discount").DesignVisible = true;

                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (maketaxprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价,1=折后单价";
                            }

                            for (int i = 0; i < grid.SaveData().Count; i++)
                            {
                                try
                                {
                                    IHashObject data = grid.GetRowData(i);
                                    if (data == null)
                                        continue;
                                    grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(data, makediscountprice.IsChecked, maketaxprice.IsChecked), true);

                                }
                                catch (Exception error)
                                {

                                }
                            }

                            grid.FindColumn("discount").DisplayIndex = grid.FindColumn("price").DisplayIndex + 1;
                            grid.FindColumn("curmdiscountprice").DisplayIndex = grid.FindColumn("xianjiamode").DisplayIndex - 1;
                        }
                        else
                        {
                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (maketaxprice.IsChecked)
                            {
                                column.ListItems = "0=单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价";
                            }

                            grid.FindColumn("baojiamode").IsEnabled = maketaxprice.IsChecked;
                            grid.FindColumn("curmdiscountprice").IsVisible = false;
                            grid.FindColumn("discount").IsVisible = false;
                            grid.FindColumn("discount").IsReadOnly = true;

                            grid.FindColumn("curmdiscountprice").DesignVisible = false;
                            grid.FindColumn("discount").DesignVisible = false;
                        }
                        // The tax block's list and enabled state are final, matching the discount
                        // block in all four cases.
                        if (maketaxprice.IsChecked)
                        {
                            grid.FindColumn("baojiamode").IsEnabled = true;
                            grid.FindColumn("curmtaxprice").IsVisible = true;
                            grid.FindColumn("tax").IsVisible = true;
                            grid.FindColumn("tax").IsReadOnly = false;

                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (makediscountprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价,2=含税单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价,2=含税单价";
                            }

                            // Recalculation bounded by RowCount, as on the other paths.
                            for (int i = 0; i < grid.RowCount; i++)
                            {
                                try
                                {
                                    IHashObject data = grid.GetRowData(i);
                                    if (data == null)
                                        continue;
                                    grid.ModifyRowData(i, PriceBaseDataRunner.GetPriceByBaojiaMode(data, makediscountprice.IsChecked, maketaxprice.IsChecked), true);
                                }
                                catch (Exception error)
                                {

                                }
                            }

                            grid.FindColumn("tax").DisplayIndex = grid.FindColumn("price").DisplayIndex + 1;
                            grid.FindColumn("curmtaxprice").DisplayIndex = grid.FindColumn("xianjiamode").DisplayIndex - 1;

                            grid.FindColumn("curmtaxprice").DesignVisible = true;
                            grid.FindColumn("tax").DesignVisible = true;
                        }
                        else
                        {
                            DropDownColumn column = (DropDownColumn)grid.FindColumn("baojiamode");
                            if (makediscountprice.IsChecked)
                            {
                                column.ListItems = "0=单价,1=折后单价";
                            }
                            else
                            {
                                column.ListItems = "0=单价";
                            }

                            grid.FindColumn("baojiamode").IsEnabled = makediscountprice.IsChecked;
                            grid.FindColumn("curmtaxprice").IsVisible = false;
                            grid.FindColumn("tax").IsReadOnly = true;
                            grid.FindColumn("tax").IsVisible = false;

                            grid.FindColumn("curmtaxprice").DesignVisible = false;
                            grid.FindColumn("tax").DesignVisible = false;
                        }
                        // Currency is locked; the code box was disabled at the start of the
                        // callback.
                        tempdropdown.IsEnabled = false;

                        // The grid is cleared only after the user confirms; datatemp is not
                        // touched.
                        grid.Clear();
                    }
                };

                // Same prompt as on the Enter path; after runs with the user's answer.
                MessageBox.Confirm("重新选择价格表后，当前页面数据将清空，确定继续？", after);
            }            
            
            // SData was read before either branch ran, so it holds the search form's saved data,
            // not the fields set here.
            return SData;
        }

	}
}
