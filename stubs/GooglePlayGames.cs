// Stand-in for Google Play Games: no games service here; Activate only marks the platform active.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool Activated;
		/// <summary>
		/// Only sets Activated.
		/// </summary>
		public static void Activate() => Activated = true;
	}
}
