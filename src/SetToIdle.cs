/*
 * StateMachineBehaviour subclass that overrides none of its callbacks.
 */
using UnityEngine;

public class SetToIdle : StateMachineBehaviour
{
}
