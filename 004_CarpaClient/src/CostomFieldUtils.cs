/*
 * Manages user-defined "costom" fields, numbered costom1 to costomN, on forms, bill panels and
 * grids: it creates or updates the dynamic editors, binds values into them and reads values back
 * out, clears them, and enables or locks them. It also maps editor type names to the type keys
 * that are sent to the server. Instance members go through the CostomFieldServerProxy service, and
 * the static helpers create a throwaway instance when they need it. CreateCustomFiled runs its
 * editor setup only inside the service reply, so the editors may not exist yet when it returns.
 * Editors are found by the name "costom" + index, which ties every method to that naming scheme.
 */
namespace CarpaClient
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using CarpaClient.Base;
    using CarpaClient.Sale;
    using CarpaClient.Utils;
    using CarpaClient.Vch;
    using CarpaServer.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Browser;

    /// <summary>
    /// The attribute ties this form class to CostomFieldServerProxy, and the Service property below
    /// relies on that to cast its base service to that proxy type.
    /// </summary>
    [WebServiceProxyType(typeof(CostomFieldServerProxy))]
    public class CostomFieldUtils : Form
    {
        /// <summary>
        /// Subscribed to each custom editor's Change event in CreateCustomFiled. The delegate is
        /// read only when the service reply arrives, so only handlers attached before that moment
        /// get wired.
        /// </summary>
        public  event EventHandler onChange;

        /// <summary>
        /// Hides the base Service property and returns the base service cast to the typed proxy, so
        /// the callers in this class can reach its custom-field calls.
        /// </summary>
        public new CostomFieldServerProxy Service
        {
            get
            {
                return (CostomFieldServerProxy)base.Service;
            }
        }

        /// <summary>
        /// Appends one dynamic column captioned with the fixed text shown, and does nothing else to
        /// the grid.
        /// </summary>
        public static void AddGridCustomColumns(Form _form, DataGrid grid)
        {
            XWDynamicColumn ua = new XWDynamicColumn();
            ua.ColumnName = "附加信息";
            grid.Columns.Add(ua);
        }

        /// <summary>
        /// Walks every source row and, for each index from 1 to costomCount, writes that row's
        /// costomN string into the grid column named costomN. A missing key yields an empty string.
        /// Each later row writes over the ReplaceText set by an earlier one.
        /// </summary>
        public static void BindGridCustomColumns(Form _form, DataGrid grid, IList customSource, int costomCount)
        {
            for (int i = 0; i < customSource.Count; i++)
            {
                IHashObject item = customSource[i] as HashObject;
                for (int j = 1; j <= costomCount; j++)
                {
                    grid.Columns["costom" + j].ReplaceText = item.GetValue<string>("costom" + j, string.Empty);
                }
            }
        }

        /// <summary>
        /// Runs after a base-info edit form saves its layout. It works out the base type from the
        /// sender's form class, collects a definition for each visible costom editor among slots 1
        /// to 20, and sends them all to the server in one call.
        /// </summary>
        public void Baseinfo_SaveFormConfigSuccessed(object sender, EventArgs e)
        {
            // Collects one definition for each visible custom editor, and this list becomes the
            // payload of the save call.
            IHashObjectList list = new HashObjectList();
            // Stays empty when the sender matches none of the listed form types, and the save then
            // goes out with an empty base type.
            string baseType = string.Empty;
            if (sender is PtypeEditForm)
            {
                baseType = "ptype";
            }
            else if (sender is BtypeEditForm)
            {
                // The same edit form class serves two archives, so the exact window title decides
                // between btype and gtype.
                if ((sender as BtypeEditForm).Title == "基本信息  ●  客户档案")
                {
                    baseType = "btype";
                }
                else
                {
                    baseType = "gtype";
                }
            }
            else if (sender is AreaEditForm)
            {
                baseType = "areatype";
            }
            else if (sender is StypeEditForm)
            {
                baseType = "stype";
            }
            else if (sender is StockEditForm)
            {
                baseType = "ktype";
            }
            else if (sender is EmployeeEditForm)
            {
                baseType = "etype";
            }
            else if (sender is DeptEditForm)
            {
                baseType = "dtype";
            }
            // Slots 1 to 20 are checked regardless of how many editors the form holds, and a slot
            // with no control is skipped.
            for (int i = 1; i <= 20; i++)
            {
                HashObject item = new HashObject();
                // Only slots with a visible editor are recorded, so hidden editors are left out of
                // the saved definitions.
                if (((sender as Form).FindControl("costom" + i) != null) && ((sender as Form).FindControl("costom" + i) as EditBase).IsVisible)
                {
                    ((sender as Form).FindControl("costom" + i) as XWDynamicEdit).IsEnabled = false;
                    item["BaseType"] = baseType;
                    // Stores the slot number, so costom7 saves with CustomOrder 7.
                    item["CustomOrder"] = i;
                    XWDynamicEdit edit = ((sender as Form).FindControl("costom" + i) as XWDynamicEdit);
                    item["CustomerCaption"] = edit.Label;
                    // Folds several selector type names into one stored type. For example, bktype,
                    // bgtype and bctype all become btype, and ktype becomes stock.
                    switch (edit.TypeName)
                    {
                        case "stype":
                            item["CustomType"] = "stype";
                            break;

                        case "btype":
                            item["CustomType"] = "btype";
                            break;

                        case "bktype":
                            item["CustomType"] = "btype";
                            break;

                        case "bgtype":
                            item["CustomType"] = "btype";
                            break;

                        case "dtype":
                            item["CustomType"] = "department";
                            break;

                        case "etype":
                            item["CustomType"] = "employee";
                            break;

                        case "rtptype":
                            item["CustomType"] = "ptype";
                            break;

                        case "ktype":
                            item["CustomType"] = "stock";
                            break;

                        case "rtareatype":
                            item["CustomType"] = "areatype";
                            break;

                        case "bctype":
                            item["CustomType"] = "btype";
                            break;

                        default:
                            // A name that is not listed falls back by priority: Date editors
                            // first, then any type name containing __SelfDataType, which passes
                            // through unchanged, and text for everything else.
                            if (edit.EditKind.ToString() == "Date")
                            {
                                item["CustomType"] = "Date";
                            }
                            else if ((edit.TypeName != null) && edit.TypeName.Contains("__SelfDataType"))
                            {
                                item["CustomType"] = edit.TypeName;
                            }
                            else
                            {
                                item["CustomType"] = "text";
                            }
                            break;
                    }
                    list.Add(item);
                }
            }
            // The success callback is empty, so nothing on the client changes once the save
            // completes.
            this.Service.SaveBaseInfoBillColumnsDefines(list, baseType, delegate {
            });
        }

        /// <summary>
        /// Does nothing when the value source or the panel is null. Selector editors, which have
        /// BaseInfoTypeName set, take the id from costomN as Value and the display text from
        /// fullnameN. Other editors get costomN as plain Text.
        /// </summary>
        public static void BindCoustomFieldValues(Form _form, VPanel vPanel, IHashObject customFied, int costomCount)
        {
            if ((customFied != null) && (vPanel != null))
            {
                for (int i = 1; i <= costomCount; i++)
                {
                    XWDynamicEdit edit = vPanel.FindName("costom" + i) as XWDynamicEdit;
                    if (edit != null)
                    {
                        if (edit.BaseInfoTypeName != null)
                        {
                            // Both keys fall back to an empty string, so a missing value clears
                            // the selector instead of leaving its old content.
                            edit.Value = customFied.GetValue<string>("costom" + i, string.Empty);
                            edit.Text = customFied.GetValue<string>("fullname" + i, string.Empty);
                        }
                        else
                        {
                            edit.Text = customFied.GetValue<string>("costom" + i, string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets only Value on costom1 to costomN, and skips slots with no editor. Text is left as
        /// it is.
        /// </summary>
        public static void ClearCustomFiledValues(Form _form, VPanel vPanel, int costomCount)
        {
            for (int i = 1; i <= costomCount; i++)
            {
                XWDynamicEdit edit = vPanel.FindName("costom" + i) as XWDynamicEdit;
                if (edit != null)
                {
                    edit.Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// Blanks the text of every XWBaseInfoLabel found under the form.
        /// </summary>
        public static void ClearXWBaseInfoLabel(Form form)
        {
            foreach (XWBaseInfoLabel label in UIUtils.FindChildren<XWBaseInfoLabel>(form))
            {
                label.Text = string.Empty;
            }
        }

        /// <summary>
        /// Builds the save payload for a base record: basetype and typeid, plus costomN set to each
        /// found editor's Value. Editors are looked up on the whole form, and a missing slot adds
        /// no key, so with costomCount 3 and no costom2 the payload holds costom1 and costom3 only.
        /// </summary>
        public static IHashObject CoustomFiledBaseValue(Form _form, string typeid, string baseType, int costomCount)
        {
            IHashObject item = new HashObject();
            item["basetype"] = baseType;
            item["typeid"] = typeid;
            for (int i = 1; i <= costomCount; i++)
            {
                XWDynamicEdit edit = _form.FindControl<XWDynamicEdit>("costom" + i);
                if (edit != null)
                {
                    item["costom" + i] = edit.Value;
                }
            }
            return item;
        }

        /// <summary>
        /// Asks the server which of the type's custom slots carry the "r" flag, then makes sure
        /// costom1 to costomCount exist on the panel. Missing slots are created hidden, and
        /// existing ones are updated in place. Nothing happens when vPanel is null.
        /// </summary>
        public void CreateCustomFiled(Form _form, VPanel vPanel, string type, string billType, string basetype, int costomCount)
        {
            if (vPanel != null)
            {
                // Base records, marked by a non-empty basetype, read their display text from
                // basefullnameN, and bills read from fullnameN.
                string costomString = !string.IsNullOrEmpty(basetype) ? "base" : "";
                this.Service.GetIsExsitCustomAllDeleteData(type, billType, basetype, new WebServiceSucceedEventHandler<IList>(list =>
                {
                    for (int i = 1; i <= costomCount; i++)
                    {
                        XWDynamicEdit edit;
                        if (vPanel.FindName("costom" + i) == null)
                        {
                            edit = new XWDynamicEdit();
                            edit.Name = "costom" + i;
                            edit.DataField = "costom" + i;
                            edit.DisplayField = costomString + "fullname" + i;
                            edit.Label = "自定义" + i;
                            // New editors start hidden, and their layout or a later save decides
                            // whether they show.
                            edit.IsVisible = false;
                            edit.AllowModifyLabel = true;
                            // When the reply is non-empty, slot i reads entry i-1, so the list
                            // needs at least costomCount entries. A true "r" turns off both modify
                            // and delete for that slot.
                            if ((list != null) && (list.Count > 0))
                            {
                                edit.AllowModify = edit.AllowDelete = !(list[i - 1] as HashObject).GetValue<bool>("r");
                            }
                            edit.Width = 148;
                            edit.Change += this.onChange;
                            vPanel.Items.Add(edit);
                        }
                        else
                        {
                            edit = vPanel.FindName("costom" + i) as XWDynamicEdit;
                            edit.AllowModifyLabel = true;
                            if ((list != null) && (list.Count > 0))
                            {
                                edit.AllowModify = edit.AllowDelete = !(list[i - 1] as HashObject).GetValue<bool>("r");
                            }
                            // Existing editors receive the handler too, so a panel that already
                            // has its editors still reports changes.
                            edit.Change += this.onChange;
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Sets whether grids may add, modify or delete self-defined columns. Super admins get full
        /// rights, other users get none, and every grid that is present, including one named GridFy
        /// found on the form, is set the same way.
        /// </summary>
        public static void CostomAccessControl(IHashObject PageParams, GoodsBillUI Pack)
        {
            if (UserInfo.IsSuperAdmin)
            {
                // When isini is "1", the key is certainly present, so the expression below sets
                // all three flags to false. This branch then returns early and leaves GridRI and
                // GridFy unchanged.
                if (PageParams.GetValue<string>("isini", string.Empty) == "1")
                {
                    // The single main grid takes priority, and the in and out grids are set only
                    // when both are present and there is no main grid.
                    if (Pack.Grid != null)
                    {
                        (Pack.Grid as XWGrid).AllowAddSelfColumn = (Pack.Grid as XWGrid).AllowModifySelfColumn = (Pack.Grid as XWGrid).AllowDeleteSelfColumn = !PageParams.ContainsKey("isini");
                    }
                    else if ((Pack.GridIn != null) && (Pack.GridOut != null))
                    {
                        (Pack.GridIn as XWGrid).AllowAddSelfColumn = (Pack.GridOut as XWGrid).AllowAddSelfColumn = (Pack.GridIn as XWGrid).AllowModifySelfColumn = (Pack.GridOut as XWGrid).AllowModifySelfColumn = (Pack.GridIn as XWGrid).AllowDeleteSelfColumn = (Pack.GridOut as XWGrid).AllowDeleteSelfColumn = !PageParams.ContainsKey("isini");
                    }
                    return;
                }
                // The normal super-admin path sets each grid that exists on its own, so any mix of
                // Grid, GridIn, GridOut, GridRI and GridFy is handled.
                if (Pack.Grid != null)
                {
                    (Pack.Grid as XWGrid).AllowAddSelfColumn = true;
                    (Pack.Grid as XWGrid).AllowModifySelfColumn = true;
                    (Pack.Grid as XWGrid).AllowDeleteSelfColumn = true;
                }
                if (Pack.GridIn != null)
                {
                    (Pack.GridIn as XWGrid).AllowAddSelfColumn = true;
                    (Pack.GridIn as XWGrid).AllowModifySelfColumn = true;
                    (Pack.GridIn as XWGrid).AllowDeleteSelfColumn = true;
                }
                if (Pack.GridOut != null)
                {
                    (Pack.GridOut as XWGrid).AllowAddSelfColumn = true;
                    (Pack.GridOut as XWGrid).AllowModifySelfColumn = true;
                    (Pack.GridOut as XWGrid).AllowDeleteSelfColumn = true;
                }
                if (Pack.GridRI != null)
                {
                    (Pack.GridRI as XWGrid).AllowAddSelfColumn = true;
                    (Pack.GridRI as XWGrid).AllowModifySelfColumn = true;
                    (Pack.GridRI as XWGrid).AllowDeleteSelfColumn = true;
                }
                if (Pack.Form.FindControl<XWGrid>("GridFy") != null)
                {
                    Pack.Form.FindControl<XWGrid>("GridFy").AllowAddSelfColumn = true;
                    Pack.Form.FindControl<XWGrid>("GridFy").AllowModifySelfColumn = true;
                    Pack.Form.FindControl<XWGrid>("GridFy").AllowDeleteSelfColumn = true;
                }
            }
            else
            {
                // Other users have all three column rights turned off on each grid that is
                // present.
                if (Pack.Grid != null)
                {
                    (Pack.Grid as XWGrid).AllowAddSelfColumn = false;
                    (Pack.Grid as XWGrid).AllowModifySelfColumn = false;
                    (Pack.Grid as XWGrid).AllowDeleteSelfColumn = false;
                }
                if (Pack.GridIn != null)
                {
                    (Pack.GridIn as XWGrid).AllowAddSelfColumn = false;
                    (Pack.GridIn as XWGrid).AllowModifySelfColumn = false;
                    (Pack.GridIn as XWGrid).AllowDeleteSelfColumn = false;
                }
                if (Pack.GridOut != null)
                {
                    (Pack.GridOut as XWGrid).AllowAddSelfColumn = false;
                    (Pack.GridOut as XWGrid).AllowModifySelfColumn = false;
                    (Pack.GridOut as XWGrid).AllowDeleteSelfColumn = false;
                }
                if (Pack.GridRI != null)
                {
                    (Pack.GridRI as XWGrid).AllowAddSelfColumn = false;
                    (Pack.GridRI as XWGrid).AllowModifySelfColumn = false;
                    (Pack.GridRI as XWGrid).AllowDeleteSelfColumn = false;
                }
                if (Pack.Form.FindControl<XWGrid>("GridFy") != null)
                {
                    Pack.Form.FindControl<XWGrid>("GridFy").AllowAddSelfColumn = false;
                    Pack.Form.FindControl<XWGrid>("GridFy").AllowModifySelfColumn = false;
                    Pack.Form.FindControl<XWGrid>("GridFy").AllowDeleteSelfColumn = false;
                }
            }
        }

        /// <summary>
        /// Returns the service result straight away, and so blocks the caller until the proxy call
        /// returns.
        /// </summary>
        public string GetGoodsNumber(string serial, string ptypeid, string ktypeid)
        {
            return this.Service.GetGoodsNumber(serial, ptypeid, ktypeid);
        }

        /// <summary>
        /// Writes CustomerCaption, AscIds and CustomerType into the given object and returns that
        /// same object. The type name counts only for Selector editors, and any other kind falls to
        /// the default branch.
        /// </summary>
        public static Carpa.Collections.IHashObject GetBillSelectorTypeName(Carpa.Collections.IHashObject obj, Galbenia.Windows.Controls.XWDynamicEdit xwEdit)
        {
            string str = string.Empty;
            // Editors of other kinds leave str empty, so the switch below sends them to the
            // default branch.
            if (xwEdit.EditKind.ToString() == "Selector")
            {
                str = xwEdit.TypeName;
            }
            obj["CustomerCaption"] = xwEdit.Label;
            switch (str)
            {
                // AscIds is a string code for each selector group. bktype shares 2 with btype,
                // while bgtype gets 3 even though both store btype as CustomerType.
                case "stype":
                    obj["AscIds"] = "1";
                    obj["CustomerType"] = "stype";
                    break;

                case "btype":
                    obj["AscIds"] = "2";
                    obj["CustomerType"] = "btype";
                    break;

                case "bktype":
                    obj["AscIds"] = "2";
                    obj["CustomerType"] = "btype";
                    break;

                case "bgtype":
                    obj["AscIds"] = "3";
                    obj["CustomerType"] = "btype";
                    break;

                case "dtype":
                    obj["AscIds"] = "4";
                    obj["CustomerType"] = "department";
                    break;

                case "etype":
                    obj["AscIds"] = "5";
                    obj["CustomerType"] = "employee";
                    break;

                case "rtptype":
                    obj["AscIds"] = "6";
                    obj["CustomerType"] = "ptype";
                    break;

                case "ktype":
                    obj["AscIds"] = "7";
                    obj["CustomerType"] = "stock";
                    break;

                case "rtareatype":
                    obj["AscIds"] = "8";
                    obj["CustomerType"] = "areatype";
                    break;

                // Unlisted names, including bctype, give AscIds 0 and then the same Date,
                // __SelfDataType or text fallback that the save handler uses.
                default:
                    obj["AscIds"] = "0";
                    if (xwEdit.EditKind.ToString() == "Date")
                    {
                        obj["CustomerType"] = "Date";
                    }
                    else if ((str != null) && str.Contains("__SelfDataType"))
                    {
                        obj["CustomerType"] = str;
                    }
                    else
                    {
                        obj["CustomerType"] = "text";
                    }
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Maps a detail column type name to its stored type the same way the save handler does,
        /// except that there is no Date case. A null name reaches the default and returns text, and
        /// for example rtareatype returns areatype.
        /// </summary>
        public static string GetBillDetailSelectorTypeName(string typeName)
        {
            string str = string.Empty;
            switch (typeName)
            {
                case "stype":
                    str = "stype";
                    break;

                case "bktype":
                    str = "btype";
                    break;

                case "bgtype":
                    str = "btype";
                    break;

                case "btype":
                    str = "btype";
                    break;

                case "dtype":
                    str = "department";
                    break;

                case "etype":
                    str = "employee";
                    break;

                case "rtptype":
                    str = "ptype";
                    break;

                case "ktype":
                    str = "stock";
                    break;

                case "rtareatype":
                    str = "areatype";
                    break;

                default:
                    if ((typeName != null) && typeName.Contains("__SelfDataType"))
                    {
                        str = typeName;
                    }
                    else
                    {
                        str = "text";
                    }
                    break;
            }
            return str;
        }

        /// <summary>
        /// Returns true as soon as any of costom1 to costom20 on the panel is visible, and false
        /// for a null panel or when no slot is visible.
        /// </summary>
        public static bool IsHaveCostom(VPanel vPanel, string basetype)
        {
            bool flag = false;
            if (vPanel != null)
            {
                string str = !string.IsNullOrEmpty(basetype) ? "base" : "";
                for (int i = 1; i <= 20; i++)
                {
                    if (vPanel.FindName("costom" + i) != null)
                    {
                        XWDynamicEdit edit = vPanel.FindName("costom" + i) as XWDynamicEdit;
                        if (edit.IsVisible)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Sets up costom1 to costom16 for a bill. The temporary instance has no onChange handlers,
        /// so the editors it creates report no changes.
        /// </summary>
        public static void SetBillCustomIsDelete(Form form, VPanel vpanel, string billType)
        {
            new CostomFieldUtils().CreateCustomFiled(form, vpanel, "bill", billType, string.Empty, 0x10);
        }

        /// <summary>
        /// Sets IsEnabled on costom1 to costomCount, and skips missing slots and a null panel.
        /// </summary>
        public static void SetCustomFiledIsEnabled(Form _form, VPanel vPanel, bool isbool, int costomCount)
        {
            if (vPanel != null)
            {
                for (int i = 1; i <= costomCount; i++)
                {
                    XWDynamicEdit edit = vPanel.FindName("costom" + i) as XWDynamicEdit;
                    if (edit != null)
                    {
                        edit.IsEnabled = isbool;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the layout designer for pnlList and makes the panel visible if it is hidden. When
        /// the messaging helper exists, it first checks the online users and registers the
        /// configuring user, and only then does it open the designer.
        /// </summary>
        public static void ShowBillCustomDiag(Form from)
        {
            VPanel pnList = from.FindControl<VPanel>("pnlList");
            if (MainAction.iMNoSockUtils != null)
            {
                MainAction.iMNoSockUtils.Service.GetOnlineUsers(string.Empty, new WebServiceSucceedEventHandler<IList>(onLineUser =>
                {
                    if (onLineUser != null)
                    {
                        // The online user list goes to HaveVaildUser, and its result goes to
                        // CheckError along with the message that other staff are using the system,
                        // before the registration call is made.
                        UIUtils.CheckError(MainAction.iMNoSockUtils.HaveVaildUser(onLineUser), "有职员正在使用此系统，暂时不能配置单据自定义属性！");
                    }
                    // The designer opens only in the success callback of AddCustomConfigUser, so
                    // the registration comes before any editing.
                    new CostomFieldUtils().Service.AddCustomConfigUser(delegate {
                        XWClientUtils.FormDesign(from, "pnlList", false, string.Empty);
                        if (!pnList.IsVisible)
                        {
                            pnList.IsVisible = true;
                            pnList.Render();
                        }
                    });
                }));
            }
            else
            {
                // With no messaging helper, there is no user check and no registration, and the
                // designer opens at once.
                XWClientUtils.FormDesign(from, "pnlList", false, string.Empty);
                if (!pnList.IsVisible)
                {
                    pnList.IsVisible = true;
                    pnList.Render();
                }
            }
        }

        /// <summary>
        /// Asks every XWBaseInfoLabel under the form to refresh its displayed data, for example
        /// after the custom values change.
        /// </summary>
        public static void UpdataDisplayData(Form form)
        {
            foreach (XWBaseInfoLabel label in UIUtils.FindChildren<XWBaseInfoLabel>(form))
            {
                label.UpdataDisplayData();
            }
        }
    }
}
