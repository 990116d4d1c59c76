/*
 * While Minigame1 is dropping objects, the object follows the first touch as it moves. On 2D
 * trigger contact it reports a bullet, heart or coin to the manager and deactivates the caught
 * object.
 */
using UnityEngine;

public class Canasta : MonoBehaviour {

	public Minigame1 manager;
	public Camera mainCam;

	void Update()
	{
		if(Input.touchCount > 0 && Minigame1.startDropingMini1)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Moved) {
				transform.position = mainCam.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y,10));
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Bullet")
		{
			manager.AddBullet();
			col.gameObject.SetActive(false);
		}
		else if(col.tag == "Hearth")
		{
			manager.AddHearth();
			col.gameObject.SetActive(false);
		}
		else if(col.tag == "Coin")
		{
			manager.AddCoin();
			col.gameObject.SetActive(false);
		}
	}
}
