/*
 * Drives a follow camera from LateUpdate. Each frame it first records its own movement direction,
 * then picks one mode in priority order: boss fight (a slow-motion look at the boss's death, or
 * easing to a lock-on point), a scripted visit to an organ, or normal following of mTransform. The
 * modes share target, tarPoint, smoothing and Time.timeScale, so each mode hands these back when
 * it ends. Other scripts start modes through the public flags, lookOrganTargetAction and
 * deadCamera, and reach the component through the static Instance that init sets.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
//摄像机脚本
public class CameraControl : MonoBehaviour
{

	public static CameraControl Instance;
	[HideInInspector]
	public Camera gameCam;
	/// <summary>
	/// In follow mode x is added to the target's y and y to its z (plus cameraZ) to form tarPoint;
	/// only the z part moves the camera, since the final Lerp keeps the current height.
	/// </summary>
	[Header ("x摄像机偏移量高度,y是摄像机偏移量深度")]
	public Vector2 CameraOffset = new Vector2 (5.23f, 2.8f);
	[HideInInspector]
	public Vector2 CameraOffsetFinal = new Vector2 (22, 0);
	private Vector3 tempCameraRotation = new Vector3 (10.5f, 0f, 0f);
	private Vector3 lockOnCameraPosition;
	/// <summary>
	/// Extra z distance used only in normal follow; the return path of the organ visit leaves it
	/// out.
	/// </summary>
	[HideInInspector]
	public float cameraZ;
	public bool isCamareMove = true;
	public bool isEnd;
	public Vector3 reff = Vector3.zero;
	public Transform mTransform;
	[HideInInspector]
	public Transform target;
	//现在摄像机的位置减去跟踪目标的位置得到的差（摄像机的偏移量）
	public Vector3 offset;
	public Vector3 min;
	public Vector3 max;
	public float offse;
	public Vector3 endPos = new Vector3 (4f, 2f, -10f), endRot = new Vector3 (0, -20, 0);
	internal bool isLookOrgan = false; // 是否看着机关
	[HideInInspector]
	public bool isOpenOrgan;//开启机关
	private float waitTime;// 等待时间
	[HideInInspector]
	public int lookState;//看机关状态
	private OrganBase organ;
	public static bool isCamLookOrgan;//看机关状态
	[HideInInspector]
	public bool isBossWar;//看BOSSWAR状态
	[HideInInspector]
	public bool isLookStoneBall;//看石头球状态
	[HideInInspector]
	public bool isTalk;//交谈状态

	private int lookOrganState;//看机关
	private LookOrganControl lookOrganControl;
	/// <summary>
	/// Lerp rate per second: each frame covers smoothing * deltaTime of the remaining gap, e.g. 5 *
	/// 0.02 = 0.1, a tenth of the way; 0 freezes the follow, and smoothingMax is the value restored
	/// afterwards.
	/// </summary>
	private float smoothing = 5f, smoothingMax = 5f; // 镜头跟新速度
	private Vector3 tarPoint = new Vector3 (0, -999, 0);
	private float waitTimeMax = 1.2f; // 等待时间
	private float huapoZ = 9f;
	private float piaoZ = 5f;
	private float jumpZ = 5f;
	public float TV = 0.5f; // 振幅
	private float targetRMax_Camera = 15f; // 最大限制
	private float targetRMin_Camera = 5f;
	private Vector3 m_tarPoint = Vector3.zero; // 定位
	private float huodongTime;//活动计时器
	public float huodongCamSpeed = 3;//缩放速度 
	private float huodongCamSpeedMax = 6;//缩放速度 
	private float huodongChangeSpeed = 0.5f;//变速用的小于1的数，乘到目前的减速速度
	private float huodongTimeMax = 8f;//活动计时器
	private float scoresTime;
	private float scoresTimeMax = 0.1f;//换摄像机视角的时间
	[HideInInspector]
	public float lookBossDeadTimeScaleMin = 0.1f;//看BOSS死亡
	[HideInInspector]
	public float lookBossDeadTimeSpeed = 1f;//看BOSS死亡
	[HideInInspector]
	public float lookBossDeadMoveSpeed = 5f;//看BOSS死亡
	[HideInInspector]
	public float lookBossDeadWaitTimeMax = 1f;//看BOSS死亡
	[HideInInspector]
	public float allEnemyDeadTimeMax = 2f;
	[HideInInspector]
	public float bossDeadY = 2.5f;
	[HideInInspector]
	public float bossDeadZ = 4f;
	[HideInInspector]
	public bool isLookBossDead = false;
	private int lookBossDeadState = 0;//死亡
	private float lookBossDeadWaitTime;
	private float allEnemyDeadTime;
	private bool isAllEnemyDead = false;

	// Use this for initialization
	public void Awake ()
	{
		// Needs a Camera on the first child; Shake moves that child, so the shake adds to the
		// parent's follow motion.
		gameCam = transform.GetChild (0).GetComponent<Camera> ();
	}

	void Start ()
	{
		isCamareMove = true;
		init ();
	}

	public void init ()
	{
		// Instance is only set once Start runs, not in Awake.
		Instance = this;
		IniInfo ();
	}

	/// <summary>
	/// Returns to plain follow mode: restores full game speed and clears the boss and end flags, so
	/// a new boss-death sequence starts again at state 0.
	/// </summary>
	public void IniInfo ()
	{
		tarPoint = new Vector3 (0, -999, 0);
		Time.timeScale = 1f;
		lookBossDeadState = 0;
		isLookBossDead = false;
		isBossWar = false;
		isEnd = false;
		lookState = 0;
	}

	public void initPos (Vector3 pos)
	{
		// Places the camera 25.5 units toward negative z from pos with the follow pitch of 10.5,
		// without waiting for the Lerp to catch up.
		transform.position = pos + Vector3.forward * -25.5f;
		transform.rotation = Quaternion.Euler (10.5f, 0f, 0f);
	}

	private Transform getTagTF ()
	{
		return mTransform;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void updata_CameraOffset ()
	{
	}

	Vector2 getCameraOffSet ()
	{
		return CameraOffset;
	}

	void LateUpdate ()
	{
		// Runs before any early return, so the movement direction is measured every frame in every
		// mode.
		JudgeMoveDirSpeed ();
		// With no target yet, it adopts mTransform and skips moving for this frame.
		if (target == null && getTagTF () != null)
		{
			target = getTagTF ();
			return;
		}
		if (!isCamareMove)
		{
			return;
		}

		// Boss mode wins over every other mode; while it is on, neither the organ visit nor normal
		// follow runs.
		if (isBossWar)
		{
			if (isLookBossDead)
			{
				actLookBossDead ();
			} else
			{
				transform.position = Vector3.Lerp (transform.position, lockOnCameraPosition, smoothing * Time.deltaTime);
			}
			return;
		}

		if (isLookOrgan)
		{
			actLookOrgan ();
			return;
		}

		// Normal follow re-reads mTransform every frame, so changing it retargets the camera and
		// undoes the target set by an organ visit.
		if (getTagTF () != null)
		{
			target = getTagTF ();
		}
		if (isEnd)
		{
			setSmoothing (2);
			// End view: a fixed offset endPos from the target and a turn toward endRot, both eased
			// at rate 2.
			m_tarPoint.Set (target.transform.position.x + endPos.x, target.transform.position.y + endPos.y, target.transform.position.z + endPos.z);
			tarPoint = m_tarPoint;
			transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (endRot), 2 * Time.deltaTime);
		} else
		{
			// Example: a target at (0,0,0) with CameraOffset (5.23,2.8) and cameraZ 0 gives
			// tarPoint (0,5.23,2.8).
			m_tarPoint.Set (target.transform.position.x, target.transform.position.y + getCameraOffSet ().x, target.transform.position.z + getCameraOffSet ().y + cameraZ);
			tarPoint = m_tarPoint;
			transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (tempCameraRotation), 2 * Time.deltaTime);
		}

		// Only x and z approach tarPoint; y stays at the camera's current height, so the computed
		// height offset has no effect here.
		transform.position = Vector3.Lerp (transform.position, new Vector3 (tarPoint.x, transform.position.y, tarPoint.z), smoothing * Time.deltaTime);
	}

	internal void Shake ()
	{
		// DOTween shake of the child camera for 1 second with strength (0.1,0.2,0), vibrato 10 and
		// randomness 90, without snapping and fading out.
		gameCam.transform.DOShakePosition (1, new Vector3 (.1f, .2f, 0.0f), 10, 90, false, true);
	}

	private void actLookBossDead ()
	{
		switch (lookBossDeadState)
		{
		// Each frame lowers timeScale by lookBossDeadTimeSpeed * deltaTime until it is clamped at
		// lookBossDeadTimeScaleMin; deltaTime is itself scaled, so the slowdown eases off as time
		// slows. After the switch the camera eases toward a point bossDeadY above the target and
		// bossDeadZ toward negative z.
		case 0:
			if (Time.timeScale > lookBossDeadTimeScaleMin)
			{
				Time.timeScale -= lookBossDeadTimeSpeed *Time.deltaTime;
			} else
			{
				Time.timeScale = lookBossDeadTimeScaleMin;
			}
			Vector3 lookPoint = target.position + new Vector3 (0, bossDeadY, -bossDeadZ);
			// Within 0.3 units of that point the hold phase begins and isAllEnemyDead is set.
			if (Vector3.Distance (transform.position, lookPoint) <= 0.3f)
			{
				lookBossDeadState = 1;
				isAllEnemyDead = true;
			}
			break;
		case 1:
			// Counts scaled time: at timeScale 0.1, a lookBossDeadWaitTimeMax of 1 lasts about 10
			// real seconds.
			lookBossDeadWaitTime += Time.deltaTime;
			if (lookBossDeadWaitTime > lookBossDeadWaitTimeMax)
			{
				lookBossDeadWaitTime = 0;
				lookBossDeadState = 2;
			}
			break;
		// Raises timeScale back to 1, then clears both boss flags so LateUpdate returns to normal
		// follow; the return skips the shared move below, and this state moves at smoothing
		// instead of lookBossDeadMoveSpeed.
		case 2:
			if (Time.timeScale < 1)
			{
				Time.timeScale += lookBossDeadTimeSpeed * Time.deltaTime;
			} else
			{
				Time.timeScale = 1;
				lookBossDeadState = 3;
				isLookBossDead = false;
				isBossWar = false;
			}
			tarPoint = new Vector3 (target.transform.position.x, target.transform.position.y + bossDeadY, target.transform.position.z - bossDeadZ);
			transform.position = Vector3.Lerp (transform.position, tarPoint, smoothing * Time.deltaTime);
			return;
		default:
			break;
		}

		m_tarPoint.Set (target.transform.position.x, target.transform.position.y + bossDeadY, target.transform.position.z - bossDeadZ);
		tarPoint = m_tarPoint;
		transform.position = Vector3.Lerp (transform.position, tarPoint, lookBossDeadMoveSpeed * Time.deltaTime);
	}

	private void actLookOrgan ()
	{
		switch (lookOrganState)
		{
		// Holds the camera still (smoothing 0) for waitPlayerTimeMax, then tweens position and
		// rotation onto the target transform; state 1 is set only when the move tween completes.
		case 0:
			waitTime += Time.deltaTime;
			smoothing = 0;
			if (waitTime >= lookOrganControl.waitPlayerTimeMax)
			{
				waitTime = 0;
				smoothing = 5;
				transform.DORotate (target.rotation.eulerAngles, lookOrganControl.moveToOrganTimeMax);
				transform.DOMove (target.position, lookOrganControl.moveToOrganTimeMax).OnComplete (() =>
				{ 
					lookOrganState = 1;
				});
			}
			break;
		case 1:
			// Once the camera sits on the organ viewpoint, it switches the organ on or off a
			// single time, depending on isOpenOrgan.
			if (Vector3.Distance (transform.position, target.position) <= 0.01f)
			{
				if (isOpenOrgan)
				{
					organ.activation ();
				} else
				{
					organ.deactivation ();
				}	
				waitTime = 0;
				lookOrganState = 2;
			}
			break;
		case 2:
			waitTime += Time.deltaTime;
			if (waitTime >= lookOrganControl.waitOrganTimeMax)
			{
				waitTime = 0;
				smoothing = 5;
				lookOrganState = 3;
				target = getTagTF ();
				// This return point leaves out cameraZ, unlike normal follow.
				tarPoint = new Vector3 (target.transform.position.x, target.transform.position.y + getCameraOffSet ().x, target.transform.position.z + getCameraOffSet ().y);
				transform.DORotate (tempCameraRotation, lookOrganControl.moveBackPlayerTimeMax);
				transform.DOMove (tarPoint, lookOrganControl.moveBackPlayerTimeMax);
			}
			break;
		case 3:
			if (Vector3.Distance (transform.position, tarPoint) <= 0.1f)
			{
				lookOrganState = 4;
			}
			break;
		case 4:
			// Final pause, after which both look flags are cleared and normal follow resumes at
			// smoothingMax.
			waitTime += Time.deltaTime;
			if (waitTime >= lookOrganControl.waitPlayerTimeMax)
			{
				waitTime = 0;
				smoothing = smoothingMax;
				lookOrganState = 0;
				isLookOrgan = false;
				isCamLookOrgan = false;
			}
			break;
		case 5:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Starts an organ visit. Its timings come from the target's LookOrganControl, and the state
	/// machine begins at 0 with waitTime cleared. A null target leaves the camera unchanged.
	/// </summary>
	public void lookOrganTargetAction (Transform target, OrganBase organ)
	{
		if (target == null)
		{
			return;
		}
		this.target = target;
		try
		{
			lookOrganControl = target.GetComponent<LookOrganControl> ();
		} catch (System.Exception)
		{
			Debug.LogError ("目标机关没有继承OrganBase!!!");
			return;
		}
		this.organ = organ;
		isCamLookOrgan = true;
		lookOrganState = 0;
		waitTime = 0;
		// State 0 sets smoothing to 0 on its first frame, so this value lasts at most until then.
		smoothing = 2;
		isLookOrgan = true;
	}

	public void setSmoothing (float smooth)
	{
		smoothing = smooth;
	}

	public void resetSmoothing ()
	{
		smoothing = smoothingMax;
	}

	/// <summary>
	/// Coroutine for the player's death, to be started with StartCoroutine. WaitForSeconds uses
	/// scaled time: after 1 second the end view starts, and 2 seconds later the lose screen opens
	/// through LoseScript.Instance.
	/// </summary>
	public IEnumerator deadCamera() { // 死亡摄像机
		yield return new WaitForSeconds(1); // 等待1秒
		isEnd = true;
		yield return new WaitForSeconds(2); // 等待2秒
		LoseScript.Instance.OpenShibai ();
	}
	/// <summary>
	/// 判断摄像机速度方向
	/// </summary>
	public void JudgeMoveDirSpeed() {//判断摄像机移动方向
		// Displacement since the previous call; on the first call lastPos is zero, so it equals
		// the full position.
		dirTemp = transform.position - lastPos; // 新位置减去旧位置
		camMoveDirSpeed = transform.position - lastPos; // 计算摄像机速度
		lastPos = transform.position; // 上一位置
		lastMoveDir = camMoveDirSpeed; // 上一方向
		// The sign of each axis becomes -1, 0 or 1 in camMoveDir, and z is not tracked; a move of
		// (-0.2,0,0.5) gives (-1,0).
		if (dirTemp.x < 0) // 若新位置-旧位置的x值小于0
			camMoveDir.x = -1;
		if (dirTemp.x > 0) // 若新位置-旧位置的x值大于0
			camMoveDir.x = 1;
		if (dirTemp.x == 0) // 若新位置-旧位置的x值等于0
			camMoveDir.x = 0;
		
		if (dirTemp.y < 0)
			camMoveDir.y = -1;
		if (dirTemp.y > 0)
			camMoveDir.y = 1;
		if (dirTemp.y == 0)
			camMoveDir.y = 0;
	        
	}

	Vector3 lastMoveDir;
	Vector3 dirTemp;
	Vector3 camMoveDirSpeed;//摄像机物体速度
	Vector3 camMoveDir; // 摄像机物体方向
	bool isMove = false;
	Vector3 lastPos;
}
