// Stand-in for SOOMLA's KeyValueStorage, a working store in storage.txt next to the program, one key=value a line,
// and for its rewards, which the game only names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Soomla
{
	public static class KeyValueStorage
	{
		static string path = Path.Combine(AppContext.BaseDirectory, "storage.txt");

		static Dictionary<string, string> Read()
		{
			string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
			return lines.Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
		}

		// An unknown key reads as null.
		public static string GetValue(string key)
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : null;
		}

		public static void SetValue(string key, string value)
		{
			Dictionary<string, string> values = Read();
			values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public abstract class Reward { }

	public class BadgeReward : Reward
	{
		public BadgeReward(string id, string name) { }
	}
}
