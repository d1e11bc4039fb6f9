/*
 * Checks each job of the game on a freshly built scene, through the objects it changes and through
 * the console log, where the stubs write sounds, score posts and Android calls. The constructor
 * clears Host, sends Console to a StringWriter, builds the scene and runs one frame, so every
 * Awake and Start and the sign-in posts have run before each test. Host, Console and the Play
 * Games instance are static and shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The scene and the engine loop are shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test runs on the example's scene after its first frame, as the game starts.
public class JobTests
{
	StringWriter log = new StringWriter ();
	DataManager data;

	public JobTests ()
	{
		// Without Clear, the last test's objects would stay, and Find returns the first live
		// object with a given name.
		Host.Clear ();
		Console.SetOut (log);
		Scene.Build ();
		Host.Frame ();
		data = DataManager.Instance;
	}

	[Theory]
	[InlineData ("Booster1Grab", 940f, 50f, 10f)]
	[InlineData ("Booster2Grab", 2305f, 120f, 25f)]
	[InlineData ("Booster3Grab", 6700f, 330f, 77f)]
	[InlineData ("Booster4Grab", 29000f, 1500f, 330f)]
	[InlineData ("Booster5Grab", 65000f, 3000f, 777f)]
	public void ShopPackTradesCoinsForBulletsAndBombs (string pack, float cost, float bullets, float bombs)
	{
		// Leaves exactly 60 after the pack; for Booster3Grab, 6760 − 6700 = 60.
		data.Coins = cost + 60f;
		GameObject.Find ("Shop").SendMessage (pack);
		Assert.Equal ((60f, 5f + bullets, 2f + bombs), (data.Coins, data.Bullets, data.Bombs));
		Assert.Contains ("Sound: clickBtn", log.ToString ());

		Host.Frame ();
		var labels = GameObject.Find ("Shop").transform.Cast<Transform> ().Select (c => c.GetComponent<Text> ().text);
		// The Shop's children are its labels. Distinct keeps the first of equal texts, so for
		// Booster1Grab this gives 55, 12, 60.
		Assert.Equal (new[] { "" + (5f + bullets), "" + (2f + bombs), "60" }, labels.Distinct ());

		// One coin short is refused: coins and bullets stay as they were, and the refusal sound is
		// logged.
		data.Coins = cost - 1f;
		GameObject.Find ("Shop").SendMessage (pack);
		Assert.Equal ((cost - 1f, 5f + bullets), (data.Coins, data.Bullets));
		Assert.Contains ("Sound: disactiveButton", log.ToString ());
	}

	[Fact]
	public void BannerSwitchShowsOneBannerAndTheLastFlagWins ()
	{
		var banners = Scene.Find<RemoteController> ("Banners");
		Func<string> shown = () => string.Join (",", banners.transform.Cast<Transform> ().Where (c => c.gameObject.activeSelf).Select (c => c.gameObject.name));
		Assert.Equal ("isBaseObj", shown ());
		banners.isEvent4 = true;
		Host.Frame ();
		Assert.Equal ("isEvent4Obj", shown ());
		// isEvent4 is still set, yet only isSaleOff3Obj shows.
		banners.isEvent1 = true;
		banners.isSaleOff3 = true;
		Host.Frame ();
		Assert.Equal ("isSaleOff3Obj", shown ());
		// OffAll hides every banner even while other flags are set.
		banners.OffAll = true;
		Host.Frame ();
		Assert.Equal ("", shown ());
	}

	[Fact]
	public void BombShowsAndHidesPlayerStart ()
	{
		var animator = Scene.Find<Animator> ("Bomb");
		var sprite = Scene.Find<SpriteRenderer> ("PlayerStart");
		Scene.Find<BombExplosion> ("Bomb").ShowBomb ();
		Assert.True (animator.GetBool ("Start") && sprite.enabled);
		Scene.Find<BombExplosion> ("Bomb").HideBomb ();
		Assert.False (animator.GetBool ("Start") || sprite.enabled);

		// With no Animator anywhere, ShowBomb does nothing.
		Scene.Find<BombExplosion> ("Dud").ShowBomb ();
		Assert.False (sprite.enabled);
	}

	[Fact]
	public void PressForwardsItsMessagesAndAnEmptyNameSendsNothing ()
	{
		var press = Scene.Find<ClickMessage> ("BombButton");
		var sprite = Scene.Find<SpriteRenderer> ("PlayerStart");
		press.OnPointerDown (new PointerEventData ());
		Assert.True (sprite.enabled);
		press.OnPointerUp (new PointerEventData ());
		Assert.False (sprite.enabled);

		// An empty messageOn sends no message, so PlayerStart stays hidden after the release.
		press.messageOn = "";
		press.OnPointerDown (new PointerEventData ());
		Assert.False (sprite.enabled);
	}

	[Fact]
	public void EffectScrollsWithThePlayerAndPlaysItsSounds ()
	{
		var effect = GameObject.Find ("Effect");
		Host.Frame ();
		// The constructor's frame and this one have both run Update, and x is then −2 × 3 × (1/60)
		// × 4 = −0.4, to four decimals.
		Assert.Equal (-2f * 3f * Time.deltaTime * 4f, effect.transform.position.x, 4);

		foreach (var sound in new[] { "EnemyDeath", "ItemBomb", "ItemShotgun", "ItemLongun", "ActiveBomb", "HitEnemy" })
			effect.SendMessage (sound);
		// Each message name maps to a clip field; ItemShotgun plays itemShotGun and ItemLongun
		// plays itemLongGun.
		var played = Regex.Matches (log.ToString (), "Sound: (\\w+)").Select (m => m.Groups[1].Value);
		Assert.Equal (new[] { "enemyDeath", "itemBomb", "itemShotGun", "itemLongGun", "activeBomb", "hitEnemy" }, played);
	}

	[Fact]
	public void EffectIsGoneAfterOnEndOrTwoSeconds ()
	{
		GameObject.Find ("Effect").SendMessage ("OnEnd");
		// The stub removes destroyed objects only when a frame ends.
		Host.Frame ();
		Assert.Null (GameObject.Find ("Effect"));

		Scene.Add<Effect> ("Effect");
		// 1.9 s is 114 frames and 2 s is 120, so the new effect goes between the two.
		Host.Run (1.9f);
		Assert.NotNull (GameObject.Find ("Effect"));
		Host.Run (0.1f);
		Assert.Null (GameObject.Find ("Effect"));
	}

	[Fact]
	public void CoinCounterCountsFromThePreviousValue ()
	{
		var coins = Scene.Find<CoinEffect> ("1MainScene/Coin");
		var label = Scene.Find<Text> ("1MainScene/Coin/Label");
		Assert.Equal ("0", label.text);
		coins.SetCoin (1234, false);
		// Without counting, the label jumps at once and shows a thousands separator.
		Assert.Equal ("1,234", label.text);

		coins.SetCoin (100, false);
		coins.SetCoin (120, true);
		Host.Frame ();
		// The count starts from the previous 100: one frame gives 103, and 0.1 s more ends at 120.
		Assert.Equal ("103", label.text);
		Host.Run (0.1f);
		Assert.Equal ("120", label.text);

		// A new count first takes the running one to its end.
		coins.SetCoin (200, true);
		Host.Frame ();
		coins.SetCoin (300, true);
		// The label shows 200 at once, then 217 one frame into the count from 200 to 300.
		Assert.Equal ("200", label.text);
		Host.Frame ();
		Assert.Equal ("217", label.text);
	}

	[Fact]
	public void ComboPopsThenSettlesAndHides ()
	{
		var combo = Scene.Find<ComboEffect> ("Combo");
		var label = Scene.Find<Text> ("Combo/Label");
		combo.SetCombo (3);
		// The pop starts at scale 0.1 with the label shown.
		Assert.Equal (("3 combo", true, 0.1f), (label.text, label.enabled, combo.transform.localScale.x));
		Host.Run (0.1f);
		Assert.Equal (1.2f, combo.transform.localScale.x, 4);
		// A quarter into the settle, InOutQuad has eased an eighth of the way.
		Host.Run (0.25f);
		// 1.2 + (1 − 1.2) × 2 × 0.25² = 1.175, which puts the settle at one second.
		Assert.Equal (1.175f, combo.transform.localScale.x, 3);
		Assert.True (label.enabled);
		Host.Run (0.75f);
		// At 1.1 s the pop has ended, with scale 1 and the label hidden.
		Assert.Equal ((1f, false), (combo.transform.localScale.y, label.enabled));

		// A combo during a pop restarts it: the old pop's end neither hides the new label nor moves its scale.
		combo.SetCombo (4);
		Host.Run (0.6f);
		combo.SetCombo (5);
		Assert.Equal (("5 combo", true, 0.1f), (label.text, label.enabled, combo.transform.localScale.x));
		Host.Run (0.6f);
		Assert.True (label.enabled);
		// 0.5 s into the new settle, InOutQuad gives 0.5, and 1.2 − 0.2 × 0.5 = 1.1.
		Assert.Equal (1.1f, combo.transform.localScale.x, 3);
		Host.Run (0.5f);
		Assert.False (label.enabled);
	}

	[Fact]
	public void DamageFlashBlinksThenHidesAtOpaqueWhite ()
	{
		var flash = Scene.Find<Image> ("Damage/Flash");
		Assert.False (flash.enabled);
		Scene.Find<DamageEffect> ("Damage").DrawEffect ();
		Assert.True (flash.enabled);
		var alphas = string.Concat (Enumerable.Range (0, 18).Select (_ => { Host.Frame (); return flash.color.a; }));
		Assert.Equal ("100110010011001101", alphas);
		Assert.Equal ((false, Color.white), (flash.enabled, flash.color));
	}

	[Fact]
	public void LeaderboardsPostRoundedValuesOnlyWhileSignedIn ()
	{
		var scores = PlayGamesPlatform.Instance.Scores;
		// The first frame posted the best score, the best distance and the coins; halves round to
		// even, so 12.5 gives 12 and 13.5 gives 14.
		Assert.Equal (new long[] { 12, 14, 1000 }, new[] { "YOUR_LEADERBOARD_ID_1", "YOUR_LEADERBOARD_ID_2", "YOUR_LEADERBOARD_ID_3" }.Select (id => scores[id]));

		var boards = Scene.Find<LeaderboardController> ("Leaderboard");
		data.Coins = 40.5f;
		boards.ShowLeaderBoard_Android ();
		// 40.5 rounds to 40, again to the even number.
		Assert.Equal (40, scores["YOUR_LEADERBOARD_ID_3"]);
		Assert.Contains ("board YOUR_LEADERBOARD_ID_3: 40", log.ToString ());

		boards.OnLogOut ();
		data.Coins = 7f;
		boards.ShowLeaderBoard_Android ();
		// While signed out, the stub keeps nothing posted, so board 3 still holds 40.
		Assert.Equal (40, scores["YOUR_LEADERBOARD_ID_3"]);

		boards.RateGame ();
		// The click sound and then the opened page are the last two lines of the log.
		Assert.EndsWith ("Sound: clickBtn\nOpenURL: https://play.google.com/store/apps/details?id=com.StickmanShooter.StickmanZombieDismouting&hl=en\n", log.ToString ());
	}

	[Fact]
	public void ShareWritesTheScreenAndSendsItOnce ()
	{
		var capture = GameObject.Find ("Share").transform.Find ("ImgCapture").gameObject;
		// Scene.Build made ImgCapture active, yet it is hidden once the first frame has run.
		Assert.False (capture.activeSelf);
		Scene.Find<ShareScreenShot> ("Share").ButtonShare ();
		Assert.True (capture.activeSelf);
		Scene.Find<ShareScreenShot> ("Share").ButtonShare ();
		// Coins change after both presses, yet the sent text below still says 1000, so the text is
		// built before this line.
		data.Coins = 5f;
		Host.Frame ();
		// ImgCapture is hidden again by the end of the frame.
		Assert.False (capture.activeSelf);

		// Two presses lead to one startActivity.
		var sent = Assert.Single (Regex.Matches (log.ToString (), "startActivity\\((.*)\\)\n")).Groups[1].Value;
		var file = Regex.Match (sent, "EXTRA_STREAM, androidx.core.content.FileProvider.getUriForFile\\(com.unity3d.player.UnityPlayer.currentActivity, com.company.game.fileprovider, java.io.File\\((.+?\\.png)\\)\\)").Groups[1].Value;
		Assert.StartsWith (Application.persistentDataPath, file);
		var png = File.ReadAllBytes (file);
		Assert.Equal ("PNG", System.Text.Encoding.ASCII.GetString (png, 1, 3));
		// PNG width and height are big-endian at bytes 16 and 20; sizes below 65536 need only the
		// low two bytes.
		Assert.Equal ((1280, 720), (png[18] << 8 | png[19], png[22] << 8 | png[23]));
		Assert.Contains ("setAction(android.content.Intent.ACTION_SEND)", sent);
		Assert.Contains ("|My Best Score| 12.5 ||My Best Distance|13.5 ||My Total Coins|1000 download https://play.google.com/store/apps/details?id=Stickman.Dismouting.StickmanShooter.ZombieGame&hl=en", sent);
		Assert.Contains ("addFlags(", sent);
		Assert.EndsWith ("setType(image/png)}", sent);
	}
}
