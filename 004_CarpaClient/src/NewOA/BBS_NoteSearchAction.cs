/*
 * Modal search dialog for forum articles. It checks that at least one search scope is ticked and
 * packs the keywords, scope flags and date into searchparams. It then closes with OK so the caller
 * can read them. Pressing Enter anywhere on the form runs the same search.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Plug;

using CarpaServer.NewOA.Proxy;
using CarpaServer.NewOA;

namespace CarpaClient.NewOA 
{
    /// 
    /// 搜索文章页面-弹出文件
    /// 
    [CommonAttribute.ExtendMap]
    public class BBS_NoteSearchAction : PageAction<BBS_NoteSearchForm,BBS_NoteSearchServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Focus starts in the keyword box, and the KeyDown handler is attached here so Enter
            // can submit.
            Form.Keywords.Focus();
            Form.KeyDown += new System.Windows.Input.KeyEventHandler(Form_KeyDown);  
        }

        ///执行搜索
        public void DoSearch(object sender, EventArgs e)
        {
            //参数检查
            if ((!Form.Scope_Content.IsChecked)
                && (!Form.Scope_Author.IsChecked)
                && (!Form.Scope_Title.IsChecked))
            {
                // With no scope ticked, the dialog stays open and nothing is returned.
                MessageBox.Show("请至少选择一个查找范围");
            }
            else
            {
                IHashObject searchdata = new HashObject();
                searchdata["keywords"] = Form.Keywords.Text;
                searchdata["scope_title"] = Form.Scope_Title.IsChecked;
                searchdata["scope_author"] = Form.Scope_Author.IsChecked;
                searchdata["scope_content"] = Form.Scope_Content.IsChecked;
                // The date is passed as text from the control's value.
                searchdata["datetime"] = Form.DateTime.Value.ToString();
                // The results go back through searchparams, and DoOk closes the dialog after they
                // are set.
                Form.searchparams.Value = searchdata;
                Form.DoOk();
            }
            
        }

        public void Form_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            EventArgs e1 = new EventArgs();
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // Enter calls the same check and return as the search button.
                DoSearch(sender, e);
            }
            
        }

        public BBS_NoteSearchAction(BBS_NoteSearchForm form)
            : base(form)
        {
        }

        public BBS_NoteSearchAction()
        {
        }

        protected override BBS_NoteSearchForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_NoteSearchForm>("NewOA/BBS_NoteSearch.gaml");
        }
    }
}
