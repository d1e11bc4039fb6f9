/*
 * Flashes a child Image by tweening a value from 0 to 100 over 0.3 seconds. It toggles the image's
 * alpha as the value moves, then hides the image when the tween finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DamageEffect : MonoBehaviour
{
	Image sprite;
	public float tweenValue = 0;

	void Start ()
	{
		sprite = GetComponentInChildren<Image> ();
		sprite.enabled = false;
		tweenValue = 0;
	}

	void OnUpdateDrawEffect()
	{
		// Each band of 10 flips visibility. Values 0 to 9.99 show the image and 10 to 19.99 hide
		// it, giving five visible blinks.
		int val = (int)(this.tweenValue/10)%2;
		sprite.color = val == 0 ? Color.white : new Color(1f,1f,1f,0.0f);
	}

	void OnDoneDrawEffect ()
	{
		sprite.color = Color.white;
		sprite.enabled = false;
	}

	public void DrawEffect ()
	{
		tweenValue = 0;
		sprite.enabled = true;
		sprite.color = Color.white;
		DOTween.To (
			delegate (float x) {
				tweenValue = x;
			},
			0, 100f, 0.3f).SetEase (Ease.Linear)
			.OnUpdate (OnUpdateDrawEffect)
			.OnComplete (OnDoneDrawEffect);
	}

	void Update ()
	{
	}
}
