/*
 * Keeps one live GameBean: a later copy destroys its own GameObject in Awake. The kept one runs
 * init, whose creation steps are empty and which ends by loading saved data through SaveData.read.
 */
using UnityEngine;
public class GameBean : MonoBehaviour
{
	private static GameBean _instance;
	public static GameBean Instance
	{
		get
		{
			if(null ==_instance)
			{
				_instance = new GameBean();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		if (null != _instance)
		{ 
			GameObject.DestroyImmediate(gameObject);
			return;
		}
		_instance = this;

		init();
	}

	void init()
	{
        
		newHero();
		newLevel();
		newChengjiu();
		newRenwu();
        SaveData.read();
    }

    void newHero()
    {
        
    }

    void newLevel()
    {
        
    }

    public static void newChengjiu()
    {
        
    }

    public static void newRenwu()
    {
        
    }

    public static string nickname = "Player";
}
