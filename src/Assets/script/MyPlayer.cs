/*
 * Drives the player character each frame through a CharacterController. Update reads grounding and
 * runs FSM, which applies gravity, the timed climb-and-hover and sideways air movement. It then
 * handles the delayed death collider, the camera-distance input gate, best-record saving and
 * tutorial tips. BBJFly starts a jump and BBJDown ends one; they share downPointer_bool,
 * isGravity, speed and timer with the per-frame code. Trigger contacts dispatch by tag to handlers
 * that play effects, call setDead and start CallGameOver. That coroutine either waits and calls
 * OriginPointInit, or opens the game-over or unlock menu. SetSkin must run before Update, because
 * animator is taken from the active hero.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MyPlayer : MyRole {
	
	public static MyPlayer myPlayer;

	/// <summary>
	/// This value is used up during a climb and restored from inner_speed on landing.
	/// </summary>
	[Header("跳跃速度")]
	[Range(0,100)]
	public float speed;//上升速度
	private float inner_speed;

	[Header("小鸡飞行时间")]
	[Range(0,10)]
	public float Fly_Time;//小鸡飞行时间

	[Header("横向飞行速度")]
	[Range(0,100)]
	public float X_Aix_Speed;
	/// <summary>
	/// This is copied from X_Aix_Speed on every living frame, so speed changes made by
	/// BBJShuJu.ChangeFlySpeed take effect on the next frame.
	/// </summary>
	private float speed_x;//横向速度

	//重力加速度大小
	[Header("BBJ重力")]
	[Range(0,100)]
	public float BBJGravity;

	/// <summary>
	/// Only the y part is used. It holds the fall velocity, which grows downward while isGravity is
	/// set and is zeroed on landing or while hovering.
	/// </summary>
	private Vector3 v3_gravity = Vector3.zero;

	//起飞计时
	private float countflytime;

	//空中和地面的输入限制
	private bool down_mouse_work=true;

	//动画待机计时
	private float count_changeidle_time;
	/// <summary>
	/// This second timer runs only after three grounded seconds and measures how long the rest
	/// animation has been shown.
	/// </summary>
	private float change_to_idle;

	public GameObject[] heros;//储存角色的数组

	public GameObject eff_chengTu;//小鸡起飞  或者 降落 时候的 特效

	public GameObject paditx;//空中被怪物打死后 坠落的特效

	public GameObject FangunTX;//被车撞死后 防止 翻滚特效


	public GameObject PlayerDeadCollider;//死亡碰撞盒子

	private CharacterController characterController;

	private Animator animator;

	public RoleInfo roleInfo;//角色数据

	private AnimatorStateInfo currentState;

	private GUIContent info;

	public bool downPointer_bool = false;
	private int skinID;
	/// <summary>
	/// This time accumulates while the pointer flag is held. Past 0.3 s it sets the fly animation
	/// flag, and BBJDown resets it.
	/// </summary>
	private float timer = 0.0f;

	public bool is_death;
	private bool startPlay=false;
	/// <summary>
	/// This flag is set only by setDeadForCollHitBox and cleared by FuHuo. While it is set,
	/// CallGameOver does nothing.
	/// </summary>
	private bool isDeadForCollHitBox=false;            // 确保触发器碰撞一次
	private bool isDeadShowCollHitBox=false;
	private bool isShowEff_ChenTu=false;//用于 第一次落地时候显示起飞特效
	private bool jump=false;//主角跳起
	private bool fly=false;//主角飞行

	/// <summary>
	/// 打开点击状态flag标志
	/// </summary>
	private bool isGravity=false;

	public Transform BBJCamera;

	private void Init(){
		SetSkin (GameData.heroID);
		characterController = GetComponent<CharacterController> ();
		myPlayer = this;
		roleInfo = new RoleInfo ();
	}

	void Start () {
		Init ();
		inner_speed = speed;
		is_death = false;
	}
	
	/// <summary>
	/// ScopePlayerCamera runs after FSM and overwrites down_mouse_work. The grounding values set
	/// here therefore hold only during FSM, and between frames the flag reflects the camera
	/// distance.
	/// </summary>
	void Update () {
		currentState = animator.GetCurrentAnimatorStateInfo(0);
		if(!characterController.isGrounded)
		{
			down_mouse_work=false;
		}
		if(characterController.isGrounded)
		{
			down_mouse_work=true;
		}
		FSM ();
		ActiveDeadCollider ();  // 画死亡碰撞盒子
		ScopePlayerCamera();
        RecordBestRecord();  //记录最高纪录
		DisplayTutorialTips();  //显示引导提示
	}

	public override void FSM ()
	{
		BBJact_MoveGravity ();
		animator.SetBool ("jump", jump);
		animator.SetBool ("fly", fly);
	}

	public void setDead(){
		is_death = true;
		downPointer_bool = false;
	}

	//根据参数切换服装
	public void SetSkin(int skin){
		for(int i = 0;i<heros.Length;i++){
			if(skin == i){
				heros[i].SetActive(true);
				//获取Animator
				animator = heros[i].transform.GetComponent<Animator>();
			}else{
				heros[i].SetActive(false);
			}
		}
		skinID = skin;
	}

	//统一管理脚色的动作
	private void BBJact_MoveGravity()
	{
		// Before the first landing, gravity stays on until the controller touches ground. Sideways
		// motion applies only in the air after that landing. The landing effect and sound play
		// once on the first grounded frame after a climb, because BBJJumpAndFly set
		// isShowEff_ChenTu.
		if(!is_death)
		{
			speed_x = X_Aix_Speed;

			ChangeIdle();

			if(timer > 0.3f)
			{
				fly = true;
			}

			if(isGravity)
			{
				v3_gravity.y -= BBJGravity*Time.deltaTime;
				characterController.Move(v3_gravity*Time.deltaTime);
			}

			if(!startPlay)
			{
				isGravity = true;
				if(characterController.isGrounded)
				{
					startPlay=true;
				}
			}
			if (downPointer_bool) {
				timer += Time.deltaTime;
				BBJJumpAndFly ();
			}
			if (characterController.isGrounded) {
				OnTheGroud ();
				if(isShowEff_ChenTu)
				{
					isShowEff_ChenTu = false;
					GameObject eff =Instantiate(eff_chengTu,new Vector3(transform.position.x,0.2f,transform.position.z),Quaternion.identity)as GameObject;
					Destroy(eff,1f);

					//播放落地音效
					Music.Instance().playSound("Audio_DownGround");
				}
			}
			if(!characterController.isGrounded&&startPlay)
			{
				BBJSimpleMoveAlongXAix ();
			}
		}
	}


	/// <summary>
	/// 触发飞行的瞬间执行一次
	/// </summary>
	public void BBJFly(){
		// A jump starts only when the player is grounded, alive and down_mouse_work allows input.
		// Resetting count_changeidle_time restarts the rest-animation countdown.
		if(characterController.isGrounded&&!is_death&&down_mouse_work)
		{
			jump = true;

			Music.Instance().playSound("Audio_Jump");
			
			downPointer_bool = true;

			//飞机状态为点击
			count_changeidle_time = 0f;

			animator.SetBool ("changetoxiuxian",false);
			
			animator.SetBool ("idle",true);
		}

	}


	/// <summary>
	/// This clears every per-flight state, so the next BBJFly starts with full climb speed and a
	/// zero hover count.
	/// </summary>
	private void OnTheGroud(){
		jump = false;
		fly = false;
		v3_gravity.y=0;
		isGravity = false;
		speed = inner_speed;
		countflytime = 0;
	}

	/// <summary>
	/// The fly flag is cleared even when the player is dead. The other resets run only while alive,
	/// so dropping early switches gravity on and ends the climb.
	/// </summary>
	public void BBJDown(){
		if(!is_death)
		{
			downPointer_bool = false;
			
			isGravity = true;

			timer = 0;
		}
		fly = false;
	}

	public void BBJSimpleMoveAlongXAix()//x，z轴运动
	{
		characterController.Move(speed_x * Vector3.right*Time.deltaTime);
	}
	

	
	/// <summary>
	/// 起飞动作
	/// </summary>
	private void BBJJumpAndFly()
	{
		isShowEff_ChenTu = true;//刚起飞时候 显示起飞特效

		// Speed falls by BBJGravity per second. For example, with a speed of 20 and a gravity of
		// 40 the climb lasts 0.5 s. After that the player hovers with no fall velocity until
		// countflytime passes the hero's Feixingshijian, and then gravity resumes and the pointer
		// flag is dropped.
		speed -= BBJGravity*Time.deltaTime;//每帧对速度的衰减

		if(speed>0)
		{
			characterController.Move( speed * Vector3.up*Time.deltaTime);
		}
		else if(speed<=0)
		{
            CountBBJFlyTime();//倒数的持续时间为飞行倒计时持续时间
            v3_gravity.y = 0;
            if (countflytime > GameData.Instance.heroObj.dataArray[GameData.heroID].Feixingshijian)
            {
                isGravity = true;
                downPointer_bool = false;
                fly = false;
            }
            
        }
	}

	/// <summary>
	/// 计算 起飞的时间计时 （动画延时）
	/// </summary>
	public void CountBBJFlyTime()
	{
			countflytime += Time.deltaTime;
	}

    /// <summary>
    /// 切换成休息动画
    /// </summary>
    public void ChangeIdle()
    {
        // After three grounded seconds the rest animation plays for three more seconds. Then both
        // timers reset and the cycle can repeat.
        if (characterController.isGrounded)
        {
            count_changeidle_time += Time.deltaTime;
        }

        if (count_changeidle_time > 3f)
        {
            animator.SetBool("changetoxiuxian", true);

            animator.SetBool("idle", false);

            change_to_idle += Time.deltaTime;

            if (change_to_idle > 3f)
            {
                animator.SetBool("changetoxiuxian", false);
                animator.SetBool("idle", true);
                change_to_idle = 0;
                count_changeidle_time = 0;
            }
        }
    }
	//深坑死亡
	public override void GapDeath(){
		// The is_death guard keeps a second gap contact from restarting the game-over coroutine.
		// The fall effect appears 0.1 s later at ground height.
		if(!is_death){
			Debug.Log("死了");
			setDead();
			StartCoroutine(CallGameOver(1.5f));
			animator.SetTrigger("dead");
			animator.SetBool("fly", false);  //深坑起飞需要关闭动画
            StartCoroutine(ShengChengPadiTX());
		}

	}

	private void PlayerDeath(){
		if (is_death) return;
		setDead ();
		StartCoroutine (CallGameOver (1.5f));
	}

    /// <summary>
    /// Clearing the two hit-box flags lets the death collider and CallGameOver run again on the
    /// next death. The difficulty is lowered and saved on each call.
    /// </summary>
    public void FuHuo()
    {
        animator.SetTrigger("fuhuo");
        is_death = false;
        isDeadForCollHitBox = false;
        isDeadShowCollHitBox = false;
		PlayerDeadCollider.SetActive (false);
		BBJShuJu.DecreaseDifficultyIndex ();  //当复活时候将 难度降低
		SaveData.save ();  //将难度储存了
		if(GameData.step400ShowShopRole != 0 ){    // 当显示购买英雄按钮  当复活后隐藏 
			StageManager.Instant.RemoveShopRole(1);
		}
    }

	//获取是否可以点的bool值
	public	bool getCan_down_mouse(){
		return down_mouse_work;
	}

	/// <summary>
	/// 死亡后调用游戏结束调用
	/// </summary>
	/// <param name="time">Time.</param>
	IEnumerator CallGameOver(float time)
	{
		// Random.value lies between 0 and 1, so a Fuhuojilv of 0.2 gives about a 20% chance of the
		// three-second OriginPointInit path. Otherwise, past a fixed position of 400 with skin 1
		// not in use, the first such death opens the free-unlock menu and sets a flag, so later
		// deaths show the game-over menu.
		if(!isDeadForCollHitBox)          //触发器碰撞确保执行一次
		{
			float reviveRoll = Random.value;
			if (reviveRoll <= GameData.Instance.heroObj.dataArray[GameData.heroID].Fuhuojilv) {
				yield return new WaitForSeconds (3f);
				StageManager.Instant.OriginPointInit ();
			} else {
				yield return new WaitForSeconds (time);
                if (StageManager.Instant.GetFixedPos() >= 400 && skinID != 1) {
                    if (GameData.step400DeadShowShopRoleMenu == 0)
                    {
                        GameData.step400DeadShowShopRoleMenu = 1;
                        GameHUDControl.Instance.openMianfeiJiesuo(1);
                    }
                    else {
                        GameHUDControl.Instance.gameOver();
                    }
                }   
                else
                {
                    GameHUDControl.Instance.gameOver();
                }
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		Debug.Log(other.name);
		// Each tag is checked with its own if, so the branches do not exclude one another.
		if(other.tag == MyData.Tag.Flag.ToString())
		{
			CollideQiZi (other);
			Debug.Log("撞到了旗子!");
		}
		
		if(other.tag == MyData.Tag.Car.ToString())
		{
			ColliderCar(other);
			Debug.Log("被车撞了");
		}
		
		if(other.tag == MyData.Tag.TNT.ToString())
		{
			ColliderTnt (other);
			Debug.Log ("撞到了TNT!");
		}
		if(other.tag == MyData.Tag.DianWang.ToString())
		{
			ColliderElectric(other);
				Debug.Log ("撞到了电网!");
		}
		if(other.tag == MyData.Tag.ShiRenHua.ToString())
		{
			ColliderShiRenHua(other);
			Debug.Log ("撞到了食人花!");
		}
		if(other.tag == MyData.Tag.BuShouJia.ToString())
		{
			ColliderBuShouJia(other);
			Debug.Log ("撞到了捕兽夹!");
		}
		if(other.tag == MyData.Tag.JiBi.ToString())
		{
			ColliderJinBi(other);
			Debug.Log ("撞到金币");
		}
		if(other.tag == MyData.Tag.Gap.ToString())
		{
			ColliderGap(other);
			Debug.Log ("撞到缝隙");
		}
		if(other.tag == MyData.Tag.TanHuang.ToString())
		{
			ColliderSpring(other);
			Debug.Log ("碰到弹簧");
		}
		if (other.tag == MyData.Tag.DaoJu.ToString ()) {
			ColliderDaoJu(other);
			Debug.Log("碰到道具");
		}
	}
	void ColliderDaoJu(Collider other){
		Music.Instance().playSound("sd_daoju");
	}
	
	void ColliderCar(Collider other)
	{
		Music.Instance().playSound("Audio_Car");
		CheZhuangSi ();
	}
	void ColliderSpring(Collider other)
	{
		// The player is raised to a height of 20 over 1.5 s, and game over follows after 2 s, so
		// the rise finishes first.
		if (is_death) return;
		setDead();
		Music.Instance().playSound("Audio_Spring");
		transform.DOMove (new Vector3 (transform.position.x, 20, transform.position.z), 1.5f);
		StartCoroutine (CallGameOver (2f));
	}
	void ColliderElectric(Collider other)
	{
		Music.Instance().playSound("Audio_Electric");
		other.transform.GetComponent<dianwangdaoju>().CreatElectricSmogEffect();
		dianside ();
	}
	
	void ColliderGap(Collider other)
	{
		Music.Instance().playSound("Audio_Gap");
		other.transform.GetComponent<JudgePlayerEnter> ().CreatTx_caizhong();
		GapDeath ();
	}
	void ColliderJinBi(Collider other)
	{
		Debug.Log ("当前金币数："+GameData.gold);
		// The hero's Zengjiajinbi amount is added both to the saved gold and to the HUD tally for
		// the run. Deactivating the coin keeps it from being collected twice.
		Gold.Instance.setGold (GameData.Instance.heroObj.dataArray [GameData.heroID].Zengjiajinbi);
		GameHUDControl.Instance.shoujijinbi += GameData.Instance.heroObj.dataArray [GameData.heroID].Zengjiajinbi;
		Music.Instance().playSound("Audio_GetCoin");
		other.gameObject.SetActive(false);
	}
	void CollideQiZi(Collider collider){
		FlagMarkCtro fmc = collider.gameObject.GetComponent<FlagMarkCtro>();
		// The flag's distance is stored as the mark position. The first flag also sets FirstPlay
		// and saves it, which switches DisplayTutorialTips to -1.
		StageManager.Instant.SetMarkPos(fmc.GetDistance());
		if (GameData.FirstPlay == 0) {
			GameData.FirstPlay = 1;
			SaveData.save();
		}
	}

	public void ColliderTnt(Collider collider)
	{
		ColliderTnt (collider.gameObject);
	}

    void ColliderShiRenHua(Collider other)
    {
        Music.Instance().playSound("Audio_Flower");
        // PlayerDeath guards against repeat deaths, but the animation calls below run on every
        // contact.
        PlayerDeath();
        animator.SetTrigger("dead");
        animator.SetBool("fly", false);
        other.transform.GetComponent<shirenhuajiguan>().CreatEatEffect();
    }

    void ColliderBuShouJia(Collider other)
    {
        //播放夹子音效
        Music.Instance().playSound("Audio_Traps");
        Debug.Log("播放夹子音效");
        PlayerDeath();

        animator.SetTrigger("dead");
        animator.SetBool("fly", false);
        other.transform.GetComponent<bushoujia>().CreatTrapEffect();
    }
	/// <summary>
	/// The explosion effect and the destroyed TNT happen on every contact. When the player is
	/// already dead, only the launch repeats and no second game-over coroutine starts.
	/// </summary>
	void ColliderTnt(GameObject tnt)
	{
		Music.Instance().playSound("Audio_Boom");
		GameObject effect = Instantiate (Resources.Load ("Effect/EffectTNT"), transform.position, Quaternion.identity) as GameObject;
		Destroy (effect,1f);
		Destroy (tnt);

		if (!is_death) {
			setDead ();
			BoomFly();
			animator.SetTrigger ("dead");
			animator.SetBool ("fly", false);  //深坑起飞需要关闭动画
			StartCoroutine (CallGameOver (1.5f));
		}else if (is_death) {
			Debug.Log ("进入炸弹");
			setDead ();
			BoomFly ();
		}
	}

	/// <summary>
	/// This path is reached from setDeadForCollHitBox. It starts no game-over coroutine of its own.
	/// </summary>
	void ColliderTnt_dead(GameObject tnt)
	{
		Music.Instance().playSound("Audio_Boom");
		GameObject effect = Instantiate (Resources.Load ("Effect/EffectTNT"), transform.position, Quaternion.identity) as GameObject;
		Destroy (effect,1f);
		Destroy (tnt);
			Debug.Log ("进入炸弹");
			setDead ();
			BoomFly ();
	}

	//检测是否存在点击状态   
	public void dianside(){
		if(!is_death)
		{
			dianside_();
		}
	}

	/// <summary>
	/// 死亡播放事件
	/// </summary>
	public void dianside_(){
		setDead();
		Debug.Log ("被电死");
		StartCoroutine (CallGameOver (1.5f));
		animator.SetTrigger ("dianside");
		animator.SetBool ("fly", false);//电死起飞需要关闭动画
	}

	public void DeathAndHitElectric()
	{
		Debug.Log ("被电死");
		animator.SetTrigger ("dianside");
		animator.SetBool ("fly", false);//电死起飞需要关闭动画
	}

	/// <summary>
	/// 触发坐标系进行判断死亡状态   deadType: ----> 0:被电死  1: 被炸死  2： 被夹子夹死   3:弹簧弹死  4： 被食人花死亡
	/// </summary>
	/// <param name="obj">Object.</param>
	public void setDeadForCollHitBox(int deadType,GameObject obj){
		// This runs once per life until FuHuo clears the flag. Cases 0 and 3 do not call setDead,
		// and a deadType outside 0 to 4 only sets the flag.
		if (isDeadForCollHitBox) {
			return;
		} else {
			isDeadForCollHitBox = true;
			switch(deadType){
			case 0:
				obj.GetComponent<dianwangdaoju>().CreatElectricSmogEffect();
				DeathAndHitElectric ();
				break;
			case 1:
				
				ColliderTnt_dead(obj);
				break;
			case 2:
				obj.GetComponent<bushoujia>().CreatTrapEffect();
				this.setDead();
				break;
			case 3:
				
				Music.Instance().playSound("Audio_Spring");
				transform.DOMove (new Vector3 (transform.position.x, 20, transform.position.z), 1.5f);
				break;
			case 4:
				Music.Instance().playSound("Audio_Flower");
				this.setDead();
				obj.GetComponent<shirenhuajiguan>().CreatEatEffect();
				break;
			}
		}
	}

	/// <summary>
	/// 车撞死
	/// </summary>
	public void CheZhuangSi(){
		// The roll effect shows for 0.5 s, and realLength is zeroed even when the player is
		// already dead.
		FangunTX.SetActive (true);
		StartCoroutine(JinYongFanGun(0.5f));
		
		if (!is_death) {
			Debug.Log ("车撞死");
			
			animator.SetTrigger ("chezhuangsi");
			animator.SetBool ("fly", false);
			setDead();
			BoomFly ();
			StartCoroutine(CallGameOver(1f));
		} 
		StageManager.Instant.realLength = 0f;
	}

	IEnumerator JinYongFanGun(float time)
	{
		yield return new WaitForSeconds(time);
		FangunTX.SetActive (false);
	}
	IEnumerator ShengChengPadiTX()
	{
		yield return new WaitForSeconds(0.1f);
		Instantiate(paditx, new Vector3(transform.position.x, 0,transform.position.z), Quaternion.identity);
	}

	// 死亡 active 碰撞盒子
	void ActiveDeadCollider(){
		// Once per death, the death collider is enabled 0.5 s after is_death becomes true.
		if (!PlayerDeadCollider.active && is_death && isDeadShowCollHitBox == false) {
			isDeadShowCollHitBox = true;
			StartCoroutine (showDeadCollHitBox());
		}
	}

	IEnumerator showDeadCollHitBox()
	{
		yield return new WaitForSeconds (0.5f);
		PlayerDeadCollider.SetActive (true);
	}

	void ScopePlayerCamera()
	{
		// Input is allowed only while the player is within 9 units of the camera along x.
		if (Mathf.Abs(transform.position.x - BBJCamera.position.x) < 9) {
			down_mouse_work = true;
		} else {
			down_mouse_work = false;
		}
	}

    // 记录最高纪录
    void RecordBestRecord()
    {
        // The length is truncated to an int. Once saved, the two values are equal, so the save
        // does not repeat every frame.
        if (is_death && GameData.BestRecord < (int)StageManager.Instant.realLength)
        {
            GameData.BestRecord = (int)StageManager.Instant.realLength;
            SaveData.save();
        }
    }

	// 显示引导提示
	void DisplayTutorialTips(){
		if (GameHUDControl.Instance == null) {
			return;
		}
		// When x is above -10, tip 1 and then tip 2 are set in the same frame. When x is exactly
		// -17, no tip call is made.
		if (GameData.FirstPlay == 0) {
			if (transform.position.x < -17){
				GameHUDControl.Instance.setYindaoTips (0);
			} 
			if (transform.position.x > -17) {
				GameHUDControl.Instance.setYindaoTips (1);
			}
			if(transform.position.x > -10){
				GameHUDControl.Instance.setYindaoTips (2);
			}
		} else {
			GameHUDControl.Instance.setYindaoTips (-1);
		}
	}

	// 解锁新场景提示
	void OpenNewSceneTips(){
		// The unlock prompt opens when either the position or the recorded distance reaches the
		// level's limit and the scene is still marked 0.
		if (myPlayer.transform.position.x >= GameData.UnLockLimits [GameData.levelID] || GameData.levelMi [GameData.levelID] >= GameData.UnLockLimits [GameData.levelID]) {
			if(GameData.UnLockNewScene [GameData.levelID] == 0){
				GameHUDControl.Instance.openLevelJiesuo ();
			} 
		}
	}
	// 炸弹飞翔
	void BoomFly(){
		// The player rises to y = 5 in 0.35 s, and the yoyo loop brings it back down, about 0.7 s
		// in all.
		transform.DOMoveY (5, 0.35f).SetLoops (2, LoopType.Yoyo);
	}
}
