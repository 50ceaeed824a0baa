/*
 * Eleven generator events; the final EventLength member's value, 11, equals their count.
 */
using UnityEngine;
public enum GeneratorEvent
{
	Event1,
	Event2,
	Event3,
	Event4,
	Event5,
	Event6,
	Event7,
	Event8,
	Event9,
	Event10,
	Event11,
	EventLength
}
