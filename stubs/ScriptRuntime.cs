// Stand-in for the Boo and UnityScript runtime helpers that the converted scripts call: late-bound
// property, field and method access by name, coercion, and UnityScript's Array.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Member = BindingFlags.Public | BindingFlags.Instance;

		/// <summary>Sets the property of that name, or else the field.</summary>
		public static object SetProperty(object target, string name, object value)
		{
			target.GetType().InvokeMember(name, Member | BindingFlags.SetProperty | BindingFlags.SetField, null, target, new[] { value });
			return value;
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}

		public static object Coerce(object value, Type type)
		{
			return value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		const BindingFlags Member = BindingFlags.Public | BindingFlags.Instance;

		/// <summary>Reads the property of that name, or else the field.</summary>
		public static object GetProperty(object target, string name)
		{
			return target.GetType().InvokeMember(name, Member | BindingFlags.GetProperty | BindingFlags.GetField, null, target, null);
		}

		/// <summary>Calls the method of that name whose parameters fit the arguments.</summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return target.GetType().InvokeMember(name, Member | BindingFlags.InvokeMethod, null, target, args);
		}
	}

	public class Array
	{
		readonly List<object> items;

		public Array(params object[] items)
		{
			this.items = new List<object>(items);
		}

		public object this[int index]
		{
			get { return items[index]; }
		}

		public int length
		{
			get { return items.Count; }
		}
	}
}
