/// <summary>
/// Enumeration of two message keys, play_eff and play_followEff, numbered zero and one.
/// </summary>
public enum Eff_Messenger
{
	play_eff,
	play_followEff
}
