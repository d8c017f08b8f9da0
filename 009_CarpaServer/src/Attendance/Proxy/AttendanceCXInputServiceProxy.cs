namespace CarpaServer.Attendance.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Attendance.AttendanceCXInputServiceProxy</para>
	/// <para>创建日期：2014-02-13 22:15:10</para>
	/// </summary>
	public class AttendanceCXInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public AttendanceCXInputServiceProxy()
			: base("CarpaServer/CarpaServer.Attendance.AttendanceCXInputService.ajax")
		{
		}
	}
}
