/*
 * Maintains the serial numbers for a starting balance through LendSerialStartServiceProxy. It adds
 * serials one at a time or in bulk, queries them into the grid and deletes the selected rows.
 * Initialize applies the application's serial filter characters to both text boxes. DoFormLoaded
 * closes the form after a message unless needClose holds a value other than "1". After an add or a
 * delete, the service's "msg" and "serialQty" are written back to the preDo and iniSerialQty
 * labels. Grid refreshes pass a "querySerial" key to the pager.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Vch;
using System.Windows.Controls;


namespace CarpaClient.Service
{
    public class LendSerialStartAction : PageAction<LendSerialStartForm, LendSerialStartServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string filterChars = AppUtils.GetSerialFilterChars();
            this.Form.serial.FilterChars = filterChars;
            this.Form.querySerial.FilterChars = filterChars;
           
        }
        public void DoFormLoaded(object sender, EventArgs e)
        {

            // Defaults to "1", so a null needClose value also shows the message and closes the
            // form.
            string isforceserial = "1";
            if (this.Form.needClose.Value != null) isforceserial = ((object)this.Form.needClose.Value).ToString();
            if (isforceserial == "1")
                MessageBox.Show("商品没有采用序列号强制管理，不能录入序列号！", () =>
                {
                    this.Form.Close();
                });
        

        }

        //增加序列号
        public void doAdd(object sender, EventArgs e)
        {
            // Replaces the filter characters set in Initialize with "[]" before the form is read.
            this.Form.serial.FilterChars = "[]";
            IHashObject data = this.Form.SaveData();
            data["querySerial"] = "";
            //判空,必须输入序列号
            if (data.ContainsKey("serial") && data["serial"].ToString() == "")
            {
                UIUtils.CheckAlert(true, "序列号不能为空！");
                this.Form.serial.Focus();
                return;
            }
            data["querySerial"] = "";
            // The refresh after an add uses its own parameters with an empty querySerial, not the
            // submitted form data.
            IHashObject pData = new HashObject();
            pData["querySerial"] = "";
            Service.AddSerial(data, result =>
            {
                //添加过程中，有异常的话给出提示
                UIUtils.CheckError(result.GetValue<int>("re") != 0, result["msg"].ToString());
                this.Form.serial.Value = "";
                this.Form.querySerial.Value = "";
                this.Form.preDo.Text =result["msg"].ToString();
                this.Form.iniSerialQty.Text =result["serialQty"].ToString();
                if (this.Form.showSerial.IsChecked)
                {
                    // The grid is reloaded only while showSerial is checked; after the reload,
                    // focus returns to the serial box for the next entry.
                    this.Form.grid.Pager.Refresh(pData, () => { this.Form.serial.Focus(); });
                }
            });



        
        }
        //增加序列号
        public void doMAdd(object sender, EventArgs e)
        {
  
            IHashObject data = this.Form.SaveData();
            data["querySerial"] = "";
            IHashObject pData = new HashObject();
            pData["querySerial"] = "";
            // The dialog gets the current serial count, an empty bill type and ifserial "0". Its
            // Ok handler is attached after ExecuteModal is called.
            MultiInputSerialAction action = ObjectFactory.Create<MultiInputSerialAction>(typeof(MultiInputSerialAction));
            action.PageParams["serialcount"] = this.Form.serialCount.Value;
            action.PageParams["billtype"] = "";
            action.PageParams["ifserial"] = "0";
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                string backserial = action.returnserial;
                // A null or empty return from the dialog ends here without calling the service.
                if (String.IsNullOrEmpty(backserial))
                    return;
                data["serial"] = backserial;
                Service.AddMuiSerial(data, result =>
                {
                    // A failure only raises an alert; the inputs, labels and grid keep their
                    // current state.
                    if (result.GetValue<int>("re") != 0)
                    {
                        UIUtils.CheckAlert(true, result["msg"].ToString());

                    }
                    else {

                        this.Form.serial.Value = "";
                        this.Form.querySerial.Value = "";
                        this.Form.preDo.Text = result["msg"].ToString();
                        this.Form.iniSerialQty.Text = result["serialQty"].ToString();
                        if (this.Form.showSerial.IsChecked)
                        {
                           
                            this.Form.grid.Pager.Refresh(pData);
                        }
                    }


                });
            };
        }

        //查询序列号
        public void doQuery(object sender, EventArgs e)
        {

            IHashObject data = new HashObject();
            // A null query box value becomes "", so the ToString check below is safe. The box is
            // cleared before validation, so even a rejected query empties it.
            data["querySerial"] = this.Form.querySerial.Value ?? "";
            this.Form.querySerial.Value = "";
            if (data.ContainsKey("querySerial") && data["querySerial"].ToString() == "")
            {
                UIUtils.CheckError(true, "请输入查询关键字！");
                return;
            }
            else
                this.Form.grid.Pager.Refresh(data);

        }

        //查询序列号
        public void doQueryAll(object sender, EventArgs e)
        {

            IHashObject data = new HashObject();
            data["querySerial"] = "";
            this.Form.querySerial.Value = "";
            this.Form.grid.Pager.Refresh(data);


        }





        //移除序列号
        public void doDel(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();

            // With no selected rows an error is shown and the service is not called.
            if (this.Form.grid.SelectedItems.Count < 1)
            {
                UIUtils.CheckError(true, "您没有选择任何序列号，请选择序列号！");
                return;
            }
            else {

             Service.DelSerial(this.Form.grid.SelectedItems, data, result =>
            {
                
                // The grid and labels change only when delFlag comes back true.
                if (result.GetValue<bool>("delFlag"))
                {
                    this.Form.grid.Pager.Refresh();
                    this.Form.preDo.Text = "序列号删除成功";
                    this.Form.iniSerialQty.Text = result["serialQty"].ToString();   
                }



            });
             }

        

        }

        /// <summary>
        /// Pressing Enter in the input runs the same path as the Add button.
        /// </summary>
        public void doEnterAdd(object sender, EnterPressEventArgs e)
        {
            doAdd(sender, e);
        }


        #region 序列号录入

        public LendSerialStartAction(LendSerialStartForm form) : base(form) { }
        public LendSerialStartAction() { }

        protected override LendSerialStartForm CreateForm()
        {
            return GamlReader.LoadForm<LendSerialStartForm>("Service/LendSerialStart.gaml");
            
        }
        #endregion
    }
}
