// A working replacement of the PreviewLabs PlayerPrefs script: the values are kept in a file under
// Application.persistentDataPath, read on first use and written by Flush.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace PreviewLabs {
	public static class PlayerPrefs {
		private static Dictionary<string, float> values;
		private static string fileName;
		
		// Reads the file again when the data path has changed.
		private static Dictionary<string, float> Values () {
			string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (path != fileName) {
				fileName = path;
				values = new Dictionary<string, float>();
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						int split = line.LastIndexOf('=');
						values[line.Substring(0, split)] = float.Parse(line.Substring(split + 1), CultureInfo.InvariantCulture);
					}
				}
			}
			return values;
		}
		
		public static float GetFloat (string key) {
			float value;
			Values().TryGetValue(key, out value);
			return value;
		}
		
		public static void SetFloat (string key, float value) {
			Values()[key] = value;
		}
		
		public static void Flush () {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, float> pair in Values()) {
				lines.Add(pair.Key + "=" + pair.Value.ToString("R", CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(fileName, lines);
		}
	}
}
