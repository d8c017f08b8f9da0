/*
 * Backs a detail query page. doStat checks that both dates are set and that the start is not after
 * the end, then refreshes the grid pager with a clone of the form data.
 */
namespace CarpaClient.Pos
{
	using System;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Gaml;
	using CarpaServer;
	using CarpaServer.Pos.Proxy;
	using CarpaServer.SysUtils;
	public class PosPDQueryDetailAction : PageAction<PosPDQueryDetailForm, PosPDQueryDetailServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

        internal void doStat(object sender, EventArgs e)
        {
            IHashObject hashObject;
            if (Form.startdate.Value == null)
            {
                // When the message is dismissed, focus moves to the editor that failed, so the
                // user lands on the field to correct.
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！", delegate
                {
                    Form.startdate.Focus();
                });
                return;
            }
            else if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！", delegate
                {
                    Form.enddate.Focus();
                });
                return;
            }
            else if (Convert.ToDateTime(Form.startdate.Value.ToString()) > Convert.ToDateTime(Form.enddate.Value.ToString()))
            {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！", delegate
                {
                    Form.startdate.Focus();
                });
                return;
            }
            else
            {
                // Unlike the order query, the grid is not cleared here before the refresh.
                hashObject = this.Form.SaveData().Clone();
                this.Form.grid.Pager.Refresh(hashObject);
            }
        }

		public PosPDQueryDetailAction(PosPDQueryDetailForm form) : base(form)
		{
		}

		public PosPDQueryDetailAction()
		{
		}

		protected override PosPDQueryDetailForm CreateForm()
		{
			return GamlReader.LoadForm<PosPDQueryDetailForm>("Pos/PosPDQueryDetail.gaml");
		}
	}
}
