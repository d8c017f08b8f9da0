/*
 * Fills selector parameters with the form's page parameters and the store chosen in its Subsite
 * selector edit. This happens only when SysData.IfSType is set and that control exists.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System;

namespace CarpaClient.Common
{
	/// <summary>
	/// 选择器系统工具类
	/// </summary>
	public class SelectorAppUtils
	{
		private Form _form;


		/// <summary>
		/// 选择器系统工具类初始化
		/// </summary>
		/// <param name="form"></param>
		public SelectorAppUtils(Form form)
		{
			_form = form;
		}

		/// <summary>
		/// 门店专项复制条件
		/// </summary>
		/// <param name="Params"></param>
		public void StypeAddParams(IHashObject Params)
		{
			if (_form == null)
			{
				return;
			}

			Galbenia.Windows.Controls.XWSelectorEdit Subsite = _form.FindControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			if (!SysData.IfSType || Subsite == null)
			{
				return;
			}

			// Copied first, so the stypeid and sfullname written next take precedence over any
			// page parameters with the same names.
			_form.PageParams.CopyTo(Params);

			Params["stypeid"] = Subsite.Value;
			Params["sfullname"] = Subsite.Text;
		}


	}
}
