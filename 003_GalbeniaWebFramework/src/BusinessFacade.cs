/*
 * Base class for application-layer facades that gives subclasses a per-facade business context and
 * database access; the context and the session are each created on first use and then reused by
 * this facade instance.
 */
using Galbenia.Web.ORM;
using Galbenia.Web.Script;

namespace Galbenia.Web.Framework {
	/// <summary>
	/// 应用层设施。
	/// </summary>
	public abstract class BusinessFacade {
		private BusinessContext context;
		/// <summary>
		/// 应用层执行上下文环境，请求间的共享信息。
		/// </summary>
		public BusinessContext Context {
			get {
				if (context == null) {
					context = new BusinessContext();
				}
				return context;
			}
		}

        private DbSession dbSession;
        protected DbHelper DbHelper {
            get { return DbHelper.GetContextDbHelper(); }
        }
        /// <summary>
        /// The session is built from whatever helper DbHelper returns at first access; later reads
        /// reuse that session even though DbHelper itself is looked up anew on every read.
        /// </summary>
        protected DbSession DbSession {
            get {
                if (dbSession == null) {
                    dbSession = new DbSession(DbHelper);
                }
                return dbSession;
            }
        }

    }
}
