/*
 * Holds two arrays of textures that are assigned in the Inspector.
 */
using UnityEngine;

public class ChangeIconOnStart : MonoBehaviour 
{
	public Texture2D[] iconsEn;
	public Texture2D[] iconsWorld;

	void Awake () 
	{
	}
}
