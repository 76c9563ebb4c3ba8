public partial class DataStruct {

    /// <summary>
    /// 游戏信息（DataStruct.GameInfoToString / StringToGameInfo 转换的JSON数据）
    /// </summary>
    public class GameInfo
    {
        public int levelID;     // 当前地图
        public int heroID;      // 当前英雄
        public int gold;        // 金币
        public int bestRecord;  // 最好记录
    }
}
