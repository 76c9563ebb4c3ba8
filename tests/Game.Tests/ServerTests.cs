/*
 * Tests the game's server calls: start-up sync, the CD-key exchange, version and file checks,
 * HttpUtility's error codes, download path checks, and the parsers for switches, mails, notices
 * and phone data. Each test drives the game through launch(), type() and run(), or calls the
 * callbacks directly with hand-written JSON answers. It then asserts on the static GameData,
 * MyData, HttpData and PlayerPrefs state and on the log lines collected in printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The game's server calls answered by the server stand-in (started for the tests in Player.cs) and their rules.</summary>
public class ServerTests : ExampleTest, IDisposable
{
    readonly List<string> printed = new List<string>();

    /// <summary>
    /// xUnit builds a fresh instance for each test and disposes it afterwards, so printed holds
    /// only the log lines of the running test.
    /// </summary>
    public ServerTests() { Debug.printed += printed.Add; }
    public void Dispose() { Debug.printed -= printed.Add; }

    /// <summary>FrameworkInit (whose isNet/isNetLog the network code reads), alone, as the GameStart scene makes it.</summary>
    static FrameworkInit framework()
    {
        FrameworkInit init = null;
        // Engine.build runs the lambda, and the captured local carries the new component out.
        Engine.build(() => init = new GameObject("FrameworkInit").AddComponent<FrameworkInit>());
        return init;
    }

    [Fact]
    public void StartUpSyncTakesTheUidFromTheDeviceThenGetsSwitchesMailsAndNotices()
    {
        // The switches are zeroed and the lists cleared first, so the assertions below can only
        // pass if start-up filled them again.
        GameData.kaiguan_qiangzhiguanggao = GameData.guanggao = 0;
        GameData.mails.Clear();
        GameData.noitce.Clear();
        launch();
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, MyData.myUid);
        Assert.Equal("10000", MyData.gameCid);
        Assert.Equal(1, GameData.kaiguan_qiangzhiguanggao);
        Assert.Equal(1, GameData.guanggao);
        Assert.Equal(new[] { "欢迎", "补偿" }, GameData.mails.Select(m => m.title));
        Assert.Equal(new[] { "新版本上线\n新地图已开放", "每日签到领金币" }, GameData.noitce);
        Assert.Contains("TalkingDataGA.OnStart appId=YOUR_TALKINGDATA_APP_ID channel=10000", printed);
        Assert.Contains("[android] currentActivity.InitSDK()", printed);

        // Destroying the SDK object and letting a frame run is what makes the end-of-session call
        // get logged.
        UnityEngine.Object.Destroy(SdkControl._Instance);
        run(0.1f);
        Assert.Contains("TalkingDataGA.OnEnd", printed);
    }

    [Fact]
    public void CdKeyOnTheMapScreenAsksForAKeyAndGrantsOnlyAListedOne()
    {
        launch();
        // The key dialog is reached through the map screen: enter the game, go back to the map,
        // then open the exchange panel.
        type("click StartHUDControl.enter");
        run(1);
        type("click GameHUDControl.backMap 1");
        run(1);
        type("click Duihuan.OpenDuihuan");
        // The key field is left empty, so pressing exchange only shows a tip and sends nothing.
        type("text Duihuan.cdkText");
        type("click Duihuan.cdkDuihuan");
        Assert.Equal("请输入兑换码！", MyTips.Instance.tipsText.text);

        type("text Duihuan.cdkText NOKEY");
        type("click Duihuan.cdkDuihuan");
        run(1);
        // A key the server does not list must grant nothing: gold, diamond and every item count
        // must still total zero.
        Assert.Equal(0, GameData.gold + GameData.diamond + GameData.itemNum.Sum());

        type("text Duihuan.cdkText ZZX2016");
        type("click Duihuan.cdkDuihuan");
        run(1.5f);
        // The listed key grants 500 gold, 20 diamond and one of each of the first two items. The
        // gold label and PlayerPrefs must show the same values.
        Assert.Equal(500, GameData.gold);
        Assert.Equal(20, GameData.diamond);
        Assert.Equal(new[] { 1, 1 }, GameData.itemNum.Take(2));
        Assert.Equal("500", UnityEngine.Object.FindObjectOfType<Gold>().text.text);
        Assert.Equal(500, PlayerPrefs.GetInt("gold"));
        Assert.Equal(20, PlayerPrefs.GetInt("diamond"));
    }

    [Fact]
    public void OtherServerCallsAreAnsweredAsTheirCallersAsk()
    {
        launch();
        // Turns on network logging, which the callback log lines asserted further down are looked
        // for with.
        FrameworkInit.Instance.isNetLog = true;
        MyHttp http = MyHttp.Instance;
        // An old server date, a nonzero counter and a set sign-in flag are planted so the date
        // check has state to reset.
        GameData.severTime = "01/01/2016";
        SaveData.miao = 300;
        GameData.jinriqiandao = 1;
        http.StartCoroutine(http.GetSeverTime());
        run(1);
        // The stored date becomes today's date as MM/dd/yyyy, and because it changed, isNewDay is
        // set, miao drops to 0 or 1 and jinriqiandao goes back to 0.
        Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy"), GameData.severTime);
        Assert.True(GameData.isNewDay);
        Assert.InRange(SaveData.miao, 0, 1);
        Assert.Equal(0, GameData.jinriqiandao);

        // The tips file is deleted so that only the version check can bring it back.
        File.Delete(FrameworkInit.downPath + "tips.txt");
        http.StartCoroutine(http.getVer_FH());
        // All ten calls run at once; run(2) gives every one of them time to be answered.
        foreach (var call in new[] { http.GetLotteryInfo(), http.GetLotteryPlay(), http.GetLotteryPhone("13800000000;2"), http.Login(), http.Instruction(),
            http.FriendAgainst("friend", "127.0.0.1", "9300", "room1"), http.InvitationReply("friend"), http.NginxConnect(), http.GetRegister(), http.GetRawData() })
            http.StartCoroutine(call);
        run(2);
        Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "answers/files/tips.txt")), File.ReadAllText(FrameworkInit.downPath + "tips.txt"));
        // After the version check, the new file version is held both in memory and in PlayerPrefs.
        Assert.Equal("0.00.002", GameData.oldVer);
        Assert.Equal("0.00.002", PlayerPrefs.GetString(MyHttp.GAME_FILEOLDVER));
        // a file that fails to download keeps the old version, so the next check downloads it again
        http.getVerCallBack(0, "{\"code\":0,\"object\":{\"newVer\":\"0.00.003\",\"fileVOs\":[{\"id\":9,\"name\":\"gone.txt\"}]}}");
        run(1);
        Assert.Equal("0.00.002", PlayerPrefs.GetString(MyHttp.GAME_FILEOLDVER));
        Assert.Contains("1_100", printed);
        Assert.Contains("index ==3", printed);
        Assert.Contains("信息上传成功", printed);
        // Login fills loginData from the answer, and Instruction fills the address and port.
        Assert.Equal("10001", HttpData.loginData.uid);
        Assert.Equal("127.0.0.1", HttpData.InstructionIP);
        Assert.Equal("9300", HttpData.InstructionPORT);
        // InvitationReply sends the friend's uid together with this device's uid.
        Assert.Contains(printed, l => l.Contains("invitationReply") && l.Contains("{\"uid\":\"friend\",\"uudid\":\"" + MyData.myUid + "\""));
        foreach (string name in new[] { "FriendAgainst", "InvitationReply", "NginxConnect", "Register", "RawData" })
            Assert.Contains(printed, l => l.StartsWith("[error] MyHttp: Get" + name + "CallBack code = 0 result = {\"code\":0"));
        Assert.Contains("user没有则本地存档为最新", printed);
    }

    [Fact]
    public void HttpUtilityAnswersMinusTwoWithoutNetworkOrOnTimeOutAndMinusOneOnAnError()
    {
        FrameworkInit init = framework();
        var codes = new List<int>();
        HttpDelegate.HttpCallBack answer = (code, result) => codes.Add(code);

        // With no reachability, the call answers -2 at once, before any frame runs, and sets
        // netWorkState to 1.
        Application.internetReachability = NetworkReachability.NotReachable;
        init.StartCoroutine(HttpUtility.OnGetData(server + "/activity", answer));
        Assert.Equal(new[] { -2 }, codes);
        Assert.Equal(1, GameData.netWorkState);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // isNet set to false also gives -2, even while the network is reachable.
        init.isNet = false;
        init.StartCoroutine(HttpUtility.OnGetData(server + "/activity", answer));
        Assert.Equal(new[] { -2, -2 }, codes);
        init.isNet = true;

        // The listener accepts connections but never replies, so only the 2-second timeout passed
        // below can end the request.
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            codes.Clear();
            init.StartCoroutine(HttpUtility.OnGetData("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/x", answer, 2));
            // At 1.5 s the request is still waiting; by 2.5 s the timeout has answered -2 and
            // logged its message.
            run(1.5f);
            Assert.Empty(codes);
            run(1);
            Assert.Equal(new[] { -2 }, codes);
            Assert.Contains(printed, l => l.Contains("连接超时  timeOut=2"));
        }
        finally { silent.Stop(); }

        // A path the server does not know is answered -1, and it is appended after the earlier -2.
        init.StartCoroutine(HttpUtility.OnGetData(server + "/nothing.do", answer));
        run(1);
        Assert.Equal(new[] { -2, -1 }, codes);
    }

    [Fact]
    public void DownloadRefusesAFileNameLeavingDownPath()
    {
        // downPath ends in a slash because file names are joined to it by concatenation.
        FrameworkInit.downPath = Path.Combine(Application.persistentDataPath, "down") + "/";
        Directory.CreateDirectory(FrameworkInit.downPath);
        var file = new WWW(HttpDelegate.MySrvicesUrl.mDownLoadUrl + "{\"id\":1}");
        // A name containing "../" would land outside downPath; it is refused and logged, and
        // nothing is written.
        MyHttp.downLoad("../escaped.txt", file);
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "escaped.txt")));
        Assert.Contains("[error] MyHttp:downLoad=> invalid fileName===../escaped.txt", printed);
        // A plain name writes the downloaded bytes unchanged.
        MyHttp.downLoad("kept.txt", file);
        Assert.Equal(file.bytes, File.ReadAllBytes(FrameworkInit.downPath + "kept.txt"));
    }

    [Fact]
    public void VersionIsNewOnlyWhenAPartIsGreaterBeforeAnyPartIsLess()
    {
        // Parts are compared left to right, and the first unequal part decides. For example, 2.0.0
        // beats 1.9.9 on its first part, while 1.0.5 loses to 2.0.0 even though 5 is greater than
        // 0.
        Assert.True(MyHttp.getVerIsNew("1.0.1", "1.0.0"));
        Assert.True(MyHttp.getVerIsNew("2.0.0", "1.9.9"));
        Assert.False(MyHttp.getVerIsNew("1.0.0", "1.0.0"));
        Assert.False(MyHttp.getVerIsNew("1.0.5", "2.0.0"));
        // File versions follow the same rule: 0.01.000 is newer than 0.00.009 because 01 beats 00
        // before the last part is reached.
        Assert.True(MyHttp.getFileVerIsNew("0.01.000", "0.00.009"));
        Assert.False(MyHttp.getFileVerIsNew("0.00.002", "0.01.001"));
    }

    [Fact]
    public void SetCdkDataGrantsEachRewardKindAndSaves()
    {
        GameData.gold = GameData.diamond = 0;
        GameData.itemNum[0] = GameData.itemNum[1] = 0;
        // The argument lists kind,amount pairs split by semicolons. Kind 0 is gold, 1 is diamond,
        // 2 is itemNum[0] and 3 is itemNum[1], so "0,10;1,2;2,3;3,4" adds 10, 2, 3 and 4.
        Assert.Equal("金币+10,钻石+2,生命守护+3,超级护盾+4", MyHttpCallback.setCdkData("0,10;1,2;2,3;3,4"));
        Assert.Equal(new[] { 10, 2, 3, 4 }, new[] { GameData.gold, GameData.diamond, GameData.itemNum[0], GameData.itemNum[1] });
        Assert.Equal(10, PlayerPrefs.GetInt("gold"));
        // The item counts are saved as one comma-joined string, first item first.
        Assert.StartsWith("3,4", PlayerPrefs.GetString("itemNum"));
    }

    [Fact]
    public void SwitchesAreReadFromTheAnswerAndKeptOnABadOne()
    {
        framework();
        // The first value is kaiguan_qiangzhiguanggao and the second is guanggao.
        MyHttpCallback.setOffOn("0,1");
        Assert.Equal(new[] { 0, 1 }, new[] { GameData.kaiguan_qiangzhiguanggao, GameData.guanggao });
        MyHttpCallback.GetCsCallBack(0, "{\"code\":0,\"object\":\"1,0\"}");
        Assert.Equal(new[] { 1, 0 }, new[] { GameData.kaiguan_qiangzhiguanggao, GameData.guanggao });
        // "x,1" fails to parse and is logged. Neither value changes, not even the valid second
        // one, as the later assertion shows.
        MyHttpCallback.setOffOn("x,1");
        // An answer with a nonzero code and no object is logged and leaves the switches as they
        // were, and so does a failed call.
        MyHttpCallback.GetCsCallBack(0, "{\"code\":1}");
        MyHttpCallback.GetCsCallBack(-1, string.Empty);
        Assert.Equal(new[] { 1, 0 }, new[] { GameData.kaiguan_qiangzhiguanggao, GameData.guanggao });
        Assert.Contains(printed, l => l.StartsWith("[error] MyData==>setOffOn:==>x,1 error"));
        Assert.Contains("[error] MyHttp: GetCsCallBack 无开关", printed);
    }

    [Fact]
    public void MailsAndNoticesAreParsedFromTheAnswerAndReadMailIdsKeptOnce()
    {
        framework();
        // createDate is read as a long, in milliseconds.
        MyHttpCallback.GetMailListCallBack(0, "{\"code\":0,\"object\":[{\"id\":7,\"type\":1,\"title\":\"t\",\"fromName\":\"f\",\"context\":\"c\",\"accessory\":\"0,100\",\"createDate\":1451606400000}]}");
        MailData mail = Assert.Single(GameData.mails);
        Assert.Equal(new object[] { 7, 1, "t", "f", "c", "0,100", 1451606400000L },
            new object[] { mail.id, mail.type, mail.title, mail.fromName, mail.context, mail.accessory, mail.createDate });
        // A failed call keeps the current list, but a successful empty answer clears it.
        MyHttpCallback.GetMailListCallBack(-1, string.Empty);
        Assert.Single(GameData.mails);
        MyHttpCallback.GetMailListCallBack(0, "{\"code\":0,\"object\":[]}");
        Assert.Empty(GameData.mails);
        // An entry missing its fields is logged as an error.
        MyHttpCallback.GetMailListCallBack(0, "{\"code\":0,\"object\":[{\"id\":7}]}");
        Assert.Contains(printed, l => l.StartsWith("[error] GetMailListCallBack Err = "));

        // A "~" in a notice becomes a line break.
        MyHttpCallback.GetNoticeCallBack(0, "{\"code\":0,\"object\":[\"a~b\"]}");
        Assert.Equal(new[] { "a\nb" }, GameData.noitce);

        GameData.oldMailIDs = string.Empty;
        var data = new GameData();
        data.addOldMailID(3);
        data.addOldMailID(5);
        // The duplicate 3 is not added again; ids stay comma-joined in the order they were first
        // added.
        data.addOldMailID(3);
        Assert.Equal("3,5", GameData.oldMailIDs);
    }

    [Fact]
    public void PhoneDataGoesToJsonAndBackAndAMissingFieldIsReported()
    {
        PhoneData.initCeShi();
        string json = PhoneData.getPhoneData();
        PhoneData.operator1 = PhoneData.model = null;
        // Swapping "cm" for "cu" in the JSON shows that setPhoneData reads the operator back and
        // copies it into MyData.merchant as well.
        PhoneData.setPhoneData(json.Replace("\"cm\"", "\"cu\""));
        Assert.Equal(new[] { "cu", "demo的电脑", "cu" }, new[] { PhoneData.operator1, PhoneData.model, MyData.merchant });
        // JSON holding only sdkid lacks the other fields, and setPhoneData logs an error.
        PhoneData.setPhoneData("{\"sdkid\":\"1.0\"}");
        Assert.Contains(printed, l => l.StartsWith("[error] setPhoneData=>error:"));
    }
}
