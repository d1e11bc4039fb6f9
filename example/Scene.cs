/*
 * Builds the game's one scene in code and sets the values the example and tests rely on: 1000
 * coins, 5 bullets, 2 bombs, best score 12.5 and best distance 13.5. Public fields are wired by
 * reflection, each to a new object or clip named after its field. Nothing runs during Build; every
 * behaviour added waits until the next Host.Frame calls its Awake and Start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The one scene, as a .unity file would hold it: its objects and their inspector values.
/// </summary>
public static class Scene
{
	public static void Build ()
	{
		var data = Add<DataManager> ("DataManager");
		data.Coins = 1000f;
		data.Bullets = 5f;
		data.Bombs = 2f;
		data.BestScore = 12.5f;
		data.BestDistance = 13.5f;

		// A silent placeholder clip for each sound, named after its field.
		var sound = Add<SoundController> ("SoundController");
		sound.audioSource = sound.gameObject.AddComponent<AudioSource> ();
		// Each clip carries its field's name, which the stub's PlayOneShot logs.
		foreach (var f in typeof (SoundController).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			f.SetValue (sound, AudioClip.Create (f.Name, 1, 1, 44100, false));

		Add<Player2D> ("Player").speed = 3f;
		Add<SpriteRenderer> ("PlayerStart").enabled = false;

		// Coin sits under the root object 1MainScene, so it is found by the path 1MainScene/Coin.
		var coin = Make ("Coin", Make ("1MainScene"));
		Add<Text> ("Label", coin);
		coin.AddComponent<CoinEffect> ();

		var bomb = Add<BombExplosion> ("Bomb");
		bomb.gameObject.AddComponent<Animator> ();
		// Dud has no Animator; it covers the case where ShowBomb finds none.
		Add<BombExplosion> ("Dud");
		var press = Add<ClickMessage> ("BombButton");
		press.target = bomb.gameObject;
		press.messageOn = "ShowBomb";
		press.messageOff = "HideBomb";

		var shop = Add<BoosterPopup> ("Shop");
		foreach (var f in typeof (BoosterPopup).GetFields ().Where (f => f.FieldType == typeof (Text)))
			f.SetValue (shop, Add<Text> (f.Name, shop.gameObject));

		var banners = Add<RemoteController> ("Banners");
		foreach (var f in typeof (RemoteController).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			f.SetValue (banners, Make (f.Name, banners.gameObject));

		Add<Text> ("Label", Add<ComboEffect> ("Combo").gameObject);
		Add<Image> ("Flash", Add<DamageEffect> ("Damage").gameObject);
		Add<Effect> ("Effect");
		Add<LeaderboardController> ("Leaderboard");
		var share = Add<ShareScreenShot> ("Share");
		// ImgCapture is made active here, yet the tests find it inactive after the first frame.
		share.ImgCapture = Make ("ImgCapture", share.gameObject);
	}

	public static GameObject Make (string name, GameObject parent = null)
	{
		var go = new GameObject (name);
		go.transform.parent = parent?.transform;
		return go;
	}

	public static T Add<T> (string name, GameObject parent = null) where T : Component, new() => Make (name, parent).AddComponent<T> ();

	/// <summary>
	/// Gives null when no live object has that path or when the object has no T.
	/// </summary>
	public static T Find<T> (string path) where T : class => GameObject.Find (path)?.GetComponent<T> ();
}
