/*
 * Imports item types from another branch into the branch chosen on the form. doOk saves the form
 * data and puts the chosen target branch into it as "desstypeid". It refuses a target equal to the
 * source "stypeid", then asks for confirmation because existing data will be cleared. Only after
 * the user confirms is the service's ImoprtItemType called. Its boolean result is shown to the
 * user, and the dialog is closed with OK either way.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class ImportItemTypeAction : PageAction<ImportItemTypeForm, ImportItemTypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        public void doOk(object sender, EventArgs e)
        {
            IHashObject data = base.Form.SaveData(false);

            data["desstypeid"] = Form.stypeid.Value;

            // Source and target are compared as strings. Picking the same branch shows the message
            // instead of importing.
            UIUtils.CheckError(data["desstypeid"].ToString() == data["stypeid"].ToString(), "请选择其他分支机构！");


            MessageBoxConfirm.ConfirmOk("导入操作将会清除已有数据，确定继续？",
            delegate()
            {
                #region
                // This runs only after the user accepts the warning, so cancelling leaves the
                // dialog open and sends nothing to the server.
                Service.ImoprtItemType(data,
                    delegate(bool result)
                    {
                        if (result)
                        {
                            MessageBox.Show("导入成功，请重新点击结点查看。");
                        }
                        else
                        {
                            MessageBox.Show("导入失败！");
                        }

                        // DoOk runs inside the service callback, so the dialog stays open until
                        // the import answers, whether it succeeded or failed.
                        base.Form.DoOk();
                    });
                #endregion
            });

        }


        public ImportItemTypeAction(ImportItemTypeForm form) : base(form) { }
        public ImportItemTypeAction() { }

        protected override ImportItemTypeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ImportItemTypeForm>("Base/ImportItemType.gaml");
        }
    }
}
