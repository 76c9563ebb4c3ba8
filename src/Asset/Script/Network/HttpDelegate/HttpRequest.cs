/*
 * Builds the request URLs for three servers once, when the class is first used. Each base address
 * passes through at, and every endpoint field is that base plus a fixed path and a query key whose
 * value the caller appends.
 */
namespace HttpDelegate{
	public class MySrvicesUrl
	{
		/// <summary>
		/// Static fields initialize in textual order, so this base must stay above the fields that
		/// append to it; if it moved below them, they would be built without it. at keeps the path
		/// from the first slash after index 7, just past the scheme, and puts the GAME_SERVER value
		/// in front of it.
		/// </summary>
		private static string mIp_fh = at("http://203.0.113.10:8088/JalleNix-Game/app/gameApp!");

		public static string mCdkUrl = mIp_fh + "getCdKey.do?sdkconfig=";
		public static string mMailsUrl = mIp_fh + "mailList.do?sdkconfig=";
		public static string mSyncDataUrl = mIp_fh + "syncUser.do?json=";
		public static string mCsUrl = mIp_fh + "getCs.do?sdkconfig=";
		public static string mVerUrl = mIp_fh + "getUpFiles.do?sdkconfig=";
		public static string mDownLoadUrl = mIp_fh + "getFile.do?sdkconfig=";
		public static string mSeverTimeUrl = mIp_fh + "getServerTime.do?sdkconfig=";
		public static string mNoticeUrl = mIp_fh + "getNotice.do?sdkconfig=";
		public static string mLotteryInfoUrl = mIp_fh + "getLotteryInfo.do?sdkconfig=";
		public static string mLotteryPlayUrl = mIp_fh + "getLotteryPlay.do?sdkconfig=";
		public static string mLotteryPhoneUrl = mIp_fh + "getLotteryPhone.do?sdkconfig=";
		public static string mRegisterUrl = mIp_fh + "sdkconfig.do?sdkconfig=";
		/// <summary>
		/// Second base, for the login, instruction and friend-match endpoints below, resolved the
		/// same way.
		/// </summary>
		public static string ip = at("http://192.168.1.105:8080/jallenixGyro/");
		public static string mLoginUrl = ip+"Login.do?config=";
		public static string mInstructionUrl = ip+"Instruction.do?mina=";
		public static string mFriendAgainstUrl = ip+"friendAgainst.do?friend=";
		public static string mInvitationReplyUrl = ip+"invitationReply.do?reply=";
		public static string mNginxConnectUrl = at("http://192.168.1.120:8088/activity?id=");
		/// <summary> 环境变量GAME_SERVER（如 http://127.0.0.1:8088）把三个服务器地址都指向本机，未设置时用上面写定的地址 </summary>
		static string at(string url) { string server = System.Environment.GetEnvironmentVariable("GAME_SERVER"); return string.IsNullOrEmpty(server) ? url : server.TrimEnd('/') + url.Substring(url.IndexOf('/', 7)); }
	}
}
