// Stand-in for the UnityScript and Boo runtimes (UnityScript.Lang, Boo.Lang.Runtime) that the
// scripts were compiled against: only the members the code calls.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's dynamic array: boxed values, compared by reference.</summary>
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length => items.Count;

		public object this[int index]
		{
			get => items[index];
			set => items[index] = value;
		}

		public void push(object value) => items.Add(value);

		/// <summary>Removes count elements from start, in place.</summary>
		public void splice(int start, int count) => items.RemoveRange(start, Math.Min(count, items.Count - start));

		public static implicit operator Array(System.Array source)
		{
			Array a = new Array();
			foreach (object o in source) a.push(o);
			return a;
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) => a.Length;
		public static int get_length(string s) => s.Length;
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Equality as Boo has it: boxed numbers are equal by value.</summary>
		public static bool EqualityOperator(object a, object b)
		{
			if (a == null || b == null) return a == b;
			if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
				return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}

		public static int UnboxInt32(object o) => Convert.ToInt32(o);
	}
}
