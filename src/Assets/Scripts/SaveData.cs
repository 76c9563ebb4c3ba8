/*
 * Stores GameData's changing static fields in PlayerPrefs. save writes every int, array and
 * string, and read loads them back; int arrays are kept as comma-joined strings. read fills
 * GameData's existing arrays in place and never resizes them. It also starts, at most once per
 * run, a hidden SaveDataTimer. That timer adds one to miao and kanguanggaoMiao for each whole
 * second of game time, and save writes both counters.
 */
using UnityEngine;

/// <summary>
/// 存档：GameData中会变化的静态数据通过PlayerPrefs读写
/// 数组以逗号拼接的字符串保存，没有存档时使用GameData中声明的默认值
/// </summary>
public class SaveData
{
    /// <summary> 在线时长（秒），用于在线奖励 </summary>
    public static int miao = 0;
    /// <summary> 距离上次强制广告的时长（秒） </summary>
    public static int kanguanggaoMiao = 0;

    #region 默认值（与GameData中的声明一致）
    /// <summary>
    /// Only pifu has a non-zero default. Its first entry becomes 1 whenever that entry is missing
    /// or unreadable.
    /// </summary>
    private static readonly int[] pifuDefault = { 1, 0, 0, 0, 0, 0, 0, 0, 0 };
    private const string severTimeDefault = "01/01/2016";
    private const string oldVerDefault = "0.00.001";
    #endregion

    /// <summary> 计时器对象（DontDestroyOnLoad） </summary>
    private static SaveDataTimer timer;

    /// <summary> 读取存档 </summary>
    public static void read()
    {
        // Each int key that is absent reads as 0.
        GameData.gold = PlayerPrefs.GetInt("gold", 0);
        GameData.diamond = PlayerPrefs.GetInt("diamond", 0);
        GameData.heroID = PlayerPrefs.GetInt("heroID", 0);
        GameData.levelID = PlayerPrefs.GetInt("levelID", 0);
        GameData.yinyue = PlayerPrefs.GetInt("yinyue", 0);
        GameData.yinxiao = PlayerPrefs.GetInt("yinxiao", 0);
        GameData.FirstPlay = PlayerPrefs.GetInt("FirstPlay", 0);
        GameData.BestRecord = PlayerPrefs.GetInt("BestRecord", 0);
        GameData.guideProgress = PlayerPrefs.GetInt("guideProgress", 0);
        GameData.step400ShowShopRole = PlayerPrefs.GetInt("step400ShowShopRole", 0);
        GameData.step400DeadShowShopRoleMenu = PlayerPrefs.GetInt("step400DeadShowShopRoleMenu", 0);
        GameData.zaixianjiangliID = PlayerPrefs.GetInt("zaixianjiangliID", 0);
        GameData.xinshoulibao = PlayerPrefs.GetInt("xinshoulibao", 0);
        GameData.qiandaoNum = PlayerPrefs.GetInt("qiandaoNum", 0);
        GameData.jinriqiandao = PlayerPrefs.GetInt("jinriqiandao", 0);

        // Each array keeps its length: extra saved entries are ignored and missing ones take
        // defaults. Saved "1,1" into the 9-entry pifu gives 1,1,0,0,0,0,0,0,0.
        readArray("pifu", GameData.pifu, pifuDefault);
        readArray("levelMi", GameData.levelMi, null);
        readArray("nandu", GameData.nandu, null);
        readArray("shoujiNum", GameData.shoujiNum, null);
        readArray("UnLockNewScene", GameData.UnLockNewScene, null);
        readArray("HaveCreatUnlockTips", GameData.HaveCreatUnlockTips, null);
        readArray("itemNum", GameData.itemNum, null);

        // severTime and oldVer fall back to constants, oldMailIDs to an empty string, and
        // qiandaoTime and oneTime to null.
        GameData.severTime = PlayerPrefs.GetString("severTime", severTimeDefault);
        GameData.oldMailIDs = PlayerPrefs.GetString("oldMailIDs", string.Empty);
        GameData.qiandaoTime = readString("qiandaoTime");
        GameData.oneTime = readString("oneTime");
        GameData.oldVer = PlayerPrefs.GetString(MyHttp.GAME_FILEOLDVER, oldVerDefault);

        miao = PlayerPrefs.GetInt("miao", 0);
        kanguanggaoMiao = PlayerPrefs.GetInt("kanguanggaoMiao", 0);

        // Runs after the counters are loaded. A second read reloads both counters but keeps the
        // existing timer.
        startTimer();
        Debug.Log("SaveData-->read gold=" + GameData.gold + " diamond=" + GameData.diamond + " heroID=" + GameData.heroID + " levelID=" + GameData.levelID);
    }

    /// <summary> 保存存档 </summary>
    public static void save()
    {
        PlayerPrefs.SetInt("gold", GameData.gold);
        PlayerPrefs.SetInt("diamond", GameData.diamond);
        PlayerPrefs.SetInt("heroID", GameData.heroID);
        PlayerPrefs.SetInt("levelID", GameData.levelID);
        PlayerPrefs.SetInt("yinyue", GameData.yinyue);
        PlayerPrefs.SetInt("yinxiao", GameData.yinxiao);
        PlayerPrefs.SetInt("FirstPlay", GameData.FirstPlay);
        PlayerPrefs.SetInt("BestRecord", GameData.BestRecord);
        PlayerPrefs.SetInt("guideProgress", GameData.guideProgress);
        PlayerPrefs.SetInt("step400ShowShopRole", GameData.step400ShowShopRole);
        PlayerPrefs.SetInt("step400DeadShowShopRoleMenu", GameData.step400DeadShowShopRoleMenu);
        PlayerPrefs.SetInt("zaixianjiangliID", GameData.zaixianjiangliID);
        PlayerPrefs.SetInt("xinshoulibao", GameData.xinshoulibao);
        PlayerPrefs.SetInt("qiandaoNum", GameData.qiandaoNum);
        PlayerPrefs.SetInt("jinriqiandao", GameData.jinriqiandao);

        PlayerPrefs.SetString("pifu", join(GameData.pifu));
        PlayerPrefs.SetString("levelMi", join(GameData.levelMi));
        PlayerPrefs.SetString("nandu", join(GameData.nandu));
        PlayerPrefs.SetString("shoujiNum", join(GameData.shoujiNum));
        PlayerPrefs.SetString("UnLockNewScene", join(GameData.UnLockNewScene));
        PlayerPrefs.SetString("HaveCreatUnlockTips", join(GameData.HaveCreatUnlockTips));
        PlayerPrefs.SetString("itemNum", join(GameData.itemNum));

        // A null string is written as empty, which readString turns back into null. oldVer is the
        // exception: a null oldVer is written as its default.
        PlayerPrefs.SetString("severTime", GameData.severTime ?? string.Empty);
        PlayerPrefs.SetString("oldMailIDs", GameData.oldMailIDs ?? string.Empty);
        PlayerPrefs.SetString("qiandaoTime", GameData.qiandaoTime ?? string.Empty);
        PlayerPrefs.SetString("oneTime", GameData.oneTime ?? string.Empty);
        PlayerPrefs.SetString(MyHttp.GAME_FILEOLDVER, GameData.oldVer ?? oldVerDefault);

        PlayerPrefs.SetInt("miao", miao);
        PlayerPrefs.SetInt("kanguanggaoMiao", kanguanggaoMiao);

        // Writes the preferences to storage now rather than waiting for the application to quit.
        PlayerPrefs.Save();
    }

    /// <summary> 数组转为逗号拼接的字符串 </summary>
    private static string join(int[] array)
    {
        // For example, {1,0,0} becomes "1,0,0".
        return string.Join(",", array);
    }

    /// <summary>
    /// 读取数组（原数组中逐个填入），没有存档或某项无效时用默认值（null为全0）
    /// </summary>
    private static void readArray(string key, int[] array, int[] defaults)
    {
        // A missing key gives an empty string. Splitting it yields one empty entry, which fails
        // TryParse, so every index takes its default.
        string[] values = PlayerPrefs.GetString(key, string.Empty).Split(',');
        for (int i = 0; i < array.Length; i++)
        {
            int value;
            // Trim lets an entry saved with spaces, such as " 3", still parse.
            if (i < values.Length && int.TryParse(values[i].Trim(), out value))
            {
                array[i] = value;
            }
            else
            {
                // With null defaults, or an index past the defaults' length, the entry becomes 0.
                array[i] = (defaults != null && i < defaults.Length) ? defaults[i] : 0;
            }
        }
    }

    /// <summary> 读取字符串，没有存档时为null（与GameData中未赋值的声明一致） </summary>
    private static string readString(string key)
    {
        string value = PlayerPrefs.GetString(key, string.Empty);
        // An empty stored value cannot be told apart from no save; both read as null.
        if (value.Equals(string.Empty))
        {
            return null;
        }
        return value;
    }

    /// <summary> 创建计时器（只创建一次，切换场景不销毁） </summary>
    private static void startTimer()
    {
        // The static reference keeps a single timer for the whole run.
        if (timer != null)
        {
            return;
        }
        GameObject timerObject = new GameObject("SaveDataTimer");
        // HideAndDontSave keeps the object out of the hierarchy and out of saved scenes.
        timerObject.hideFlags = HideFlags.HideAndDontSave;
        Object.DontDestroyOnLoad(timerObject);
        timer = timerObject.AddComponent<SaveDataTimer>();
    }
}

/// <summary>
/// 按游戏时钟计秒：每满一秒 SaveData.miao 和 SaveData.kanguanggaoMiao 各加1
/// </summary>
public class SaveDataTimer : MonoBehaviour
{
    private float time;

    void Update()
    {
        time += Time.deltaTime;
        // The loop covers long frames. A deltaTime of 2.3 s adds 2 to each counter and carries 0.3
        // s.
        while (time >= 1f)
        {
            time -= 1f;
            SaveData.miao++;
            SaveData.kanguanggaoMiao++;
        }
    }
}
