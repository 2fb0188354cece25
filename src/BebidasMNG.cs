/*
 * Adds one unit of a randomly chosen drink, keeping each drink's count in PlayerPrefs under the
 * drink's name.
 */
using UnityEngine;

public class BebidasMNG
{
	public static BebidasMNG _instance = new BebidasMNG ();

	private string[] drinks = new string[]{ "Agua", "Refresco", "Zumo", "Batido" };
	private System.Random random = new System.Random ();

	public void RandomGiveDrink ()
	{
		string drink = drinks [random.Next (drinks.Length)];
		PlayerPrefs.SetInt (drink, PlayerPrefs.GetInt (drink, 0) + 1);
	}
}
