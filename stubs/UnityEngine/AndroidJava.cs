// Stand-in for the Android device's Java bridge: each object records the calls made on it with
// their arguments, and an object passed to startActivity is written out with all it recorded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected string className;
		List<string> calls = new List<string> ();

		public AndroidJavaObject (string className) { this.className = className; }

		public override string ToString ()
		{
			return className + (calls.Count == 0 ? "" : " { " + string.Join ("; ", calls) + " }");
		}

		public void Call (string method, params object[] args)
		{
			Record (method, args);
			if (method == "startActivity") {
				Console.WriteLine ("android: startActivity " + args [0]);
			}
		}

		/// <summary>Builder-style calls answer the object itself.</summary>
		public T Call<T> (string method, params object[] args)
		{
			Record (method, args);
			return (T)(object)this;
		}

		void Record (string method, object[] args)
		{
			calls.Add (method + "(" + string.Join (", ", args.Select (a => a.ToString ())) + ")");
		}

		public T GetStatic<T> (string field)
		{
			string name = className + "." + field;
			return typeof (T) == typeof (string) ? (T)(object)name : (T)(object)new AndroidJavaObject (name);
		}

		public T CallStatic<T> (string method, params object[] args)
		{
			AndroidJavaObject result = new AndroidJavaObject (className + "." + method);
			result.Record ("with", args);
			return (T)(object)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
