/*
 * Serializable holders for named int, float or string values, grouped into named arrays tagged
 * with a value type.
 */
using UnityEngine;

[System.Serializable]
public class pref{
	public string name;
	public int Int;
	public float Float;
	public string _String;
}

[System.Serializable]
public class prefArray {
	public string name;
	public valueTypes valueType;
	public pref[] prefs;
	
	public enum valueTypes{
		integer,
		floatingPoint,
		textString
	}
}
