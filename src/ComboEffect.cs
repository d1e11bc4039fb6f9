using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComboEffect : MonoBehaviour
{
	Transform comboTr;
	Text comboLabel;
	string comboTweenId = "combo";
	
	void Start ()
	{
		comboTr = this.transform;
		comboLabel = comboTr.Find ("Label").GetComponent<Text> ();
		comboLabel.enabled = false;
	}

	void OnDoneCombo ()
	{
		comboLabel.enabled = false;
	}

	public void SetCombo (int val)
	{	
		// A new combo ends the previous pop first, so its scale steps do not overlap and its end
		// does not hide the new label.
		DOTween.Complete (comboTweenId);

		// Each combo restarts from a tenth of full size, pops to 1.2 in 0.1 s, then settles to 1
		// over 1 s.
		comboTr.localScale = Vector3.one * 0.1f;
		comboLabel.text = val + " combo";
		comboLabel.enabled = true;
		
		// The label is hidden only once the whole sequence ends.
		Sequence mySequence = DOTween.Sequence ().SetId (comboTweenId).OnComplete (OnDoneCombo);
		mySequence.Append (comboTr.DOScale (Vector3.one * 1.2f, 0.1f).SetEase (Ease.InOutQuad));
		mySequence.Append (comboTr.DOScale (Vector3.one * 1f, 1.0f).SetEase (Ease.InOutQuad));
		mySequence.Play ();
	}
	
	void Update ()
	{
	}
}
