/*
 * Walks a layered grid up and down one level at a time. Next opens the selected row's children by
 * refreshing the grid with its type id, pushing the current page index and the row's parid onto
 * two parallel stacks. Pre pops both stacks to reload the earlier level at the page it was on.
 * Both methods update the typePath label through GetPath after the grid has reloaded. For baseType
 * "16", they also set button visibility and fetch permission flags through baseLayerIntf.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using System.Collections.Generic;
using Button = Galbenia.Windows.Controls.Button;
using Label = Galbenia.Windows.Controls.Label;
namespace CarpaClient.Base
{
    public class LayerBaseTraveler
    {
        BaseLayerIntf baseLayerIntf;
        /// <summary>
        /// These defaults are replaced in every case, since the only constructor assigns every
        /// field.
        /// </summary>
        string SonnumFieldName = "sonnum";
        /// <summary>
        /// Key under which the level's id is sent in the grid query.
        /// </summary>
        string QueryParamsTypeIdFieldName = "btypeid";
        /// <summary>
        /// Grid column holding a row's own id, used as the next level's query value.
        /// </summary>
        string GridTypeIdFieldName = "typeid";
        string baseType = "";
        BaseUtilsClient baseClient = null;
        public LayerBaseTraveler(BaseLayerIntf baseLayerIntf, string SonnumFieldName, string QueryParamsTypeIdFieldName, string GridTypeIdFieldName, string baseType, BaseUtilsClient baseClient)
        {
            this.SonnumFieldName = SonnumFieldName;
            this.QueryParamsTypeIdFieldName = QueryParamsTypeIdFieldName;
            this.GridTypeIdFieldName = GridTypeIdFieldName;
            this.baseLayerIntf = baseLayerIntf;
            this.baseType = baseType;
            this.baseClient = baseClient;
        }

        /// <summary>
        /// The two stacks are pushed and popped together, so the same depth in each describes one
        /// earlier level.
        /// </summary>
        private System.Collections.Stack _pageIndexStack = new System.Collections.Stack();
        private System.Collections.Stack _pageParamStack = new System.Collections.Stack();
        public void Pre(Galbenia.Windows.Controls.DataGrid grid, Galbenia.Windows.Controls.Form form)
        {
            // An empty stack means no level has been opened, so there is nothing to go back to.
            // Only one stack is checked, because both always hold the same count.
            if (_pageParamStack.Count == 0) return;
            // This is the parid that Next pushed. For example, after opening row B (parid "A")
            // from page 3, Pre pops "A" and 3 and queries btypeid=A at page 3.
            string btypeid = (string)_pageParamStack.Pop();
            int pageIndex = (int)_pageIndexStack.Pop();
            IHashObject queryParams = new HashObject();
            queryParams[QueryParamsTypeIdFieldName] = btypeid;
            // The callback runs once the page has loaded, so the label and buttons follow the
            // level now shown.
            grid.Pager.RefreshPage(queryParams, pageIndex, delegate()
            {
                baseLayerIntf.GetPath(btypeid, delegate(string result)
                {
                    form.GetControl<Label>("typePath").Text = result;
                });

                if (baseType == "16")
                {
                    if (btypeid == "00000") //根目录
                    {
                        // At the root, the editing buttons and their spacer are hidden.
                        form.GetControl<HSpacer>("vs").IsVisible = false;
                        form.GetControl<Button>("btnPre").IsVisible = false;
                        form.GetControl<Button>("btnAdd").IsVisible = false;
                        form.GetControl<Button>("btnRep").IsVisible = false;
                        form.GetControl<Button>("btnEdit").IsVisible = false;
                        form.GetControl<Button>("btnCat").IsVisible = false;
                        form.GetControl<Button>("btnShowStopped").IsVisible = false;
                        form.GetControl<Button>("btnStop").IsVisible = false;
                        form.GetControl<Button>("btnDel").IsVisible = false;
                        form.GetControl<Button>("btnStart").IsVisible = false;
                    }
                    else
                    {
                        //取本类的权限
                        baseLayerIntf.getAtypesLimits(btypeid, "16", delegate(IHashObject result2)
                        {
                            // btnRep follows enableAdd, the same as btnAdd. Visibility is not set
                            // here, since Next already made these buttons visible on the way down.
                            form.GetControl<Button>("btnAdd").IsEnabled = result2.GetValue<bool>("enableAdd");
                            form.GetControl<Button>("btnRep").IsEnabled = result2.GetValue<bool>("enableAdd");
                            form.GetControl<Button>("btnEdit").IsEnabled = result2.GetValue<bool>("enableEdit");
                            form.GetControl<Button>("btnCat").IsEnabled = result2.GetValue<bool>("enableAddCategory");
                            form.GetControl<Button>("btnDel").IsEnabled = result2.GetValue<bool>("enableDelete");
                            form.GetControl<Button>("btnStop").IsEnabled = result2.GetValue<bool>("enableStop");
                            form.GetControl<Button>("btnPrint").IsEnabled = result2.GetValue<bool>("enablePrint");
                        });
                    }
                }
            });
        }
        public void Next(Galbenia.Windows.Controls.DataGrid grid, Galbenia.Windows.Controls.Form form)
        {

            IHashObject row = grid.SelectedRowData;
            // Nothing happens with no selection or with a row that has no children, and the stacks
            // stay unchanged.
            if (row == null || row.GetValue<int>(SonnumFieldName) == 0) return;

            IHashObject rparams = new HashObject();
            // The selected row's own id becomes the query value, so the grid lists that row's
            // children.
            rparams[QueryParamsTypeIdFieldName] = row.GetValue<string>(GridTypeIdFieldName);

            // parid is saved so Pre can requery the level that contains this row.
            string parid = row.GetValue<string>("parid");
            if (baseType == "16")
            {
                // View rights are checked for the parent id, not for the row being opened.
                baseLayerIntf.CheckView(parid, delegate(IHashObject result1)
                {
                    // CheckError stops here when view is denied, so the grid is not refreshed and
                    // the stacks are not pushed.
                    UIUtils.CheckError(!result1.GetValue<bool>("enableView"),"无此权限");
                    // Pushing inside the callback records a level only once the view check has
                    // passed.
                    _pageIndexStack.Push(grid.Pager.PageIndex);
                    _pageParamStack.Push(parid);
                    grid.Pager.Refresh(rparams, delegate()
                    {
                        baseLayerIntf.GetPath(row.GetValue<string>(GridTypeIdFieldName), delegate(string result)
                        {
                            form.GetControl<Label>("typePath").Text = result;
                        });
                                
                        // Any level below the root shows the buttons hidden at the root. btnStart
                        // is only shown when baseClient.showStopped is set, and otherwise its
                        // visibility is left as it was.
                        form.GetControl<Button>("btnPrint").IsVisible = true;
                        form.GetControl<HSpacer>("vs").IsVisible = true;
                        form.GetControl<Button>("btnPre").IsVisible = true;
                        form.GetControl<Button>("btnAdd").IsVisible = true;
                        form.GetControl<Button>("btnRep").IsVisible = true;
                        form.GetControl<Button>("btnEdit").IsVisible = true;
                        form.GetControl<Button>("btnCat").IsVisible = true;
                        form.GetControl<Button>("btnShowStopped").IsVisible = true;
                        form.GetControl<Button>("btnStop").IsVisible = true;
                        form.GetControl<Button>("btnDel").IsVisible = true;
                        if (baseClient.showStopped)
                        {
                            form.GetControl<Button>("btnStart").IsVisible = true;
                        }
                        

                        // Limits are requested for parid, the level just left, not for the type id
                        // now listed.
                        baseLayerIntf.getAtypesLimits(parid, "16", delegate(IHashObject result2)
                        {
                            form.GetControl<Button>("btnAdd").IsEnabled = result2.GetValue<bool>("enableAdd");
                            form.GetControl<Button>("btnRep").IsEnabled = result2.GetValue<bool>("enableAdd");
                            form.GetControl<Button>("btnEdit").IsEnabled = result2.GetValue<bool>("enableEdit");
                            form.GetControl<Button>("btnCat").IsEnabled = result2.GetValue<bool>("enableAddCategory");
                            form.GetControl<Button>("btnDel").IsEnabled = result2.GetValue<bool>("enableDelete");
                            form.GetControl<Button>("btnStop").IsEnabled = result2.GetValue<bool>("enableStop");
                            form.GetControl<Button>("btnPrint").IsEnabled = result2.GetValue<bool>("enablePrint");
                        });
                    });
                });
            }
            else
            {
                // Other base types skip the view check and button handling, and only move the grid
                // and the path label.
                _pageIndexStack.Push(grid.Pager.PageIndex);
                _pageParamStack.Push(parid);
                grid.Pager.Refresh(rparams, delegate()
                {
                    baseLayerIntf.GetPath(row.GetValue<string>(GridTypeIdFieldName), delegate(string result)
                    {
                        form.GetControl<Label>("typePath").Text = result;
                    });
                });
            }
        }
    }

}
