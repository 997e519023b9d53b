/*
 * Turns one new touch, or a left click, into a ray from the main camera and opens the submenu of
 * any SCR_MenuButton3D it hits. Once ShowSubMenu sets m_InMenu, all input here is ignored.
 */
using UnityEngine;

public class SCR_MainMenuNavigator : MonoBehaviour
{
	public bool m_InMenu = false;
	
	void Update()
	{
		if (m_InMenu)
		{
			return;
		}
		
		Vector3 pos;
		if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			pos = Input.GetTouch(0).position;
		}
		else if (Input.GetMouseButtonDown(0))
		{
			pos = Input.mousePosition;
		}
		else
		{
			return;
		}
		
		// Which 3D button was pressed
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(pos), out hit))
		{
			SCR_MenuButton3D button = hit.collider.GetComponent<SCR_MenuButton3D>();
			if (button)
			{
				button.ShowSubMenu(this);
			}
		}
	}
}
