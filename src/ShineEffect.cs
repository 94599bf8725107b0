/*
 * Unity component holding shine settings and building an unsaved material from its shader.
 */
using UnityEngine;

public class ShineEffect : MonoBehaviour {
	public float intensity = 0.5f;
	public float agonyTint = 0;
	protected Shader effectShader;
	protected Material effectMaterial;

    void Start() {  
    }
	
	protected void CreateMaterials() {
		effectMaterial = new Material(effectShader);
		// DontSave keeps this runtime material out of saved scenes.
		effectMaterial.hideFlags = HideFlags.DontSave;
    }

	void Update() {

	}
}
