/*
 * Drives a product selector page. When the user selects, it reads the grid's selected row and
 * takes its "typeid". It asks the service asynchronously for that product's colour and size lists,
 * stores them, and then closes the form. Callers read SelectedRowData, ColorList and SizeList
 * through the interface once the page has closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Demo.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;


namespace CarpaClient.Demo
{
    public class PTypeSelectorPageDemoAction : PageAction<PTypeSelectorPageDemoForm, PTypeSelectorPageDemoServiceProxy>, IPTypeSelectorPageAction
    {
        #region 实现接口部分


        /// <summary>
        /// 获取被选中的商品行的对象。
        /// </summary>
        public IHashObject SelectedRowData
        {
            get;
            private set;
        }
        /// <summary>
        /// 获取商品的颜色列表。
        /// </summary>
        public System.Collections.IList ColorList
        {
            get;
            private set;
        }
        /// <summary>
        /// 获取数据的尺码列表。
        /// </summary>
        public System.Collections.IList SizeList
        {
            get;
            private set;
        }
        #endregion //实现接口部分

        #region 页面行为重定义
        /// <summary>
        /// 页面初始化后被直接调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        /// <summary>
        /// Does nothing when no row is selected, so the form stays open. SelectedRowData is still
        /// set to null in that case.
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            SelectedRowData = Form.grid.SelectedRowData;
            if (SelectedRowData != null)
            {
                string typeid = SelectedRowData.GetValue<string>("typeid");
                // The lists are filled only inside this callback, so Form.DoOk must stay inside
                // it. Otherwise the caller could read ColorList and SizeList before they are set.
                Service.GetColorSize(typeid, delegate(IHashObject hoData)
                {
                    if (hoData == null)
                    {
                        // A null reply is treated as a failed remote call rather than as an empty
                        // result.
                        throw new Exception("通过远程调用获取颜色尺码数据时失败。");
                    }

                    // A missing key yields an empty ArrayList instead of null, so callers can
                    // enumerate both lists without checking for null.
                    SizeList = hoData.ContainsKey("SizeList") ? hoData.GetValue<IList>("SizeList") : new System.Collections.ArrayList();
                    ColorList = hoData.ContainsKey("ColorList") ? hoData.GetValue<IList>("ColorList") : new System.Collections.ArrayList();
                    Form.DoOk();
                });
            }
        }

        #region 构造函数部分

        public PTypeSelectorPageDemoAction(PTypeSelectorPageDemoForm form)
            : base(form)
        { }

        public PTypeSelectorPageDemoAction()
        { }

        #endregion //构造函数部分

        #region 覆写/实现基类方法
        /// <summary>
        /// 读取并初始化窗体（Gaml）。
        /// </summary>
        /// <returns>窗体（Gaml）</returns>
        protected override PTypeSelectorPageDemoForm CreateForm()
        {
            // The form definition is loaded from this Gaml path relative to the client's
            // resources.
            return GamlReader.LoadForm<PTypeSelectorPageDemoForm>("Demo/PTypeSelectorPageDemo.gaml");
        }
        #endregion

    }
}
