/*
 * Turns device input into game actions such as movement, look, fire, reload, pause and weapon or
 * ammo switching, and is reached through the static Instance accessor. Awake picks the control
 * scheme from the runtime platform and finds the on-screen joystick and tap buttons that the
 * mobile branches read. On PC, a connected gamepad replaces the mouse and keyboard axes but only
 * adds to the buttons. While paused, every getter except GetPause returns zero or false.
 */
using UnityEngine;

public class SCR_InputManager : MonoBehaviour 
{
	private SCR_Joystick m_MoveStick;
	private SCR_TapButton m_FireButton;
	private SCR_TapButton m_ReloadButton;
	private SCR_TapButton m_PauseButton;
	private SCR_TapButton m_SwitchButton;
	private SCR_TapButton m_SwitchAmmoButton;
	
	/// <summary>
	/// Awake overwrites this only on iPhone and Android players; on other platforms the serialized
	/// value stays.
	/// </summary>
	public eControlSchemes m_controlScheme; //Control Type

	private bool m_Paused;

	static private SCR_InputManager s_Instance = null;
	
	/// <summary>
	/// This flag is per object, so each manager's first Initialize overwrites s_Instance; with two
	/// managers, the last one to run Awake wins.
	/// </summary>
	private bool m_Initialized;
	
	/// <summary>
	/// Returns x as strafe and z as forward, with y left at zero; returns the zero vector while
	/// paused.
	/// </summary>
	public Vector3 GetMove()
	{	
		Vector3 Vect = new Vector3();
		if ( !m_Paused )
		{
			switch( m_controlScheme )
			{
			case eControlSchemes.eCS_PC:
				Vect.x = Input.GetAxis("HorizontalPC");
				Vect.z = Input.GetAxis("VerticalPC");
				
				//if controller plugged in, override normal PC
				if( Input.GetJoystickNames().Length > 0)
				{
					// Any reported joystick name counts as a connected controller, and its left
					// stick then replaces the keyboard axes outright instead of adding to them.
					Vect.x = Input.GetAxis("Ctlr_leftX");
					Vect.z = Input.GetAxis("Ctlr_leftY");
				}
				break;
			case eControlSchemes.eCS_iOS:
				// The stick's 2D y feeds world z, the same axis that VerticalPC drives on PC.
				Vect.x = m_MoveStick.GetPosition().x;
				Vect.y = 0;
				Vect.z = m_MoveStick.GetPosition().y;
				break;
			case eControlSchemes.eCS_Android:
				Vect.x = m_MoveStick.GetPosition().x;
				Vect.y = 0;
				Vect.z = m_MoveStick.GetPosition().y;
				break;
			}
		}
			
		return Vect;
	}
	
	/// <summary>
	/// Only the PC scheme produces look input; iOS and Android always get the zero vector.
	/// </summary>
	public Vector3 GetLook()
	{	
		Vector3 Vect = new Vector3();
		if ( !m_Paused )
		{
			switch( m_controlScheme )
			{
			case eControlSchemes.eCS_PC:
				Vect.x = Input.GetAxis("Mouse X");
				Vect.y = Input.GetAxis("Mouse Y");
				
				if(Input.GetJoystickNames().Length > 0)
				{
					Vect.x = Input.GetAxis("Ctlr_rightX");
					Vect.y = Input.GetAxis("Ctlr_rightY");
				}
				break;
			
			}
		}
		return Vect;
	}
	
	public bool GetFire()
	{
		bool bFire = false;
		if ( !m_Paused )
		{
			switch( m_controlScheme )
			{
				case eControlSchemes.eCS_PC:
					bFire = Input.GetMouseButton(0);
						
					if(Input.GetJoystickNames().Length > 0)
					{
						// Both triggers share one axis: fire needs exactly +1 and GetAltFire needs
						// exactly -1, so a partly pulled trigger reports neither.
						if( Input.GetAxis("Ctlr_triggers") == 1)
						{
							bFire = true;
						}
					}
					break;
				case eControlSchemes.eCS_iOS:
					bFire = m_FireButton.IsFingerDown();
					break;
				case eControlSchemes.eCS_Android:
					bFire = m_FireButton.IsFingerDown();
					break;
			}
		}
		return bFire;
	}
	
	public bool GetAltFire()
	{
		bool bFire = false;
		if ( !m_Paused )
		{
			switch( m_controlScheme )
			{
				case eControlSchemes.eCS_PC:
					bFire = Input.GetMouseButton(1);
					if(Input.GetJoystickNames().Length > 0)
					{
						if( Input.GetAxis("Ctlr_triggers") == -1)
						{
							bFire = true;
						}
					}
					break;
				case eControlSchemes.eCS_iOS:
					// Reads the same button as GetSwitchAmmo, so on mobile one press reports both
					// alt fire and an ammo switch.
					bFire = m_SwitchAmmoButton.IsFingerDown();
					break;
				case eControlSchemes.eCS_Android:
					bFire = m_SwitchAmmoButton.IsFingerDown();
					break;
			}
		}
		return bFire;
	}
	
	public bool getReload()
	{
		bool bReload = false;
		if( !m_Paused)
		{
			switch( m_controlScheme )
			{
				case eControlSchemes.eCS_PC:
					// GetKeyDown is true only on the frame the key is pressed, while firing reads
					// held buttons and weapon switching uses the held GetKey.
					bReload = Input.GetKeyDown(KeyCode.R);
					if(Input.GetJoystickNames().Length > 0)
					{
						if( Input.GetAxis("Ctlr_X") == 1)
						{
							bReload = true;
						}
					}
					break;
				case eControlSchemes.eCS_iOS:
					bReload = m_ReloadButton.IsFingerDown();
					break;
				case eControlSchemes.eCS_Android:
					bReload = m_ReloadButton.IsFingerDown();
					break;
			}
		}
		return bReload;
	}

	/// <summary>
	/// Ignores m_Paused, so the pause input still works while the game is paused.
	/// </summary>
	public bool GetPause()
	{
		bool bPause = false;
		switch( m_controlScheme )
		{
		case eControlSchemes.eCS_PC:
			bPause = Input.GetKeyDown(KeyCode.P);
			if(Input.GetJoystickNames().Length > 0)
			{
				if( Input.GetAxis("Ctlr_Start") == 1)
				{
					bPause = true;
				}
			}
			break;
		case eControlSchemes.eCS_iOS:
			bPause = m_PauseButton.IsFingerDown();
			m_PauseButton.ResetJoystick();
			break;
		case eControlSchemes.eCS_Android:
			bPause = m_PauseButton.IsFingerDown();
			m_PauseButton.ResetJoystick();
			break;
		}
		return bPause;
	}
	
	public bool GetSwitchWeapon()
	{
		bool bSwitch = false;
		if ( !m_Paused )
		{
			switch( m_controlScheme )
			{
				case eControlSchemes.eCS_PC:
					bSwitch = Input.GetKey(KeyCode.Alpha1);
					if(Input.GetJoystickNames().Length > 0)
					{
						if( Input.GetAxis("Ctlr_Y") == 1)
						{
							bSwitch = true;
						}
					}
					break;
				case eControlSchemes.eCS_iOS:
					bSwitch = m_SwitchButton.IsFingerDown();
					break;
				case eControlSchemes.eCS_Android:
					bSwitch = m_SwitchButton.IsFingerDown();
					break;
			}
		}
		return bSwitch;
	}
	
	public bool GetSwitchAmmo()
	{
		bool bSwitch = false;
		if ( !m_Paused )
		{
			switch( m_controlScheme )
			{
				case eControlSchemes.eCS_PC:
					bSwitch = Input.GetKeyDown(KeyCode.Alpha2);
						if(Input.GetJoystickNames().Length > 0)
						{
						if( Input.GetAxis("Ctlr_B") == 1)
						{
							bSwitch = true;
						}
					}
					break;
				case eControlSchemes.eCS_iOS:
					bSwitch = m_SwitchAmmoButton.IsFingerDown();
					break;
				case eControlSchemes.eCS_Android:
					bSwitch = m_SwitchAmmoButton.IsFingerDown();
					break;
			}
		}
		return bSwitch;
	}
	
	public void Pause(bool pause)
	{
		m_Paused = pause;
	}

	void Awake()
	{
		Initialize();
		
		m_Paused = false;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			m_controlScheme = eControlSchemes.eCS_iOS;
		}
		else if ( Application.platform == RuntimePlatform.Android )
		{
			m_controlScheme = eControlSchemes.eCS_Android;
		}
		
		// These lookups run on every platform; each named object needs the matching component, or
		// GetComponent on a null Find result throws.
		m_MoveStick = GameObject.Find("Joystick_Left").GetComponent<SCR_Joystick>();
		m_FireButton = GameObject.Find("Button_Fire").GetComponent<SCR_TapButton>();
		m_ReloadButton = GameObject.Find("Button_Reload").GetComponent<SCR_TapButton>();
		m_PauseButton = GameObject.Find("Button_Pause").GetComponent<SCR_TapButton>();
		m_SwitchButton = GameObject.Find("HUD_WeaponSilhouette").GetComponent<SCR_TapButton>();
		m_SwitchAmmoButton = GameObject.Find("Button_AmmoType").GetComponent<SCR_TapButton>();
	}	
	
	public void Initialize()
	{
		// Makes repeat calls, such as Awake followed by the explicit call in Instance, into
		// no-ops.
		if ( !m_Initialized )
		{
		    // Assign singleton.
		    s_Instance = this;
		
		    m_Initialized = true;
		} 
	}
	
	/// <summary>
	/// Returns the cached manager; failing that, the component on an object named MAN_InputManager;
	/// failing that, a newly created object with that name and a fresh component.
	/// </summary>
	public static SCR_InputManager Instance()
	{
	    if (s_Instance == null)
	    {
		    bool Create = false;
		    GameObject manager = GameObject.Find("MAN_InputManager");
		    if ( manager == null )
		    {
		        Create = true;
		    }
		    else
		    {
		        s_Instance =  manager.GetComponent<SCR_InputManager>();
		        if( s_Instance == null )
		        {
		            Create = true;
		        }
		    }
		
		    //create if null
		    if ( Create)
		    {
		        GameObject PrefabManager = new GameObject();
		        PrefabManager.name = "MAN_InputManager";
		        // AddComponent runs Awake on the new component, and Awake already calls
		        // Initialize, so the call below only hits the guard.
		        s_Instance = PrefabManager.AddComponent<SCR_InputManager>();

		        s_Instance.Initialize();
		    }
	    }
	    return s_Instance;
	}	
}
