/*
 * Shows one of four card images, choosing the texture set from the controller's screen-size index.
 * Size indexes 0 to 2 all use the 320 set, 3 to 7 use one set each, and 8 and above use the
 * largest set. Every array needs four entries.
 */
using UnityEngine;

public class SCR_Menu04_CardOverlay : MonoBehaviour 
{
	public Texture[] m_Textures320;
	public Texture[] m_Textures480;
	public Texture[] m_Textures640;
	public Texture[] m_Textures720;
	public Texture[] m_Textures768;
	public Texture[] m_Textures1136x640;
	public Texture[] m_Textures1536;
	
	private int m_ImageIndex;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void SwitchImage(bool next,int SizeIndex)
	{
		if( next )
		{
			m_ImageIndex++;
			// Example: going next from 3 gives 4, which wraps to 0; going back from 0 gives -1,
			// which wraps to 3.
			if( m_ImageIndex > 3)
			{
				m_ImageIndex = 0;
			}
		}
		else
		{
			m_ImageIndex--;
			if( m_ImageIndex < 0)
			{
				m_ImageIndex = 3;
			}
		}
		SwitchImage(m_ImageIndex,SizeIndex);
	}
	public void SwitchImage(int imageIndex,int SizeIndex)
	{
		m_ImageIndex = imageIndex;
		if( SizeIndex <= 2)
		{
			guiTexture.texture = m_Textures320[imageIndex];
		}
		else if( SizeIndex == 3){
			guiTexture.texture = m_Textures480[imageIndex];
		}
		else if( SizeIndex == 4){
			guiTexture.texture = m_Textures640[imageIndex];
		}
		else if( SizeIndex == 5)
		{
			guiTexture.texture = m_Textures720[imageIndex];
		}
		else if( SizeIndex == 6)
		{
			guiTexture.texture = m_Textures768[imageIndex];
		}
		else if( SizeIndex == 7)
		{
			guiTexture.texture = m_Textures1136x640[imageIndex];
		}
		else if( SizeIndex >= 8 )
		{
			guiTexture.texture = m_Textures1536[imageIndex];
		}
	}
}
