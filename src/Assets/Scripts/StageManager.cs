/*
 * Runs an endless level around a player target. Each frame it measures the player's distance, lays
 * road segments and background maps ahead and drops those far behind, and places distance flags,
 * shop characters and props. It also raises difficulty every 20 units and checks whether the next
 * scene unlocks. Awake restores the saved checkpoint from GameData.levelMi and sets the starting
 * road, camera and player. FixedPointInit and OriginPointInit revive the player at the checkpoint
 * or where they fell, and reset the entry positions that distance and difficulty are counted from.
 */
using UnityEngine;
using System.Collections.Generic;
public class StageManager : MonoBehaviour {
    public enum HardDegree {Simple,Common,Hard}
    public static StageManager Instant;
    public Transform targetCamera;
    public Transform target;
    public Map staticMap;
    public ShopRole shopRole;
    private Vector3 targetPos;
    private Vector3 mapPos;
    private Vector3 roadPos;
    private GameObject staticRoad;
    public GameObject[] maps;
    public GameObject[] roads;
    public GameObject prop;
    public GameObject qizi;
    public GameObject[] Tips_pre;
    public GameObject UnlockNextSceneTips;
    public Transform roadRoot;
    public Transform mapRoot;
    public Transform flagRoot;
    public HardDegree hardDegree = HardDegree.Simple;
    private int degree; 
    private int markPos;//标记点
    /// <summary>
    /// Player x truncated to int, refreshed at the start of each Update; fixedPos_copy holds the
    /// same value.
    /// </summary>
    private int fixedPos;
    private int fixedPos_copy;
    /// <summary>
    /// Entry distance that realLength counts from; the _copy variant drives difficulty and is the
    /// only one OriginPointInit resets.
    /// </summary>
    private int enterPos;
    private int enterPos_copy;
    private int addDiffPos=0;//增加难度标志
    /// <summary>
    /// Never assigned, so it stays 0 and fixedPos is simply the player's x.
    /// </summary>
    private readonly float xStart;
    private Vector3 roadInitPos = new Vector3(20, 0, 3);
    private Vector3 mapInitPos = new Vector3(-2.5f, 0f, -3f);   
    private List<Road> roadList = new List<Road>();
    private List<FlagMarkCtro> qiziList = new List<FlagMarkCtro>();
	private List<Tips> tipsList = new List<Tips>();
	private List<Map> mapList = new List<Map>();
    private List<ShopRole> shopRoleList = new List<ShopRole>();
    private int propCount = 1;
    /// <summary>
    /// roadLength and mapLength are the x positions where the next road segment and map piece go;
    /// both start at the checkpoint.
    /// </summary>
    private float roadLength;
    private float mapLength;
    public float realLength;
    public float realLength_copy;
    private readonly float addMapDis = 50;
    private readonly float removeMapDis = 200;
    private float StartPosition;
	/// <summary>
	/// Running cumulative probability used by SelectRoad(int); CreatRoad resets it after each pick.
	/// </summary>
	private float gailvSum;
    public float shopRoleLength=0;
    /// <summary>
    /// Road units to lay between shop characters.
    /// </summary>
    private float shopRoleRate = 150;
    void Awake () {
        Init();
	}
    void Start()
    {
        // The first flag sits at distance 0 and is tracked in qiziList like the others.
        GameObject flag = Instantiate(qizi, new Vector3(0, 0, 4.19F), Quaternion.identity) as GameObject;
        flag.transform.parent = flagRoot;
        flag.GetComponent<FlagMarkCtro>().DisplayData(0);
        qiziList.Add(flag.GetComponent<FlagMarkCtro>());
    }

    void Update ()
    {
        // Distance is refreshed first, so the later steps use this frame's fixedPos.
        RefreshLenght();
        RefreshRoad();
        RefreshMap();
        RefreshGameDifficulty();
        BBJShuJu.ChangeFlySpeed(GameData.nandu[GameData.levelID]);
        UnLockNewScene();
    }

    void Init() {
        Instant = this;
        switch (hardDegree) {
            case HardDegree.Simple:
            degree = 0;
            break;
            case HardDegree.Common:
            degree = 1;
            break;
            case HardDegree.Hard:
            degree = 2;
            break;
        }
        mapPos = staticMap.gameObject.transform.localPosition;
        roadPos = new Vector3(0, 0, 3);
        targetPos = target.position;

        // Starts from the saved checkpoint distance of the current level.
        InitStage(GameData.levelMi[GameData.levelID]);
    }

    public void SetMarkPos(int markPos) {
        this.markPos = markPos;
        // Persisting the checkpoint makes the next InitStage start from it.
        GameData.levelMi[GameData.levelID] = markPos;
        SaveData.save();
    }
    public int GetMarkPos() {
        return markPos;
    }

    public int GetFixedPos() {
        return fixedPos;
    }

    private void InitStage(int luCheng) {
        enterPos = luCheng;
        enterPos_copy = luCheng;
        markPos = luCheng;
        addDiffPos = 0;
        // Moves the static map so it ends exactly at the start distance.
        staticMap.gameObject.transform.localPosition = new Vector3(luCheng- staticMap.GetLength(), mapPos.y, mapPos.z);
        // A fresh run gets a start road 20 units back, using a separate prefab for level 0; a
        // resumed run gets a middle road at the checkpoint.
        if (luCheng == 0)
        {
            if (GameData.levelID == 0)
            {
                staticRoad = Instantiate(Resources.Load("Prefabs/Road/RoadStart0")) as GameObject;
            }
            else { 
                staticRoad = Instantiate(Resources.Load("Prefabs/Road/RoadStart")) as GameObject;
            }
            staticRoad.transform.parent = roadRoot;
            staticRoad.transform.localPosition = new Vector3(luCheng - 20, roadPos.y, roadPos.z);
        }
        else
        {
            staticRoad = Instantiate(Resources.Load("Prefabs/Road/RoadMiddle")) as GameObject;
            staticRoad.transform.parent = roadRoot;
            staticRoad.transform.localPosition = new Vector3(luCheng, roadPos.y, roadPos.z);
        }
        // The camera starts 20 units behind the checkpoint; the player starts there too only when
        // FirstPlay is 0 and otherwise starts right at it. For example, with luCheng 300 the
        // camera x is 280.5 and the player is at 280.5 or 300.5.
        targetCamera.position = new Vector3(luCheng + 0.5f - 20, targetCamera.position.y, targetCamera.position.z);
        if (GameData.FirstPlay == 0)
        {
            target.position = new Vector3(luCheng + 0.5f - 20, targetPos.y, targetPos.z);
        }
        else {
            target.position = new Vector3(luCheng + 0.5f, targetPos.y, targetPos.z);
        }

        mapLength = luCheng;
        mapInitPos = new Vector3(luCheng,mapInitPos.y, mapInitPos.z);

        roadLength = luCheng;
        roadInitPos =new Vector3(roadLength , roadInitPos.y, roadInitPos.z);
    }

    public void FixedPointInit()
    {
        Debug.Log(markPos);
        // Reviving at the checkpoint restarts both distance counts and the difficulty steps from
        // it.
        enterPos = markPos;
        enterPos_copy = markPos;
        addDiffPos = 0;
        if (GameData.FirstPlay == 1)
        {
            target.position = new Vector3(markPos + 0.5f, targetPos.y, targetPos.z);
        }
        else { 
            // When FirstPlay isn't 1, the player goes back to the start area at -19.5 instead.
            target.position = new Vector3(-19.5f, targetPos.y, targetPos.z);
        }
        target.GetComponent<MyPlayer>().FuHuo();
    }
    public void OriginPointInit()
    {
        // Only the difficulty copy is reset, so realLength keeps counting from the original entry
        // while difficulty steps restart from here.
        enterPos_copy = fixedPos_copy;
        addDiffPos = 0;
        Debug.Log("原点复活");
        //遍历路
        foreach (Road road in roadList)
        {
            // Only roads that end at or past fixedPos (less a 0.13 margin) and start within the
            // next 10 units are touched. One reaching beyond fixedPos+10 gets its obstacle and
            // attachment back, and the others are cleared. For example, with fixedPos 200, a road
            // at 203 of length 2 ends at 205 and is cleared, while one at 208 of length 4 ends at
            // 212 and is enabled.
            float leftRoadEndLength = road.transform.position.x + road.GetRoadLength()-0.13f;
            if (leftRoadEndLength >= fixedPos) {
                if (road.transform.position.x < fixedPos + 10)
                {
                    if (road.transform.position.x + road.GetRoadLength() > fixedPos + 10)
                    {
                        road.SetAllAttach(true);
                    }
                    else
                    {
                        road.SetAllAttach(false);
                    }
                }
            }         
        }

        // A RoadOrigin piece is laid under roadRoot at the revive point.
        GameObject originRoad = Instantiate(Resources.Load("Prefabs/Road/RoadOrigin")) as GameObject;
        originRoad.transform.parent = roadRoot;
        originRoad.transform.position = new Vector3(fixedPos, 0, 3);

        target.position = new Vector3(fixedPos + 0.5f, targetPos.y, targetPos.z);
        target.GetComponent<MyPlayer>().FuHuo();
        Debug.Log("realLength"+ realLength);
    }   
    private void RefreshLenght()
    {
        fixedPos = (int)(target.position.x - xStart);
        fixedPos_copy = (int)(target.position.x - xStart);
        // Runs once per save, because step400ShowShopRole is set before the ownership check; if
        // role 1 is already owned, the return also skips the paid-hero loop below.
        if (fixedPos >= 400 && GameData.step400ShowShopRole == 0)
        {
            GameData.step400ShowShopRole = 1;
            if (GameData.pifu[1] == 1) {//1号角色已经购买
                return;
            }
            ShopRole role = getNoHasShopRole(1);
            // Role 1 stands 8 units past the 400 mark.
            role.transform.position = new Vector3(400+8, 0.2f, 5);
            for (int i = 0; i < GameData.Instance.heroObj.dataArray.Length; i++) {
                int Jiesuomi = GameData.Instance.heroObj.dataArray[i].Jiesuomi;
                int Pricetype = GameData.Instance.heroObj.dataArray[i].Pricetype;
                // Unlocks every paid hero (Pricetype 2) not yet owned whose Jiesuomi distance has
                // been reached, then saves.
                if (Pricetype == 2 && //付费
                         GameData.pifu[i] < 1 && //未解锁
                         fixedPos >= Jiesuomi) { //距离满足条件
                            GameData.pifu[i] = 1; }
            }
            SaveData.save();
        }
    }
    public void InitTarget(float length) {
        target.position = new Vector3(length, targetPos.y, targetPos.z);
        target.GetComponent<MyPlayer>().FuHuo();
    }
    private void RefreshRoad()
    {
        //增加道路
        if (roadLength - target.transform.position.x < 10)
        {
            // Runs when the road cursor is under 10 units ahead of the player, so at most one
            // segment is laid per frame.
            Road road = CreatRoad(GameData.nandu[GameData.levelID]);
            roadList.Add(road);
            roadLength += road.GetRoadLength();
            
            //根据道路生成商店角色
            RefreshShopRole(road.GetRoadLength());
            
			// A segment starting exactly on a multiple of the flag rate gets no attachment.
			// Otherwise, when the two previous segments both carry one, this one is cleared, which
			// keeps a new segment from making a third attachment in a row.
			if (road.gameObject.transform.position.x % BBJShuJu.GetFlagRate((int)roadLength) == 0) {
                road.CloseAttachState();
            }else if (roadList.Count > 2)
            {
                // The new road is the last entry and Count is over 2, so index-2 and index-1 are
                // valid.
                int index = roadList.IndexOf(road);
                Road road1 = roadList[index - 2];
                Road road2 = roadList[index - 1];

                bool r1Att = road1.GetAttachState();
                bool r2Att = road2.GetAttachState();
                if (r1Att == true && r2Att == true) {
                    road.CloseAttachState();
                }
            }
        }
        if (roadList.Count > 0)
        {
            // The oldest segment is removed once the player is more than twice the flag rate past
            // its start, one per frame.
            if (target.position.x - roadList[0].gameObject.transform.position.x > BBJShuJu.GetFlagRate((int)roadLength) * 2)
            {
                RemoveRoad(roadList[0]);//移除道路
                roadList.RemoveAt(0);
            }
        }
        // Past 3 entries the oldest flag is destroyed, one per frame.
        if (qiziList.Count > 3)
        {
            qiziList[0].DestroySelf();
            qiziList.RemoveAt(0);
        }
		if (tipsList.Count > 3)
		{
			tipsList[0].DestroySelf ();
			tipsList.RemoveAt (0);
		}
        JiLuJuLi();
        CreatProp();
    }

    private int road_index;
    private int flag_i;
    private int kuandu;
    private Road CreatRoad(int difficulty)
    {
        // Difficulty is clamped to 0 to 4 to pick the probability column.
        if (difficulty > 4)
        {
            difficulty = 4;
        }
        else if (difficulty < 0) {
            difficulty = 0;
        }

        int random = 0;
        // After a segment with index below 4, the next pick is weighted by difficulty. After any
        // other index, and for the first segment while road_index is still 0, a plain pick from
        // SelectRoad() is used, so two segments with index 4 or more never follow each other.
        if (road_index != 0)
        {
            random = SelectRoad(difficulty);
            CreatFlag(random);
            GameObject road = Instantiate(roads[random]) as GameObject;
            road.transform.parent = roadRoot;
            road.transform.position = new Vector3(roadLength, roadInitPos.y, roadInitPos.z);
            // kuandu adds each segment's width from BBj_DaXiao, and JiLuJuLi measures against it.
            kuandu += BBJShuJu.BBj_DaXiao[random];
            if (random < 4)
            {
                road_index++;
            }
            else if (random >= 4) {
                road_index = 0;
                
            }
            // Resetting gailvSum is needed because SelectRoad(int) accumulates into it and never
            // clears it.
            gailvSum = 0;
            random = 0;
            return road.GetComponent<Road>();
        }
        random = SelectRoad();
        CreatFlag(random);
        // Each CreatFlag call that returns true places a flag and moves flag_i one flag rate
        // further, so the loop fills every flag point up to the segment's end. On the first
        // segment of a resumed run this can be several flags at once.
        while (CreatFlag(random)){
            Debug.Log("重新选路");
            random = SelectRoad();
        }
        
        GameObject road1 = Instantiate(roads[random]) as GameObject;
        road1.transform.parent = roadRoot;
        road1.transform.position = new Vector3(roadLength, roadInitPos.y, roadInitPos.z);
        kuandu += BBJShuJu.BBj_DaXiao[random];
        if (random < 4)
        {
            road_index++;
        }
        else if(random >= 4)
        {
            road_index = 0;
            Debug.Log("road_index是"+road_index);
        }
        gailvSum = 0;
        random = 0;
        return road1.GetComponent<Road>();

    }
    private void RemoveRoad(Road road) {
        road.DestroyRoad();
    }

    //生成随机道路序号
	public int SelectRoad(int index) {
		// Rolls 0 to 100 and walks column index of BBjShuJuGaiLV0 until the cumulative chance
		// reaches the roll. For example, with entries 40 and 30, a roll of 55 passes 40 and then
		// stops at 70, giving 1.
		float gailv = UnityEngine.Random.value * 100;
        //情况不同概率也不同
		int random = 0;

		while(gailv > BBJShuJu.BBjShuJuGaiLV0[random,index]+gailvSum)
        {
            gailvSum += BBJShuJu.BBjShuJuGaiLV0[random,index];
            random++;
        }
		// Indices 0 to 3 map to widths 1 to 4, and anything else maps to 1.
		float kuanduTemp = 0;
		switch (random)
		{
		case 0:kuanduTemp = 1;break;
		case 1:kuanduTemp = 2;break;
		case 2:kuanduTemp = 3;break;
		case 3:kuanduTemp = 4;break;
        default:kuanduTemp = 1;break;
		}
		// If this segment would cross the next flag point and its index is above 3, it is replaced
		// with a plain SelectRoad() pick.
		if (roadLength < BBJShuJu.GetFlagRate((int)roadLength)+flag_i )
		{
			if (roadLength + kuanduTemp > BBJShuJu.GetFlagRate((int)roadLength)+flag_i) {
				Debug.Log ("roadLength + kuanduTemp" + (roadLength + kuanduTemp)+"  "+BBJShuJu.BBj_JianGe[degree]*flag_i);
                if (random > 3) {
                     random = SelectRoad();
                }
			}
		}
		return random;
	}
    /// <summary>
    /// Truncates Random.value * 3 to pick a low index, normally 0 to 2.
    /// </summary>
    public int SelectRoad() {
        //随机产生数
        return (int)(UnityEngine.Random.value * 3);
    }

    private void RefreshMap()
    {
        // A map piece is added while the map cursor is under 50 units ahead, and the oldest is
        // dropped once the player is 200 past its start; each happens at most once per frame.
        if (mapLength - target.position.x < addMapDis)
        {
            Map map = CreatMap();
            mapList.Add(map);
            mapLength += map.GetLength();
        }
        if (mapList.Count > 0)
        {
            if (target.position.x - mapList[0].gameObject.transform.position.x > removeMapDis)
            {
                RemoveMap(mapList[0]);
                mapList.RemoveAt(0);
            }
        }

    }
    //地图生成
    private Map CreatMap()
    {
        // The next piece is chosen at random from maps and placed at the map cursor.
        GameObject map= Instantiate(maps[UnityEngine.Random.Range(0, maps.Length)]) as GameObject;
        map.transform.parent = mapRoot;
        map.transform.position = new Vector3(mapLength, mapInitPos.y, mapInitPos.z);
        return map.GetComponent<Map>();
    }
    private void RemoveMap(Map map) {
        map.DestroyMap();
    }

    //生成标志
    public bool CreatFlag(int random)
    {
        float kuanduTemp = 0;
        switch (random)
        {
            case 0: kuanduTemp = 1; break;
            case 1: kuanduTemp = 2; break;
            case 2: kuanduTemp = 3; break;
            case 3: kuanduTemp = 4; break;
            default: kuanduTemp = 1; break;
        }
        // The next flag point is GetFlagRate + flag_i, and a flag goes there when this segment's
        // end passes it. For example, with rate 50, flag_i 0, roadLength 48 and width 3, 51 > 50
        // puts a flag at 50 and flag_i becomes 50.
        if (roadLength + kuanduTemp > BBJShuJu.GetFlagRate((int)roadLength) + flag_i)
        {
            GameObject flag = Instantiate(qizi, new Vector3(BBJShuJu.GetFlagRate((int)roadLength) + flag_i, 0, 4.19F), Quaternion.identity) as GameObject;
            flag.transform.parent = flagRoot;
            flag.GetComponent<FlagMarkCtro>().DisplayData(flag_i + BBJShuJu.GetFlagRate((int)roadLength));
            qiziList.Add(flag.GetComponent<FlagMarkCtro>());
            flag_i += BBJShuJu.GetFlagRate((int)roadLength);
            return true;
        }
        return false;
    }
    private void RefreshShopRole(float length) {
        // On level 0, shop characters start only after 400 units of road; on other levels they
        // start at once. The counter adds each segment's length, and once it is over 150 it resets
        // to 0 and a role spawns at the road cursor.
        if (GameData.levelID == 0) {
            if (roadLength > 400) {
                shopRoleLength += length;
                if (shopRoleLength > shopRoleRate)
                {
                    shopRoleLength = 0;
                    CreatShopRole(new Vector3(roadLength, 0.2f, 5f));
                }
            }
        }
        else if (roadLength > 0) {
            shopRoleLength += length;
            Debug.Log("------------------------- shopRoleLength += length;" + shopRoleLength);
            if (shopRoleLength > shopRoleRate)
            {
                Debug.Log("-------------------------长度是shopRoleLength" + shopRoleLength);
                shopRoleLength = 0;
                    CreatShopRole(new Vector3(roadLength, 0.2f, 5f));
            }
        }
     
    }
    private GameObject CreatShopRole(Vector3 position) {
        // Picks a random hero whose GameData.pifu entry is 0 and returns null when every hero is
        // owned.
        int roleID = GetNoHasRole();
        if (roleID == -1) {//没有找到角色
            return null;
        }
        ShopRole role = getNoHasShopRole(roleID);
        role.transform.position = position;
        return role.gameObject;
 
    }

    private ShopRole getNoHasShopRole(int noHasRoleID ) {
        ShopRole role = Instantiate(shopRole);

        role.SetRoleID(noHasRoleID);
        shopRoleList.Add(role);
        return role;
    }

    private int GetNoHasRole() {
        List<int> noHasHero = new List<int>();
        for (int i = 0; i < GameData.pifu.Length; i++) {
            Debug.Log("拥有GameData.pifu==i=" + i+"   ="+GameData.pifu[i]);
            if (GameData.pifu[i]==0) {
                noHasHero.Add(i);
            }
        }
        if (noHasHero.Count == 0) {
            return -1;
        }
        return noHasHero[UnityEngine.Random.Range(0, noHasHero.Count)];
    }

    public void RemoveShopRole(int heroID) {
        // Deactivates and unlists every active role with heroID; i-- keeps the loop on the entry
        // that shifted into slot i.
        for (int i = 0; i < shopRoleList.Count; i++) {
            ShopRole role = shopRoleList[i];
            if (role != null && role.gameObject.active==true && role.GetRoleID() == heroID)
            {
                Debug.Log("removeShopRole 删除==" + heroID);
                role.gameObject.SetActive(false);
                shopRoleList.RemoveAt(i);
                i--;
            }
        }
    }

    //生成道具
    private void CreatProp()
    {
        // A prop spawns 20 units ahead each time the distance since entry passes another 90: first
        // after 91, then after 181, as propCount grows.
        if (fixedPos - enterPos > 90 * propCount)
        {
            Instantiate(prop, new Vector3(fixedPos + 20, 2, 3.5f), Quaternion.identity);
            propCount++;
        }
    }

    //点击商店角色，打开购买界面
    public bool Update_Mouse()
    {
        bool clicked = false;
        // Casts a ray from the game camera through the click and opens the unlock panel for the
        // first hit tagged ShopRole that has a ShopRole component; returns whether that happened.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = CameraControl.Instance.gameCam.ScreenPointToRay(Input.mousePosition);
            RaycastHit[] hits = Physics.RaycastAll(ray, 1000f);
            for (int i = 0; i < hits.Length; i++)
            {
                Debug.Log(hits[i].transform.name);
                if (hits[i].transform.tag == "ShopRole")
                {
                    ShopRole role = hits[i].transform.gameObject.GetComponent<ShopRole>();
                    if (role != null)
                    {
                        Debug.Log("打开购买角色界面");
                        GameHUDControl.Instance.openHeroJiesuo(role.GetRoleID());
                        clicked = true;
                        break;
                    }
                }
            }
        }
        return clicked;
    }

    private int JiLuJuLi()
    {
        // When the player passes StartPosition by kuandu, kuandu is added to both Mi and
        // StartPosition and the new Mi is returned; otherwise it returns 0.
        if (target.position.x > StartPosition + kuandu )
        {
            Mi += kuandu;
            StartPosition += kuandu;
            return Mi;
		}
        return 0;
    }
    private int Mi=0;

    private void RefreshGameDifficulty() {
        // realLength counts from enterPos; realLength_copy counts from enterPos_copy and drives
        // difficulty.
        realLength = fixedPos - enterPos;
        realLength_copy = fixedPos_copy - enterPos_copy;
        // Each 20 units past addDiffPos raise the difficulty index once, at most once per frame.
        // For example, with enterPos_copy 100 the step fires at fixedPos 121, addDiffPos becomes
        // 20, and the next step fires past 141.
        if (realLength_copy - addDiffPos > 20)
        {
            Debug.Log("realLength_copy" + realLength_copy + "addDiffPos" + addDiffPos);
            IncreaseDifficutyTimes++;
            BBJShuJu.IncreaseDifficultyIndex();
            CreatSpeedUpTips();
            // Every third step, while nandu is at most 4, a random tip is shown and the count
            // restarts.
            if (IncreaseDifficutyTimes > 2 && GameData.nandu[GameData.levelID] <= 4)
            {
                CreatTip();
                IncreaseDifficutyTimes = 0;
            }
            addDiffPos+=20;
		}
    }
    private int IncreaseDifficutyTimes;
    private void CreatTip()
    {
        // Random.Range with ints excludes 3, so one of the first three prefabs is used with the
        // rotation of a separately chosen one; the tip is destroyed after 2 seconds.
        GameObject tips = Instantiate(Tips_pre[Random.Range(0, 3)], new Vector3(fixedPos, 2, 3.5f), Tips_pre[Random.Range(0, 3)].transform.rotation)as GameObject;
        Destroy(tips,2);
        
    }
    private void CreatSpeedUpTips() {
        // No speed-up tip appears once the player is at max speed, and tips appear only for nandu
        // 5 to 9, using Tips_pre[3].
        if (MyPlayer.myPlayer.X_Aix_Speed >= BBJShuJu.MaxSpeed) {
            return; }
        if (GameData.nandu[GameData.levelID] > 4 && GameData.nandu[GameData.levelID] < 10)
        {
            GameObject tips = Instantiate(Tips_pre[3], new Vector3(fixedPos, 2, 3.5f), Tips_pre[Random.Range(0, 3)].transform.rotation) as GameObject;
            Destroy(tips, 2);
        }
    }

    private void UnLockNewScene() {
        // Level 2 is skipped. Once the player or the saved distance reaches this level's limit
        // while the scene is still locked, this runs every frame: the tip is created once, and the
        // unlock panel opens whenever one of the listed panels is showing.
        if (GameData.levelID != 2)
        {
            if (MyPlayer.myPlayer.transform.position.x >= GameData.UnLockLimits[GameData.levelID]
                || GameData.levelMi[GameData.levelID] >= GameData.UnLockLimits[GameData.levelID])
            {
                if (GameData.UnLockNewScene[GameData.levelID] == 0)
                {
                    CreatUnlockTips();
                    if (GameHUDControl.Instance.shibaiPlane.activeSelf
                        || GameHUDControl.Instance.fuhuoPlane.activeSelf
                        || GameHUDControl.Instance.pojiluPlane.activeSelf
                        || GameHUDControl.Instance.zaixianjiangliPlane.activeSelf
                        || GameHUDControl.Instance.zaixianjiangliPlane.activeSelf)
                    {
                        GameHUDControl.Instance.openLevelJiesuo();
                    }
                }
            }
        }
    }

     private void CreatUnlockTips() {
        // HaveCreatUnlockTips is saved, so the tip appears once per level across sessions, at the
        // unlock distance, for 2 seconds.
        if (GameData.HaveCreatUnlockTips[GameData.levelID] == 0)
        {
            GameData.HaveCreatUnlockTips[GameData.levelID] = 1;
            SaveData.save();
            GameObject tips = Instantiate(UnlockNextSceneTips, new Vector3(GameData.UnLockLimits[GameData.levelID], 3, 3.5f), Tips_pre[Random.Range(0, 3)].transform.rotation)as GameObject;
            Destroy(tips,2);
        }
    }
}
