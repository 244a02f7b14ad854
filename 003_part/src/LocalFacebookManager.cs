using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The data FacebookScrollingInterface lists: friends' photos by user id, the score list and the
/// friends list, as Facebook's JSON gives them.
/// </summary>
public class LocalFacebookManager : MonoBehaviour
{
	public static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture>();
	public static List<object> scores = new List<object>();
	public static List<object> friends = new List<object>();
}
