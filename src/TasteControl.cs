/*
 * Tracks five food saturation levels, each draining by one per second down to just below zero.
 * Saturate adds a random 15 to 29 to the chosen level unless that would pass 100; in that case it
 * leaves the level alone and returns true. After an add, a level of 80 or more costs 40 salud.
 */
using UnityEngine;

public class TasteControl : MonoBehaviour
{
	public float salados;
	public float dulces;
	public float agua;
	public float grasa;
	public float nutritivo;

	// Update is called once per frame
	void Update ()
	{
		if(salados > 0)
		{
			salados -= Time.deltaTime;
		}
		if(dulces > 0)
		{
			dulces -= Time.deltaTime;
		}
		if(agua > 0)
		{
			agua -= Time.deltaTime;
		}
		if(grasa > 0)
		{
			grasa -= Time.deltaTime;
		}
		if(nutritivo > 0)
		{
			nutritivo -= Time.deltaTime;
		}
	}

    public bool Saturate(FoodTypes type)
    {
        // Random.Range on ints gives a whole number from 15 to 29, stored as a float.
        float ammount = UnityEngine.Random.Range(15, 30);
        bool saturated = false;

        switch (type)
        {
            case FoodTypes.Agua:
                // For example, agua 75 with a roll of 20 reaches 95, is added and costs 40 salud.
                // A roll of 26 would make 101, so nothing is added and true is returned.
                if (agua + ammount <= 100)
                {
                    agua += ammount;
                    CheckIfHealthIsAffected(agua);
                }
                else
                {
                    saturated = true;
                }
                break;
            case FoodTypes.Dulce:
                if (dulces + ammount <= 100)
                {
                    dulces += ammount;
                    CheckIfHealthIsAffected(dulces);
                }
                else
                {
                    saturated = true;
                }
                break;
            case FoodTypes.Grasa:
                if (grasa + ammount <= 100)
                {
                    grasa += ammount;
                    CheckIfHealthIsAffected(grasa);
                }
                else
                {
                    saturated = true;
                }
                break;
            case FoodTypes.Salado:
                if (salados + ammount <= 100)
                {
                    salados += ammount;
                    CheckIfHealthIsAffected(salados);
                }
                else
                {
                    saturated = true;
                }
                break;
            case FoodTypes.Nutritivo:
                if (nutritivo + ammount <= 100)
                {
                    nutritivo += ammount;
                    CheckIfHealthIsAffected(nutritivo);
                }
                else
                {
                    saturated = true;
                }
                break;
        }

        // A FoodTypes value not listed in the switch returns false and changes nothing.
        return saturated;
    }

	/// <summary>
	/// Checks if the food eaten is over 80 percentage, and if it is
	/// it restes a little bit of health to represent that PEJE got hurted
	/// by eating that much of a kind of aliment
	/// </summary>
	/// <param name="saturation">Saturation.</param>
	void CheckIfHealthIsAffected(float saturation)
	{
		if(saturation >= 80)
		{
			// Applied on every qualifying add, so two adds at 80 or more cost 80 salud.
			PlayerData.instance.salud -= 40f;
		}
	}
}
