/*
 * Holds shared card constants: each card is 64 by 64 pixels, and Invalid equals Id.Max, one past
 * the last real id.
 */
using UnityEngine;

public class Card : MonoBehaviour
{
	public static int width = 64;
	public static int height = 64;
	public static int Invalid = (int)Id.Max;

	public enum Id
	{
		Attack, AttackBuff, AttackMove, Defense, Move, MoveAttack, Stun, Max
	};

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
