using UnityEngine;

/// <summary>
/// On "NetObj": the panels that tell of a failed request.
/// </summary>
public class NetOBj : MonoBehaviour
{
	public GameObject NetError;
	public GameObject NetErrorWithLogin;
}
