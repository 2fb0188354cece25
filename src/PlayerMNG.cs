/*
 * Keeps the player's coin total in PlayerPrefs under "Coins", reached through one lazily created
 * shared instance.
 */
using UnityEngine;

public class PlayerMNG
{
	private static PlayerMNG mInstance;

	public static PlayerMNG Instance {
		get {
			if (mInstance == null)
				mInstance = new PlayerMNG ();
			return mInstance;
		}
	}

	public void UpdateCoins (int coins)
	{
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins", 0) + coins);
	}
}
