/*
 * Holds mesh renderer references and a flag; both methods have empty bodies.
 */
using UnityEngine;

public class TerrainElement : MonoBehaviour {

    public MeshRenderer[] meshes;

    public bool autoSetOnEnable = true;
    
	void OnEnable () {
	}

    
    public void SetClima(ClimaController.climaTypes type)
    {
    }
}
