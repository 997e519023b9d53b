using UnityEngine;

/***********************************
Menu Button

Base class for menu button
buttons defined as 2d screen space rect and
calls an override function when clicked or otherwise activated
************************************/
public class SCR_Menu04_Button : MonoBehaviour
{
	public SCR_Menu04_Page m_Owner;
	public SCR_Menu04_Controller m_Controller;
	/// <summary>
	/// Screen pixels with a bottom-left origin, the same space as the touch and mouse positions the
	/// controller tests.
	/// </summary>
	public Rect m_ButtonRect;
	public bool m_Debug;
	//Event Functions
	public virtual void Activate(){ Debug.Log("Button "+name+" Activated"); Highlight(false);}
	
	public void SetRect(Rect newRect)
	{
		m_ButtonRect = newRect;
		
		// SetRect tolerates a missing GUITexture; Highlight does not.
		if( guiTexture )
		{
			guiTexture.pixelInset = newRect;
		}
	}
	public void Highlight(bool HL)
	{
		if(HL)
		{
			guiTexture.enabled = true;
		}
		else
		{
			guiTexture.enabled = false;
		}
	}
	/// <summary>
	/// With m_Debug set, the texture is re-shown every frame, overriding Highlight(false).
	/// </summary>
	public void Update()
	{
		if( m_Debug )
		{
			if( guiTexture )
			{
				guiTexture.enabled = true;
			}
		}
	}
}
