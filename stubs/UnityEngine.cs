// Stand-in for the Unity engine (UnityEngine), which can't be had outside Unity: only the members
// the ads layer calls. Debug writes to the console; the JNI bridge writes each Java call to the log.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour {
		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("ERROR: " + message);
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// The device's screen; the width can be set to stand for another device.
	/// </summary>
	public static class Screen {
		public static int width { get; set; }
	}

	public enum RuntimePlatform {
		Android,
		IPhonePlayer,
	}

	/// <summary>
	/// The player the game runs on; Android unless set to stand for another device.
	/// </summary>
	public static class Application {
		public static RuntimePlatform platform { get; set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	/// <summary>
	/// Stands for a Java object: every call is logged with its Java class, method and arguments.
	/// "add", "size" and "get" work on the elements, as a java.util.List does.
	/// </summary>
	public class AndroidJavaObject : IDisposable {
		readonly string mClassName;
		readonly List<object> mElements = new List<object>();

		public AndroidJavaObject(string className) {
			mClassName = className;
		}

		public void Call(string methodName, params object[] args) {
			Log(methodName, args);
			if (methodName == "add") {
				mElements.Add(args[0]);
			}
		}

		public T Call<T>(string methodName, params object[] args) {
			Log(methodName, args);
			switch (methodName) {
				case "size": return (T)(object)mElements.Count;
				case "get": return (T)mElements[(int)args[0]];
				default: return default(T);
			}
		}

		/// <summary>
		/// Hands back an object standing for the Java value the static method returns.
		/// </summary>
		public T CallStatic<T>(string methodName, params object[] args) {
			return (T)(object)new AndroidJavaObject(mClassName + "." + methodName + "()");
		}

		/// <summary>
		/// Hands back an object standing for the Java value of the static field.
		/// </summary>
		public T GetStatic<T>(string fieldName) {
			return (T)(object)new AndroidJavaObject(mClassName + "." + fieldName);
		}

		public void Dispose() {
		}

		public override string ToString() {
			return mClassName;
		}

		void Log(string methodName, object[] args) {
			Debug.Log("[Java] " + mClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}

namespace UnityEngine.Assertions {
	public static class Assert {
	}
}
