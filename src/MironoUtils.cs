using System.Globalization;
using UnityEngine;

public class MironoUtils {
	/// <summary>
	/// Reads a racer score written as Vector3 text, "(x, y, z)".
	/// </summary>
	public static Vector3 getVector3(string str)
	{
		string[] parts = str.Trim('(', ')', ' ').Split(',');
		return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture),
		                   float.Parse(parts[1], CultureInfo.InvariantCulture),
		                   float.Parse(parts[2], CultureInfo.InvariantCulture));
	}
}
