/*
 * Runs a dialog for picking several rows from a grid. The form is loaded from a GAML layout, and
 * filtering sends the typed text to the grid's pager as a query model. Confirming copies the
 * grid's selection into returnList before closing with OK, so the caller reads returnList once the
 * dialog has ended.
 */
using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CommonAttribute;
using CarpaClient.Common;
namespace CarpaClient.Base
{
    /// <summary>
    /// 担当者複数選択画面のアクション
    /// </summary>
    [ExtendMap]
    public class SearchMoreOperatorAction : PageAction<SearchMoreOperatorForm, SearchMoreOperatorServiceProxy>
    {

        /// <summary>
        /// 選択されたデータ
        /// </summary>
        public IList returnList { set; get; }

        /// <summary>
        /// 既定の初期化処理を行います。
        /// </summary>
        public override void Initialize()

        {
            base.Initialize();
        }
        /// <summary>
        /// 確認ボタン処理機能
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // SequenceSelectedItems holds the rows selected in the grid. With none selected the
            // dialog closes as a cancel, so returnList is assigned only when the dialog closes
            // with OK.
            IList list = Form.grid.SequenceSelectedItems;
            if (list.Count == 0)
            {
                Form.DoCancel();
                return;
            }
            returnList = list;
            Form.DoOk();
        }
        /// <summary>
        /// 絞込機能
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            // Convert.ToString turns a null value into an empty string. An empty filter box
            // therefore clears the grid's layer and still refreshes the pager, with "filter" set
            // to the empty string.
            string strfilter = Convert.ToString(Form.filter.Value);
            if (string.IsNullOrEmpty(strfilter))
                Form.grid.ClearLayer();
            IHashObject queryModel = new HashObject();
            queryModel["filter"] = strfilter;
            Form.grid.Pager.Refresh(queryModel);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public SearchMoreOperatorAction(SearchMoreOperatorForm form)
            : base(form)
        { }
        /// <summary>
        /// The parameterless constructor leaves the form to CreateForm below, which loads it from
        /// the GAML file.
        /// </summary>
        public SearchMoreOperatorAction()
            : base()
        { }
        protected override SearchMoreOperatorForm CreateForm()
        {
            return GamlReader.LoadForm<SearchMoreOperatorForm>("Base/SearchMoreOperator.gaml");
        }


    }
}
