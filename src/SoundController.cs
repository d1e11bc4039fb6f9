/*
 * Plays each game sound once through a single AudioSource, with one public method per clip. Awake
 * stores the instance in the static Sound, which stays null until that Awake has run.
 */
using UnityEngine;

/// <summary>
/// Plays the game's one-shot sounds, each from its own clip, through one AudioSource.
/// </summary>
public class SoundController : MonoBehaviour
{
	public static SoundController Sound;

	public AudioSource audioSource;
	public AudioClip clickBtn;
	public AudioClip disactiveButton;
	public AudioClip enemyDeath;
	public AudioClip itemBomb;
	public AudioClip itemShotGun;
	public AudioClip itemLongGun;
	public AudioClip activeBomb;
	public AudioClip hitEnemy;
	public AudioClip cameraSound;

	void Awake ()
	{
		Sound = this;
	}

	public void ClickBtn () { audioSource.PlayOneShot (clickBtn); }
	public void DisactiveButtonSound () { audioSource.PlayOneShot (disactiveButton); }
	public void EnemyDeath () { audioSource.PlayOneShot (enemyDeath); }
	public void ItemBomb () { audioSource.PlayOneShot (itemBomb); }
	public void ItemshotGun () { audioSource.PlayOneShot (itemShotGun); }
	public void ItemlongGun () { audioSource.PlayOneShot (itemLongGun); }
	public void ActiveBomb () { audioSource.PlayOneShot (activeBomb); }
	public void HitEnemy () { audioSource.PlayOneShot (hitEnemy); }
	public void CameraSound () { audioSource.PlayOneShot (cameraSound); }
}
