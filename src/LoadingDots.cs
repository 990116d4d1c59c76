/*
 * Adds a dot every 0.3 seconds, and every sixth call resets the text to one dot, so it cycles
 * through one to six dots.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingDots : MonoBehaviour {

    public Text dots;

    int dotsCount;

    void Start()
    {
        InvokeRepeating("AddDot", 0, 0.3f);
    }
	
    void AddDot()
    {
        dots.text += ".";
        dotsCount++;

        if(dotsCount == 6)
        {
            dotsCount = 0;
            dots.text = ".";
        }
    }

}
