/// <summary>
/// Enumeration whose single member, TLCollider, has the value zero.
/// </summary>
public enum FollowEffect
{
	TLCollider
}
