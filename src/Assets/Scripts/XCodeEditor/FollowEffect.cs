public enum FollowEffect
{
	TLCollider
}
