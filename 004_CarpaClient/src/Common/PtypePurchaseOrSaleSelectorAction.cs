/*
 * Runs a product selector whose grid supports checkbox multi-selection. doSelectRowData returns a
 * single row: it appends the selected row to selectedData and closes the form. doDataSelect
 * instead sets selectedData to the grid's SequenceSelectedItems and rejects the choice if any of
 * those rows has children. doMultSelectPtype copies selectedData into a target grid, one row per
 * recursive call. doDateSearch opens a date dialog and, on OK, stores the chosen dates in the page
 * parameters and reloads the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Controls.Primitives;
using EditControl = Galbenia.Windows.Controls.EditControl;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using Galbenia.Web;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
    public class PtypePurchaseOrSaleSelectorAction : PageAction<PtypePurchaseOrSaleSelectorForm, PtypePurchaseOrSaleSelectorServiceProxy>, IXWBaseInfoSelectorPage
    {
        public PtypePurchaseOrSaleSelectorAction(PtypePurchaseOrSaleSelectorForm form) : base (form) { }
        public PtypePurchaseOrSaleSelectorAction() : base() { }
        protected override PtypePurchaseOrSaleSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PtypePurchaseOrSaleSelectorForm>("Common/PtypePurchaseOrSaleSelector.gaml");
        }

        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 返回选择的数据

        /// <summary>
        /// Rows handed back from this selector; doSelectRowData appends to the list, while
        /// doDataSelect replaces the reference.
        /// </summary>
        public System.Collections.IList selectedData = new Carpa.Collections.HashObjectList();
        public void doSelectRowData(object sender, System.EventArgs e)
        {
            selectedData.Add(Form.grid.SelectedRowData);
            Form.DoOk();
        }
        //快速录单,选择商品信息
        public void doDataSelect(object sender, System.EventArgs e)
        {
            // At least one row must be selected, and CheckError is given a test against any
            // selected row with sonnum above 0 before DoOk runs.
            UIUtils.CheckError(Form.grid.SequenceSelectedItems.Count == 0, "请选择基本信息");

            #region 屏蔽父类相关处理
            selectedData = Form.grid.SequenceSelectedItems;
            for (int i = 0; i < Form.grid.SequenceSelectedItems.Count; i++)
            {
                HashObject selectedHashObject = Form.grid.SequenceSelectedItems[i] as HashObject;
                UIUtils.CheckError(selectedHashObject.GetValue<int>("sonnum", 0) > 0, "选择的商品信息中存在父类商品，请确认后重试");
            }
            #endregion
            Form.DoOk();
        }
        #endregion
        
        #region  按日期进行搜索

        /// <summary>
        /// 按日期进行搜索（链销商-买入方-代理商）
        /// </summary>
        public void doDateSearch(object sender, System.EventArgs e)
        {
            GetdateAction action = CarpaClient.Plug.ObjectFactory.Create<GetdateAction>(typeof(GetdateAction), new object[0]);
            action.PageParams["startdate"] = Form.PageParams["startdate"];
            action.PageParams["enddate"] = Form.PageParams["enddate"];
            // Runs only when the date dialog confirms; both dates are copied back as strings, then
            // the grid is cleared and the form refreshed with the new range in its page
            // parameters.
            action.Form.Ok += (o, ce) =>
                              {
                                  Form.PageParams["startdate"] = ((IHashObject)action.Form.SaveData())["startdate"].ToString();
                                  Form.PageParams["enddate"] = ((IHashObject)action.Form.SaveData())["enddate"].ToString();
                                  Form.grid.Clear();
                                  Form.Refresh();
                              };
            action.ExecuteModal();
        }
        #endregion
    
        #region 多选

        /// <summary>
        /// Index of the next row that doMultSelectPtype appends; as a field, its value carries over
        /// between calls.
        /// </summary>
        int rowIndex = 0;
        public void doMultSelectPtype(Galbenia.Windows.Controls.DataGrid grid)
        {
            if (selectedData != null && selectedData.Count > 0)
            {
                try
                {
                    // CheckCanAppend runs before every append, and any exception it throws is
                    // passed to the caller unchanged.
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    throw;
                }
                HashObjectList dataList = new HashObjectList();
                foreach (HashObject o in selectedData)
                {
                    dataList.Add(o);
                }
                // Each call appends one row and then recurses for the next. Example: three rows
                // starting at rowIndex 0 append rows 0, 1 and 2 over three calls and leave
                // rowIndex at 3.
                grid.AppendRowData(dataList[rowIndex]);
                rowIndex++;
                if (rowIndex < selectedData.Count)
                {
                    doMultSelectPtype(grid);
                }
            }
        }
        #endregion
    
        #region 使gride支持多选

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Only checking is limited: when the grid's SequenceSelectedItems count exceeds 50,
            // the change is cancelled with a message.
            if ((bool)e.Value == true)
            {
                Galbenia.Windows.Controls.DataGrid grid = Form.grid;
                IList selectedItems = grid.SequenceSelectedItems;
                if (selectedItems.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                    return;
                }
            }
        }
        #endregion

        #region IXWBaseInfoSelectorPage Members

        /// <summary>
        /// 获取表格对象
        /// </summary>
        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        /// <summary>
        /// 选择器是否有查询功能
        /// </summary>
        public bool HasSearched
        {
            get { return true; }
        }

        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        /// <summary>
        /// 返回当前选择器的名称，是一串以逗号分隔的字符串
        /// </summary>
        public string TypeName
        {
            get { return "purchasesaleptype"; }
        }
        #endregion

    }
}
