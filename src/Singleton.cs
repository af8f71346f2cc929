/*
 * Lazily creates one shared T for each closed generic type on the first getInstance call, using a
 * double-checked lock so that concurrent first calls build only one instance.
 */
using UnityEngine;

//通用反射方式单例
internal class Singleton<T> where T : class , new()
{
    private static readonly object syslock = new object();
    private static T _instance;

    public static T getInstance()
    {
        if (_instance == null)
        {
            lock (syslock)
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
            }
        }
        return _instance;
    }
}
