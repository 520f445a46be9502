// Stands in for Unity's Android bridge: takes the calls made through it and returns nothing.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T GetStatic<T>(string field) { return default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public void CallStatic(string method, params object[] args) { }
    }
}
