/// <summary>
/// Enumeration with two members, EnhanceOrDamping and Harm, numbered zero and one.
/// </summary>
public enum BuffType
{
	EnhanceOrDamping,
	Harm
}
