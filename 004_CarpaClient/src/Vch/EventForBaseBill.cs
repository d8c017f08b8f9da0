/*
 * Base set of bill hooks with default bodies. Both initialize hooks do nothing and both validation
 * hooks return true. The hooks are virtual, so a subclass can override them to act on a
 * GoodsBillUI.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Vch
{
	public class EventForBaseBill
	{
		public virtual void BeforInitialize(GoodsBillUI Pack)
		{
			
		}
		public virtual void EndInitialize(GoodsBillUI Pack)
		{
			
		}
		public virtual bool BeforVaildata(GoodsBillUI Pack)
		{
			return true;
		}
		public virtual bool EndVaildata(GoodsBillUI Pack)
		{
			return true;
		}
		
	}
}
