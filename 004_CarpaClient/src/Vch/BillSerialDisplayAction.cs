/*
 * Page action for the bill serial display dialog that adds no behaviour of its own beyond the
 * base. Its constructors either wrap an existing form or leave the base to call CreateForm, which
 * loads the GAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
namespace CarpaClient.Vch    //对话框名
{
	public class BillSerialDisplayAction :  PageAction<BillSerialDisplayForm, BillSerialDisplayServiceProxy>//对话框名
	{
        public override void Initialize()
        {
            base.Initialize();
        }

        public BillSerialDisplayAction(BillSerialDisplayForm form)
            : base(form)
		{
          	
		}
		
		public BillSerialDisplayAction()
			: base()
		{
		
		}

        /// <summary>
        /// Used only when the parameterless constructor leaves form creation to the base.
        /// </summary>
        protected override BillSerialDisplayForm CreateForm()
		{
              return GamlReader.LoadForm<BillSerialDisplayForm>("Vch/BillSerialDisplay.gaml"); //加载界面
        }        
	} 
}
