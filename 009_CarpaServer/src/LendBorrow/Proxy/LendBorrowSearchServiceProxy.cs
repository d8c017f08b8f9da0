/*
 * Points a PageServiceProxy at the LendBorrowSearchService ajax endpoint and adds no methods of
 * its own.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.LendBorrow.Proxy
{
	public class LendBorrowSearchServiceProxy : Carpa.Net.PageServiceProxy
	{
		public LendBorrowSearchServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.LendBorrowSearchService.ajax"){}
	}
}
