// Stand-in for the Android side and its billing SDK: a call is printed and nothing is paid.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected string m_Name;

		public AndroidJavaObject(string name)
		{
			m_Name = name;
		}

		public T GetStatic<T>(string field) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(m_Name + "." + field);
		}

		public void CallStatic(string method, params object[] args)
		{
			Debug.Log("android " + m_Name + "." + method + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string name) : base(name)
		{
		}
	}
}
