// Stand-in for the Unity engine: the UnityEngine.SocialPlatforms namespace. The game imports it but
// uses nothing from it, so it holds a single small type only so that the namespace exists.
namespace UnityEngine.SocialPlatforms
{
	/// <summary>The period a leaderboard covers.</summary>
	public enum TimeScope
	{
		Today,
		Week,
		AllTime,
	}
}
