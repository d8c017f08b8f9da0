/*
 * Drives a goods-count detail report. Initialize labels and scopes four selector edits from the
 * server-supplied AssisttypeList, then sets the display mode to Standard and mirrors it onto the
 * grid. DoChangeDisplayMode repeats that mirroring whenever it is called. doStat checks that both
 * dates are set and in order before refreshing the grid's pager with the form data.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SaleSystem
{
    public class UGoodsCountForDetailAction : global::Galbenia.Windows.Controls.PageAction<UGoodsCountForDetailForm, global::CarpaServer.SaleSystem.Proxy.UGoodsCountForDetailServiceProxy>
    {
        public UGoodsCountForDetailAction(UGoodsCountForDetailForm form)
            : base(form)
        {
        }

        public UGoodsCountForDetailAction()
        {
        }

        protected override UGoodsCountForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UGoodsCountForDetailForm>("SaleSystem/UGoodsCountForDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            InitAttribType();

            // The radio is set first and read back through a cast, so the grid starts in the same
            // mode the radio shows. The cast needs Value to hold a DressDisplayMode.
            Form.rblDisplayMode.Value = CarpaClient.Controls.DressDisplayMode.Standard;
            Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)Form.rblDisplayMode.Value;
        }

        /// <summary>
        /// Expects ServerContext["AssisttypeList"] to hold at least four IHashObject entries,
        /// matched in order to sOtype1 through sOtype4; fewer entries fail on indexing. Each entry
        /// supplies readonly as a bool for IsEnabled, fullname for the label, and typeid.
        /// </summary>
        private void InitAttribType()
        {
            System.Collections.IList assisttypeList = this.ServerContext["AssisttypeList"] as System.Collections.IList;
            IHashObject o1 = (IHashObject)assisttypeList[0];
            IHashObject o2 = (IHashObject)assisttypeList[1];
            IHashObject o3 = (IHashObject)assisttypeList[2];
            IHashObject o4 = (IHashObject)assisttypeList[3];

            Form.sOtype1.IsEnabled = (bool)o1["readonly"];
            Form.sOtype2.IsEnabled = (bool)o2["readonly"];
            Form.sOtype3.IsEnabled = (bool)o3["readonly"];
            Form.sOtype4.IsEnabled = (bool)o4["readonly"];
            Form.sOtype1.Label = o1["fullname"].ToString();
            Form.sOtype2.Label = o2["fullname"].ToString();
            Form.sOtype3.Label = o3["fullname"].ToString();
            Form.sOtype4.Label = o4["fullname"].ToString();

            // Each typeid is stored in the matching otypeParentId control and is also given to the
            // selector through SelectorUtils below.
            Form.otypeParentId1.Value = o1["typeid"].ToString();
            Form.otypeParentId2.Value = o2["typeid"].ToString();
            Form.otypeParentId3.Value = o3["typeid"].ToString();
            Form.otypeParentId4.Value = o4["typeid"].ToString();

            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype1, o1["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype2, o2["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype3, o3["typeid"].ToString());
            CarpaClient.Selector.SelectorUtils.SetSelectorEditParentId(Form.sOtype4, o4["typeid"].ToString());
        }

        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in order: start date missing, end date missing, then start after end.
            // Equal dates pass, for example start and end on the same day; each failure shows a
            // message and stops before any query.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            IHashObject obj1 = Form.SaveData();

            Form.grid.Pager.Refresh(obj1);
        }

        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // Called again when the display mode changes; the cast requires the radio's value to
            // be a DressDisplayMode.
            Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void ShowPic(object sender, EventArgs e)
        {
            MessageBox.Show("开发中");
        }
    }
}
