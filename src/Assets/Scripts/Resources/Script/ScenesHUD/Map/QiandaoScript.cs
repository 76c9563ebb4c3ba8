/*
 * Opens the sign-in panel by scaling its content from 0 to 1 over 0.3 seconds with an overshoot
 * ease. Closing runs the reverse ease, and the panel is deactivated only when that tween
 * completes. Awake stores this component in the static Instance for other scripts.
 */
using UnityEngine;
using DG.Tweening;

public class QiandaoScript : MonoBehaviour {
	private static QiandaoScript _instance;
	public static  QiandaoScript Instance
	{
		get
		{
			if (_instance == null) 
			{
				_instance = new QiandaoScript();
			}
			return QiandaoScript._instance;
		}
	}
	/// <summary>
	/// Instance returns this scene object only once Awake has run.
	/// </summary>
	public void Awake()
	{
		_instance = this;
	}
	public GameObject qiandaoPlane;
	public Transform qiandaoObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void openQiandao() {
		qiandaoPlane.SetActive(true);
		qiandaoObj.localScale = Vector3.zero;
		qiandaoObj.DOScale(1, 0.3f).SetEase(Ease.OutBack);
	}
	
	public void closeQiandao() {
		qiandaoObj.DOScale(0, 0.3f).SetEase(Ease.InBack).OnComplete(CloseQiandaoPanel);
	}
	
	void CloseQiandaoPanel() {
		qiandaoPlane.SetActive(false);
	}

	public void lingqu(int id){
	}

	public void quanbulingqu(){
	}

	public void quanbulingquOK(){
	}
}
