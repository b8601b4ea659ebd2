/// <summary>
/// Information about user and currency.
/// The amount of Coins, Dollars, Level of user and Car information.
/// </summary>
using UnityEngine;

public class UserCurrency : MonoBehaviour {
	
	public GUIText coins;
	public GUIText dollars;
	public GUIText level;
	public CarInfo carInfo;
/// <summary>
/// Information about user and currency.
/// Get the amount of Coins, Dollars and Level of user.
/// </summary>
	void Start () 
	{
		int coin = PlayerPrefs.GetInt(GC.TotalCoins, 100);
		int dollar = PlayerPrefs.GetInt(GC.TotalDollars, 2000);
		PlayerPrefs.SetInt(GC.TotalCoins, coin);
		PlayerPrefs.SetInt(GC.TotalDollars, dollar);
		coins.text = string.Empty + coin;
		dollars.text = string.Empty + dollar;
		level.text = "Level " + PlayerPrefs.GetInt (GC.Level, 1);
	}
}
