/*
 * Saves a template's details from its info form, either creating a new one or updating an existing
 * one. doOK reads PageParams["actionType"]. "新建" sends the form data to saveOK and reacts to the
 * result's type field. Any other value sends the data plus the share choice to UpdateTemple. On
 * success, both paths show a message and call DoOk only after it is dismissed. doLoaded sets the
 * share dropdown from PageParams["share"].
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Common;
using CarpaServer.UFO;
using CarpaServer.UFO.Proxy;
using CarpaClient.UFO;

namespace CarpaClient.UFO
{
    public class UFOTempleInfoAction : PageAction<UFOTempleInfoForm, UFOTempleInfoServiceProxy >
    {
        #region 生命周期

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region OK事件

        public void doOK(object sender, EventArgs e)
        {
            // The action type is reread on every click with an empty default, so a missing
            // actionType takes the update path.
            actionTypeName = this.PageParams.GetValue<string>("actionType", string.Empty);

            if (actionTypeName == "新建")
            {
                var systype = this.PageParams.GetValue<string>("systype", string.Empty);
                var param = Form.SaveData();

                Service.saveOK(param, delegate(IHashObject result)
                {
                    // A result type of "ok" confirms creation, and "error" shows the server's
                    // message. Any other type shows nothing and leaves the form open.
                    if (result["type"].ToString() == "ok")
                    {
                        Galbenia.Windows.Common.MessageBox.Show("空白新增模板成功！", delegate()
                        {
                            this.Form.DoOk();
                        });
                    }
                    else if (result["type"].ToString() == "error")
                    {
                        Galbenia.Windows.Common.MessageBox.Show(result["message"].ToString());
                    }
                });

            }
            else
            {
                var param = Form.SaveData();
                // The share setting is taken from the dropdown's Value and is added only on the
                // update path.
                param["isshare"] = Form.drpIsShare.Value;
                
                // A false result is reported as a duplicate template name, the only failure this
                // path distinguishes.
                Service.UpdateTemple(param, delegate(bool b )
                {
                    if (b)
                        Galbenia.Windows.Common.MessageBox.Show("修改成功！", delegate()
                    {
                        this.Form.DoOk();
                    }
                        );

                    else
                        UIUtils.CheckError(true, "模板名称不能重复！");
                });
            }
        }


        #endregion

        private string actionTypeName = string.Empty;
        public void doLoaded(object sender, EventArgs e)
        {
            // "是" selects the first dropdown entry; any other value, including a missing one,
            // selects the second.
            if (this.PageParams.GetValue<string>("share") == "是")
                this.Form.drpIsShare.SelectedIndex = 0;
            else
                this.Form.drpIsShare.SelectedIndex = 1;
        }

        #region 构造函数

        public UFOTempleInfoAction(UFOTempleInfoForm form)
            : base(form)
        {
        }

        public UFOTempleInfoAction()
            : base()
        {
        }

        #endregion 构造函数


        protected override UFOTempleInfoForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UFOTempleInfoForm>("UFO/UFOTempleInfo.gaml");
        }
    }
}
