using UnityEngine;

public class SCR_HitObject : MonoBehaviour
{
	public Texture[] m_Textures;
	
	// Puts a random one of the textures on the decal
	public void SetTexture()
	{
		renderer.material.mainTexture = m_Textures[Random.Range(0, m_Textures.Length)];
	}
}
