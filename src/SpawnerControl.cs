using UnityEngine;
using System.Collections;

//Counts 3, 2, 1 for a new round, then keeps up to maximumOrbs orbs in play
public class SpawnerControl : MonoBehaviour {
	public int maximumOrbs = 1;
	public int orbcount;
	public int Stage = 1;
	
	public bool StartIT;
	public bool countdown;
	
	void Update () {
		if (StartIT && orbcount < maximumOrbs){
			GameObject orb = new GameObject ("Orb");
			orb.tag = "Orb";
			orbcount++;
		}
	}
	
	public void GameCountdown () {
		countdown = true;
		StartCoroutine (Count());
	}
	
	IEnumerator Count () {
		yield return new WaitForSeconds (3);
		
		// The end of a round clears countdown, so a count that outlives its round starts nothing.
		if (countdown){
			StartIT = true;
		}
	}
}
