/*
 * Static handlers for HTTP responses, each called with a status code and the response text. Most
 * of them log that pair when FrameworkInit.Instance.isNetLog is set, treat code 0 as success,
 * parse the text with LitJson and write results into GameData, HttpData or SaveData. Each wraps
 * its work in a catch, so a bad response only logs an error. The CDK and switch handlers pass
 * parsed strings on to setCdkData and setOffOn. PhoneData keeps device and app fields that
 * setPhoneData fills from JSON, initCeShi fills with fixed values and getPhoneData turns back into
 * JSON with the same keys; RawData wraps a shared JsonData, and Atest with t2 is a sample object
 * tree for JSON generation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyHttpCallback : MonoBehaviour {

	/// <summary>
	/// Request type ids numbered 0 to 7; they are plain static fields, not constants, so an
	/// assignment anywhere would change them.
	/// </summary>
	public static int TYPE_0_Notice = 0;
	public static int TYPE_1_Mails = 1;
	public static int TYPE_2_Cs = 2;
	public static int TYPE_3_Time = 3;
	public static int TYPE_4_CDK = 4;
	public static int TYPE_5_LotteryInfo = 5;
	public static int TYPE_6_LotteryPlay = 6;
	public static int TYPE_7_LotteryPhone = 7;
    /// <summary>
    /// 服务器时间回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetSeverTimeCallBack(int code , string result)
	{
		// The raw code and text go through Debug.LogError even for normal responses, but only
		// while isNetLog is on.
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetSeverTimeCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{
				// The text is a millisecond Unix timestamp; dividing by 1000 drops the
				// milliseconds, e.g. 86400500 becomes 86400 seconds, and non-numeric text throws
				// into the catch.
				long now = long.Parse(result);
				now = now / 1000;

				// The epoch has unspecified kind, which ToLocalTime treats as UTC, so the added
				// seconds and the formatted day are in the device's local time zone.
				System.DateTime startTime = new System.DateTime(1970, 1, 1).ToLocalTime();
				System.DateTime dtTime = startTime.AddSeconds(now);
				string temStr = dtTime.ToString("MM/dd/yyyy");
				Debug.Log("newServerTime==" + temStr);
				// Only a change in the day string triggers the reset, so repeated calls within one
				// day do nothing; on a new day isNewDay is raised, SaveData.miao and
				// GameData.jinriqiandao are zeroed and GameBean.newRenwu runs.
				if (GameData.severTime.Equals(temStr) == false)
				{
					
					GameData.severTime = temStr;
					GameData.isNewDay = true;
					SaveData.miao = 0;
					GameData.jinriqiandao = 0;
					GameBean.newRenwu();
				}
			}else
			{
				if (FrameworkInit.Instance.isNetLog)
				{
					Debug.LogError("MyHttp: GetSeverTimeCallBackgetcs失败");
				}
			}
		}catch (System.Exception ex)
		{
            Debug.LogError("MyHttp:GetSeverTimeCallBack Err = " + ex.Message);
		}
	}
    /// <summary>
    /// 注册回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetRegisterCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetRegisterCallBack code = " + code + " result = " + result);
		}
		try
		{


		}catch (System.Exception ex)
		{
            Debug.LogError("MyHttp:GetRegisterCallBack Err = " + ex.Message);
		}
	}
	/// <summary>
	/// 安卓审核回调
	/// </summary>
	/// <param name="code"></param>
	/// <param name="result"></param>
	public static void GetCsCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetCsCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{
				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
				// LitJson objects implement IDictionary, so this cast lets the key be tested
				// before the indexer is used.
				if (((System.Collections.IDictionary)jsonData).Contains("object"))
				{
                    
                    string st_Cs = jsonData["object"].ToString();
					if (FrameworkInit.Instance.isNetLog)
					{
						Debug.Log("st_Cs==================>" + st_Cs);
					}
					// The value is handed on as a comma-separated string of switch values.
					setOffOn(st_Cs);
					
				}
				else
				{
					Debug.LogError("MyHttp: GetCsCallBack 无开关");
				}
			}
			else
			{
				if (FrameworkInit.Instance.isNetLog)
				{
					Debug.LogError("MyHttp: GetCsCallBackgetcs失败");
				}
			}
		}catch (System.Exception ex)
		{
            Debug.LogError("MyHttp:GetCsCallBack Err = " + ex.Message);
		}
	}
	public static void GetLoginCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetLoginCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{

				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
				if (((System.Collections.IDictionary)jsonData).Contains("data"))
				{
					string jsonString = jsonData["data"].ToString();
					if (FrameworkInit.Instance.isNetLog)
					{
					}
					// The "data" object is serialized back to JSON and mapped by name onto
					// LoginData; the log below reads the mapped uid.
					HttpData.loginData = LitJson.JsonMapper.ToObject<LoginData>(jsonData["data"].ToJson());
					Debug.Log("HttpData.loginData==" + HttpData.loginData.uid);

				}
				else
				{
					Debug.LogError("MyHttp: GetLoginCallBack 无开关");
				}
			}
			else
			{
				if (FrameworkInit.Instance.isNetLog)
				{
					Debug.LogError("MyHttp: GetLoginCallBack失败");
				}
			}
		}catch (System.Exception ex)
		{
            Debug.LogError("MyHttp:GetCsCallBack Err = " + ex.Message);
		}
	}
	/// <summary>
	/// 获取指令服务器
	/// </summary>
	/// <param name="code"></param>
	/// <param name="result"></param>
    public static void GetInstructionCallBack(int code, string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetInstructionCallBack code = " + code + " result = " + result);
		}
		try
		{

            // Both values are cleared first, so a failed code or a missing key leaves that value
            // null rather than holding the previous response's value.
            HttpData.InstructionIP = null;
            HttpData.InstructionPORT = null;
			if (code == 0)
			{

				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
				if (((System.Collections.IDictionary)jsonData).Contains("data"))
				{
                    // data and context are read independently; either can be set while the other
                    // stays null.
                    HttpData.InstructionIP = jsonData["data"].ToString();
			
				}
				else
				{
					Debug.LogError("MyHttp: GetInstructionCallBack无data数据");
                  
				}
				if (((System.Collections.IDictionary)jsonData).Contains("context"))
				{
                    HttpData.InstructionPORT = jsonData["context"].ToString();
				}
				else
				{
					Debug.LogError("MyHttp: GetInstructionCallBack无context数据");
				}
			}
			else
			{
				if (FrameworkInit.Instance.isNetLog)
				{
					Debug.LogError("MyHttp: GetInstructionCallBackcode!=0,失败");
				}
			}

            if(HttpData.InstructionIP != null && HttpData.InstructionPORT != null)
            {
            }
					

		}catch (System.Exception ex)
		{
            Debug.LogError("MyHttp:GetInstructionCallBack Err = " + ex.Message);
		}
	}
    /// <summary>
    /// 获取好友对战结果
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetFriendAgainstCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog)
        {
            Debug.LogError("MyHttp: GetFriendAgainstCallBack code = " + code + " result = " + result);
        }
        try
        {
            // Codes 0, 1 and 2 are accepted without action; any other code is only logged, and
            // only when isNetLog is set.
            if (code == 0)
            {

            }
            else
            if (code == 1)
            {

            }
            else
            if (code == 2)
            {
               
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog)
                {
                    Debug.LogError("MyHttp: GetFriendAgainstCallBackcode=" + code + " 失败");
                }
               
            }


        }
        catch (System.Exception ex)
        {
            Debug.LogError("MyHttp:GetFriendAgainstCallBack Err = " + ex.Message);
        }
    }
    /// <summary>
    /// 邀请回复
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetInvitationReplyCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog)
        {
            Debug.LogError("MyHttp: GetInvitationReplyCallBack code = " + code + " result = " + result);
        }
        try
        {
            // Same code handling as GetFriendAgainstCallBack: 0, 1 and 2 pass silently, others are
            // logged.
            if (code == 0)
            {

            }
            else
            if (code == 1)
            {

            }
            else
            if (code == 2)
            {
                
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog)
                {
                    Debug.LogError("MyHttp: GetInvitationReplyCallBackcode=" + code + " 失败");
                }
                
            }


        }
        catch (System.Exception ex)
        {
            Debug.LogError("MyHttp:GetInvitationReplyCallBack Err = " + ex.Message);
        }
    }
    /// <summary>
    /// 填写网关服信息
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetNginxConnectCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog)
        {
            Debug.LogError("MyHttp: GetNginxConnectCallBack code = " + code + " result = " + result);
        }
        try
        {
            // Same code handling as the two callbacks above.
            if (code == 0)
            {

            }
            else
            if (code == 1)
            {

            }
            else
            if (code == 2)
            {
                
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog)
                {
                    Debug.LogError("MyHttp: GetNginxConnectCallBackcode=" + code + " 失败");
                }
                
            }
           

        }
        catch (System.Exception ex)
        {
            Debug.LogError("MyHttp:GetNginxConnectCallBack Err = " + ex.Message);
        }
    }
    /// <summary>
    /// 拉取存档回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetRawDataCallBack(int code, string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetRawDataCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{
				
				//拉取存档成功
				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
				// A body with no "object" key throws at this indexer and is handled by the catch
				// below; only a "user" entry inside it is passed to RawData.jsonDataToGameData.
				if (((System.Collections.IDictionary)jsonData["object"]).Contains("user"))
				{
					RawData.jsonDataToGameData(jsonData["object"]["user"]);
					if (FrameworkInit.Instance.isNetLog)
					{
						Debug.Log("user有则服务器存档为最新");
					}
				}else
				{
					if (FrameworkInit.Instance.isNetLog)
					{
						Debug.Log("user没有则本地存档为最新");
					}
				}

			}
			else
			{
				if (FrameworkInit.Instance.isNetLog)
				{
					Debug.LogError("MyHttp: GetRawDataCallBackRawDataCall失败");
				}
			}
		}catch (System.Exception ex)
		{
            Debug.LogError("MyHttp:GetRawDataCallBack Err = " + ex.Message);
		}
	}
	/// <summary>
	/// 获取CDK回调
	/// </summary>
	/// <param name="code"></param>
	/// <param name="result"></param>
	public static void GetCDKeyCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetCDKeyCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{
				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
				if (((System.Collections.IDictionary)jsonData).Contains("object"))
				{
					string rewardString = jsonData["object"].ToString();

					// setCdkData grants the rewards and saves before returning the display text.
					string rewardText = setCdkData(rewardString);

				}
				else
				{
				}
			}
			else
			{
			}
		}catch (System.Exception ex)
		{
            Debug.LogError("MyHttp:GetCDKeyCallBack Err = " + ex.Message);
		}
	}
	/// <summary>
	/// 获取邮箱回调
	/// </summary>
	/// <param name="code"></param>
	/// <param name="result"></param>
	public static void GetMailListCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetMailListCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{
				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
				
				// The list is emptied before "object" is read, so a missing key or a bad entry
				// leaves it empty or holding only the mails parsed so far.
				GameData.mails.Clear();
				if (jsonData["object"].Count > 0)
				{
					for (int i = 0; i < jsonData["object"].Count; i++) 
					{
						
						MailData data = new MailData();

						data.accessory = jsonData["object"][i]["accessory"].ToString();
						data.context = jsonData["object"][i]["context"].ToString();
						// id and type must be integer text and createDate long text; a non-numeric
						// value throws and ends the loop.
						data.id = int.Parse(jsonData["object"][i]["id"].ToString());
						data.fromName = jsonData["object"][i]["fromName"].ToString();
						data.title = jsonData["object"][i]["title"].ToString();
						data.type = int.Parse(jsonData["object"][i]["type"].ToString());
						data.createDate = long.Parse(jsonData["object"][i]["createDate"].ToString());
						Debug.Log("FH mail=md.accessory=" + data.accessory + " md.context=" + data.context + " md.id=" + data.id +
							" md.fromName=" + data.fromName + " md.title=" + data.title + "  md.type=" + data.type + " md.createDate=" + data.createDate);
						GameData.mails.Add(data);

					}
					if (FrameworkInit.Instance.isNetLog)
					{
						Debug.Log("邮件获取成功 length=" + jsonData["object"].Count);
					}
				}
				else
				{
					if (FrameworkInit.Instance.isNetLog)
					{
						Debug.Log("当前无邮件");
					}
				}
			}
			else
			{
				if (FrameworkInit.Instance.isNetLog)
				{
					Debug.LogError("GetMailListCallBack失败");
				}
			}
		}catch (System.Exception ex)
		{
            Debug.LogError("GetMailListCallBack Err = " + ex.Message);
		}
	}
	/// <summary>
	/// 获取公告回调
	/// </summary>
	/// <param name="code"></param>
	/// <param name="result"></param>
	public static void GetNoticeCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetNoticeCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{
				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);

				LitJson.JsonData jo = null;
				if (((System.Collections.IDictionary)jsonData).Contains("object"))
				{

					// Old notices are cleared only when "object" exists; otherwise the previous
					// list is kept.
					GameData.noitce.Clear();
					for (int i = 0; i < jsonData["object"].Count; i++)
					{
						string noticeText = jsonData["object"][i].ToString();
						// A tilde marks a line break, e.g. "A~B" shows as two lines.
						noticeText = noticeText.Replace('~', '\n');
						GameData.noitce.Add(noticeText);
					}
					Debug.Log("GameData.noitce.Count========================" + GameData.noitce.Count);
				}

				// This counts the response's top-level keys, not the notices.
				if (jsonData.Count > 0)
				{
					if (FrameworkInit.Instance.isNetLog)
					{
						Debug.Log("公告获取成功 length=" + jsonData.Count);
					}
				}
				else
				{
					if (FrameworkInit.Instance.isNetLog)
					{
						Debug.Log("当前无公告");
					}
				}
				Debug.Log("公告获取成功 length=" + GameData.noitce.Count);
			}
			else
			{
				if (FrameworkInit.Instance.isNetLog)
				{
				}
			}
		}catch (System.Exception ex)
		{
            Debug.LogError("GetNoticeCallBack Err = " + ex.Message);
		}
	}
	public static void GetLotteryInfoCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetLotteryInfoCallBack code = " + code + " result = " + result);
		}
		try
		{
			LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
			// The code argument is replaced by the body's "code" field, so the text is parsed
			// whatever status arrived, and a body that is not JSON throws into the catch.
			code = int.Parse(jsonData["code"].ToString());
			if (code == 0)
			{

				int[][] info = null;
				string imageUrl = null;
				// text is read before the info check, so a body without it throws.
				imageUrl = jsonData["text"].ToString();
				
				if (((System.Collections.IDictionary)jsonData).Contains("info"))
				{
					info = new int[jsonData["info"].Count][];

					for (int i = 0; i < jsonData["info"].Count; i++)
					{
						// Each info entry is a pair string; e.g. "3, 50" yields {3, 50} after
						// Trim, and an entry with fewer than two parts throws.
						string entry = jsonData["info"][i].ToString();
						info[i] = new int[2];
						string[] parts = entry.Split(',');
						for (int j = 0; j < 2; j++)
						{
							info[i][j] = int.Parse(parts[j].Trim());
						}
					}

					// The parsed pairs and text are only logged here.
					for (int i = 0; i < info.Length; i++)
					{
						Debug.Log(info[i][0]+"_"+info[i][1]);
					}
					Debug.Log(" text==" + imageUrl);
				}
				
			}
			else
			{
				Debug.Log("无内容");
			}
		}catch (System.Exception ex)
		{
            Debug.LogError("GetLotteryInfoCallBack Err = " + ex.Message);
		}
	}
	public static void GetLotteryPlayCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetLotteryPlayCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{

				LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(result);
				if (((System.Collections.IDictionary)jsonData).Contains("index"))
				{
					// A non-integer index throws into the catch.
					int index = int.Parse(jsonData["index"].ToString());

					Debug.Log("index ==" + index);
				}
			}
			else
			{

			}
		}catch (System.Exception ex)
		{
            Debug.LogError("GetLotteryPlayCallBack Err = " + ex.Message);
		}

	}
	public static void GetLotteryPhoneCallBack(int code , string result)
	{
		if (FrameworkInit.Instance.isNetLog)
		{
            Debug.LogError("MyHttp: GetLotteryPhoneCallBack code = " + code + " result = " + result);
		}
		try
		{
			if (code == 0)
			{

                Debug.Log("信息上传成功");
			}
			else
			{

			}
		}catch (System.Exception ex)
		{
            Debug.LogError("GetLotteryPhoneCallBack Err = " + ex.Message);
		}
	}
    /// <summary>
    /// Splits on commas: the first value sets kaiguan_qiangzhiguanggao and the second guanggao,
    /// e.g. "1,0" sets them to 1 and 0.
    /// </summary>
    public static void setOffOn(string offons)
	{
		char[] separator = {','};
		string[] words = offons.Split(separator);
		if(words == null)
		{
			Debug.LogError("MyData==>setOffOn: offon==null");
			return;
		}
		// Fewer than two values or non-numeric text throws here; the first field may already be
		// set when the second fails, e.g. "1" sets only the first.
		try
		{
			//无论是否过审都显示强制广告开关
			GameData.kaiguan_qiangzhiguanggao = int.Parse(words[0]);
			//无论是否过审都显示炸文字开关
			GameData.guanggao = int.Parse(words[1]);
		}catch (System.Exception e) {
			Debug.LogError ("MyData==>setOffOn:==>" +offons+" error"+ e.ToString ());
		}
	}

	/// <summary>
	/// Applies a reward list and returns its display text. Entries are separated by ';' and each
	/// holds a type and an amount separated by ','; e.g. "0,100;1,5" passes 100 to setGold and 5 to
	/// setDiamond and returns the gold and diamond labels joined by a comma.
	/// </summary>
	public static string setCdkData(string st)
	{
		string reward = string.Empty;
		char[] rewardSeparator = { ';' };
		string[] rewardStrings = st.Split(rewardSeparator);
		for (int i=0;i< rewardStrings.Length;i++)
		{
			//0_100;1_51
			char[] partSeparator = { ',' };
			string[] roward = rewardStrings[i].Split(partSeparator);
			// An entry without a comma or with non-integer text throws, leaving amounts from
			// earlier entries applied but unsaved.
			int type = int.Parse(roward[0]);
			int amount = int.Parse(roward[1]);
			// Types 2 and 3 add to item counts 0 and 1; unknown types are skipped and add no text.
			switch (type)
			{
				case 0:
					Gold.Instance.setGold(amount);
					reward += "金币+"+amount+",";
					break;
				case 1:
					
					Diamond.Instance.setDiamond(amount);
					reward += "钻石+" + amount + ",";
					break;
                case 2:
                    GameData.itemNum[0] += amount;
                    reward += "生命守护+" + amount + ",";
                    break;
                case 3:
                    GameData.itemNum[1] += amount;
                    reward += "超级护盾+" + amount + ",";
                    break;

            }
		}

		// Drops the trailing comma; if no entry had a known type the string is empty, Substring
		// throws and save is not reached.
		reward = reward.Substring(0, reward.Length - 1);
		SaveData.save();
		return reward;
	}
}


/// <summary>
/// Device and app fields held as static strings, shared across the whole process.
/// </summary>
public class PhoneData
{
	public static string sdkid;//渠道号
	public static string cpid;//游戏编码
	public static string appid;//游戏ID
	public static string sdktype;//操作系统类型(android:0  ios:1)*
	public static string sdkversion;//Android api版本（古老的版本使用旧版本api）*
	public static string channelid;//客户端渠道号
	public static string packageName;//包名*
	public static string versionCode;//版本号*
	public static string versionName;//版本String*
	public static string appName;//App名字*
	public static string mac;//MAC*
	public static string imei;//手机串号
	public static string imsi;//手机SD卡序列号
	public static string operator1;//手机运营商
	public static string androidId;//唯一标识码
	public static string model;//设备型号*
	public static string level;//设备分辨率*
	public static string version;//系统API内核版本*
	public static string screensize;//手机屏幕尺寸*

	public static void initCeShi()
	{
		sdkid = "1.0";//渠道号
		cpid = "c001";//游戏编码
		appid = "100";//游戏ID
		sdktype = "uk";//操作系统类型(android:0  ios:1)*
		sdkversion = "1.0";//Android api版本（古老的版本使用旧版本api）*
		channelid = "0";//客户端渠道号
		packageName = "com.example.zhuzhuxia";//包名*
		versionCode ="1";//版本号*
		versionName = "1.0";//版本String*
		appName = "zzx-qhdmx";//App名字*
		mac = "02:00:00:00:00:00";//MAC
		imei = "";//手机串号
		imsi = "";//手机SD卡序列号
		operator1 = "cm";//手机运营商
		androidId = "null";//唯一标识码
		model = "demo的电脑";//设备型号*
		level = "";//设备分辨率*
		version = "";//系统API内核版本*
		screensize = "1920x1080";//手机屏幕尺寸*
		// The user id comes from Unity's device identifier; the other MyData values are fixed.
		MyData.myUid = SystemInfo.deviceUniqueIdentifier;
		MyData.gameUid = "15";
		MyData.gameCid = "10000";
		MyData.gameVer = "1.0";
		MyData.merchant ="cm";
		Debug.Log("SystemInfo.deviceUniqueIdentifier==" + SystemInfo.deviceUniqueIdentifier+ " SystemInfo.deviceModel="+ SystemInfo.deviceModel);

	}
	public static void setPhoneData(string jsonString)
	{
		try
		{
			// Every key must be present; a missing key throws, leaving the fields before it
			// updated and MyData.merchant unchanged.
			LitJson.JsonData jsonData = LitJson.JsonMapper.ToObject(jsonString);
			sdkid = jsonData["sdkid"].ToString();//渠道号
			cpid = jsonData["cpid"].ToString();//游戏编码
			appid = jsonData["appid"].ToString();//游戏ID
			sdktype = jsonData["sdktype"].ToString();//操作系统类型(android:0  ios:1)*
			sdkversion = jsonData["sdkversion"].ToString();//Android api版本（古老的版本使用旧版本api）*
			channelid = jsonData["channelid"].ToString();//客户端渠道号
			packageName = jsonData["packageName"].ToString();//包名*
			versionCode = jsonData["versionCode"].ToString();//版本号*
			versionName = jsonData["versionName"].ToString();//版本String*
			appName = jsonData["appName"].ToString();//App名字*
			mac = jsonData["mac"].ToString();//MAC
			imei = jsonData["imei"].ToString();//手机串号
			imsi = jsonData["imsi"].ToString();//手机SD卡序列号
			operator1 = jsonData["operator1"].ToString();//手机运营商
			androidId = jsonData["androidId"].ToString();//唯一标识码
			model = jsonData["model"].ToString();//设备型号*
			level = jsonData["level"].ToString();//设备分辨率*
			version = jsonData["version"].ToString();//系统API内核版本*
			screensize = jsonData["screensize"].ToString();//手机屏幕尺寸*
			// The merchant follows the operator value.
			MyData.merchant = operator1;
		}catch (System.Exception e) {
			Debug.LogError ("setPhoneData=>error:=>"+ e);
		}
	}
	public static string getPhoneData()
	{
		// Writes the same keys that setPhoneData reads, in the same order.
		LitJson.JsonData json = new LitJson.JsonData();
		json["sdkid"] = sdkid;//渠道号
		json["cpid"] = cpid;//游戏编码
		json["appid"] = appid;//游戏ID
		json["sdktype"] = sdktype;//操作系统类型(android:0  ios:1)*
		json["sdkversion"] = sdkversion;//Android api版本（古老的版本使用旧版本api）*
		json["channelid"] = channelid;//客户端渠道号
		json["packageName"] = packageName;//包名*
		json["versionCode"] = versionCode;//版本号*
		json["versionName"] = versionName;//版本String*
		json["appName"] = appName;//App名字*
		json["mac"] = mac;//MAC
		json["imei"] = imei;//手机串号
		json["imsi"] = imsi;//手机SD卡序列号
		json["operator1"] = operator1;//手机运营商
		json["androidId"] = androidId;//唯一标识码
		json["model"] = model;//设备型号*
		json["level"] = level;//设备分辨率*
		json["version"] = version;//系统API内核版本*
		json["screensize"] = screensize;//手机屏幕尺寸*

		return json.ToJson();
	}


}
/// <summary>
/// 用户存档数据
/// </summary>
public class RawData
{
	/// <summary>
	/// One JsonData shared by every gameDataToJsonData call.
	/// </summary>
	private static LitJson.JsonData json = new LitJson.JsonData();
	private static string gold;//金币ok
	private static string lv;//角色等级
	private static string diamond;//钻石ok
	private static string nickname;
	private static string gameUid;
	private static string uid;
	private static string tag;
	private static long ram;
	private static string channel;



	/// <summary>
	/// 获取游戏存档数据
	/// </summary>
	/// <returns></returns>
	public static LitJson.JsonData gameDataToJsonData()
	{
		// Clears and returns the shared instance, so a reference kept from an earlier call is
		// emptied too.
		json.Clear();
		return json;

	}
	/// <summary>
	/// 获取游戏数据
	/// </summary>
	/// <returns></returns>
	static string getGameData()
	{
		string st = string.Empty;
		// A new local object shadows the static field, so the shared json is not touched here.
		LitJson.JsonData json = new LitJson.JsonData();

		st = json.ToJson();
		Debug.Log("getGameData===>" + st);
		return st;
	}

	/// <summary>
	/// 设置游戏数据
	/// </summary>
	/// <param name="tagData"></param>
	static void setGameData(string tagData)
	{
		// Parses tagData with no catch here, so a malformed string throws to the caller.
		LitJson.JsonData jsonD = LitJson.JsonMapper.ToObject(tagData);

	}

	public static void jsonDataToGameData(LitJson.JsonData jsonD)
	{
	}

}



/// <summary>
/// c#对象生成json
/// </summary>
public class Atest
{
	public string a = "abc";
	public int b = 123;
	public int c = 4567;
	public bool abc =true;
	/// <summary>
	/// Stays null until init fills it with two new t2 objects.
	/// </summary>
	public t2[] t2Array;
	public int[] aArray = new int[] { 0, 1, 2, 3 };
	public string[] bArray = new string[] { "a","b","c" };
	public t2 t2 = new t2();

	public void init()
	{
		t2Array = new t2[2];
		for(int j = 0; j < 2; j++)
		{
			t2Array[j] = new t2();
		}
	}

}
/// <summary>
/// Minimal nested type used by Atest's fields.
/// </summary>
public class t2
{
	public string a = string.Empty;
	public int b;
}
