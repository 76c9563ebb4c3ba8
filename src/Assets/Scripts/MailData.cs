/// <summary>
/// 邮件数据（服务器mailList.do返回）
/// </summary>
public class MailData {
	/// <summary> 附件 </summary>
	public string accessory;
	/// <summary> 内容 </summary>
	public string context;
	/// <summary> 邮件ID </summary>
	public int id;
	/// <summary> 发件人 </summary>
	public string fromName;
	/// <summary> 标题 </summary>
	public string title;
	/// <summary> 类型 </summary>
	public int type;
	/// <summary> 创建时间（毫秒） </summary>
	public long createDate;
}
