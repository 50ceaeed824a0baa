/*
 * Names six foe states: walk, push, stun, stop, detect and slow.
 */
using UnityEngine;
public enum FoeState
{
	Walk,
	Push,
	Stun,
	Stop,
	Detect,
	Slow
}
