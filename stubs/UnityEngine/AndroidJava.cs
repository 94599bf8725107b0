// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass: the Android device bridge. Each call is logged with its
// arguments and kept in AndroidJavaObject.calls (the stand-in's own record); getChannelId answers with the device's channel
// setting UNITY_CHANNEL_ID; copyFile copies a file of the APK's assets (the packaged data) to the given path, as the game's
// Java side does; other calls answer the type's default.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>The stand-in's own record of the calls made: "Class.method(arg, ...)".</summary>
        public static readonly List<string> calls = new List<string>();

        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public IntPtr GetRawObject()
        {
            return IntPtr.Zero;
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return className;
        }

        protected void Record(string methodName, object[] args)
        {
            string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
            Debug.Log("Android: " + call);
            lock (calls)
            {
                calls.Add(call);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (methodName == "copyFile")
            {
                Directory.CreateDirectory(Path.GetDirectoryName((string)args[1]));
                File.Copy(Path.Combine(Application.streamingAssetsPath, (string)args[0]), (string)args[1], true);
            }
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Record(methodName, args);
            object answer = methodName == "getChannelId" ? Environment.GetEnvironmentVariable("UNITY_CHANNEL_ID") ?? "" : null;
            return answer is ReturnType ? (ReturnType)answer : default(ReturnType);
        }

        /// <summary>A static field that holds an object (currentActivity) is a Java object of that name.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            object value = typeof(FieldType) == typeof(AndroidJavaObject) ? new AndroidJavaObject(fieldName) : null;
            return value is FieldType ? (FieldType)value : default(FieldType);
        }
    }
}
