/*
 * Its other partial part looks up the controls and sends btnOk clicks to doConfirm.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Attendance
{
	public partial class AttendanceRegistForm : Form
	{
		public AttendanceRegistForm()
		{
		}
	}
}
