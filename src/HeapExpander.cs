using UnityEngine;

//Allocates a block of memory once to grow the managed heap, then releases it and removes itself
public class HeapExpander : MonoBehaviour {
	public int kilobytes = 8192;
	
	void Start () {
		
		byte[][] memHolder;
		
		// One 1 KB array per entry, so 8192 entries reserve about 8 MB.
		memHolder = new byte[kilobytes][];
		for (int i=0; i < memHolder.Length; i++) {
			memHolder[i] = new byte[1024];
		}
		memHolder = null;
		// The block is released and collected, and the object then removes itself.
		System.GC.Collect();
		Destroy(gameObject);
	}
	
	void Update () {
		
	}
}
