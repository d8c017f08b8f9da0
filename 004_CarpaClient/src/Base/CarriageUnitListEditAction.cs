/*
 * Edits one entry of the common carrier unit list, adding when the optype page parameter is "a"
 * and modifying otherwise. Initialize wires Ctrl+S to the Ok button and captures a snapshot of the
 * form data once it loads. In "m" mode it gates saving and the code and name fields on the edit
 * permission. doSave validates the fields and routes to AddData or ModifyData, which call the same
 * service SaveData and differ only in how they report its integer result.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Base {


    
    /// <summary>
    /// CarriageUnitListEditAction类
    /// </summary>
    public class CarriageUnitListEditAction : PageAction<CarriageUnitListEditForm, CarriageUnitListEditServiceProxy> {

        private IHashObject oldData;

        public CarriageUnitListEditAction(CarriageUnitListEditForm form) : base(form) {
        }

        public CarriageUnitListEditAction() {
        }

        protected override CarriageUnitListEditForm CreateForm() {
            return GamlReader.LoadForm<CarriageUnitListEditForm>("Base/CarriageUnitListEdit.gaml");
        }

        public override void Initialize() {
            base.Initialize();
            //保存
            CarpaBrowser.RegisterHotKeyMethod(base.Form, 
                                              Shortcut.CtrlS, 
                                              new Galbenia.Windows.Common.Internal.HotKeyMethod(this.DoCtrlS));
            // The snapshot is taken on Loaded, so it holds the form's initial values; AddData
            // clones it to reset the form after each successful add.
            base.Form.Loaded += (sender, e) => {
                oldData = base.Form.DataSource.Clone();
            };
            var caption = "常用承运单位";
            base.Form.Title = caption;
            base.Form.infoName.Caption = caption;
            // Only "m" checks the permission; any other optype, including "a", leaves Ok enabled
            // and both fields writable.
            if (base.PageParams["optype"].ToString() == "m")
            {
                base.Form.btnOk.IsEnabled = Limit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT;
                base.Form.usercode.IsReadOnly = !Limit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT;
                base.Form.content.IsReadOnly = !Limit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT;
            }
            else
            {
                base.Form.btnOk.IsEnabled = true;
                base.Form.usercode.IsReadOnly = false;
                base.Form.content.IsReadOnly = false;
            }
        }

        // 保存
        private void DoCtrlS() {
            // Ctrl+S goes through the button's click, so it is ignored whenever the permission
            // check disabled Ok.
            if (base.Form.btnOk.IsEnabled) base.Form.btnOk.DoClick();
        }

        public void doSave(object sender, EventArgs e) {
            // A blank or whitespace-only code or name shows an error and stops before any service
            // call.
            if (base.Form.usercode.Value.ToString().Trim() == "" ||
               base.Form.content.Value.ToString().Trim() == "") {
                UIUtils.CheckError(true, "编号与名称不能为空");
                return;
            }
            IHashObject param1 = base.Form.PageParams.Clone();
            IHashObject data = base.Form.SaveData();

            // id and optype come from a clone of the page parameters, so the request carries them
            // without PageParams being changed.
            data["id"] = param1["id"].ToString();
            data["optype"] = param1["optype"].ToString();

            base.Service.ShowWaiting(base.Form, "请稍候...");

            // Only "a" counts as an add; every other optype is sent as a modification.
            if (param1["optype"].ToString() == "a")
                AddData(data);
            else
                ModifyData(data);
        }

        public void AddData(IHashObject data) {
            base.Service.SaveData( data , new WebServiceSucceedEventHandler<int>(delegate(int r) {
                    // 0 means added, -1 a duplicate code and -2 a failure; any other value shows
                    // nothing. After the success message closes, the form is reset from the load
                    // snapshot, and the code is set to the next number that
                    // BaseUtilsClient.AutoNumber derives from the just-saved code.
                    switch (r) {
                        case 0:
                            MessageBox.Show("基本信息添加成功！",
                                new MessageBoxShowClosedHandler( delegate() {
                                            IHashObject theData = oldData.Clone();
                                            theData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                            base.Form.DataSource = theData;
                                            base.Form.usercode.Focus();
                                        }
                                    )
                                );
                
                            
                            break;
                        case -1:
                            MessageBox.Show("编号重复，请检查！\n\n要放弃编辑，按【Esc】键可关闭窗口退出！");
                            break;
                        case -2:
                            MessageBox.Show("基本信息添加失败！");
                            break;
                    }
                }
            ));
        }

        public void ModifyData(IHashObject data) {
            base.Service.SaveData( data , new WebServiceSucceedEventHandler<int>(delegate(int r) {
                // Unlike AddData, any result other than -1 or -2 is reported as success here.
                if (r == -1)
                   MessageBox.Show("编号重复，请检查！\n\n要放弃编辑，按【Esc】键可关闭窗口退出！");
               else if (r == -2)
                   MessageBox.Show("基本信息修改失败！");
               else 
                   new MessageBoxDelegate().doMessageBoxDelegateOk("基本信息修改成功",base.Form);
                    
                  
            }));
        } 

        public void doFormLoaded(object sender, EventArgs e) {
            if (base.PageParams["optype"].ToString() == "a")
            {
                // In add mode the code box starts at the number AutoNumber derives from the
                // usercode page parameter.
                base.Form.GetControl<TextEdit>("usercode").Text = BaseUtilsClient.AutoNumber(base.PageParams["usercode"].ToString());
            }

        }
    }
}
