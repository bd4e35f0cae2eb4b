/*
 * Checks SpawnerControl on its own: no orb at 2.9 seconds, then orbs up to maximumOrbs, and none
 * at all when countdown is cleared before the three-second count ends.
 */
using UnityEngine;
using Xunit;

public class SpawnerTests : SceneTest {
	[Fact]
	public void OrbsComeAfterTheCountUpToMaximum () {
		Scene.spawner.maximumOrbs = 2;
		Scene.spawner.GameCountdown();
		Run("wait 2.9");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Orb"));
		Run("wait 1");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Orb").Length);
		Assert.Equal(2, Scene.spawner.orbcount);
	}
	
	[Fact]
	public void ClearedCountdownStartsNothing () {
		Scene.spawner.GameCountdown();
		Run("wait 1");
		Scene.spawner.countdown = false;
		Run("wait 3");
		Assert.False(Scene.spawner.StartIT);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Orb"));
	}
}
