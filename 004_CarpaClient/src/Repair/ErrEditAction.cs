/*
 * A form for adding or editing a fault record. Confirming reads the form, checks the code and
 * short name, and fills the pinyin code in one case. It then sends the record to the service's Add
 * and, in its callback, either blanks the form for the next entry or shows a success message.
 * doTestChanged recomputes the pinyin code from the name each time it fires.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using Primitives = Galbenia.Windows.Controls.Primitives;
using CarpaServer.Repair.Proxy;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Common;


namespace CarpaClient.Repair
{
    public class ErrEditAction : PageAction<ErrEditForm, ErrEditServiceProxy>
    {
        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion 初始化

        #region 确定
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hashData = Form.SaveData();

            if (hashData.GetValue<string>("errcode", string.Empty) == "")
            {
                UIUtils.CheckError(true, "故障编号不能为空！");
            }

            if (hashData.GetValue<string>("errname", string.Empty) == "")
            {
                UIUtils.CheckError(true, "故障简称不能为空！");
            }

            string title = "修改";
            // A record with no id counts as new, so the success message reads 新增; one that has an
            // id reads 修改.
            if (hashData.GetValue<string>("id", string.Empty)==null || hashData.GetValue<string>("id", string.Empty) == "")
            {
                title = "新增";
            }

            // The pinyin code is generated from the short name only on this branch, where the
            // fault code is empty, and is written back into hashData before it is sent.
            if (hashData.GetValue<string>("errcode", string.Empty) == "")
            {
                Form.errpycode.Text = StringUtils.GetPinyinCode(hashData["errname"].ToString());
                hashData["errpycode"] = Form.errpycode.Text;
            }

            // Blank values for each field, used to clear the form after an add. total is null
            // rather than an empty string.
            IHashObject newData = new HashObject();
            newData["errcode"] = "";
            newData["errname"] = "";
            newData["errpycode"] = "";
            newData["total"] = null;
            newData["errdeal"] = "";
            newData["errdes"] = "";
            newData["errcomment"] = "";
            
            Service.Add(hashData, result=>
            {
                // With no id, the form is reset to the blank record and focus returns to the code
                // field, so entries can follow one another without a message.
                if (hashData.GetValue<string>("id", string.Empty) == "")
                {
                    Form.DataSource = newData;
                    Form.errcode.Focus();
                }
                else
                {
                    string tipMessage = string.Format("{0}故障成功", title);
                    MessageBox.Show(tipMessage, () =>
                    {
                        // Once the message is acknowledged, an edit closes the form with OK;
                        // otherwise the form is emptied and the code field focused.
                        if(title=="修改")
                            Form.DoOk();
                        else
                        {
                            Form.DataSource = null;
                            Form.errcode.Focus();
                        }
                    });
                }
            });
        }
        #endregion

        public void doTestChanged(object sender, EventArgs e)
        {
            // Reads the whole form through SaveData to get the current name.
            IHashObject testHash = Form.SaveData();
            Form.errpycode.Text = StringUtils.GetPinyinCode(testHash["errname"].ToString());
        }

        #region 构造函数

        public ErrEditAction(ErrEditForm form)
            : base(form)
        {
        }

        public ErrEditAction()
        {
        }

        protected override ErrEditForm CreateForm()
        {
            return GamlReader.LoadForm<ErrEditForm>("Repair/ErrEdit.gaml");
        }
        #endregion 构造函数
    }
}
