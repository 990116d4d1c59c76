/*
 * Declares six internal tutorial phases, Feed (0) to Sleep (5), in order.
 */
using UnityEngine;
using UnityEngine.UI;

internal enum TutorialPhase
{
	Feed,
	Health,
	Shower,
	Speech,
	Play,
	Sleep
}
