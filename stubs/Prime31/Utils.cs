// Stand-in for Prime31's Utils (outside library that can't be had here).
using System.Collections;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            IEnumerable list = obj as IEnumerable;
            if (list == null || obj is string)
            {
                Debug.Log(obj);
                return;
            }
            foreach (object item in list)
            {
                Debug.Log(item);
            }
        }
    }
}
