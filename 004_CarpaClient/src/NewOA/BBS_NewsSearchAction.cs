/*
 * Backs the forum news search dialog, whose form is loaded from its GAML layout. On confirm it
 * requires at least one search scope to be ticked, stores the chosen date range in the form's
 * saved data under "daterange", and closes the dialog with OK.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.NewOA.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.NewOA
{
    public class BBS_NewsSearchAction
        : PageAction<BBS_NewsSearchForm, BBS_NewsSearchServiceProxy>
    {
        #region 构造函数
        public BBS_NewsSearchAction(BBS_NewsSearchForm form)
            : base(form) { }

        public BBS_NewsSearchAction()
            : base()
        {
        }

        protected override BBS_NewsSearchForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BBS_NewsSearchForm>("NewOA/BBS_NewsSearch.gaml");
        }

        #endregion

        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region "确认"...

        public void doConfirm(Object sender, EventArgs e)
        {
            // The three scope checkboxes are title, content and author. With none ticked, the
            // handler shows a message and stops before saved data is touched or the dialog closes.
            var isChecked = (Form.searchtitle.IsChecked || Form.searchcontent.IsChecked || Form.searchauthor.IsChecked);
            if (!isChecked)
            {
                MessageBox.Show("请至少选择一个查找范围");
                return;
            }

            var vType = Form.datarange.Value.ToString();


            // The value is read from the "datarange" control but stored under the key "daterange".
            // An existing entry is overwritten instead of being added a second time.
            if (Form.SaveData().ContainsKey("daterange"))
            {
                Form.SaveData()["daterange"] = vType;
            }
            else
            {
                Form.SaveData().Add("daterange", vType);
            }

            Form.DoOk();
        }

        #endregion
    }
}
