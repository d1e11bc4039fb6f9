// Stand-in for Google Play Games: a sign-in service is not rebuilt. Activate makes this platform
// Social.Active; sign-in always succeeds, and posted scores are kept and logged, never sent.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance;
		public Dictionary<string, long> Scores = new Dictionary<string, long> ();

		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static PlayGamesPlatform Activate ()
		{
			Social.Active = Instance ??= new PlayGamesPlatform ();
			return Instance;
		}

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			Debug.Log ("Play Games: signed in");
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (authenticated) {
				Scores[board] = score;
				Debug.Log ("Play Games: posted " + score + " to " + board);
			}
			callback (authenticated);
		}

		public void ShowLeaderboardUI ()
		{
			foreach (var s in Scores) Debug.Log ("Play Games board " + s.Key + ": " + s.Value);
		}

		public void SignOut ()
		{
			authenticated = false;
			Debug.Log ("Play Games: signed out");
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	// Only a type, so that the script's using compiles.
	public enum DataSource { }
}
