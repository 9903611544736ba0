/*
 * Serializable pairing of a clima type with its material.
 */
using UnityEngine;

[System.Serializable]
public class ClimaMaterial 
{
	public ClimaController.climaTypes climaType;
	public Material material;
}
