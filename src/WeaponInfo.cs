/*
 * Copies the inspector weapon stats into one reused Weapon and returns it. The name comes straight
 * from weaponName, with no localized lookup.
 */
using UnityEngine;

public class WeaponInfo : MonoBehaviour {

	public WeaponType weaponType;
	public string weaponName;
	public string weaponInfo;
	public int damage;
	public int damageAdd;
	public int bulletCount;	//Time
	public int bulletCountAdd;	//Time
	public float reloadTime;	//Second
	public float reloadTimeAdd;
	public int buyMaxPrice;
	public int unlockPrice;
	public int[] upgradePrice;
	public Weapon tempWeapon;
	
	Weapon weapon = new Weapon();
	
	public Weapon Info2Weapon() 
	{
		weapon.name = weaponName;
		weapon.weaponType = weaponType;
		weapon.damage = damage;
		weapon.damageAdd = damageAdd;
		weapon.bulletCount = bulletCount;
		weapon.bulletCountAdd = bulletCountAdd;
		weapon.reloadTime = reloadTime;
		weapon.reloadTimeAdd = reloadTimeAdd;
		weapon.buyMaxPrice = buyMaxPrice;
		weapon.unlockPrice = unlockPrice;
		// The array is assigned by reference, so the Weapon and this component share one price
		// array.
		weapon.upgradePrice = upgradePrice;
		return weapon;
	}
}
