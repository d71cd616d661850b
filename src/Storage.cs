/*
 * Wraps Soomla's string-based KeyValueStorage with int and string accessors and stores ints as
 * their decimal text.
 */
using UnityEngine;
using Soomla;
public class Storage : MonoBehaviour {

	internal static void SetInt(string key,int value)
	{
		KeyValueStorage.SetValue(key,value.ToString());
	}
	internal static void SetString(string key,string value)
	{
		KeyValueStorage.SetValue(key,value);
	}

	internal static int GetInt(string key)
	{
		int i;
		// Any value that fails to parse, including a missing one, yields 0.
		if (int.TryParse(KeyValueStorage.GetValue(key),out i))
		{
			return i;
		}
		return 0;
	}

	internal static string GetString(string key)
	{
		return KeyValueStorage.GetValue(key);
	}

}
