/*
 * Imports a template file. Ctrl+S is registered to click OK whenever that button is enabled. OK
 * requires a file path, submits the file upload, and passes the form's id and the upload's
 * returned text to the service's DoSave. The reply's type decides between a success message that
 * closes the form and the server's error message.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.UFO.Proxy;
using CarpaClient.Plug;
using Carpa.Net;

namespace CarpaClient.UFO
{
    /// <summary>UFO 模板导入</summary>
    public class UFO_TempletUpLoadAction : PageAction<UFO_TempletUpLoadForm, UFO_TempletUpLoadServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // The hotkey is registered for this form, with DoCtrlS as its handler.
            CarpaBrowser.RegisterHotKeyMethod(Form, Galbenia.Windows.Controls.Shortcut.CtrlS, DoCtrlS);

        }
        void DoCtrlS()
        {
            if (Form.btnOk.IsEnabled)
            {
                // The click is queued through the dispatcher rather than run inside the hotkey
                // handler.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnOk.DoClick();
                });
            }
        }
        #endregion 初始化

        #region 确定
        public void doOk(object sender, EventArgs e)
        {
            //判断是否选择了文件
            UIUtils.CheckError(Form.FilePath.Text=="", "请选择你要导入的模板路径");
            
            // The upload runs first; its result's text field is what gets saved.
            Form.fileUpload.Submit<IHashObject>(result1 =>
            {
                IHashObject data = new HashObject();
                data["id"] = Form.id.Value;
                data["text"] = result1["text"];
                Service.DoSave(data, result =>
                {
                    // "ok" closes the form once the message is acknowledged. "error" shows the
                    // server's message and leaves the form open. Any other type does nothing.
                    switch (result["type"].ToString())
                    {
                        case "ok":
                            MessageBox.Show("导入成功！", () =>
                            {
                                Form.Close();
                                
                            });
                            break;
                        case "error":
                            MessageBox.Show(result["message"].ToString());
                            break;
                        default:
                            break;

                    }
                    
                });
                
            });

        }
        #endregion 确定


        #region 构造函数

        public UFO_TempletUpLoadAction(UFO_TempletUpLoadForm form)
            : base(form)
        {
        }

        public UFO_TempletUpLoadAction()
        {
        }

        protected override UFO_TempletUpLoadForm CreateForm()
        {
            return GamlReader.LoadForm<UFO_TempletUpLoadForm>("UFO/UFO_TempletUpLoad.gaml");
        }

        #endregion 构造函数


    }
}
