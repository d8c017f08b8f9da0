/*
 * Generates, at run time, a sealed class that implements a given interface and forwards every call
 * to an IMethodInvoker. Each generated method packs its arguments into an object array, then calls
 * Invoke with the proxy itself, a numeric method index and that array, and converts the returned
 * object back to the declared return type. Generated types are cached per interface in a shared
 * static dictionary under a lock, and the dynamic module that holds them is built on first use
 * inside that same lock. Create<T> wraps a concrete target in a MethodInvoker; the internal
 * overload accepts any invoker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace Galbenia.Web.Framework.Internal
{
	internal class DynamicProxy
	{
		public T Create<T>(T target)
		{
			if (target == null)
				throw new ArgumentNullException("target");
			
			Type intfType = typeof(T);
			
			// T must be an interface type; otherwise CreateTypeBuilder throws
			// NotImplementedException.
			return (T)Create(intfType, new MethodInvoker(intfType, target));
		}
		
		internal object Create(Type intfType, IMethodInvoker invoker)
		{
			Type type;
			// The lock also covers CreateProxyType, so the lazy module setup and the shared _field
			// member are never used by two builds at once.
			lock (typeCache)
			{
				if (typeCache.TryGetValue(intfType, out type) == false)
				{
					type = CreateProxyType(intfType, typeof(IMethodInvoker));
					typeCache[intfType] = type;
				}
			}
			
			// Calls the generated one-argument constructor, which stores the invoker in the
			// proxy's _invoker field.
			return Activator.CreateInstance(type, new object[] { invoker });
		}

		private static readonly Hashtable opCodeTypeMapper;
		private static readonly Dictionary<Type, Type> typeCache;
		
		private static ModuleBuilder moduleBuilder;
		private static MethodInfo invokeMethod;
		/// <summary>
		/// Set by CreateProxyType before any CreateMethod call, because every generated method body
		/// loads this field.
		/// </summary>
		private FieldBuilder _field;
		
		static DynamicProxy()
		{
			opCodeTypeMapper = new Hashtable();
			typeCache = new Dictionary<Type, Type>();

			opCodeTypeMapper.Add(typeof(bool), OpCodes.Ldind_I1);
			opCodeTypeMapper.Add(typeof(byte), OpCodes.Ldind_U1);
			opCodeTypeMapper.Add(typeof(sbyte), OpCodes.Ldind_I1);
			opCodeTypeMapper.Add(typeof(char), OpCodes.Ldind_U2);
			opCodeTypeMapper.Add(typeof(short), OpCodes.Ldind_I2);
			opCodeTypeMapper.Add(typeof(int), OpCodes.Ldind_I4);
			opCodeTypeMapper.Add(typeof(long), OpCodes.Ldind_I8);
			opCodeTypeMapper.Add(typeof(ushort), OpCodes.Ldind_U2);
			opCodeTypeMapper.Add(typeof(uint), OpCodes.Ldind_U4);
			opCodeTypeMapper.Add(typeof(ulong), OpCodes.Ldind_I8);
			opCodeTypeMapper.Add(typeof(float), OpCodes.Ldind_R4);
			opCodeTypeMapper.Add(typeof(double), OpCodes.Ldind_R8);
			
			invokeMethod = typeof(IMethodInvoker).GetMethod("Invoke");
		}
		
		private Type CreateProxyType(Type intfType, Type invokerType)
		{
			TypeBuilder tb = CreateTypeBuilder(intfType);
			_field = tb.DefineField("_invoker", typeof(IMethodInvoker), FieldAttributes.Private);

			Type[] paramTypes = new Type[] { invokerType };
			ConstructorBuilder constructor = tb.DefineConstructor(
				MethodAttributes.Public,
				CallingConventions.Standard,
				paramTypes);
			
			ILGenerator il = constructor.GetILGenerator();
			// Calls object's constructor first, then stores argument 1 into _invoker.
			il.Emit(OpCodes.Ldarg_0);
			ConstructorInfo superConstructor = typeof(object).GetConstructor(Type.EmptyTypes);
			il.Emit(OpCodes.Call, superConstructor);
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldarg_1);
			il.Emit(OpCodes.Stfld, _field);
			il.Emit(OpCodes.Ret);
			
			List<Type> interfaceList = new List<Type>();
			interfaceList.Add(intfType);
			interfaceList.AddRange(intfType.GetInterfaces());
			
			int methodIndex = 0;
			// Walks the list backwards so inherited interfaces get the lower indices. For example,
			// an interface with two own methods and one base method numbers the base method 0 and
			// its own methods 1 and 2.
			for (int i = interfaceList.Count - 1; i >= 0; i--)
			{
				MethodInfo[] methodInfos = interfaceList[i].GetMethods();
				
				for (int j = 0; j < methodInfos.Length; j++)
					CreateMethod(tb, methodInfos[j], methodIndex++);
			}

			return tb.CreateType();
		}
		
		private void CreateMethod(TypeBuilder tb, MethodInfo methodInfo, int methodIndex)
		{
			ParameterInfo[] paramInfos = methodInfo.GetParameters();
			Type[] paramTypes = new Type[paramInfos.Length];
			for (int i = 0; i < paramInfos.Length; i++)
				paramTypes[i] = paramInfos[i].ParameterType;
			
			MethodBuilder mb = tb.DefineMethod(
				methodInfo.Name, 
				MethodAttributes.FamANDAssem | MethodAttributes.Family |  
					MethodAttributes.Virtual | MethodAttributes.HideBySig | 
					MethodAttributes.Final | MethodAttributes.VtableLayoutMask,
				CallingConventions.Standard,
				methodInfo.ReturnType, 
				paramTypes);
			
			ILGenerator il = mb.GetILGenerator();
			
			// Local 0 holds the argument array, and local 1 holds the converted return value when
			// there is one.
			il.DeclareLocal(typeof(Object[]));
			bool hasResult = methodInfo.ReturnType != typeof(void);
			if (hasResult)
				il.DeclareLocal(methodInfo.ReturnType);
			
			il.Emit(OpCodes.Ldc_I4, paramTypes.Length);
			il.Emit(OpCodes.Newarr, typeof(Object));
			il.Emit(OpCodes.Stloc_0);
			
			for (int i = 0; i < paramTypes.Length; i++)
			{
				il.Emit(OpCodes.Ldloc_0);
				il.Emit(OpCodes.Ldc_I4, i);
				// Argument 0 is the proxy itself, so parameter i is argument i + 1. Ldarg_S covers
				// parameters past the third, up to a byte index of 255.
				if (i == 0)
					il.Emit(OpCodes.Ldarg_1);
				else if (i == 1)
					il.Emit(OpCodes.Ldarg_2);
				else if (i == 2)
					il.Emit(OpCodes.Ldarg_3);
				else
					il.Emit(OpCodes.Ldarg_S, (byte)(i + 1));
				
				EmitBoxIfNeeded(il, paramTypes[i]);
				il.Emit(OpCodes.Stelem_Ref);
			}
			// The stack becomes the invoker, the proxy, the method index and the argument array,
			// in the order Invoke takes them.
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldfld, _field);
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldc_I4, methodIndex);
			il.Emit(OpCodes.Ldloc_0);
			il.Emit(OpCodes.Callvirt, invokeMethod);

			if (hasResult)
			{
				// Value types are unboxed and then loaded. Non-primitive structs use Ldobj, and
				// primitive types take their load opcode from opCodeTypeMapper. Reference types
				// are returned as the object Invoke gave back.
				if (methodInfo.ReturnType.IsValueType)
				{
					il.Emit(OpCodes.Unbox, methodInfo.ReturnType);
					if (methodInfo.ReturnType.IsEnum)
						il.Emit(OpCodes.Ldind_I4);
					else if (methodInfo.ReturnType.IsPrimitive == false)
						il.Emit(OpCodes.Ldobj, methodInfo.ReturnType);
					else
						il.Emit((OpCode)opCodeTypeMapper[methodInfo.ReturnType]);
				}
				il.Emit(OpCodes.Stloc_1);
				il.Emit(OpCodes.Ldloc_1);
			}
			else
			{
				// Void methods discard whatever Invoke returned.
				il.Emit(OpCodes.Pop);
			}
			
			il.Emit(OpCodes.Ret);
		}
		
		private static TypeBuilder CreateTypeBuilder(Type intfType)
		{
			if (intfType.IsInterface == false)
			{
				throw new NotImplementedException(intfType.FullName + " 不是接口");
			}
			
			if (moduleBuilder == null)
			{
				AssemblyName assemName = new AssemblyName("__DynamicWrapperAssembly");
				AssemblyBuilder assemBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemName, AssemblyBuilderAccess.Run);
				moduleBuilder = assemBuilder.DefineDynamicModule("MainModule", true);
			}
			
			string typeName = intfType.Name;
			// Drops a leading 'I', so IUserService becomes Namespace.UserServiceProxy.
			if (typeName[0] == 'I')
			{
				typeName = typeName.Substring(1);
			}

			TypeBuilder tb = moduleBuilder.DefineType(
				intfType.Namespace + '.' + typeName + "Proxy", 
				TypeAttributes.Class | TypeAttributes.Public | TypeAttributes.Sealed,
				typeof(Object),
				new Type[] { intfType });
			return tb;
		}

		private static void EmitBoxIfNeeded(ILGenerator il, Type type)
		{
			// Reference-type arguments go into the object array as they are; only value types need
			// boxing.
			if (type.IsValueType)
			{
				il.Emit(OpCodes.Box, type);
			}
		}
	}
}
