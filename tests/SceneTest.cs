using UnityEngine;
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the OrbWars scene afresh, with its own saved data and its printed lines kept.
[Collection("Scene")]
public class SceneTest {
	protected StringWriter log = new StringWriter();
	
	public SceneTest () {
		Console.SetOut(log);
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Screen.width = 1920;
		Scene.Start();
	}
	
	protected void Run (params string[] lines) {
		foreach (string line in lines) {
			Scene.Run(line);
		}
	}
}
