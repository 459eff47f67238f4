// Stands in for the engine's Android bridge (AndroidJavaObject, AndroidJavaClass): records what the device side was asked; its gallery hands back a photo.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string szClass;
		public AndroidJavaObject(string className, params object[] args) { szClass = className; }
		public void Call(string methodName, params object[] args)
		{
			Application.Ask("Android " + szClass + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
			// the gallery: the picked photo lies in DCIM under the working folder (the device's root); the activity sends back its URI
			if (methodName != "GetPictureUri") return;
			System.IO.Directory.CreateDirectory("DCIM");
			System.IO.File.WriteAllBytes("DCIM/photo.png", Photo);
			GameObject.Find("JavaCallTest")?.SendMessage("SetPicturePath", "file:///DCIM/photo.png");
		}
		/// <summary>The photo in the device's gallery (a 1x1 PNG).</summary>
		public static byte[] Photo = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");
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
