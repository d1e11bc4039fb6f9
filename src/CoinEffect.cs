/*
 * Shows a coin count on a label found by scene path at Start, either at once or counting up over
 * 0.1 seconds. A SetCoin call made before Start has found the label is ignored and is not stored.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CoinEffect : MonoBehaviour
{
	Text CoinsLabel;
	public int coin = 0;
	public float tweenCoin = 0;

	string CoinTweenId = "coins";

	void Start ()
	{
		CoinsLabel = GameObject.Find("1MainScene/Coin/Label").GetComponent<Text> ();
		SetCoin(0, false);
	}
	
	void UpdateTweenCoin()
	{
		// "#,##0" adds group separators and rounds to whole numbers, so 12345.6 is shown as
		// "12,346".
		this.CoinsLabel.text =  this.tweenCoin.ToString ("#,##0");
	}

	public void SetCoin(int val, bool isTween)
	{
		if (CoinsLabel == null)
			return;

		// The tween starts from the previous value, so a change from 100 to 120 counts up from 100
		// to 120.
		tweenCoin = coin;
		coin = val;

		if (isTween) {
			// Snaps any running count tween to its end, so only one tween writes the label at a
			// time.
			DOTween.Complete (CoinTweenId);
			DOTween.To (
				delegate (float x) {
					tweenCoin = x;
				},
				this.tweenCoin, val, 0.1f)
				.SetEase (Ease.Linear)
				.OnUpdate (UpdateTweenCoin)
				.SetId(CoinTweenId);
		} else {
			CoinsLabel.text =  val.ToString ("#,##0");
		}
	}
}
