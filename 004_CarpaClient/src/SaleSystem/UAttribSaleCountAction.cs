/*
 * Runs a sales count report: doStat rejects a missing or reversed date range with a message and
 * otherwise refreshes the grid pager with the form data as its query.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Report;
using Carpa.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SaleSystem
{
    public class UAttribSaleCountAction : PageAction<UAttribSaleCountForm, UAttribSaleCountServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Only the first failure is reported: missing start date, then missing end date, then a
        /// start date later than the end date. No query is sent while any check fails.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else
            { 
                // Unlike the sibling pages, the form data is not cloned before it goes to the
                // pager.
                IHashObject queryParams = Form.SaveData();
                Form.grid.Pager.Refresh(queryParams);
            }
        }

        public UAttribSaleCountAction(UAttribSaleCountForm form)
            : base(form)
        {

        }

        public UAttribSaleCountAction() { }

        protected override UAttribSaleCountForm CreateForm()
        {
            return GamlReader.LoadForm<UAttribSaleCountForm>("SaleSystem/UAttribSaleCount.gaml");
        }

    }

}
