/*
 * Declares two proxies, one for StartOkGuide15Service and one for StartOkGuide12Service. Each is a
 * PageServiceProxy whose constructor only passes its ajax path, and the second sits in a reopened
 * namespace block.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy
{
	public class StartOkGuide15ServiceProxy : Carpa.Net.PageServiceProxy
	{
		public StartOkGuide15ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide15Service.ajax"){}
	}
}namespace CarpaServer.Service.Proxy
{
	public class StartOkGuide12ServiceProxy : Carpa.Net.PageServiceProxy
	{
		public StartOkGuide12ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide12Service.ajax"){}
	}
}
