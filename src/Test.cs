using UnityEngine;

public class Test : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Invoke is queued every frame, so after 2 s these calls repeat each frame.
		Invoke("HideBody", 2);
		Invoke("ShowParticles", 3);
	}
	
	void HideBody()
	{
		// Throws if there is no Body child.
		GameObject GObody = gameObject.transform.FindChild("Body").gameObject;
		GObody.SetActive(false);
	}
	
	void ShowParticles()
	{
		GameObject Particles = gameObject.transform.FindChild("Particles").gameObject;
		Particles.SetActive(true);
	}
}
