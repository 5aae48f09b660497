// Stand-in for the asset-store on-screen joystick that the game used and did not ship: Horizontal
// and Vertical give the stick's position, -1 to 1, which the host moves as a thumb would.
using System;
using UnityEngine;

public class Joystick : MonoBehaviour
{
	float horizontal, vertical;
	public float Horizontal => horizontal;
	public float Vertical => vertical;

	public void Move(float horizontal, float vertical)
	{
		this.horizontal = Math.Clamp(horizontal, -1f, 1f);
		this.vertical = Math.Clamp(vertical, -1f, 1f);
	}
}
