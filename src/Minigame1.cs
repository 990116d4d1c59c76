/*
 * Runs the catching minigame. StartGame waits a second, sets the static startDropingMini1 flag and
 * starts three self-restarting coroutines that drop pooled objects at random points along the top
 * of the view. Canasta reports catches through AddHearth, AddBullet and AddCoin. A caught bullet,
 * or any MovingElement reaching its limit, calls GameOver, which clears the flag so each drop loop
 * ends after its current wait.
 */
using UnityEngine;
using System.Collections;

public class Minigame1 : MonoBehaviour
{
    public Minigame1UI ui;
    public Pool[] objectPools;
    public CoinDisplay coinDisplay;

    float minXArea;
    float maxXArea;
    float heightArea;

    public static bool startDropingMini1;

    float hearthMaxTime;
    float bulletMaxTime;
    float coinMaxTime;

    int score;

    // Use this for initialization
    void OnEnable ()
    {
        // Subscribed only while enabled, so the static event drops its reference to this manager
        // when it is disabled or destroyed.
        MovingElement.OnRebaseLimit += HearthFalls;
    }

    void OnDisable()
    {
        MovingElement.OnRebaseLimit -= HearthFalls;
    }
	
    void Start()
    {
        GetInitParameters();
    }

    /// <summary>
    /// Gets the areas dropping objects
    /// </summary>
    void GetInitParameters()
    {
        AudioManager.instance.PlayVoiceSound(voiceSound.AbrazosNoBalazos);

        // The camera's distance to z = 0 is used as depth, so the edges below are measured on that
        // plane, where drops are placed.
        float distance = Mathf.Abs(Camera.main.transform.position.z);

        // Drops span from 1 unit inside the left edge to 2 units inside the right edge, at the
        // height of the top edge.
        minXArea = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, distance)).x + 1f;
        maxXArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, distance)).x - 2f;
        heightArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, distance)).y;

        hearthMaxTime = 2;
        bulletMaxTime = 3;
        coinMaxTime = 8;
    }

    public void StartGame()
    {
        StartCoroutine("StartGameDelay");
    }

    IEnumerator StartGameDelay()
    {
         yield return new WaitForSeconds(1);
        AudioManager.instance.PlaySfxSound(sfxSound.InicioJuego);
        startDropingMini1 = true;

        //Increase Stress
        PlayerData.instance.AddToStatus(300, StatusTypes.Estres);

        //Start throwing the objects
        StartCoroutine(DropObject(hearthMaxTime, 0));
        // The index chooses the pool and DropObject's extra step: 1 plays a throw sound and 2
        // raises the difficulty.
        StartCoroutine(DropObject(bulletMaxTime, 1));
        StartCoroutine(DropObject(coinMaxTime, 2));
    }

    /// <summary>
    /// Drops the object.
    /// </summary>
    /// <param name="maxTime">Max time .</param>
    /// <param name="type">Tye of the object or pool.</param>
    IEnumerator DropObject(float maxTime, int type)
    {
        // maxTime is passed along unchanged on each restart, so later changes to the interval
        // fields don't reach a loop already running.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, maxTime));

        if(startDropingMini1)
        {
            GameObject obj = objectPools[type].GetObject();
            obj.transform.position = new Vector3(UnityEngine.Random.Range(minXArea,maxXArea), heightArea, 0);
            obj.SetActive(true);

            if (type == 1)
            {
                AudioManager.instance.PlaySfxSound(sfxSound.LanzarBola);  
            }

            

            if(type == 2)
            {
                IncreaseDifficulty();
            }

            StartCoroutine(DropObject(maxTime, type));
        }
    }

    /// <summary>
    /// Increases the difficulty.
    /// </summary>
    void IncreaseDifficulty()
    {
        // Per coin drop, hearts shrink 10% and bullets 15%, for example bullets 3 → 2.55 → 2.17.
        // Bullets have a floor of 0.3 and hearts have none.
        hearthMaxTime -= hearthMaxTime * 0.1f;
        bulletMaxTime -= bulletMaxTime * 0.15f;

        if(bulletMaxTime < 0.3f)
        {
            bulletMaxTime = 0.3f;
        }

        PlayerData.instance.AddToStatus(50, StatusTypes.Estres);
    }

    public void AddCoin()
    {
        if(startDropingMini1)
        {
            coinDisplay.AddCoin();
        }
    }

    public void AddHearth()
    {
        if(startDropingMini1)
        {
            AudioManager.instance.PlaySfxSound(sfxSound.TocarCorazon);  
            score++;
            ui.UpdateScore(score);
        }
    }

    public void AddBullet()
    {
        if(startDropingMini1)
        {     
            // Only the first bullet caught while the game runs gets past the check and ends the
            // game.
            startDropingMini1 = false;
            GameOver();
        }
    }

    void GameOver()
    {
        AudioManager.instance.PlayVoiceSound(voiceSound.Ay);
        AudioManager.instance.PlaySfxSound(sfxSound.TocarBala);  
        startDropingMini1 = false;
        ui.EndGame(score,PlayerData.instance.CheckMinigameScore(score, 0));
    }

    /// <summary>
    /// Any MovingElement reaching its limit ends the game, once.
    /// </summary>
    void HearthFalls()
    {
        if(startDropingMini1)
        {
            GameOver();
        }
    }

    public void Replay()
    {
        SceneControl.instance.Reload();
    }

    public void GoToPalacio()
    {
        SceneControl.instance.Load("Game");
    }
}
