/*
 * Adds or updates a unit. doConfirm saves the form and sends it to editUnit, then acts on the
 * integer result. A negative result reports failure and closes the dialog. Otherwise, with no
 * "modifly" parameter, the form is cleared so another unit can be entered. With that parameter
 * set, it reports the update and closes.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class UnitMoreEditAction : PageAction<UnitMoreEditForm, UnitMoreEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = base.Form.SaveData(false, true);
            // True when "modifly" is missing or empty, which is the path that keeps the dialog
            // open for further entries.
            bool ismodifly = PageParams.GetValue<string>("modifly", "") == "" ? true : false;
            Service.editUnit(data, (int onSuccess) =>
            {
                if (onSuccess < 0)
                {
                    MessageBox.Show("添加失败，请重试！");
                    this.Form.DoCancel();
                }
                else
                {
                    if (ismodifly)
                    {
                        // Clearing DataSource empties the fields while the dialog stays open for
                        // the next entry.
                        this.Form.DataSource = null;
                        MessageBox.Show("添加成功！可继续添加下一个。");
                    }
                    else
                    {
                        MessageBox.Show("更新成功！");
                        this.Form.DoCancel();
                    }
                }
            });
        }



        public UnitMoreEditAction(UnitMoreEditForm form) : base(form) { }
        public UnitMoreEditAction() { }

        protected override UnitMoreEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UnitMoreEditForm>("Base/UnitMoreEdit.gaml");
        }
    }
}
