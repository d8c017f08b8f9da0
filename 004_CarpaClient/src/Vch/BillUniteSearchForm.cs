/*
 * Defines a partial Form subclass whose constructor adds no setup of its own.
 */
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CarpaClient.Vch
{
	/// <summary>
	/// 单据联查的界面
	/// </summary>
	public partial class BillUniteSearchForm : Form
	{
		/// <summary>
		/// Only the implicit base Form constructor runs; this body is empty.
		/// </summary>
		public BillUniteSearchForm()
		{
		}
	}
}
