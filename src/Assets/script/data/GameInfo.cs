public partial class DataStruct {

    /// <summary>
    /// 游戏信息（DataStruct.GameInfoToString / StringToGameInfo 转换的JSON数据）
    /// </summary>
    public class GameInfo
    {
    }
}
