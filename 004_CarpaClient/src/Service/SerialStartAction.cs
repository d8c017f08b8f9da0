/*
 * Drives the page for entering opening serial numbers. Initialize applies the configured filter
 * characters to both serial inputs. On load, the page closes with a message when the needClose
 * field holds an error flag. Serials can be added one at a time from the text box (also on Enter),
 * in bulk through a MultiInputSerialAction dialog, or by picking from an
 * InitPtypeSerialSelectAction list. Each path sends PageParams, or a clone of them, to the
 * service, passes the result's 're' value to CheckError, then clears the inputs and shows the
 * returned message and serial quantity. After an add, the grid is refreshed with an empty
 * querySerial filter only when showSerial is checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Vch;
using CarpaClient.Serial;
using MultiInputSerialAction = CarpaClient.Serial.MultiInputSerialAction;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class SerialStartAction : PageAction<SerialStartForm, SerialStartServiceProxy>
    {
        public SerialStartAction(SerialStartForm form) : base(form)
        {
        }

        public SerialStartAction()
        {
        }

        protected override SerialStartForm CreateForm()
        {
            // The layout comes from the gaml file at this relative path; the named controls used
            // below (serial, querySerial, grid and others) come from it.
            return GamlReader.LoadForm<SerialStartForm>("Service/SerialStart.gaml");
        }

        #region 初始化 Initialize
        public override void Initialize()
        {
            base.Initialize();

            //获得后剔除非法字符
            string filterChars = AppUtils.GetSerialFilterChars();
            // Both inputs share one filter, so a serial typed for entry and one typed as a search
            // keyword are stripped of the same characters.
            this.Form.serial.FilterChars = filterChars;
            this.Form.querySerial.FilterChars = filterChars;
            //设置序列号状态
            this.Form.iniSerialState.Text = Serials.getstate(Convert.ToInt32(this.PageParams.GetValue<string>("state", "0")));

           
        }
        #endregion
        #region 窗口事件
        /// <summary>
        /// 窗口Load事件
        /// </summary>
        public void DoFormLoaded(Object sender, EventArgs e)
        {
            // -1 means there is nothing to report, and a needClose value that does not parse as an
            // integer is treated the same way.
            int flag = -1;
            if (!int.TryParse(this.Form.needClose.Value.ToString(), out flag))
                flag = -1;
            string closeInfo = "";
            if (flag != -1)
            {
                // Example: needClose holding "2" gives flag 2, so the goods-information message is
                // shown. A value outside 0–3 leaves closeInfo empty, but the form still closes.
                switch (flag)
                { 
                    case 0:
                        closeInfo = "该商品未采用序列号强制管理，不能录入序列号！";
                        break;
                    case 1:
                        closeInfo = "仓库基本信息不正确！";
                        break;
                    case 2:
                        closeInfo = "商品基本信息不正确！";
                        break;
                    case 3:
                        closeInfo = "无法获得商品的期初信息！";
                        break;
                }
                // The form closes only in the callback, after the user dismisses the message.
                MessageBox.Show(closeInfo, () => { this.Form.Close(); });

            }
        }
        #endregion

        #region 自定义方法 doXxx
        /// <summary>
        /// 单个录入
        /// </summary>
        public void doAdd(Object sender, EventArgs e)
        {
            // A null Value is mapped to "" so that null and blank input both hit the empty check;
            // text of only spaces is not trimmed and passes.
            string serial = "";
            if (this.Form.serial.Value != null)
                //获得文本框里的输入
                serial = this.Form.serial.Value.ToString();
            if (serial == "")
            {
                (true).CheckError("序列号不能为空！");
                this.Form.serial.Focus();
                return;
            }
            //赋值
            this.PageParams["serial"] = serial;

            // The serial is written into the page's own PageParams rather than a copy, so the key
            // stays there after this call.
            this.Service.AddSerial(this.PageParams, (result) =>
                {
                    (result.GetValue<int>("re") != 0).CheckError(result["msg"].ToString());
                    this.Form.serial.Value = "";
                    this.Form.querySerial.Value = ""; 
                    this.Form.preDo.Text = result["msg"].ToString();
                    this.Form.iniSerialQty.Text = result["serialQty"].ToString();

                    // The empty querySerial makes the refresh list every serial instead of the
                    // last search result.
                    IHashObject pdata = new HashObject();
                    pdata["querySerial"] = "";
                    this.Form.querySerial.Value = "";
                    if (this.Form.showSerial.IsChecked)
                    {
                        // Focus goes back to the serial box after the refresh, ready for the next
                        // entry. When showSerial is unchecked, no refresh runs and focus is not
                        // moved here.
                        this.Form.grid.Pager.Refresh(pdata, () => { this.Form.serial.Focus(); });
                    }
                }
            );
             
        }
        /// <summary>
        /// 批量录入
        /// </summary>
        public void doMAdd(Object sender, EventArgs e)
        {
            //准备原始数据
            IHashObject data = this.Form.PageParams.Clone();
            // data is a clone, so writing the joined serials into it leaves the page's PageParams
            // unchanged.
            data["querySerial"] = "";

            //查询参数
            IHashObject pdata = new HashObject();
            pdata["querySerial"] = "";

            //查询界面
            MultiInputSerialAction action = Plug.ObjectFactory.Create<MultiInputSerialAction>(typeof(MultiInputSerialAction));
            // The dialog receives the count from serialCount, an empty billtype and ifserial "1".
            action.PageParams["serialcount"] = this.Form.serialCount.Value;//个数
            action.PageParams["billtype"] = "";
            action.PageParams["ifserial"] = "1";

            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                //拼接序列号
                string serial = action.returnserial;
                // If the dialog returns no serials, nothing is sent to the service.
                if (string.IsNullOrEmpty(serial))
                    return;
                //赋值
                data["serial"] = serial;

                this.Service.AddMuiSerial(data, (result) =>
                    {
                        (result.GetValue<int>("re") != 0).CheckError(result["msg"].ToString());
                        this.Form.serial.Value = "";
                        this.Form.querySerial.Value = "";
                        this.Form.preDo.Text = result["msg"].ToString();
                        this.Form.iniSerialQty.Text = result["serialQty"].ToString();
                        if(this.Form.showSerial.IsChecked)
                            this.Form.grid.Pager.Refresh(pdata);
                    }
                );
            };
        }
        /// <summary>
        /// 查询全部
        /// </summary>
        public void doQueryAll(Object sender, EventArgs e)
        {
            // Clears both the search box and the filter sent to the pager, so the grid lists all
            // rows.
            IHashObject data = new HashObject();
            data["querySerial"] = "";
            this.Form.querySerial.Value = "";
            this.Form.grid.Pager.Refresh(data);
        }
        /// <summary>
        /// 删除序列号
        /// </summary>
        public void doDel(Object sender, EventArgs e)
        {
            // The current ids and the dxType option are copied into PageParams so that the service
            // receives them together with the selected rows.
            this.PageParams["ptypeid"] = this.Form.ptypeid.Value.ToString();
            this.PageParams["ktypeid"] = this.Form.ktypeid.Value.ToString();
            this.PageParams["toKtypeid"] = this.Form.toKtypeid.Value.ToString();
            // btypeName is read from the form's SaveData result rather than from a control.
            this.PageParams["btypeName"] = this.Form.SaveData()["btypeName"].ToString();
            this.PageParams["dxType"] = this.Form.dxType.Value.ToString();
            (this.Form.grid.SelectedItems.Count < 1).CheckError("您没有选择任何序列号，请选择序列号！");
            this.Service.DelSerial(this.Form.grid.SelectedItems, this.PageParams, (result) =>
                {
                    // Only a non-zero delFlag counts as success; on zero, the grid and labels are
                    // left as they were.
                    if (result.GetValue<int>("delFlag") != 0)
                    { 
                        this.Form.grid.Pager.Refresh();
                        this.Form.preDo.Text="序列号删除成功！";
                        this.Form.iniSerialQty.Text = result["serialQty"].ToString(); ;
                    }
                }
            );
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            // A null box becomes "", which the next check rejects as an empty keyword.
            data["querySerial"] = this.Form.querySerial.Value ?? "";
            (data.ContainsKey("querySerial") && data["querySerial"].ToString() == "").CheckError("关键字不能为空");
            // The box is cleared before the refresh, so the keyword lives on only in the request
            // data.
            this.Form.querySerial.Value = "";
            this.Form.grid.Pager.Refresh(data);
        }
        #endregion


        #region 自定义事件 doXXX
        /// <summary>
        /// Pressing Enter in the input follows exactly the same path as the add button.
        /// </summary>
        public void OnAddEnter(object sender, Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            this.doAdd(sender, e);
        }
        /// <summary>
        /// 选择序列号（参考《序列号选择》界面：SerialSelect）
        /// </summary>
        public void doChoose(object sender, EventArgs e)
        {
            // The clone keeps the page's PageParams free of the serial key that the Ok handler
            // adds.
            IHashObject data = this.Form.PageParams.Clone();
            IHashObject pdata = new HashObject();
            pdata["querySerial"] = "";
            InitPtypeSerialSelectAction ation = Plug.ObjectFactory.Create<InitPtypeSerialSelectAction>(typeof(InitPtypeSerialSelectAction));
            // The selection dialog is scoped by the current ptypeid and stypeid values.
            ation.PageParams["ptypeID"] = this.Form.ptypeid.Value.ToString();
            ation.PageParams["stypeID"] = this.Form.stypeid.Value.ToString();
            ation.ExecuteModal();
            ation.Form.Ok += (sender2, e2) =>
            {
                string serial = string.Empty;
                System.Collections.IList list = ation.multSelectedData;
                // Each selected row's serial is followed by 'я' as a separator. Example: rows "A"
                // and "B" give "AяBя", and the trim below makes it "AяB".
                foreach (Object ob in list)
                {
                    IHashObject hash = ob as IHashObject;
                    serial = serial + hash["serial"]+'я';
                }
                // With no rows selected, serial stays "" and AddMuiSerial is still called with
                // that empty value, unlike doMAdd, which returns early.
                if (serial.Length > 0)
                {
                    serial = serial.Substring(0, serial.Length - 1);
                }
                data["serial"] = serial;
                this.Service.AddMuiSerial(data, (result) =>
                {
                    (result.GetValue<int>("re") != 0).CheckError(result["msg"].ToString());
                    this.Form.serial.Value = "";
                    this.Form.querySerial.Value = "";
                    this.Form.preDo.Text = result["msg"].ToString();
                    this.Form.iniSerialQty.Text = result["serialQty"].ToString();
                    if (this.Form.showSerial.IsChecked)
                        this.Form.grid.Pager.Refresh(pdata);
                }
            );
            };
        }
        #endregion
    }
}
