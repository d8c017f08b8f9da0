/*
 * Serves Ajax requests asynchronously by running the inherited synchronous AjaxHandler processing
 * on a dedicated background thread. BeginProcessRequest wraps the context and callback in an
 * AsyncRequestState, hands it to an AsyncRequest, starts the thread and returns at once. When
 * processing finishes, the state is marked complete, its wait handle is set if one was requested,
 * and the ASP.NET callback is invoked, so EndProcessRequest has nothing left to do.
 */
using System;
using System.Threading;
using System.Web;
using Galbenia.Logging;

namespace Galbenia.Web.Ajax {
	internal class AjaxAsyncHandler : AjaxHandler, IHttpAsyncHandler {
		public IAsyncResult BeginProcessRequest(HttpContext context, AsyncCallback cb, object extraData) {
			// Create the custom async state object
			AsyncRequestState state = new AsyncRequestState(context, cb, extraData);

			// Create async. request
			AsyncRequest ar = new AsyncRequest(state, new ProcessRequestDelegate(this.ProcessRequest));

			ThreadStart ts = new ThreadStart(ar.ProcessRequest);
			
			// Each request gets its own thread, marked background so it cannot keep the process
			// alive at shutdown.
			new Thread(ts){IsBackground=true}.Start();

			// Return back to the caller, non blocking
			return state;
		}
		public override void ProcessRequest(HttpContext context) {
			// The worker thread starts with no ambient context, so it is set here; code that reads
			// HttpContext.Current, such as WebServiceBase and Controller, then sees this request.
			HttpContext.Current = context;
			base.ProcessRequest(context);
		}
		public void EndProcessRequest(IAsyncResult result) {
			// do nothing;
		}

		private delegate void ProcessRequestDelegate(HttpContext context);
		/// <summary>
		/// Class that encapsulates async state.
		/// </summary>
		private class AsyncRequestState : IAsyncResult {
			internal HttpContext _context;
			internal AsyncCallback _cb;
			internal object _extraData;
			private bool _isCompleted;
			private ManualResetEvent _callCompleteEvent;

			public AsyncRequestState(HttpContext context, AsyncCallback cb, object extraData) {
				_context = context;
				_cb = cb;
				_extraData = extraData;
			}

			internal void CompleteRequest() {
				_isCompleted = true;

				// Taking the lock here keeps the event from being created in AsyncWaitHandle and
				// set here at the same moment.
				lock(this) {
					if(_callCompleteEvent != null)
						_callCompleteEvent.Set();
				}

				if(_cb != null)
					_cb(this);
			}
			#region implementation of IAsyncResult
			public object AsyncState {
				get { return _extraData; }
			}


			/// <summary>
			/// Always false, because the work runs on another thread.
			/// </summary>
			public bool CompletedSynchronously {
				get { return false; }
			}

			public bool IsCompleted {
				get { return _isCompleted; }
			}
			/// <summary>
			/// Created lazily under the lock, so callers that never wait allocate no event.
			/// </summary>
			public WaitHandle AsyncWaitHandle {
				get {
					lock(this) {
						if(_callCompleteEvent == null)
							_callCompleteEvent = new ManualResetEvent(false);

						return _callCompleteEvent;
					}
				}
			}
			#endregion
		}

		private class AsyncRequest {
			private AsyncRequestState _asyncRequestState;
			private ProcessRequestDelegate _processRequestDelegate;

			public AsyncRequest(AsyncRequestState ars, ProcessRequestDelegate prd) {
				_asyncRequestState = ars;
				_processRequestDelegate = prd;
			}

			public void ProcessRequest() {
				_processRequestDelegate(_asyncRequestState._context);
				// Completion is signalled only after the processing delegate returns.
				_asyncRequestState.CompleteRequest();
			}
		}
	}
}
