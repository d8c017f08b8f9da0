/*
 * Edits a unit of measure by submitting the form data to selectUnitEdit and reacting in the
 * callback. The page closes with DoCancel on both outcomes, so the caller sees a cancel result
 * either way.
 */
namespace CarpaClient.Common
{
	using CarpaServer.Common.Proxy;

	using Carpa.Collections;
	using Carpa.Net;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Gaml;
	using System;
	using Galbenia.Windows.Controls;

	[GMap()]
	public class SelectUnitEditAction : PageAction<SelectUnitEditForm, SelectUnitEditServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Any non-empty modifly parameter switches the window title and the heading text to
			// the modify wording; otherwise the layout's titles stay.
			if (base.PageParams.GetValue<string>("modifly", "") !="")
			{
				this.Form.Title = "计量单位修改";
				this.Form.title.Text = "计量单位修改";
			}
		}

		public void doConfirm(object sender, EventArgs e)
		{
			IHashObject data = this.Form.SaveData(false,true);
			this.Service.selectUnitEdit(data, new WebServiceSucceedEventHandler<int>((onSuccess) => 
			{
				// A negative result counts as failure; zero or more is reported as success.
				if (onSuccess < 0)
				{
					MessageBox.Show("添加失败，请重试！");
					this.Form.DoCancel();
				}
				else
				{
					MessageBox.Show("更新成功！");
					this.Form.DoCancel();//计量单位修改
				}
			}));
		}

		public SelectUnitEditAction(SelectUnitEditForm form)
			: base(form)
		{
		}

		public SelectUnitEditAction()
		{
		}

		protected override SelectUnitEditForm CreateForm()
		{
			return GamlReader.LoadForm<SelectUnitEditForm>("Common/SelectUnitEdit.gaml");
		}
	}
}
