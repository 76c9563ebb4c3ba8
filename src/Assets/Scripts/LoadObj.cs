using UnityEngine;

public class LoadObj : MonoBehaviour
{
    private static LoadObj _instance;

    public static LoadObj Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoadObj();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Each Awake overwrites _instance, so Instance returns the last awakened LoadObj.
    /// </summary>
    public void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Empty: calling load has no effect.
    /// </summary>
    public void load()
    {
    }
}
