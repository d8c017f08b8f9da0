/*
 * Lets the user pick one member card type from a grid, or several when the page parameter "more"
 * is "true", and writes the chosen ids and names into the form's typeid and fullname fields before
 * calling Form.DoOk. In multi-select mode, double-click and Enter do nothing, so only doOK
 * commits, and GetDATA reads every selected row. Otherwise double-click, Enter and OK all go
 * through GetDATA, which reads only the current row. doAdd opens a modal edit page for a new type
 * and reloads the grid when that page closes.
 */
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Nvip.Proxy;
using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace CarpaClient.Nvip
{
    public class ChooseCardTypeAction : PageAction<ChooseCardTypeForm, ChooseCardTypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Ignored in multi-select mode, so there a selection is committed only by the OK button.
        /// </summary>
        public void doRowDoubleClick(object sender, System.EventArgs e)
        {
            if (PageParams.ContainsKey("more") == false || PageParams["more"].ToString() != "true")
                GetDATA();
        }

        public void doOK(object sender, System.EventArgs e)
        {
            GetDATA();
        }

        private void GetDATA()
        {
            if (PageParams.ContainsKey("more") && PageParams["more"].ToString() == "true")
            {
                string ss = string.Empty;
                string sss = string.Empty;
                if (Form.grid.SequenceSelectedItems == null || Form.grid.SequenceSelectedItems.Count < 1)
                {
                    ss = string.Empty;
                    sss = string.Empty;
                }
                if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0)
                {
                    // Each selected row appends its id plus a comma and its name plus a semicolon;
                    // e.g. rows (3, "Gold") and (5, "Silver") give "3,5," and "Gold;Silver;".
                    foreach (IHashObject item in Form.grid.SequenceSelectedItems)
                    {
                        ss += item["vipcardtypeid"].ToString() + ",";
                        sss += item["typename"].ToString() + ";";
                    }
                }
                // The trailing separator is cut off, turning "3,5," into "3,5" and "Gold;Silver;"
                // into "Gold;Silver"; with no rows selected both fields are cleared instead.
                if (!string.IsNullOrEmpty(ss) && !string.IsNullOrEmpty(sss))
                {
                    Form.typeid.Value = ss.Substring(0, ss.Length - 1);
                    Form.fullname.Value = sss.Substring(0, sss.Length - 1);
                }
                else
                {
                    Form.typeid.Value = "";
                    Form.fullname.Value = "";
                }
            }
            else
            {
                IHashObject row = Form.grid.SelectedRowData;
                // With no current row nothing is written and the return skips DoOk, so the form
                // stays open.
                if (row == null)
                    return;

                Form.typeid.Value = row.GetValue<string>("vipcardtypeid");
                Form.fullname.Value = row.GetValue<string>("typename");
            }
            // In multi-select mode this is reached even with nothing selected, so the dialog then
            // closes with empty fields.
            Form.DoOk();
        }

        /// <summary>
        /// 新增
        /// </summary>
        public void doAdd(object sender, System.EventArgs e)
        {
            PageAction PageAction1 = ObjectFactory.Create<PageAction>(typeof(VipCardLxSetEditAction));
            PageAction1.PageParams["ntype"] = "A";
            PageAction1.ExecuteModal();
            // Reloads the grid's current page once the edit page closes, so the list includes the
            // newly added type.
            PageAction1.Form.Closed += (sender2, e2) => Form.grid.Pager.RefreshPage();
        }

        /// <summary>
        /// 回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEnterClick(object sender, CancelEventArgs e)
        {
            if (PageParams.ContainsKey("more") == false || PageParams["more"].ToString() != "true")
            {
                doOK(sender, e);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChooseCardTypeAction(ChooseCardTypeForm form) : base(form) { }

        public ChooseCardTypeAction() { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override ChooseCardTypeForm CreateForm()
        {
            return GamlReader.LoadForm<ChooseCardTypeForm>("Nvip/ChooseCardType.gaml");
        }
    }

}
