/*
 * Scrolls a short-lived effect object left each frame at four times the player's speed. It
 * destroys itself after 2 seconds and has coroutines that each play one sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Effect : MonoBehaviour
{
	Player2D player;
	Transform tf;
	
	void Start ()
	{
		tf = this.transform;
		player = GameObject.Find("Player").GetComponent<Player2D> ();
		// Removes the object after 2 seconds even if OnEnd is never called.
		Destroy (this.gameObject, 2f);
	}

	void OnEnd ()
	{
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Each coroutine plays a sound and yields once. Calling it directly only builds the iterator;
	/// it runs only through StartCoroutine.
	/// </summary>
	IEnumerator EnemyDeath()
	{
		SoundController.Sound.EnemyDeath ();

		yield return 0;
	}
	IEnumerator ItemBomb()
	{
		SoundController.Sound.ItemBomb ();

		yield return 0;
	}
	IEnumerator ItemShotgun()
	{
		SoundController.Sound.ItemshotGun ();

		yield return 0;
	}
	IEnumerator ItemLongun()
	{
		SoundController.Sound.ItemlongGun ();
		yield return 0;
	}
	IEnumerator ActiveBomb()
	{
		SoundController.Sound.ActiveBomb ();

		yield return 0;
	}
	IEnumerator HitEnemy()
	{
		SoundController.Sound.HitEnemy ();

		yield return 0;
	}

	IEnumerator LongGunLoad()
	{
		yield return 0;
	}

	void UpdateMovement()
	{
		// Example: a speed of 2 at a delta time of 0.02 moves the object 0.16 units left per
		// frame.
		float moveDistance = player.speed * Time.deltaTime * 4f;
		tf.position += new Vector3(moveDistance * -1f, 0, 0);
	}
	void Update ()
	{
		this.UpdateMovement ();
	}
}
