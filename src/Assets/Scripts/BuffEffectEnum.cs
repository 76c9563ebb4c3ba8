/// <summary>
/// Enumeration with two members, Frost and Gas, numbered zero and one.
/// </summary>
public enum BuffEffectEnum
{
	Frost,
	Gas
}
