/*
 * Holds per-request values: a product name plus a name-keyed bag of variables. The business
 * variant adds access to the HTTP session, falling back to one in-memory session gateway shared by
 * all instances when no HTTP session exists, and reads the connection string from that session.
 */
using System.Collections;
using Galbenia.Web.Script;

namespace Galbenia.Web.Framework {
	public class Context : IContext {
		private string productName;
		public string ProductName {
			// Reads go through the virtual DoGetProductName so subclasses can supply the name,
			// while the setter still stores into the field.
			get { return DoGetProductName(); }
			set { productName = value; }
		}

		protected virtual string DoGetProductName() {
			return productName;
		}

		private Hashtable variables = new Hashtable();
		/// <summary>
		/// 请求变量。
		/// </summary>
		public object this[string name] {
			// An unknown name returns null because Hashtable yields null for missing keys.
			get { return variables[name]; }
			set { variables[name] = value; }
		}
	}

    public sealed class BusinessContext : Context {
        public static BusinessContext Current {
            get {
                // Each read creates a fresh instance, so nothing cached on one result, such as its
                // resolved session, carries over to the next.
                return new BusinessContext();
            }
        }

        public string ConnectionString {
            get {
                // The cast throws if the session holds a non-string under that key; a missing key
                // gives null.
                return (string)Session[Settings.ProfileKeySessionVarName];
            }
        }

        private ISessionGateway session;
        public Script.ISessionGateway Session {
            get {
                if (session == null) {
                    System.Web.HttpContext httpContext = System.Web.HttpContext.Current;
                    if (httpContext != null && httpContext.Session != null) {
                        session = new Script.SessionGateway(httpContext.Session);
                    }
                    else {
                        // Without an HTTP session every instance shares one static mock gateway,
                        // so values stored there persist across contexts for the life of the app
                        // domain.
                        if (mockSession == null) {
                            mockSession = new MockSessionGateway();
                        }
                        session = mockSession;
                    }
                }
                return session;
            }
        }
        private static MockSessionGateway mockSession;

    }

}
