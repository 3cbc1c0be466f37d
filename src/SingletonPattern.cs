/*
 * Gives one shared instance of a component type T on demand. The first read of Instance finds an
 * existing T in the loaded scenes. If none exists, it creates a new GameObject with T and keeps it
 * across scene loads.
 */
using UnityEngine;

/**
 *Unity3D 单例模式
 */
public class SingletonPattern<T>  : MonoBehaviour where T:MonoBehaviour
{
    /*单例规定 变量 私有静态成员 */
    private static T _instance;
    /*单例规定 只能采用属性方式或Get/Set方式作为标准访问接口*/
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    GameObject singletonGO = new GameObject();
                    _instance = singletonGO.AddComponent<T>();
                    singletonGO.name = "(singleton) " + typeof(T).ToString();
                    DontDestroyOnLoad(singletonGO);
                }
            }
            return _instance;
        }
    }
}
