// Stand-in for the Android device behind Unity's Java bridge (UnityEngine.AndroidJavaObject), not
// a device: getMetrics fills android.util.DisplayMetrics from the stand-in's Screen; every other
// call hands back a new plain object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		Dictionary<string, object> fields = new Dictionary<string, object> ();

		public AndroidJavaObject (string className) { }

		public T Call<T> (string methodName, params object[] args) { return (T)(object)new AndroidJavaObject (methodName); }

		public void Call (string methodName, params object[] args)
		{
			if (methodName != "getMetrics")
				return;
			Dictionary<string, object> metrics = ((AndroidJavaObject)args[0]).fields;
			metrics["widthPixels"] = Screen.width;
			metrics["heightPixels"] = Screen.height;
			metrics["xdpi"] = metrics["ydpi"] = Screen.dpi;
			metrics["densityDpi"] = (int)Screen.dpi;
			metrics["density"] = metrics["scaledDensity"] = Screen.dpi / 160;
		}

		public T Get<T> (string fieldName) { return (T)fields[fieldName]; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public T GetStatic<T> (string fieldName) { return (T)(object)new AndroidJavaObject (fieldName); }
	}
}
