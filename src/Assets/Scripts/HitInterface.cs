/// <summary>
/// Requires implementers to provide Hit, taking a single MyRole argument.
/// </summary>
public interface HitInterface
{
	void Hit(MyRole m);
}
