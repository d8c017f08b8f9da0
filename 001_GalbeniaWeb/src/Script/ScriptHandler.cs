/*
 * Serves script pages over HTTP. Each request first runs the page's controller, which may check
 * login, deserialise page parameters, redirect or end the response. Only when that returns true is
 * the page script compiled, run into a buffer and written out, gzip-compressed when allowed.
 * Compiled scripts and resolved controller types live in static caches keyed by controller name
 * and shared by every request. Message exceptions from the script replace the page output; other
 * unhandled exceptions are logged and rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.IO.Compression;
using System.Web.UI;
using System.Text;
using System.Web.Configuration;
using System.Xml.XPath;
using Galbenia.Web.Handlers;
using Galbenia.Web.Common;
using Galbenia.Web.Script.Internal;
using Galbenia.Web.Configuration;
using System.Threading;

namespace Galbenia.Web.Script {
	public class ScriptHandler : IHttpHandler, IRequiresSessionState {
		/// <summary>
		/// Touching Platform.Init forces the platform's static setup before the first request is
		/// handled.
		/// </summary>
		static ScriptHandler() {
			Platform.Init();
		}

		void IHttpHandler.ProcessRequest(HttpContext context) {
			try {
				DoProcessRequest(context);
			} catch (Exception ex) {
				// Thread aborts are rethrown without logging; everything else is logged with the
				// request before rethrowing.
				if (!(ex is ThreadAbortException)) {
					InternalUtils.LogError("页面请求出错", ex, context.Request);
				}

				throw;
			}
		}

		private void DoProcessRequest(HttpContext context) {
			HttpResponse response = context.Response;
			response.Clear();

			ScriptContext scriptContext = new ScriptContext();
			scriptContext.HttpContext = context;

			// 处理 SqlDebug
			InitSqlDebug(context);

			// False means a redirect, an error response, an ended response or an aborted
			// initialization has already been dealt with, so the script is not run.
			if (!InvokeController(scriptContext, response)) {
				return;
			}

			InitResponse(response, scriptContext);

			StringBuilder outputSB = new StringBuilder(65536);

			try {
				// Output is buffered rather than streamed, so a message exception can discard
				// partial HTML. Any non-empty DebugHtml query value is passed to the writer as
				// true.
				RunScript(scriptContext, new HtmlTextWriter(outputSB, !string.IsNullOrEmpty(context.Request.QueryString["DebugHtml"])));
			} catch (Exception ex) {
				// 对于“消息型” Exception，直接将消息返回给用户
				if (InternalUtils.GetIsMessageException(ex)) {
					outputSB.Length = 0;
					PrepareResponseErrorOutput(scriptContext, ex.Message, outputSB);
				} else {
					throw;
				}
			}

			if (GalbeniaWebSection.ApplicationSettings.EnableCompression && ResourceHandler.IsCompressionEnabled(context, true)) {
				response.AddHeader("Content-encoding", "gzip");
				// The gzip stream is opened with leaveOpen true, so closing it flushes the
				// compressed data without closing the response output stream.
				Stream gzipStream = new GZipStream(response.OutputStream, CompressionMode.Compress, true);
				byte[] data = response.ContentEncoding.GetBytes(outputSB.ToString());
				gzipStream.Write(data, 0, data.Length);
				gzipStream.Close();
			} else {
				response.Output.Write(outputSB.ToString());
			}
		}

		private static void InitResponse(HttpResponse response, ScriptContext scriptContext) {
			response.Cache.SetCacheability(HttpCacheability.NoCache);

			if (scriptContext.IsAsyncRequest) {
				response.ContentType = "text/plain; charset=gb2312";
			} else {
				response.ContentType = "text/html; charset=gb2312";

				CheckAddP3PHeader(response);
			}

			response.ContentEncoding = InternalUtils.DefaultEncoding;
		}

		private static void CheckAddP3PHeader(HttpResponse response) {
			if (Settings.AddP3PHeader) {
				response.AddHeader("P3P", "CP=CAO PSA OUR");
			}
		}

		/// <summary>
		/// When AjaxHandler reports a non-HTML response, the error is formatted like a page error
		/// with full response setup. Otherwise the raw message is written as text/plain.
		/// </summary>
		private static void EndResponse(HttpResponse response, ScriptContext scriptContext, string responseError) {
			bool isHtml;
			bool isXml;
			Ajax.AjaxHandler.InitResponseEncoding(scriptContext.HttpContext, out isHtml, out isXml);

			if (!isHtml) {
				StringBuilder outputSB = new StringBuilder();
				PrepareResponseErrorOutput(scriptContext, responseError, outputSB);

				InitResponse(response, scriptContext);
				response.Write(outputSB.ToString());
			} else {
				response.Cache.SetCacheability(HttpCacheability.NoCache);
				response.ContentType = "text/plain";
				response.Write(responseError);
			}
		}

		private static void PrepareResponseErrorOutput(ScriptContext scriptContext, string responseError, StringBuilder output) {
			if (!scriptContext.IsAsyncRequest) {
				output.Append("<font color=red>" + HttpUtility.HtmlEncode(responseError) + "</font>");
			} else {
				Web.Script.UI.PageTag.PrepareAsyncPageErrorBlock(output, responseError);
			}
		}

		private static void InitSqlDebug(HttpContext context) {
			DoInitSqlDebug(context, "DebugSql", "__DebugSql");
		}

		/// <summary>
		/// Only local requests can toggle the session flag. '1' sets it, '0' removes it, and any
		/// other value or a missing parameter leaves it as is.
		/// </summary>
		private static void DoInitSqlDebug(HttpContext context, string queryStringKey, string sessionKey) {
			// 只处理本机请求，即只能本机开启 SQL 调试模式
			if (!context.Request.IsLocal) {
				return;
			}

			string value = context.Request.QueryString[queryStringKey];
			if (value == null) {
				return;
			}

			if ("1" == value) {
				context.Session[sessionKey] = true;
			} else if ("0" == value) {
				context.Session.Remove(sessionKey);
			}
		}

		internal static void RunScript(ScriptContext scriptContext, HtmlTextWriter writer) {
			IScript script = CompileScript(scriptContext);
			script.Run(scriptContext, writer);
		}

		/// <summary>
		/// controllerTypeCache is synchronized for concurrent writes. scriptCache is written only
		/// under scriptCacheLock and read without it.
		/// </summary>
		private static readonly Hashtable controllerTypeCache = Hashtable.Synchronized(new Hashtable());
		private static readonly Hashtable scriptCache = new Hashtable();
		private static readonly object scriptCacheLock = new object();

		/// <summary>
		/// A cache miss is rechecked under the lock before parsing. With debugging enabled and a
		/// local file found, the page is parsed from disk and not cached. Otherwise the embedded
		/// resource is parsed, compiled and stored under the controller name.
		/// </summary>
		internal static IScript CompileScript(ScriptContext scriptContext) {
			string controllerName = scriptContext.PageInfo.ControllerName;
			IScript script = (IScript)scriptCache[controllerName];
			if (script == null) {
				lock (scriptCacheLock) {
					script = (IScript)scriptCache[controllerName];
					string assemblyName = scriptContext.PageInfo.AssemblyName;
					string pageName = scriptContext.PageInfo.PageName;
					Parser parser = new Parser();
					parser.Context = scriptContext;

					if (scriptContext.IsDebuggingEnabled) {
						string filePath = ResourceHandler.GetLocalFilePath(assemblyName, pageName);
						if (filePath != null) {
							script = parser.Parse(filePath);
							script = script.Compile();
						}
					}

					if (script == null) {
						Assembly assembly = ResourceHandler.GetAssembly(assemblyName);
						string resourceFullname;
						Stream resourceStream = ResourceHandler.LoadResourceStream(assembly, assemblyName, pageName, out resourceFullname);
						parser.Filename = new Url(resourceFullname).ToString();
						script = parser.Parse(resourceStream);
						script = script.Compile();

						scriptCache[controllerName] = script;
					}
				}
			}

			return script;
		}

		internal static bool InvokeController(ScriptContext scriptContext, HttpResponse response) {
			string responseRedirect;
			string responseError;
			// Redirects use endResponse false, so no thread abort is raised and DoProcessRequest
			// returns on the false result instead.
			bool result = InvokeController(scriptContext, out responseRedirect, out responseError);
			if (!result) {
				CheckAddP3PHeader(response);

				if (responseRedirect != null) {
					if (!scriptContext.IsAsyncRequest) {
						response.Redirect(responseRedirect, false);
					} else {
						response.Redirect(responseRedirect, false);
					}
				} else if (responseError != null) {
					EndResponse(response, scriptContext, responseError);
				}
			}

			return result;
		}

		internal static bool InvokeController(ScriptContext scriptContext, out string responseRedirect, out string responseError) {
			// 初始化 ControllerType
			string controllerName = scriptContext.PageInfo.ControllerName;
			Type controllerType;
			// Checking ContainsKey rather than testing for null lets a null type be cached, so
			// pages without a controller skip the assembly search on later requests.
			if (controllerTypeCache.ContainsKey(controllerName)) {
				controllerType = (Type)controllerTypeCache[controllerName];
			} else {
				// 自动搜索（若需要）
				string assemblyName = scriptContext.PageInfo.AssemblyName;
				Assembly assembly = ResourceHandler.GetAssembly(assemblyName);
				// The type search ignores case. When it finds a type, its real full name replaces
				// the requested name in PageInfo and becomes the cache key.
				controllerType = assembly.GetType(controllerName, false, true);
				if (controllerType != null) {
					string realName = controllerType.FullName;
					if (controllerName != realName) {
						controllerName = realName;
						scriptContext.PageInfo.SetControllerName(controllerName);
					}
				}

				controllerTypeCache[controllerName] = controllerType;
			}

			responseRedirect = responseError = null;

			if (controllerType != null) {
				// 验证用户登录
				if (!LoginPageInfo.CheckHasLogin(scriptContext.HttpContext, controllerType.IsDefined(typeof(NeedLoginAttribute), true))) {
					if (!scriptContext.IsAsyncRequest) {
						// 普通请求
						responseRedirect = scriptContext.ConvertUrl(LoginPageInfo.LoginPageUrl);
						responseRedirect += "?Redir=" + HttpUtility.UrlEncode(scriptContext.Request.Url.PathAndQuery);
					} else {
						// 异步请求
						responseError = "会话超时，请重新登录！";
					}

					return false;
				}

				Controller controller = (Controller)Activator.CreateInstance(controllerType);
				controller.SetContext(scriptContext);

				// 初始化 PageParams
				LogItem logItem = LogQueue.GetLogItem(scriptContext.HttpContext);
				string pageParamsText = InternalUtils.GetPageParams(scriptContext.Request);
				if (!string.IsNullOrEmpty(pageParamsText)) {
					// The converter is attached before deserialising. Page parameters are logged
					// only when the log module is running and the request has a log item.
					Ajax.JavaScriptSerializer serializer = Ajax.JavaScriptSerializer.CreateInstance();
					controller.SetObjectConverter(new ParamsConverter(serializer, "pageParams"));
					IDictionary<string, object> pageParams = (IDictionary<string, object>)serializer.DeserializeObject(pageParamsText);

					// 日志
					if (LogQueue.LogModuleStarted) {
						if (logItem != null) {
							logItem.Url = scriptContext.Request.Path;
							logItem.Params = InternalUtils.FormatPageParams(pageParams);
						}
					}

					controller.SetPageParams(pageParams);
				}

				Stopwatch businessStopwatch = null;
				if (logItem != null) {
					businessStopwatch = Stopwatch.StartNew();
				}

				// AbortException counts as a normal finish of Initialize and HttpException
				// propagates. A thread abort returns false with no response, and any other
				// exception's message becomes the error response. CheckDispose runs however
				// Initialize ends.
				try {
					controller.Initialize();
				} catch (AbortException) {
					// ok
				} catch (ThreadAbortException) {
					return false;
				} catch (Exception ex) {
					if (ex is HttpException) {
						throw;
					}

					responseError = ex.Message;

					if (InternalUtils.NeedLog(ex)) {
						InternalUtils.LogError("页面初始化失败", ex, scriptContext.Request);
					}

					return false;
				} finally {
					InternalUtils.CheckDispose(controller, "Initialize");
				}

				if (logItem != null) {
					logItem.BusinessElapsedMilliseconds = businessStopwatch.ElapsedMilliseconds;
				}

				// 设置 Controller
				scriptContext.PageInfo.SetController(controller);

				// 设置 ResponseRedirect
				string url = controller.RedirectUrl;
				// A redirect requested by the controller is converted and returned as false before
				// the ended check.
				if (!string.IsNullOrEmpty(url)) {
					responseRedirect = scriptContext.ConvertUrl(url);
					return false;
				}

				// 设置 ResponseEnded
				if (controller.IsEnded) {
					return false;
				}
			}

			// Also reached when no controller type exists, so the page script runs without a
			// controller.
			return true;
		}

		bool IHttpHandler.IsReusable {
			get { return true; }
		}
	}
}
