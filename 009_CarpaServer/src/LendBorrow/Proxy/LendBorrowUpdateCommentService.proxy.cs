/*
 * Client proxy that only points PageServiceProxy at
 * CarpaServer.LendBorrow.LendBorrowUpdateCommentService.ajax and declares no remote calls of its
 * own.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy {
    public class LendBorrowUpdateCommentServiceProxy : PageServiceProxy {
        public LendBorrowUpdateCommentServiceProxy()
			: base("CarpaServer/CarpaServer.LendBorrow.LendBorrowUpdateCommentService.ajax") {
        }
    }
}
