/// <summary>
/// Enumeration whose single member, eff_TLPengZhuang, has the value zero.
/// </summary>
public enum EffType
{
	eff_TLPengZhuang
}
