// Unity engine stand-in: AndroidJavaClass and AndroidJavaObject. There is no Java runtime here (a
// device is not rebuilt): every object answers a method or field of an object type with a new blank
// object, and of another type with its default.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        static T Answer<T>(string className)
        {
            return typeof(T) == typeof(AndroidJavaObject) || typeof(T) == typeof(AndroidJavaClass) ? (T)(object)new AndroidJavaObject(className) : default(T);
        }

        public void Call(string methodName, params object[] args) { }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Answer<T>(className + "." + methodName);
        }

        public T Get<T>(string fieldName) { return Answer<T>(className + "." + fieldName); }

        public T GetStatic<T>(string fieldName) { return Answer<T>(className + "." + fieldName); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
