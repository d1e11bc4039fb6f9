// The start: builds the scene, then plays one short session through every job, doing the engine's
// part (frames, presses, and the calls that the rest of the game would make) and printing what shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Scene.Build ();
Job ("Scene loads (first frame): sign-in and the first posts");
// Awake and Start run only on this first frame, and DataManager.Instance is set in Awake, so it is
// read only after this frame.
Host.Frame ();

var data = DataManager.Instance;
var shop = Scene.Find<BoosterPopup> ("Shop");
Job ($"Shop packs, with {data.Coins} coins");
// By the tests, this pack costs 940 for 50 bullets and 10 bombs, which leaves 60 coins, 55 bullets
// and 12 bombs.
shop.Booster1Grab ();
// The labels are read only after a frame, as the tests do.
Host.Frame ();
ShowShop ();
// 60 coins are short of this pack's 2305, so nothing changes and the refusal sound plays.
shop.Booster2Grab ();
Host.Frame ();
ShowShop ();
// Packs 2 to 5 cost 103005 together, which leaves 6995 coins, 5005 bullets and 1221 bombs.
data.Coins = 110000f;
shop.Booster2Grab ();
shop.Booster3Grab ();
shop.Booster4Grab ();
shop.Booster5Grab ();
Host.Frame ();
ShowShop ();

var banners = Scene.Find<RemoteController> ("Banners");
Job ("Banner switch");
ShowBanners ("by default");
banners.isEvent2 = true;
ShowBanners ("isEvent2");
// Still only one banner shows; in the tests, a sale-off flag set later wins over event flags set
// earlier.
banners.isSaleOff1 = true;
ShowBanners ("isEvent2 and isSaleOff1");
// OffAll hides every banner, whatever other flags are set.
banners.OffAll = true;
ShowBanners ("OffAll");

Job ("Bomb, through press forwarding");
var press = Scene.Find<ClickMessage> ("BombButton");
var animator = Scene.Find<Animator> ("Bomb");
var playerStart = Scene.Find<SpriteRenderer> ("PlayerStart");
// Press and release forward ShowBomb and HideBomb to the Bomb object, and these set the Animator's
// Start and PlayerStart's shown state together.
press.OnPointerDown (new PointerEventData ());
Console.WriteLine ($"press:   Animator Start {animator.GetBool ("Start")}, PlayerStart shown {playerStart.enabled}");
press.OnPointerUp (new PointerEventData ());
Console.WriteLine ($"release: Animator Start {animator.GetBool ("Start")}, PlayerStart shown {playerStart.enabled}");
// An empty name sends nothing, so PlayerStart stays hidden.
press.messageOn = "";
press.OnPointerDown (new PointerEventData ());
Console.WriteLine ($"press with an empty messageOn: PlayerStart shown {playerStart.enabled}");
// Dud has no Animator, so its ShowBomb leaves PlayerStart hidden.
Scene.Find<BombExplosion> ("Dud").ShowBomb ();
Console.WriteLine ($"ShowBomb with no Animator: PlayerStart shown {playerStart.enabled}");

Job ("Scrolling effect (Player speed 3)");
var effect = GameObject.Find ("Effect");
var before = effect.transform.position;
Host.Frame ();
Console.WriteLine ($"one frame: {before} -> {effect.transform.position}");
// Each sound is logged by its clip field's name, so ItemShotgun plays itemShotGun and ItemLongun
// plays itemLongGun.
foreach (var sound in new[] { "EnemyDeath", "ItemBomb", "ItemShotgun", "ItemLongun", "ActiveBomb", "HitEnemy" })
	effect.SendMessage (sound);
effect.SendMessage ("OnEnd");
Host.Frame ();
Console.WriteLine ($"after OnEnd: in the scene {GameObject.Find ("Effect") != null}");
// A new effect removes itself after 2 s: it is still there at 114 frames and gone at 120.
Scene.Add<Effect> ("Effect");
Host.Run (1.9f);
Console.WriteLine ($"a new effect after 1.9 s: in the scene {GameObject.Find ("Effect") != null}");
Host.Run (0.1f);
Console.WriteLine ($"after 2 s: in the scene {GameObject.Find ("Effect") != null}");

Job ("Coin counter");
var coins = Scene.Find<CoinEffect> ("1MainScene/Coin");
var coinLabel = Scene.Find<Text> ("1MainScene/Coin/Label");
Console.WriteLine ($"at start: {coinLabel.text}");
// With false, the label jumps at once and shows a thousands separator: 1,234.
coins.SetCoin (1234, false);
Console.WriteLine ($"SetCoin(1234, false): {coinLabel.text}");
coins.SetCoin (100, false);
// The count starts from the previous value, 100, and not from 0; the tests see 103 after one frame
// and 120 after seven.
coins.SetCoin (120, true);
Console.WriteLine ("SetCoin(100, false), SetCoin(120, true), frame by frame: " + Frames (6, 1, () => coinLabel.text));

Job ("Combo pop");
var combo = Scene.Find<ComboEffect> ("Combo");
var comboLabel = Scene.Find<Text> ("Combo/Label");
// The label shows "3 combo" at scale 0.1. It grows to 1.2 in 0.1 s, eases back to 1 over one
// second and hides at 1.1 s.
combo.SetCombo (3);
Console.WriteLine ($"SetCombo(3): \"{comboLabel.text}\", shown {comboLabel.enabled}, scale {combo.transform.localScale}");
Console.WriteLine ("scale x, every 0.1 s: " + Frames (11, 6, () => combo.transform.localScale.x.ToString ("F2")));
Console.WriteLine ($"at the end: scale {combo.transform.localScale}, shown {comboLabel.enabled}");
combo.SetCombo (4);
Host.Run (0.6f);
// The new pop restarts at 0.1. Its sixth sample, 0.6 s in, is 1.2 − 0.2 × 0.5 = 1.10, and the
// label is still shown.
combo.SetCombo (5);
Console.WriteLine ("SetCombo(5) 0.6 s into SetCombo(4)'s pop, shown and scale x every 0.1 s: " + Frames (12, 6, () => $"{comboLabel.enabled} {combo.transform.localScale.x:F2}"));

Job ("Damage flash");
var flash = Scene.Find<Image> ("Damage/Flash");
Scene.Find<DamageEffect> ("Damage").DrawEffect ();
Console.WriteLine ($"DrawEffect: shown {flash.enabled}");
Console.WriteLine ("alpha, frame by frame: " + Frames (18, 1, () => flash.color.a.ToString ()));
Console.WriteLine ($"at the end: shown {flash.enabled}, {flash.color}");

Job ("Leaderboards");
var boards = Scene.Find<LeaderboardController> ("Leaderboard");
// Shown again, board 3 takes the current coins, which are 6995 after the shop.
boards.ShowLeaderBoard_Android ();
// While signed out, the stub keeps no posted score, so the next call changes no board.
boards.OnLogOut ();
data.BestScore = 99f;
boards.ShowLeaderBoard_Android ();
boards.RateGame ();

Job ("Screenshot share");
var share = Scene.Find<ShareScreenShot> ("Share");
var capture = GameObject.Find ("Share").transform.Find ("ImgCapture").gameObject;
share.ButtonShare ();
Console.WriteLine ($"ImgCapture shown: {capture.activeSelf}; a second press before the frame ends:");
// Only one send follows; ImgCapture is hidden again by the end of this frame.
share.ButtonShare ();
Host.Frame ();
Console.WriteLine ($"ImgCapture shown: {capture.activeSelf}");
// Earlier runs leave files in this folder, so the newest one is read.
var file = new DirectoryInfo (Application.persistentDataPath).GetFiles ("*.png").OrderBy (f => f.LastWriteTime).Last ();
var png = File.ReadAllBytes (file.FullName);
Console.WriteLine ($"written: {file.FullName}, a PNG of {ReadInt (png, 16)}x{ReadInt (png, 20)}");

void Job (string title) => Console.WriteLine ("\n== " + title);

void ShowShop () => Console.WriteLine ($"coins {data.Coins}, bullets {data.Bullets}, bombs {data.Bombs}; labels: " +
	string.Join (", ", typeof (BoosterPopup).GetFields ().Where (f => f.FieldType == typeof (Text)).Select (f => ((Text)f.GetValue (shop)).text)));

void ShowBanners (string flags)
{
	// The banner switch acts on a frame, so one frame runs first.
	Host.Frame ();
	var shown = typeof (RemoteController).GetFields ().Where (f => f.FieldType == typeof (GameObject)).Select (f => (GameObject)f.GetValue (banners)).Where (b => b.activeSelf);
	Console.WriteLine ($"{flags}: shown [{string.Join (", ", shown.Select (b => b.name))}]");
}

// Makes count reads, each after every frames; Frames(11, 6, …) reads every 0.1 s for 1.1 s.
string Frames (int count, int every, Func<string> read) => string.Join (" ", Enumerable.Range (0, count).Select (_ => { Host.Run (every * Time.deltaTime); return read (); }));

// Reads a big-endian number, as the PNG header stores width at byte 16 and height at byte 20; for
// example, 00 00 05 00 gives 1280.
int ReadInt (byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
