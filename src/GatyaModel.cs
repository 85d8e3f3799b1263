using UnityEngine;

/// Class of model for the Gatya page.
public class GatyaModel : MonoBehaviour {

	private GameObject GatyaAnimObject;

	public GatyaModel()
	{
	}
	
	/// <summary>
	/// Unity calls Awake on load. Nothing is set here, so GatyaAnimObject stays null.
	/// </summary>
	void Awake()
	{
	}
}
