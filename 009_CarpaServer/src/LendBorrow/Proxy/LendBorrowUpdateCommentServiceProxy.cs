/*
 * Binds a PageServiceProxy to the LendBorrowUpdateCommentService ajax endpoint and declares
 * nothing beyond its constructor.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.LendBorrow.Proxy
{
	public class LendBorrowUpdateCommentServiceProxy : Carpa.Net.PageServiceProxy
	{
		public LendBorrowUpdateCommentServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.LendBorrowUpdateCommentService.ajax"){}
	}
}
