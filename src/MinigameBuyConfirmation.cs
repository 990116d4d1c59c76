/*
 * Sets the price label on the confirmation for buying a minigame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigameBuyConfirmation : MonoBehaviour
{
    public Text price;

    public void SetPrice(int minigame)
    {
        // Only minigames 4 and 5 have prices, $200 and $250. Any other value leaves the label as
        // it was.
        switch (minigame) {
            case 4:
                price.text = "$" + "200";
                break;
            case 5:
                price.text = "$" + "250";
                break;
        }
    }
}
