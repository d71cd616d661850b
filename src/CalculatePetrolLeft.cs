/*
 * Reads the stored petrol count once at start and destroys each gauge mark k (0 to 9) when petrol
 * is at most 5k. For example, a petrol count of 12 destroys marks 3 through 9 and keeps marks 0, 1
 * and 2.
 */
using UnityEngine;

public class CalculatePetrolLeft : MonoBehaviour
{
	private int petrol;
	public GameObject[] petrolMarks = new GameObject[10];

	void Start ()
	{
		petrol = Storage.GetInt (CrazyDrive.Petrol);

		if (petrol <= 0)
		{
			Destroy(petrolMarks[0]);
		}

		if (petrol <= 5)
		{
			Destroy(petrolMarks[1]);
		}

		if (petrol <= 10)
		{
			Destroy(petrolMarks[2]);
		}

		if (petrol <= 15)
		{
			Destroy(petrolMarks[3]);
		}

		if (petrol <= 20)
		{
			Destroy(petrolMarks[4]);
		}

		if (petrol <= 25)
		{
			Destroy(petrolMarks[5]);
		}

		if (petrol <= 30)
		{
			Destroy(petrolMarks[6]);
		}

		if (petrol <= 35)
		{
			Destroy(petrolMarks[7]);
		}

		if (petrol <= 40)
		{
			Destroy(petrolMarks[8]);
		}

		if (petrol <= 45)
		{
			Destroy(petrolMarks[9]);
		}
	}
}
