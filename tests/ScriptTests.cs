/*
 * Checks two helper behaviours: HeapExpander must allocate at least its kilobytes setting within
 * one frame and then leave the scene, and Body must take its first ground contact, ignore later
 * ones, and leave other colliders unignored.
 */
using UnityEngine;
using System;
using Xunit;

public class ScriptTests : SceneTest {
	[Fact]
	public void HeapExpanderAllocatesOnceAndRemovesItself () {
		GameObject heap = Host.objects.Find(o => o.name == "HeapExpander");
		long before = GC.GetTotalAllocatedBytes(true);
		Host.Frame(1 / 30f);
		Assert.True(GC.GetTotalAllocatedBytes(true) - before >= heap.GetComponent<HeapExpander>().kilobytes * 1024L);
		Assert.DoesNotContain(heap, Host.objects);
	}
	
	[Fact]
	public void OnlyGroundContactIsIgnoredAfterward () {
		Run("touch", "touch");
		Assert.Matches(@"contact delivered[\s\S]*contact ignored", log.ToString());
		
		Collider wall = new GameObject("Wall").AddComponent<Collider>();
		Scene.body.SendMessage("OnCollisionEnter", new Collision(wall));
		Assert.False(Physics.GetIgnoreCollision(Scene.body.GetComponent<Collider>(), wall));
	}
}
