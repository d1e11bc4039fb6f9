using UnityEngine;

/// <summary>
/// The player's counters, set in the scene; the shop, the leaderboards and the share read them.
/// </summary>
public class DataManager : MonoBehaviour
{
	public static DataManager Instance;

	public float Coins;
	public float Bullets;
	public float Bombs;
	public float BestScore;
	public float BestDistance;

	void Awake ()
	{
		Instance = this;
	}

	public void AddBullets (float val)
	{
		Bullets += val;
	}

	public void AddBombs (float val)
	{
		Bombs += val;
	}

	public void RemoveCoins (float val)
	{
		Coins -= val;
	}
}
