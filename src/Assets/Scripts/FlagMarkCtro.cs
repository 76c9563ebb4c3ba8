/*
 * Distance flag that pops to full scale when the stage's fixed position comes within 5 units of
 * it, and builds its number from per-digit prefabs.
 */
using UnityEngine;
using DG.Tweening;

public class FlagMarkCtro : MonoBehaviour 
{
	public Transform dataPos;
	public GameObject[] dataPrefab;
	public GameObject unitPrefab;

	int distance;
	bool isShow;

	void Update () 
	{
		if(isShow==false)
		{
			if(transform.position.x-StageManager.Instant.GetFixedPos() <5)
			{
				isShow = true;
				transform.DOScale(Vector3.one,0.3f).OnStart(()=>
				{
					GameObject go = Instantiate(Resources.Load("Effect/EffectFlag"),transform.position,Quaternion.identity) as GameObject;
					Destroy(go,0.5f);
				});
			}
		}
	}
	public void DisplayData(int dis)
	{
		distance = dis;
		//获取数字图片
		char[] arrayCharacter = (dis +"").ToCharArray ();
		for(int i=0;i<arrayCharacter.Length;i++)
		{
			// Subtracting '0' (48) turns each digit character into a prefab index; e.g. 305 gives
			// indices 3, 0, 5 placed 0.4 apart, then the unit marker at 1.2, slightly lower.
			int index = arrayCharacter[i]-48;
			GameObject go = Instantiate(dataPrefab[index]);
			go.transform.parent = dataPos;
			go.transform.localPosition = new Vector3(0.4f*i,0,0);
			go.transform.localScale = Vector3.one;
		}
		GameObject goM = Instantiate(unitPrefab);
		goM.transform.parent = dataPos;
		goM.transform.localPosition = new Vector3(0.4f*arrayCharacter.Length,-0.07f,0);
		goM.transform.localScale = Vector3.one;
	}
	public int GetDistance()
	{
		return distance;
	}
	public void OnTriggerEnter(Collider other)
	{
	}
	public void DestroySelf()
	{
		Destroy(gameObject);
	}

}
