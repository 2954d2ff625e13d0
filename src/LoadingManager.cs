using UnityEngine;

/// <summary>
/// The Loading scene's script: callers load the Loading scene, then set SceneName in the same frame.
/// </summary>
public class LoadingManager : MonoBehaviour 
{
	public static string SceneName;

	void Start () 
	{
		Application.LoadLevel(SceneName);
	}
}
