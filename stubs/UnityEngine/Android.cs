// Stands in for the engine's Android bridge (AndroidJavaObject, AndroidJavaClass): records what the device side was asked.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string szClass;
		public AndroidJavaObject(string className, params object[] args) { szClass = className; }
		public void Call(string methodName, params object[] args) { Application.Ask("Android " + szClass + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")"); }
		public T GetStatic<T>(string fieldName) where T : class
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(szClass + "." + fieldName);
			return null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
