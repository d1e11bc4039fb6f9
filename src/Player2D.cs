using UnityEngine;

/// <summary>
/// The player, on the object named "Player"; effects scroll by its speed.
/// </summary>
public class Player2D : MonoBehaviour
{
	public float speed;
}
