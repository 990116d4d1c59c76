/*
 * Exposes a public method that deactivates the GameObject this component sits on.
 */
using UnityEngine;

public class DisableGOFunction : MonoBehaviour {

	public void Disable() {
        this.gameObject.SetActive(false);
    }
}
