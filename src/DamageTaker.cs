using UnityEngine;

//Set while the player takes damage; GameControl then draws the damage bar
public class DamageTaker : MonoBehaviour {
	public bool Damage;
}
