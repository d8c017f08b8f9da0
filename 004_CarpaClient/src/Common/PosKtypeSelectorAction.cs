/*
 * Runs a dialog for choosing a single stock type from a layered grid, where rows with positive
 * sonnum are categories that open a child layer. A FilterStr page parameter or a typed filter
 * switches to a flat list and hides the layer buttons, and flag records that switch.
 * Double-clicking or pressing select returns a leaf in ReturnRowData and closes the dialog. An add
 * action passes the selected row to a shared routine for creating stock entries.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.Common.Proxy;
using System;

namespace CarpaClient.Common
{
    /// <summary>
    /// 销售类型选择器
    /// </summary>
    public class PosKtypeSelectorAction : PageAction<PosKtypeSelectorForm, PosKtypeSelectorServiceProxy>
    {
        public PosKtypeSelectorAction(PosKtypeSelectorForm form)
            : base(form)
        {
        }

        public PosKtypeSelectorAction()
        {
        }

        protected override PosKtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PosKtypeSelectorForm>("Common/PosKtypeSelector.gaml");
        }

        #region 设置xws来的销售类型子层
        /// <summary>
        /// Set by onLoading from FilterStr and by every doFilter call, and read through
        /// HasSearched.
        /// </summary>
        private bool flag = false;
        public override void Initialize()
        {
            base.Initialize();
            // Layer buttons are shown only when no FilterStr was passed in, matching the flag set
            // in onLoading.
            Form.btnPre.IsVisible = string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
            Form.btnNext.IsVisible = string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
        }
        /// <summary>
        /// 返回用的Object
        /// </summary>
        public IHashObject ReturnRowData { get; set; }

        /// <summary>
        /// 是否查询过
        /// </summary>
        public bool HasSearched
        {
            get { return flag; }
        }

        /// <summary>
        /// Xwgrid句柄
        /// </summary>
        public XWGrid XWGrid
        {
            get {return Form.grid ;}
        }

        /// <summary>
        /// 父类参数
        /// </summary>
        public string ParentIdParam
        {
            get
            {
                return Form.grid.ParentIdParam;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string TypeName
        {
            get
            {
                return "ktype";
            }
        }
        #endregion

        /// <summary>
        /// 开始载入数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onLoading(object sender, EventArgs e)
        {
            flag = !string.IsNullOrEmpty(PageParams.GetValue<string>("FilterStr"));
        }

        //根据输入过滤返回
        public void doFilter(object sender, EventArgs e)
        {
            // Convert.ToString turns a null filter into an empty string, so a cleared box counts
            // as no filter.
            string filtertext = Convert.ToString(Form.filter.Value);
            XWPrevLayerButton pre = Form.btnPre;
            XWNextLayerButton next = Form.btnNext;
            pre.IsVisible = next.IsVisible = string.IsNullOrEmpty(filtertext);
            // With no filter text the layer stack is cleared, so browsing starts again from the
            // top.
            if (string.IsNullOrEmpty(filtertext))
                Form.grid.ClearLayer();
            IHashObject param = new HashObject();
            // The query always starts at the root, with an empty parid, and sends only the filter
            // text.
            param["parid"] = string.Empty;
            param["filter"] = filtertext;
            Form.grid.Pager.Refresh(param);
            // The flag is set even when the filter is empty, so HasSearched stays true once any
            // filter has run.
            flag = true;
        }
        
        #region 行双击动作
        /// <summary>
        /// 行双击动作
        /// </summary>
        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject selectedrow = Form.grid.SelectedRowData;
            if (selectedrow == null)
                return;
            // Rows with sonnum zero or below are leaves; choosing one stores it and closes the
            // dialog.
            if (selectedrow.GetValue<int>("sonnum") <= 0)//双击选项
            {
                this.ReturnRowData = selectedrow;
                Form.DoOk();
            }
            else//双击进入子层
            {
                Form.btnNext.DoClick();
            }
        }
        public void doAddKtype(object sender, EventArgs e)
        {
            IHashObject selectedrow = Form.grid.SelectedRowData;
            // This tags the selected row so the shared add routine knows the request comes from
            // this selector. With no row selected, the add runs untagged in the current layer.
            if (selectedrow != null)
                selectedrow["posktypeadd"] = "1";
            BaseUtilsClient.doAddBaseInfo(Form, selectedrow, "Stock");

        }

        #endregion
   
        /// <summary>
        /// btnSelect事件
        /// </summary>
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // Select uses the same logic as a double-click, so a category opens its layer instead
            // of being returned.
            doRowDblClick(sender, e);
        }
    }


}
