/*
 * Drives the stock-age detail report page. Initialize runs the base setup and then labels the
 * eight assist fields from a type list that the server context supplies. ShowData requires a
 * warehouse to be chosen, then reloads the grid pager with the form's saved condition values. The
 * bill handlers read vchtype and vchcode from the selected row and open that bill unless the row
 * is opening data. BranchChanged clears the warehouse selector when the branch is emptied, and
 * CreateForm loads the page layout from a gaml file.
 */
using System;
using System.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using CarpaClient.Commission;
using CarpaClient.vch;
using System.Collections.Generic;

namespace CarpaClient.Report
{
	/// <summary>
	/// StockAgeDetail
	/// </summary>
	[Carpa.Serializable("CarpaClient.Report.StockAgeDetailAction")]
    public class StockAgeDetailAction : PageAction<StockAgeDetailForm, StockAgeDetailServiceProxy>
    {
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="form"></param>
		public StockAgeDetailAction(StockAgeDetailForm form) : base(form){}

		/// <summary>
		/// 无参构造函数
		/// </summary>
		public StockAgeDetailAction(){}

		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			// Base initialization runs first; InitAttribType then rewrites labels on controls of
			// Form.
			base.Initialize();

             //初始化辅助属性               
            InitAttribType();
		}
        /// <summary>
        /// 按页面参数初始化默认值
        /// </summary>
        void InitDefaultValues()
        {
            // Each page parameter key is looked up as a control name on the form, and keys with no
            // matching control are skipped by the null check.
            foreach (string key in PageParams.Keys)
            {
                object value = Form.FindControl(key);

                if (value != null)
                {
                    if (value is XWSelectorEdit)
                    {
                        // The parameter must hold a code and a text joined by "|||", for example
                        // "'001'|||Main", which gives Value 001 with its single quotes trimmed and
                        // Text Main. With RemoveEmptyEntries, a value that has no text part leaves
                        // buf with one element, so the buf[1] read has nothing to return.
                        string[] buf = PageParams.GetValue<string>(key).Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
                        //一般来说默认按编号占位选择，如果是引用按名称（PageParams）传来，请在Split后trim掉头尾的单引号
                        (value as XWSelectorEdit).InitBindText = true;
                        (value as XWSelectorEdit).Value = buf[0].Trim('\'');
                        (value as XWSelectorEdit).Text = buf[1];
                        // The same trimmed code is written into the data controller, so the saved
                        // query data matches what the selector shows.
                        Form.DataController.SetValue((value as XWSelectorEdit).DataField, buf[0].Trim('\''));
                    }
                    else if (value is CheckBox)
                    {
                        // A checkbox parameter is read as a bool and copied straight into
                        // IsChecked.
                        bool str = PageParams.GetValue<bool>(key);
                        (value as CheckBox).IsChecked = str;
                    }

                }
            }
            
        }
        /// <summary>
        /// 初始化辅助属性
        /// </summary>
        void InitAttribType()
        {
            // The list must hold at least eight entries, each with a "fullname" key; entries 0 to
            // 7 map in order to assist1 to assist8.
            IList typeList = ServerContext["AssisttypeList"] as IList;
            IHashObject assist1 = (IHashObject)typeList[0];
            IHashObject assist2 = (IHashObject)typeList[1];
            IHashObject assist3 = (IHashObject)typeList[2];
            IHashObject assist4 = (IHashObject)typeList[3];
            IHashObject assist5 = (IHashObject)typeList[4];
            IHashObject assist6 = (IHashObject)typeList[5];
            IHashObject assist7 = (IHashObject)typeList[6];
            IHashObject assist8 = (IHashObject)typeList[7];
            // Each label is the full name followed by a full-width colon, so "Color" becomes
            // "Color：".
            Form.assist1.Label = string.Format("{0}：", assist1["fullname"].ToString());
            Form.assist2.Label = string.Format("{0}：", assist2["fullname"].ToString());
            Form.assist3.Label = string.Format("{0}：", assist3["fullname"].ToString());
            Form.assist4.Label = string.Format("{0}：", assist4["fullname"].ToString());
            Form.assist5.Label = string.Format("{0}：", assist5["fullname"].ToString());
            Form.assist6.Label = string.Format("{0}：", assist6["fullname"].ToString());
            Form.assist7.Label = string.Format("{0}：", assist7["fullname"].ToString());
            Form.assist8.Label = string.Format("{0}：", assist8["fullname"].ToString());
        }

        /// <summary>
        /// 显示查询结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Extra.Partial.Policies", "PP0005:AvoidUsingInnerMemberInDelegateRule", Justification = "Generated")]
        internal void ShowData(object sender, EventArgs e)
        {
            // The error fires when the warehouse value is null, empty or not a string, because the
            // "as string" cast turns a non-string value into null.
            UIUtils.CheckError(string.IsNullOrEmpty((Form.FindControl<XWSelectorEdit>("ktypeid") as XWSelectorEdit).Value as string), "仓库为必选项，请选择仓库后再进行查询");
            // SaveData collects the form's condition values, and the pager reloads the grid with
            // them.
            Form.grid.Pager.Refresh(Form.SaveData());
        }
        /// <summary>
        /// 显示单据信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Extra.Partial.Policies", "PP0005:AvoidUsingInnerMemberInDelegateRule", Justification = "Generated")]
        internal void ShowBillDetail(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;
            if (selectData == null) return;
            // A missing vchtype defaults to "0" and a missing vchcode to 0. Either default marks
            // an opening-balance row that has no bill, so vchtype "11" with vchcode 0 is rejected.
            string vchType = selectData.GetValue<string>("vchtype", "0");
            int vchCode = selectData.GetValue<int>("vchcode", 0);
            UIUtils.CheckError(vchType.Equals("0") || vchCode == 0, "期初数据，无相关单据信息可调阅");

            VchUtils_OperateBill.ShowBill(vchType, vchCode);
        }
        /// <summary>
        /// 双击调阅单据
        /// </summary>
        internal void DoubleClick(object sender, EventArgs e)
        {
            // Same lookup and check as ShowBillDetail, reached by a double click on a row.
            IHashObject selectData = Form.grid.SelectedRowData;
            if (selectData == null) return;
            string vchType = selectData.GetValue<string>("vchtype", "0");
            int vchCode = selectData.GetValue<int>("vchcode", 0);
            UIUtils.CheckError(vchType.Equals("0") || vchCode == 0, "期初数据，无相关单据信息可调阅");
            VchUtils_OperateBill.ShowBill(vchType, vchCode);
        }
        /// <summary>
        /// 单据信息提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowHint(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Every row that the mouse enters shows the same hint text.
            e.Hint = "双击调阅单据";
        }
        /// <summary>
        /// 点击分店选择器后，触发当前分店改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void BranchChanged(object sender, EventArgs e)
        {
            // An empty branch clears both the text and the value of the warehouse selector, so no
            // warehouse picked under the old branch stays selected.
            if (string.IsNullOrEmpty(Form.branchid.Value.ToString()))
            {
                Form.ktypeid.Text = "";
                Form.ktypeid.Value = "";
            }
        }

        /// <summary>
        /// 加载页面
        /// </summary>
        protected override StockAgeDetailForm CreateForm()
        {
            // The layout is read from the gaml file at this relative path.
            return GamlReader.LoadForm<StockAgeDetailForm>("Report/StockAgeDetail.gaml");
        }
	}
}
