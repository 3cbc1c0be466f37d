/*
 * A generic base for panel input handlers. It supplies a lazily found or created singleton of T,
 * empty virtual hooks for Unity lifecycle and for Confirm/Cancel, and default arrow moves. Each
 * move reads the ButtonInfo at IptvGameManager's currentButton and replaces currentButton with
 * that entry's neighbour index. Subclasses fill a ButtonInfo list through InitButtonInfo and hand
 * it to IptvGameManager.
 */
using UnityEngine;

public class InfoManager<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
    public static T Instance
    {
        get 
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so
            // after destruction the next access searches the scene again or creates a fresh
            // object.
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    GameObject singletonObj = new GameObject();
                    _instance = singletonObj.AddComponent<T>();
                    singletonObj.name = "(singleton) " + typeof(T).ToString();
                    DontDestroyOnLoad(singletonObj);
                }
            }
            return _instance;
        }
    }

    public virtual void Awake()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void Confirm()
    {
    }

    public virtual void Cancel()
    { 
    }

    public virtual void Left()
    {
        // The neighbour index is stored without a range check, so every up, down, left and right
        // value in a registered list must be a valid index into that list.
        SingletonPattern<IptvGameManager>.Instance.currentButton = SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].left;
    }
    public virtual void Right()
    {
        SingletonPattern<IptvGameManager>.Instance.currentButton = SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].right;
    }
    public virtual void Up()
    {
        SingletonPattern<IptvGameManager>.Instance.currentButton = SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].up;
    }
    public virtual void Down()
    {
        SingletonPattern<IptvGameManager>.Instance.currentButton = SingletonPattern<IptvGameManager>.Instance.buttonList[SingletonPattern<IptvGameManager>.Instance.currentButton].down;
    }

    public ButtonInfo InitButtonInfo(Transform trans, int current, int up, int down, int left, int right)
    {
        ButtonInfo info = new ButtonInfo();
        info.trans = trans;
        info.current = current;
        info.up = up;
        info.down = down;
        info.left = left;
        info.right = right;
        return info;

    }

}
