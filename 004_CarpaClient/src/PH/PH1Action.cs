/*
 * Binds the PH1 form, loaded from PH/PH1.gaml, to PH1ServiceProxy and adds no behaviour of its
 * own, since Initialize only calls the base class.
 */
using System.Json;

using Carpa;
using Carpa.Collections;

using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;


using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.Utils;
using CarpaClient.vch;

using CarpaServer.PH.Proxy;


namespace CarpaClient.PH
{
	public class PH1Action : PageAction<PH1Form,PH1ServiceProxy>
	{
		#region 窗体事件方法 GAML脚本引用
		


        public override void Initialize()
        {
            base.Initialize();
        }

		#endregion

		#region 外部事件方法
		#endregion

		#region 构造函数

        public PH1Action(PH1Form form)
            : base(form)
        {
        }
        public PH1Action()
		{
		}

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override PH1Form CreateForm()
        {
            // The GAML path fixes the form layout; any event handlers the page needs would be
            // added to this class.
            return GamlReader.LoadForm<PH1Form>("PH/PH1.gaml");
        }
        #endregion

	}
}
