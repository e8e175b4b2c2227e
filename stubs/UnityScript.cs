// Stand-in for UnityScript's runtime library, which Unity ships beside the engine.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growing array of objects.</summary>
	public class Array
	{
		readonly List<object> items = new List<object>();

		/// <summary>Setting an index past the end grows the array up to it.</summary>
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		/// <summary>Ascending.</summary>
		public void sort()
		{
			items.Sort(Comparer<object>.Default);
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value);
		}
	}
}
