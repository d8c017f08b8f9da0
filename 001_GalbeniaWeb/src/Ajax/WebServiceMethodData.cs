/*
 * Wraps one reflected method and its web-method attribute, and invokes it from a dictionary of
 * named raw values. A call enters through CallMethodFromRawParams, which converts each raw value
 * to its parameter's declared type, then CallMethod puts the values in positional order, validates
 * them and invokes the method by reflection, optionally timing it. Parameter metadata is built
 * lazily on first access and cached in _parameterData for later calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using Galbenia.Web.Validation;
using Galbenia.Web.Ajax.Serialization;
using Galbenia.Web.ORM;
using Galbenia.Web.Script;

namespace Galbenia.Web.Ajax
{
	// Represents information about a .NET method that is exposed as a Web service operation.
	internal class WebServiceMethodData
	{
		#region Private Fields

		private MethodInfo _methodInfo;
		private WebMethodAttribute _webMethodAttribute;
		private string _methodName;
		/// <summary>
		/// Keyed by parameter name; each entry carries the ParameterInfo and its zero-based
		/// position. Stays null until EnsureParameters first runs.
		/// </summary>
		private Dictionary<string, WebServiceParameterData> _parameterData;
		private WebServiceData _owner;

		#endregion

		#region Internal Constructors

		// Initializes a new instance of the WebServiceMethodData class for the speficied method using the parameter information.
		internal WebServiceMethodData(WebServiceData owner, MethodInfo methodInfo, WebMethodAttribute ajaxMethodAttribute)
		{
			_owner = owner;
			_methodInfo = methodInfo;
			_webMethodAttribute = ajaxMethodAttribute;
			_methodName = methodInfo.Name;
		}

		#endregion

		#region Internal Properties

		internal WebServiceData Owner { get { return _owner; } }

		#endregion

		#region Private Methods

		private void EnsureParameters()
		{
			// Fast path once built, so later calls skip the lock.
			if (_parameterData != null) return;

			lock (this)
			{
				// Filled in a local and assigned to the field only when complete, so a reader
				// passing the unlocked null check never sees a half-built dictionary.
				Dictionary<string, WebServiceParameterData> parameterData = new Dictionary<string, WebServiceParameterData>();
				int index = 0;
				foreach (ParameterInfo parmInfo in _methodInfo.GetParameters())
				{
					// The running index records declaration order, e.g. (int a, string b) gives
					// a→0 and b→1, which CallMethod uses to place argument values.
					parameterData[parmInfo.Name] = new WebServiceParameterData(parmInfo, index);
					index++;
				}
				_parameterData = parameterData;
			}
		}

		#endregion

		#region Internal Properties

		internal string MethodName { get { return _methodName; } }

		internal MethodInfo MethodInfo { get { return _methodInfo; } }

		// Gets a read-only collection of parameter information for the method.
		internal IDictionary<string, WebServiceParameterData> ParameterDataDictionary
		{
			get { EnsureParameters(); return _parameterData; }
		}

		// Gets a read-only collection of parameter information for the method.
		internal ICollection<WebServiceParameterData> ParameterDatas
		{
			get { return ParameterDataDictionary.Values; }
		}

		/// <summary>
		/// Session and login requirements come straight from the attribute, not from the method
		/// signature.
		/// </summary>
		internal bool RequiresSession { get { return _webMethodAttribute.EnableSession; } }

		internal bool ReadOnlySession { get { return _webMethodAttribute.ReadOnlySession; } }

		internal bool NeedLogin { get { return _webMethodAttribute.NeedLogin; } }

		internal bool IsStatic { get { return _methodInfo.IsStatic; } }

		internal Type ReturnType { get { return _methodInfo == null ? null : _methodInfo.ReturnType; } }

		#endregion

		#region Internal Methods

		// Calls the method described by the method information using the speficified named parameters.
		internal object CallMethodFromRawParams(object target, IDictionary<string, object> parameters, ref long elapsedMilliseconds)
		{
			parameters = StrongTypeParameters(parameters);
			return CallMethod(target, parameters, ref elapsedMilliseconds);
		}

		// Calls the method described by the method information using the speficified named parameters.
		private object CallMethod(object target, IDictionary<string, object> parameters, ref long elapsedMilliseconds)
		{
			EnsureParameters();
			// Values are placed by stored Index, so the enumeration order of the dictionary does
			// not affect argument order.
			object[] parmValues = new object[_parameterData.Count];
			foreach (WebServiceParameterData parmData in _parameterData.Values)
			{
				ParameterInfo parmInfo = parmData.ParameterInfo;
				object parmValue;
				if (parameters.TryGetValue(parmInfo.Name, out parmValue))
				{
					parmValues[parmData.Index] = parmValue;

					ValidationResults results = new ValidationResults();
					bool isAttrValidate = false;
					// Attribute-level rules run first; only when isAttrValidate comes back true
					// are the results inspected and type-level validation attempted.
					ValidationManager.Validate(parmInfo, parmValue, results, out isAttrValidate);
					if (isAttrValidate)
					{
						if (results.IsValid)
						{
							try
							{
								// Type-level validation runs only if the attribute pass succeeded;
								// any exception it throws is rethrown with the parameter name
								// prepended.
								ValidationManager.Validate(parmInfo.ParameterType, parmValue, parmInfo.Name, results);
							}
							catch( Exception exp )
							{
								throw new Exception( string.Format( "参数“{0}”验证失败，\n{1}", parmInfo.Name, exp.Message ) );
							}
						}
						if (!results.IsValid)
						{
							throw new Exception( string.Format( "参数“{0}”验证失败，\n{1}", parmInfo.Name, results.ToString() ) );
						}
					}
				}
				else
				{
					// Every declared parameter must be supplied; no default values are
					// substituted.
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
						"Invalid web service call, missing value for parameter: '{0}'.", parmData.ParameterInfo.Name));
				}
			}
			// A negative elapsedMilliseconds turns timing off and leaves it unchanged (-1 stays
			// -1); otherwise it receives the duration of Invoke alone, excluding conversion and
			// validation.
			System.Diagnostics.Stopwatch sw = elapsedMilliseconds < 0 ? null : System.Diagnostics.Stopwatch.StartNew();
			object result = _methodInfo.Invoke(target, parmValues);
			if (sw != null)
			{
				elapsedMilliseconds = sw.ElapsedMilliseconds;
			}
			return result;
		}

		// Gets a dictionary of name/values converting the raw values to strong types described by the method.
		private IDictionary<string, object> StrongTypeParameters(IDictionary<string, object> rawParams)
		{
			if (ParameterDataDictionary == null)
			{
				throw new ArgumentNullException("rawParams");
			}

			IDictionary<string, WebServiceParameterData> parameterDataDictionary = ParameterDataDictionary;
			// Raw names that match no parameter are silently dropped here; CallMethod reports any
			// missing ones.
			IDictionary<string, object> strongNameDictionary = new Dictionary<string, object>(rawParams.Count);
			DbSession session = null;
			foreach (KeyValuePair<string, object> kvp in rawParams)
			{
				string paramName = kvp.Key;
				if (parameterDataDictionary.ContainsKey(paramName))
				{
					Type parameterType = parameterDataDictionary[paramName].ParameterInfo.ParameterType;
					object value;
					// Types not implementing IEntity are converted directly through the owner's
					// serializer.
					if (!typeof(IEntity).IsAssignableFrom(parameterType))
					{
						value = ConvertObjectToType(kvp.Value, parameterType);
					}
					else
					{
						// Entity parameters are first shaped into a HashObject, then materialized
						// by a DbSession created on the first entity and reused for every other
						// entity parameter in the same call.
						HashObject hashObj = (HashObject)ConvertObjectToType(kvp.Value, typeof(HashObject));
						if (session == null)
						{
							session = new DbSession();
						}
						value = session.ToEntity(parameterType, (IHashObject)hashObj);
					}

					strongNameDictionary[paramName] = value;
				}
			}
			return strongNameDictionary;
		}

		private object ConvertObjectToType(object value, Type paramType)
		{
			// Conversion depends on the owning service's serializer, so Owner must be set.
			return ObjectConverter.ConvertObjectToType(value, paramType, Owner.Serializer);
		}

		#endregion
	}
}
