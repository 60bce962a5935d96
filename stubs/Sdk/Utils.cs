// Stand-in for Prime31's Utils: logObject writes the object to the log.
using System.Collections;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			ICollection items = obj as ICollection;
			Debug.Log(items != null ? obj.GetType().Name + " of " + items.Count : obj);
		}
	}
}
