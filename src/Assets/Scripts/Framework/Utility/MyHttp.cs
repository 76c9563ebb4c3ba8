/*
 * A MonoBehaviour singleton whose coroutines call the game's HTTP services. Most requests build a
 * JsonData through setInitMyJsonData, add request-specific keys, append its JSON text to a URL
 * from HttpDelegate.MySrvicesUrl, and hand that URL to HttpUtility.OnGetData with a handler from
 * MyHttpCallback. The version check is the exception. getVer_FH sends the saved file version, and
 * getVerCallBack parses the reply and, when the server's version is newer, fills the static
 * downFile queue. getFile then downloads the queued files one at a time into
 * FrameworkInit.downPath. The new version is stored in PlayerPrefs only after the last file is
 * written.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class MyHttp : MonoBehaviour
{
    private JsonData jsonData = new JsonData();
    /// <summary>
    /// The newest file version from the last getVerCallBack; getFile copies it into GameData.oldVer
    /// and PlayerPrefs once the queue empties, so it links the callback to the download coroutine.
    /// </summary>
    private string st_newVer = string.Empty;
    //http请求--------------------------------------------->
    static HttpDelegate.HttpCallBack GetRegisterCallBack;
    static HttpDelegate.HttpCallBack GetSeverTimeCallBack;
    static HttpDelegate.HttpCallBack GetCsCallBack;
    static HttpDelegate.HttpCallBack GetLoginCallBack;
    static HttpDelegate.HttpCallBack GetInstructionCallBack;
    static HttpDelegate.HttpCallBack GetFriendAgainstCallBack;
    static HttpDelegate.HttpCallBack GetInvitationReplyCallBack;
    static HttpDelegate.HttpCallBack GetNginxConnectCallBack;
    static HttpDelegate.HttpCallBack GetRawDataCallBack;
    static HttpDelegate.HttpCallBack GetCDKeyCallBack;
    static HttpDelegate.HttpCallBack GetMailListCallBack;
    static HttpDelegate.HttpCallBack GetNoticeCallBack;
    static HttpDelegate.HttpCallBack GetLotteryInfoCallBack;
    static HttpDelegate.HttpCallBack GetLotteryPlayCallBack;
    static HttpDelegate.HttpCallBack GetLotteryPhoneCallBack;

    //http请求---------------》end

    //版本控制下载服
       public const string GAME_FILEOLDVER = "oldVer";
    public const string GAME_VER = "gameVer";
    /// <summary>
    /// The code argument is only logged. A failed request still reaches the parsing below, and any
    /// exception it throws is caught and logged, so no download starts.
    /// </summary>
    public void getVerCallBack(int code, string result)
    {
        if(FrameworkInit.Instance.isNetLog)
            Debug.LogError("MyHttp:getVerCallBack==>code = "+ code+ " result = "+result);
        try
        {
            JsonData data = JsonMapper.ToObject(result);
            string objects = data["object"].ToString();
         
            st_newVer = data["object"]["newVer"].ToString();

            JsonData fileListJson = data["object"]["fileVOs"];
            
            // Falls back to GameData.oldVer when nothing has been saved under the key yet.
            string svePlayerVer = PlayerPrefs.GetString(GAME_FILEOLDVER, GameData.oldVer);
            // Downloads start only when the server version compares higher and the file list is
            // non-empty.
            if(getFileVerIsNew(st_newVer, svePlayerVer ) && fileListJson.Count > 0)
            {


                for (int i = 0; i < fileListJson.Count; i++)
                {
                    DownFile file= new DownFile();
                    file.id = int.Parse( fileListJson[i]["id"].ToString());
                    file.name = fileListJson[i]["name"].ToString();
                    // Entries are appended without clearing, so a second callback while downloads
                    // are pending adds to the same queue.
                    downFile.Add(file);
                }
                StartCoroutine(getFile());
            }
            
            if (FrameworkInit.Instance.isNetLog) Debug.Log("st_newVer==================" + st_newVer +"      fileListJson.Count=="+ fileListJson.Count);
        }
        catch (System.Exception e)
        {
            Debug.LogError("MyHttp:GetCsCallBack==> Err = "+ e.Message);
        }
    }
    /// <summary>
    /// A static FIFO shared by every MyHttp instance; the head entry is the file being downloaded.
    /// </summary>
    static List<DownFile> downFile = new List<DownFile>();

    class DownFile
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// Handles the head of the queue, removes it, and then calls itself again until the queue is
    /// empty. If any download fails, the whole queue is cleared, so the new version is not saved
    /// and the next check will queue every file again.
    /// </summary>
    public IEnumerator getFile()
    {
        if(downFile.Count>0)
        {
            JsonData jd = new JsonData();
            jd["id"] = downFile[0].id;
            // The file id is sent as JSON text appended to the download URL, for example {"id":5}.
            string url = HttpDelegate.MySrvicesUrl.mDownLoadUrl + jd.ToJson();
            Debug.Log("下载文件------------->" + url);
            WWW w = new WWW(url);
            yield return w;
            if (!downLoad(downFile[0].name, w))
            {
                downFile.Clear();
                yield break;
            }
            downFile.RemoveAt(0);
            // Saving the version only after the final removal means a partial set of files never
            // counts as updated.
            if(downFile.Count==0)
            {
                GameData.oldVer = st_newVer;
                PlayerPrefs.SetString(GAME_FILEOLDVER, GameData.oldVer);
            }


            // Each file adds one nested coroutine, and the outer ones finish only after the last
            // file is done.
            yield return StartCoroutine(getFile());
        }
        
    }



    /// <summary>
    /// Writes the downloaded bytes to downPath/fileName, creating or overwriting the file. It
    /// returns false on a WWW error, on a name whose full path falls outside downPath, or on any
    /// I/O exception. A zero-length body still creates an empty file and returns true.
    /// </summary>
    public static bool downLoad(string fileName, WWW w)
    {
        if (w.error != null)
        {
            Debug.LogError("downLoad==================WWW.error>" + w.error);
            return false;
        }
        System.IO.Stream stream = null;
        try
        {
            string fullName = FrameworkInit.downPath + "/" + fileName;
            // The trailing separator makes the prefix test match the directory itself. With
            // downPath "/data/down", the name "../x" resolves to "/data/x", which does not start
            // with "/data/down/" and is rejected.
            string basePath = System.IO.Path.GetFullPath(FrameworkInit.downPath + "/");
            if (!System.IO.Path.GetFullPath(fullName).StartsWith(basePath, System.StringComparison.Ordinal))
            {
                Debug.LogError("MyHttp:downLoad=> invalid fileName===" + fileName);
                return false;
            }
            stream = new System.IO.FileStream(fullName, System.IO.FileMode.Create);
            byte[] bytes = w.bytes;
            int length = bytes.Length;
            if (length > 0)
            {
                stream.Write(bytes, 0, length);
            }
           
        }
        catch (System.Exception e)
        {
            Debug.LogError("MyHttp:downLoad=> Err ====================================fileName==="+ fileName +"====Exception===" + e.Message);
            return false;
        }finally
        {
            // Runs on success and on failure, so a stream opened before an exception is still
            // closed.
            if (stream != null)
                stream.Close();

            
        }
        return true;
    }

    /// <summary>
    /// 版本控制
    ///  apkVer = 新的版本控制号， saveVer = 用户存储版本控制
    /// </summary>
    /// <returns><c>true</c>, if ver is new was gotten, <c>false</c> otherwise.</returns>
    /// <param name="apkVer">Apk ver.</param>
    /// <param name="saveVer">Save ver.</param>
    public static bool getVerIsNew(string apkVer, string saveVer)
    {
        Debug.Log( apkVer+"    "+ saveVer);
        string[] pv = apkVer.Split('.');
        string[] gv = saveVer.Split('.');

        int[] m_pVers = new int[pv.Length];
        int[] m_gVers = new int[pv.Length];
        bool isHave = false;
        for (int i = 0; i < m_pVers.Length; i++)
        {
            m_pVers[i] = int.Parse(pv[i]);
            m_gVers[i] = i < gv.Length ? int.Parse(gv[i]) : 0;
            Debug.Log("m_pVers[i]="+ m_pVers[i]+ "  m_gVers[i]="+ m_gVers[i]);

            if (m_pVers[i] > m_gVers[i])
            {
                isHave = true;
                break;
            }
            if (m_pVers[i] < m_gVers[i]) break;
        }

        return isHave;
    }

    /// <summary>
    /// The same comparison as getVerIsNew, without per-segment logging; getVerCallBack uses it to
    /// decide whether files must be downloaded.
    /// </summary>
    public static bool getFileVerIsNew( string newVer, string oldVer)
    {
        Debug.Log("版本控制  newVer="+ newVer +"    oldVer=="+ oldVer);
        string[] pv = newVer.Split('.');
        string[] gv = oldVer.Split('.');

        int[] m_pVers = new int[pv.Length];
        int[] m_gVers = new int[pv.Length];
        bool isHave = false;
        for (int i = 0; i < m_pVers.Length; i++)
        {
            m_pVers[i] = int.Parse(pv[i]);
            m_gVers[i] = i < gv.Length ? int.Parse(gv[i]) : 0;
            if (m_pVers[i] > m_gVers[i])
            {
                isHave = true;
                break;
            }
            if (m_pVers[i] < m_gVers[i]) break;
        }

        return isHave;
    }



    /// <summary>
    /// Set in Awake, so the most recently awakened instance wins.
    /// </summary>
    public static MyHttp Instance;
    // Use this for initialization
    public void Awake()
    {
        Instance = this;
    }
    public void Start()
    {

    }


    /// <summary>
    /// Builds device-info fields with fixed values, except for the model, whose spaces become '*'.
    /// </summary>
    JsonData init()
    {
        return new JsonData
        {
            ["gameUid"] = MyData.gameUid,
            ["channelUid"] = MyData.gameCid,
            ["gameVer"] = MyData.gameVer,
            ["iccid"] = "iccid",
            ["imei"] = "0000000000000",
            ["imsi"] = "1111111111111",
            ["carrier"] = "0",
            ["osVersion"] = "5.0",
            ["model"] = SystemInfo.deviceModel.Replace(" ", "*"),
            ["mac"] = "xxxxxxxxxxxxx",
            ["ip"] = "192.168.1.1",
            ["androidid"] = "192.168.1.1",
            ["brand"] = "192.168.1.1",
            ["uid"] = "桌面测试Sam"
        };
    }



    //注册服务器
    public IEnumerator GetRegister()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mRegisterUrl  + PhoneData.getPhoneData();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetRegisterCallBack));
    }

    /// <summary>
    /// Clearing first drops keys left over from earlier use of the same object. Callers add their
    /// request-specific keys after this call.
    /// </summary>
    public void setInitMyJsonData(JsonData json)
    {
        json.Clear();
        json["uid"] = MyData.myUid;
        json["gameUid"] = MyData.gameUid;
        json["channel"] = MyData.gameCid;
        json["gameVer"] = MyData.gameVer;
        json["merchant"] = MyData.merchant;
    }

    //获得服务器时间
    public IEnumerator GetSeverTime()
    {

        // No query is appended; the service URL is requested as is.
        string url = HttpDelegate.MySrvicesUrl.mSeverTimeUrl;
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetSeverTimeCallBack));
    }


    //客服信息
    public IEnumerator GetCS()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mCsUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetCsCallBack));
    }


    //登录
    public IEnumerator Login()
    {
        JsonData json = new JsonData();
        // Login sends only the player's uid, not the shared fields.
        json["uid"] = MyData.myUid;
        string url = HttpDelegate.MySrvicesUrl.mLoginUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetLoginCallBack));
    }


    //获取资讯
    public IEnumerator Instruction(int type = 0)
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        json["type"] = type;
        string url = HttpDelegate.MySrvicesUrl.mInstructionUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetInstructionCallBack));
    }


    //创房
    public IEnumerator FriendAgainst(string uudid, string ip, string port, string room)
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        json["uudid"] = uudid;
        json["ip"] = ip;
        json["port"] = port;
        json["room"] = room;
        string url = HttpDelegate.MySrvicesUrl.mFriendAgainstUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetFriendAgainstCallBack));
    }


    //创房应答
    public IEnumerator InvitationReply(string uudid, int type = 0)
    {
        // The passed id goes under "uid" and the player's own uid under "uudid", the reverse of
        // FriendAgainst.
        JsonData json = new JsonData();
        json["uid"] = uudid;
        json["uudid"] = MyData.myUid;
        json["type"] = type;
        string url = HttpDelegate.MySrvicesUrl.mInvitationReplyUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetInvitationReplyCallBack));
    }


    //nginx 连接
    public IEnumerator NginxConnect()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mNginxConnectUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetNginxConnectCallBack));
    }



    //上传原始数据
    public IEnumerator GetRawData()
    {
        // The query is the whole game state serialized by RawData rather than the shared fields.
        string url = HttpDelegate.MySrvicesUrl.mSyncDataUrl + RawData.gameDataToJsonData().ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetRawDataCallBack));
    }

    //CDKey进行兑换
    public IEnumerator GetCdkKey(string cdk)
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        json["key"] = cdk;
        string url = HttpDelegate.MySrvicesUrl.mCdkUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetCDKeyCallBack));
    }

    //邮件列表
    public IEnumerator GetMailList()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        json["mails"] = string.Empty;
        string url = HttpDelegate.MySrvicesUrl.mMailsUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetMailListCallBack));
    }



    //公告列表
    public IEnumerator GetNotice()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mNoticeUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetNoticeCallBack));
    }

    //获得抽奖信息，中奖者信息
    public IEnumerator GetLotteryInfo()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mLotteryInfoUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetLotteryInfoCallBack));
    }

    //抽奖
    public IEnumerator GetLotteryPlay()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mLotteryPlayUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetLotteryPlayCallBack));
    }

    //兑换话费
    public IEnumerator GetLotteryPhone(string phone)
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
       // phone must have the form "number;item", for example "123;2". Without a ';', pd[1] throws
       // IndexOutOfRangeException before any request is made.
       string[] pd = phone.Split(';');
        json["phone"] = pd[0];
        json["item"] = pd[1];
        string url = HttpDelegate.MySrvicesUrl.mLotteryPhoneUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetLotteryPhoneCallBack));
    }



    /// <summary>
    /// 删除数据
    /// </summary>
    /// <param name="isDel"></param>
    public static void setDelData(bool isDel)
    {
        if (isDel)
        {


        }
    }



    void OnApplicationQuit()
    {
        Debug.Log("Http onDestroy");
    }

#region 版本控制服务端FH
    /// <summary>
    /// The handler is this instance's getVerCallBack, so any download coroutine it starts runs on
    /// this MonoBehaviour.
    /// </summary>
    public IEnumerator getVer_FH()
    {

        JsonData json = new JsonData();
        setInitMyJsonData(json);
        json[GAME_FILEOLDVER] = GameData.oldVer;
        string url = HttpDelegate.MySrvicesUrl.mVerUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, getVerCallBack));
    }
#endregion

}
