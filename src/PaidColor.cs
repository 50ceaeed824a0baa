/*
 * Names four colours: red, green, blue and brown.
 */
using UnityEngine;
public enum PaidColor
{
	Red,
	Green,
	Blue,
	Brown
}
