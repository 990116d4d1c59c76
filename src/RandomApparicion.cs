/*
 * On each enable, keeps its object active only on rolls 0–3, four times in ten.
 */
using UnityEngine;

public class RandomApparicion : MonoBehaviour { 

    void OnEnable () {
        if(Random.Range(0, 10) > 3) {
            gameObject.SetActive(false);
        }
	}
}
