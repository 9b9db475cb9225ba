// Stand-in for the game's Android side (a device and its services: the sound pool, analytics and
// billing behind the Unity player's current activity). Each call is recorded, method and arguments,
// in order, and answered with the default value. Billing answers unpaid: nothing here calls
// Purchased.OnPurchaseSuccess.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public List<string> calls = new List<string>();

		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", (args ?? new object[] { null }).Select(a => a ?? "null")) + ")");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		// The Unity player's current activity: one for the running program.
		public static AndroidJavaObject currentActivity = new AndroidJavaObject();

		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) { return (T)(object)currentActivity; }
	}
}
