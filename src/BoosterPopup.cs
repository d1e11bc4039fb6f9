/*
 * Shows the player's bullet, bomb and coin counts from DataManager on twelve text labels and sells
 * five fixed booster packs for coins. Update copies the three counts to the labels on every frame.
 * Each BoosterNGrab method first checks the coin balance against its CostBoosterN field. If the
 * player can pay, it plays a click sound, adds that pack's bullets and bombs, and then removes the
 * coins. If not, it plays the disabled-button sound and changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BoosterPopup : MonoBehaviour {

	public Text BulletIAPTex;
	public Text BombIAPTex;
	public Text BulletBoosterTex;
	public Text BombBoosterTex;
	public Text CoinIAPTex;
	public Text CoinBoosterTex;
	//SpecialPack
	public Text BulletSpecialTex;
	public Text BombSpecialTex;
	public Text BulletSaleTex;
	public Text BombSalelTex;
	public Text CoinSpecialTex;
	public Text CoinSaleTex;

	/// <summary>
	/// Default pack prices. These are public, so each instance can set its own values in the
	/// Inspector. Only the affordability checks read them.
	/// </summary>
	public float CostBooster1 = 940f;
	public float CostBooster2 = 2305f;
	public float CostBooster3 = 6700f;
	public float CostBooster4 = 29000f;
	public float CostBooster5 = 65000f;
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The labels refresh every frame rather than on change, so any change to the DataManager
		// counts shows up within one frame.
		BulletIAPTex.text = "" + DataManager.Instance.Bullets;
		BulletBoosterTex.text = "" + DataManager.Instance.Bullets;

		BombIAPTex.text = "" + DataManager.Instance.Bombs;
		BombBoosterTex.text = "" + DataManager.Instance.Bombs;

		CoinIAPTex.text = "" + DataManager.Instance.Coins;
		CoinBoosterTex.text = "" + DataManager.Instance.Coins;

		BulletSpecialTex.text = "" + DataManager.Instance.Bullets;
		BulletSaleTex.text = "" + DataManager.Instance.Bullets;

		BombSpecialTex.text = "" + DataManager.Instance.Bombs;
		BombSalelTex.text = "" + DataManager.Instance.Bombs;

		CoinSpecialTex.text = "" + DataManager.Instance.Coins;
		CoinSaleTex.text = "" + DataManager.Instance.Coins;

	

	}


	public void Booster1Grab()
	{

		// The check uses the CostBooster1 field, but the deduction passes the literal 940; with
		// the default value both are 940. Example: with 1000 coins, 1000 >= 940 passes, and the
		// player gains 50 bullets and 10 bombs and is left with 60 coins.
		if (DataManager.Instance.Coins >= CostBooster1)
		{
			SoundController.Sound.ClickBtn ();
			DataManager.Instance.AddBullets(50f);
			DataManager.Instance.AddBombs(10f);
			DataManager.Instance.RemoveCoins(940f);
		} else
		{
			SoundController.Sound.DisactiveButtonSound ();
		}
		

	}

	public void Booster2Grab()
	{

		if (DataManager.Instance.Coins >= CostBooster2)
		{
			SoundController.Sound.ClickBtn ();
			DataManager.Instance.AddBullets(120f);
			DataManager.Instance.AddBombs(25f);
			DataManager.Instance.RemoveCoins(2305f);
		} else
		{
			SoundController.Sound.DisactiveButtonSound ();
		}


	}

	public void Booster3Grab()
	{

		if (DataManager.Instance.Coins >= CostBooster3)
		{
			SoundController.Sound.ClickBtn ();
			DataManager.Instance.AddBullets(330f);
			DataManager.Instance.AddBombs(77f);
			DataManager.Instance.RemoveCoins(6700f);
		} else
		{
			SoundController.Sound.DisactiveButtonSound ();
		}


	}

	public void Booster4Grab()
	{

		if (DataManager.Instance.Coins >= CostBooster4)
		{
			SoundController.Sound.ClickBtn ();
			DataManager.Instance.AddBullets(1500f);
			DataManager.Instance.AddBombs(330f);
			DataManager.Instance.RemoveCoins(29000f);
		} else
		{
			SoundController.Sound.DisactiveButtonSound ();
		}


	}

	public void Booster5Grab()
	{

		if (DataManager.Instance.Coins >= CostBooster5)
		{
			SoundController.Sound.ClickBtn ();
			DataManager.Instance.AddBullets(3000f);
			DataManager.Instance.AddBombs(777f);
			DataManager.Instance.RemoveCoins(65000f);
		} else
		{
			SoundController.Sound.DisactiveButtonSound ();
		}


	}

}
