/*
 * Edits or adds a car record. Initialize snapshots the form's data once it loads and fills the
 * reception date for new records. doOk validates the plate number and car type, asks the server
 * whether the plate already exists, checks the driver, and then routes to Save or Add by the
 * isEdit page parameter. After an add, the form is reset from the snapshot with an auto-numbered
 * plate so the next car can be entered at once. doLoaded locks the form when enableEdit is not
 * set, and Enter in the driver box resolves typed text to a single driver.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer.CarMgr.Proxy;

using CarpaClient.Utils;

namespace CarpaClient.CarMgr
{
    public class CarEditAction : PageAction<CarEditForm, CarEditServiceProxy>
    {
        /// <summary>
        /// Holds a clone of the form data taken on Loaded; AddData resets the form from it, so it
        /// must be set before any add completes.
        /// </summary>
        private IHashObject oldData;

        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
            this.Form.Loaded += (sender, e) =>
            {
                oldData = ((IHashObject)Form.DataSource).Clone();
            };
            if (PageParams.GetValue<string>("isAdd") == "1")
                this.Form.edReceptiondate.Text = SysData.CruDate;
        }

        #endregion Initialize

        #region UI Events

        public void doOk(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.edPlatenumber.Text == "", "车牌号不能为空");
            UIUtils.CheckError(Form.edCartype.Text == "", "车型不能为空");

            var data = Form.SaveData();
            Service.AutoDisableOwningForm = true;
            // This duplicate check is asynchronous, and the typeid page parameter is passed along
            // with the form data. The callback receives an empty string when no matching car
            // exists, and any other result is treated as a duplicate.
            Service.IsExisitsSameCar(data, PageParams.GetValue<string>("typeid"), result1 =>
            {
                // The driver check runs inside the callback after the plate check, so an invalid
                // driver stops the save even when the plate is unique.
                if (Service.checkDriver(data.GetValue<string>("etypeid")))
                {
                    if (result1 == "")
                    {
                        if (PageParams.GetValue<string>("isEdit") == "1")
                            EditData(data);
                        else
                            AddData(data);
                    }
                    else
                    {
                        // Returns focus to the plate box once the user closes the message, so the
                        // plate can be retyped.
                        MessageBoxShowClosedHandler closediw = () => { Form.edPlatenumber.Focus(); };
                        MessageBox.Show("已存在相同的车牌号码，请重新输入车牌号！", closediw);
                    }
                }
                else
                    MessageBox.Show("该驾驶员不是一个有效的内部职员,或者该职员不在您的管辖范围内");
            });
        }

        public void AddData(IHashObject data)
        {
            Service.Add(data, (succes2) =>
            {
                MessageBox.Show("基本信息添加成功!", () =>
                {
                    // Works on a copy so the snapshot stays reusable for further adds; the plate
                    // becomes whatever AutoNumber derives from the plate just saved.
                    IHashObject oldData1 = oldData.Clone();
                    oldData1["platenumber"] = Base.BaseUtilsClient.AutoNumber(data.GetValue<string>("platenumber"));
                    Form.DataSource = oldData1;
                    // Applies the same rule as Initialize, so new records get the current date
                    // again after the form data is replaced.
                    if (PageParams.GetValue<string>("isAdd") == "1")
                        Form.edReceptiondate.Text = SysData.CruDate;
                    Form.edPlatenumber.Focus();
                });
            });
        }

        public void EditData(IHashObject data)
        {
            Service.Save(data, (success1) =>
            {
                new ShowAlertMessage(0, "0", "基本信息修改成功").doShowMessageDelegateOkCancel(0, Form, true, false);

            });
        }

        #endregion UI Events

        #region Data Event

        public void doLoaded(object sender, EventArgs e)
        {
            IHashObject Datas = Form.SaveData();
            if (Datas == null)
                return;
            // In read-only mode all four input fields are locked and OK is disabled, so doOk
            // cannot be reached from the button.
            if (!PageParams.GetValue<bool>("enableEdit"))
            {
                Form.edCartype.IsReadOnly = true;
                Form.edPlatenumber.IsReadOnly = true;
                Form.edReceptiondate.IsReadOnly = true;
                Form.edDriver.IsReadOnly = true;
                Form.btnOk.IsEnabled = false;
            }
        }


        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            IHashObject filter = new HashObject();
            filter["filter"] = Form.edDriver.Text;
            // Makes a synchronous lookup of drivers matching the typed text.
            var oec = Service.getBase(filter);
            // Only a single match fills the box, with typeid as the value and fullname as the
            // text, and cancels the Enter. Zero or several matches leave the Enter to its default
            // handling.
            if (oec.Count == 1)
            {
                var row = oec[0] as HashObject;
                Form.edDriver.Value = row.GetValue<string>("typeid", "");
                Form.edDriver.Text = row.GetValue<string>("fullname", "");
                e.Cancel = true;
            }
        }
        #endregion Data Event

        public CarEditAction(CarEditForm form)
            : base(form)
        {
        }

        public CarEditAction()
        {
        }

        protected override CarEditForm CreateForm()
        {
            return GamlReader.LoadForm<CarEditForm>("CarMgr/CarEdit.gaml");
        }
    }
}
