/*
 * Entry form for recording a serial number against a lend or borrow movement. Choosing a product
 * triggers two synchronous service checks that show or hide the item selector and the goods number
 * field. The item selector's picker is given the chosen product id when it opens. On confirm, the
 * selected radio button becomes billtype, flag and bflag codes, the optional item choice is split
 * into a bundle marker and an item id, and everything goes to SaveLendSerialData. The integer
 * status in the reply selects either a success message that resets the main fields or one of
 * several error messages.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Proxy = CarpaServer.Serial.Proxy;
using System.Windows.Browser;

namespace CarpaClient.Serial
{
    /// <summary>
    ///录入未入库登记
    /// </summary>
    public class LendSerialAddAction : PageAction<LendSerialAddForm, Proxy.LendSerialAddServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Sets which characters the serial box filters, using the shared list from AppUtils,
            // before the user can type.
            Form.serial.FilterChars = AppUtils.GetSerialFilterChars();
        }

        #region 命令

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void doConfirm(object sender, System.EventArgs e)
        {

           var queryParmas = Form.SaveData();
            // Appending an empty string turns a null value into "", so the server always gets a
            // string; the same is done for mngserial below.
            queryParmas["goodsnumber"] = Form.goodsnumber.Value + "";

      
            // These defaults apply when r1 is selected: billtype 17, flag 1, bflag 1.
            var billtype = 17;
            var flag = 1;
            var bflag = 1;
            // Each other radio button overrides the defaults. For example, r4 gives billtype 20,
            // flag 1, bflag 0, while r2 and r3 give 18 or 19 with both flags 0. The checks are
            // independent, so if more than one were checked, the last one tested would win.
            if (Form.r2.IsChecked)
            {
                billtype = 18;
                flag = 0;
                bflag = 0;
            }
            if (Form.r3.IsChecked)
            {
                billtype = 19;
                flag = 0;
                bflag = 0;
            }
            if (Form.r4.IsChecked)
            {
                billtype = 20;
                flag = 1;
                bflag = 0;
            }
            queryParmas["billtype"] = billtype;
            queryParmas["flag"] = flag;
            queryParmas["bflag"] = bflag;
            queryParmas["mngserial"] = Form.mngLendSerial.Value + "";
           
            // The item selector is shown only for products that need one. Its value is read as
            // "kind_id", and a leading "C" marks a bundle. A value without "_" sends an empty
            // item id.
            if (Form.selectitem.IsVisible)
            {
                string[] item = (Form.selectitem.Value + "").Split('_');
                var iscombined = item[0];
                if (iscombined == "C")
                {
                    queryParmas["iscombined"] = 1;//判断是否选套餐 套餐为1其余都为0
                }
                else {
                    queryParmas["iscombined"] =0;
                }
                queryParmas["itemid"] = item.Length > 1 ? item[1] : "";
            }
            Service.ShowWaiting(Form, "请稍候...");
            Service.SaveLendSerialData(queryParmas, delegate(IHashObject result)
            {
                // The server answers with intreturnvalue: 0 means saved, and any other value is an
                // error code handled below.
                var intreturnvalue = result.GetValue<int>("intreturnvalue");
               
                if (intreturnvalue == 0)
                {
                    // The callback passed with the success message puts the mode back to r1 and
                    // clears the main fields. goodsnumber and mngLendSerial are not cleared.
                    MessageBox.Show("录入序列号成功！",
                        delegate() { 
                            Form.r1.IsChecked = true; 
                            Form.bfullname.Value = ""; 
                            Form.pfullname.Value = ""; 
                            Form.kfullname.Value = "";
                            Form.serial.Value = "";
                            Form.selectitem.Value = "";
                        });
                }
                else
                {
                    // Codes -6 and -8 show the same text. A code with no case here shows nothing
                    // and leaves the form unchanged.
                    switch (intreturnvalue)
                    {
                        case 1:
                            MessageBox.Show("序列号在库存中已经存在！"); 
                            break;
                        case -1:
                            MessageBox.Show("录入序列号失败！");
                            break;
                        case -2:
                            MessageBox.Show("所选往来单位不正确，请确认后重试！");
                            break;
                        case -3:
                            MessageBox.Show("所选商品不正确，请确认后重试！");
                            break;
                        case -4:
                            MessageBox.Show("所选仓库不正确，请确认后重试！");
                            break;
                        case -5:
                            MessageBox.Show("商品没有借进过，请确认后重试！");
                            break;
                        case -6:
                            MessageBox.Show("商品借出的数量与序列号不匹配，请确认后重试！");
                            break;
                        case -7:
                            MessageBox.Show("商品没有借出过，请确认后重试！");
                            break;
                        case -8:
                            MessageBox.Show("商品借出的数量与序列号不匹配，请确认后重试！");
                            break;
                        case -9:
                            MessageBox.Show("该序列号在当前序列号库存中已存在，不允许再次入库，请确认后重试！");
                            break;
                        case -10:
                            MessageBox.Show("该序列号已经出库，不允许再次借出，请确认后重试！");
                            break;
                        case -11:
                            // The product name comes from the saved form values, and the required
                            // length comes from the reply's ptypeseriallen field.
                            MessageBox.Show("该序列号长度与【" + queryParmas["pfullname"] + "】商品的设置长度" + result.GetValue<int>("ptypeseriallen") + "不符，请确认后重试！");
                            break;
                    }
                }
                });
        }
        #endregion




        #region 功能方法
       /// <summary>
       /// 选择器onselected方法
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        internal void onselected(object sender, SelectorSelectedEventArgs e)
        {
            // The item selector is shown when CheckPtyeIsItem returns false for the chosen product
            // and hidden otherwise. In both cases its text is cleared so an earlier choice does
            // not carry over.
            if (!Service.CheckPtyeIsItem(Form.pfullname.Value + ""))
            {
                
                Form.selectitem.IsVisible = true;
                Form.selectitem.Text = "";
            }
            else
            {
                
                Form.selectitem.IsVisible = false;
                Form.selectitem.Text = "";
            }

            // The goods number field follows the opposite sense: it is shown when
            // CheckPtyeGoodsNumber returns true.
            if (Service.CheckPtyeGoodsNumber(Form.pfullname.Value + ""))
            {

                Form.goodsnumber.IsVisible = true;
                Form.goodsnumber.Text = "";
            }
            else
            {

                Form.goodsnumber.IsVisible = false;
                Form.goodsnumber.Text = "";
            }
          
           
            
        }

        /// <summary>
        /// 改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void onchange(object sender, System.EventArgs e) {
            // With no product chosen, both optional fields are hidden and cleared. Otherwise
            // onselected reruns the service checks; it can be called with nulls because it ignores
            // its sender and event arguments.
            if (string.IsNullOrEmpty(Form.pfullname.Value + ""))
            {
                Form.selectitem.IsVisible = false;
                Form.goodsnumber.IsVisible = false;
                Form.selectitem.Text = "";
                Form.goodsnumber.Text = "";
            }
            else { onselected(null,null); }
        }
        /// <summary>
        /// 初始化选择器方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void onInit(object sender, SelectorInitEventArgs e) {
            ((XWSelectorEdit)sender).SelectorPageParams["ptypeid"] = Form.pfullname.Value + "";
        }

        /// <summary>
        /// 回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void onenterpress(object sender, EnterPressEventArgs e)
        {
        }
        #endregion
        public LendSerialAddAction(LendSerialAddForm form) : base(form)
        {
        }

        public LendSerialAddAction() { }

        #region 其他方法
		/// <summary>
		/// 创建表单对象
		/// </summary>
		/// <returns>表单对象</returns>
		protected override LendSerialAddForm CreateForm()
		{
			return GamlReader.LoadForm<LendSerialAddForm>("Serial/LendSerialAdd.gaml");
		}

		#endregion
	}
}
