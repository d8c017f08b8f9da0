namespace CarpaClient.Belvovel
{
    using System;
    using System.ComponentModel;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Belvovel.Proxy;
    using CarpaClient.Utils;
    using Carpa.Net;

    /// <summary>
    /// Matches goods downloaded from the trading platform to local products (opened by
    /// PtypeRelationInputAction with its conditions as page params).
    /// </summary>
    public class PtypeRelationAction : PageAction<PtypeRelationForm, PtypeRelationServiceProxy>
    {
        internal void DoSearch(object sender, EventArgs e)
        {
            PageAction action = ObjFty.New<PtypeRelationInputAction>();
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var selectedParams = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(selectedParams, null, null, this.Form.grid);
            };
        }

        /// <summary>
        /// Downloads the goods of the platform unit chosen in the condition dialog.
        /// </summary>
        internal void doLoadPtypeP(object sender, EventArgs e)
        {
            LoadGoods(false);
        }

        /// <summary>
        /// Downloads the goods and adds the ones not yet matched as local products.
        /// </summary>
        internal void doLoadAndCreateP(object sender, EventArgs e)
        {
            LoadGoods(true);
        }

        private void LoadGoods(bool addGoods)
        {
            PageAction action = ObjFty.New<BelvovelLoadBypeConditonAction>();
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                WebServiceSucceedEventHandler<bool> loaded = isOk =>
                {
                    UIUtils.CheckError(!isOk, "下载失败");
                    MessageBox.Show("下载成功！", () =>
                    {
                        this.Form.grid.Pager.Refresh();
                    });
                };
                if (addGoods)
                    Service.DownLoadAndAddGoods(data, loaded);
                else
                    Service.DownLoadGoods(data, loaded);
            };
        }

        internal void doRelationPtype(object sender, EventArgs e)
        {
            IHashObject selectedData = this.Form.grid.SelectedRowData;
            selectedData = selectedData ?? new HashObject();
            UIUtils.CheckError(selectedData.Count == 0, "请选择平台商品！");
            PageAction action = ObjFty.New<BelvoVelPtypeSelectAction>();
            action.PageParams["onlinefullname"] = selectedData["onlinefullname"];
            action.PageParams["onlineid"] = selectedData["onlineid"];
            action.PageParams["merchantname"] = selectedData["merchantname"];
            action.PageParams["merchantid"] = selectedData["merchantid"];
            action.ExecuteModal();
            action.Form.Ok += SelectPtypeAfter;
        }

        internal void doAutoRelationPtype(object sender, EventArgs e)
        {
            Service.AutoRelationPtype(() =>
            {
                MessageBox.Show("自动关联完成！", () =>
                {
                    this.Form.grid.Pager.Refresh();
                });
            });
        }

        private void SelectPtypeAfter(Object sender, CancelEventArgs e)
        {
            this.Form.grid.Pager.Refresh();
        }

        public PtypeRelationAction(PtypeRelationForm form) : base(form) { }
        public PtypeRelationAction() { }
        protected override PtypeRelationForm CreateForm() { return GamlReader.LoadForm<PtypeRelationForm>("Belvovel/PtypeRelation.gaml"); }
    }
}
