/*
 * Lets a user pick a cargo entry within a chosen warehouse and stores it in the edit and the
 * grid's selected row. There are two ways to pick one: typing a name and pressing Enter, or using
 * a selector page. KTypeId must be set by the caller first. DoButtonClick sends it along with
 * fixed page parameters, DoEnterPress resolves typed text directly through a server query, and
 * DoSelectorSelected copies the first row the page returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using System.Reflection.Emit;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
    /// <summary>
    /// carpa配置型xwselector初始化类
    /// </summary>
    public class CargoSelectorInit : XWSelector
    {
        public CargoDAfterRunner AfterRunner { get; set; }
        public  String KTypeId;
        public DataGrid grid { get; set; }
        /// <summary>
        /// Only this constructor sets KTypeId to empty; the two-argument one leaves it null, and
        /// the IsNullOrEmpty check in DoButtonClick rejects both.
        /// </summary>
        public CargoSelectorInit()
            : this(null, null)
        {
            KTypeId = string.Empty;
        }
        public CargoSelectorInit(DataGrid grid, CargoDAfterRunner AfterRunner)
        {
            this.grid = grid;
        }

        /// <summary>
        /// 加载页面
        /// </summary>
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            // Stops with an error before any parameter is set when no warehouse id is known.
            UIUtils.CheckError(string.IsNullOrEmpty(KTypeId), "请先选择仓库！");
            // Text counts as a filter only after editing followed by Enter; a button click sends
            // an empty filter.
            string text = (edit.IsEnterPressed && edit.IsTextChanged) ? edit.Text : "";
            edit.SelectorPageParams["filter"] = text;
            edit.SelectorPageParams["ktypeid"] = KTypeId;
            edit.SelectorPageParams["billtype"] = 11; 
            edit.SelectorPageParams["ptypeid"] = "";
            edit.SelectorPageParams["itemid"] = "";
            edit.SelectorPageParams["iscombined"] = "";
            edit.SelectorPageParams["goodsnumber"] = "";
            edit.SelectorPageParams["goodsnumberprice"] = "";
            edit.SelectorPageParams["iszero"] = 0;
            edit.SelectorPageParams["isshowstock"] = false;
            edit.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Common/CargoSelector.gaml";
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            // Unchanged non-empty text means the current value is kept, so the key is cancelled
            // without a server call.
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }

            if (edit.Text != "")
            {
                string filterstr = edit.Text;
                string ktypeid = this.KTypeId;
                // The query sends the typed text, the warehouse id and a fixed cargo value of
                // "-1".
                HashObject header = new HashObject(new string[] { "filterstr", "ktypeid", "cargo" }, filterstr, ktypeid, "-1");
                IHashObject rd;
                rd = new BillPublicServiceProxy().QueryCargoInfo(header);

                // No match: show an alert, cancel the key and keep focus on the edit so the user
                // can retype.
                if (rd == null)
                {
                    UIUtils.CheckAlert(true, "系统没有该货位或者该货位不在您权限范围内！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
                // A usercode of "*" skips the direct fill and falls through to the mock event
                // handling below.
                if (rd["usercode"].ToString() != "*")
                {
                    edit.Value = rd["cargoid"];
                    edit.Text = rd.GetValue<string>("fullname");
                    HashObject orderBean = new HashObject();
                    orderBean[edit.DataField] = rd["cargoid"];
                    orderBean[edit.DisplayField] = rd["fullname"];
                    // Key names depend on the data field: DataField "InCargoId" lowercases to
                    // incargoid, so the warehouse goes to ktypeid2 and kfullname2; any other field
                    // uses ktypeid and kfullname.
                    string suff = edit.DataField.ToLower() == "incargoid" ? "2" : "";
                    orderBean["ktypeid" + suff] = rd["ktypeid"];
                    orderBean["kfullname" + suff] = rd["kfullname"];
                    // The edit is always filled, but the grid row is merged only when a grid was
                    // supplied.
                    if (grid != null)
                    {
                        IHashObject md = grid.SelectedRowData ?? new HashObject();
                        orderBean.CopyTo(md);
                        grid.ModifySelectedRowData(md);
                    }
                    e.Cancel = true;
                    e.FocusNext = true;
                    return;
                }
            }
           // Reached for empty text or a "*" usercode; e takes Cancel and FocusNext from the
           // wrapper built around it.
           MockSelectorEnterPressEventArgs args = new MockSelectorEnterPressEventArgs(e);
            args.Edit = OwningEdit;
            e.Cancel = args.Cancel;
            e.FocusNext = args.FocusNext;
        }


        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction action = e.Form.Action;
            IList returnRowDataList = new HashObjectList();
            var edit = OwningEdit;
            // Only the first returned row is used, and grid must be set here because its selected
            // row is read directly.
            IHashObject bean = (action as CargoSelectorAction).ReturnRowDataList[0] as IHashObject;
            IHashObject md = grid.SelectedRowData ?? new HashObject();
            // Keys are lowercased, and the display value comes from the row's fullname.
            md[edit.DataField.ToLower()] = bean[edit.DataField.ToLower()];
            md[edit.DisplayField.ToLower()] = bean["fullname"];
            grid.ModifySelectedRowData(md);
            return null;
        }
    }
}
