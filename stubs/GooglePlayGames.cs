// Stand-in for the Google Play Games plugin, a sign-in and leaderboard service that can't be had
// here: it signs in at once and keeps the leaderboards on this device, as the engine's default does.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : Local {

		/// <summary>
		/// Makes Play Games the platform behind Social.
		/// </summary>
		public static PlayGamesPlatform Activate () {
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}
	}
}
