/*
 * Declares a Form subclass with an empty constructor; this part adds no fields, handlers or setup.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaServer.CarMgr.Proxy;
using CarpaClient.Common;
using CarpaClient.Utils;



namespace CarpaClient.CarMgr
{
	public partial class CarUseRegisterForm : Form
	{
		public CarUseRegisterForm()
		{
		}
	}
}
