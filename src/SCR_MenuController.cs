/*
 * Drives the menu rig. It slides along z between two map positions, sends touch and mouse hits to
 * menu buttons, and toggles a menu mode that disables button colliders. Update moves toward the
 * selected map and sets m_Moving, and FixedUpdate refuses to activate buttons while that is true.
 * Buttons call SwitchMap and EnterExitMenu.
 */
using UnityEngine;

public class SCR_MenuController : MonoBehaviour {

    public float m_MoveSpeed;
    private bool m_CurrentMap;
    private bool m_Moving;
    public bool m_InMenu = false;
    private Vector3 m_MapPos_A;
    private Vector3 m_MapPos_B;

    public SCR_MenuButton02[] m_Buttons;

    public Vector3 m_MaxBob;
    public float m_BobSpeed;
    private Vector3 m_BobDir;

    private Vector3 m_OrigBobPos;

	// Use this for initialization
	void Start () {
        m_BobDir.x = 1;
        m_BobDir.y = 1;
        m_BobDir.z = 0;

        m_OrigBobPos = transform.position;

        GameObject pInv = GameObject.Find("PlayerInventory");
        if (pInv == null)
        {
            // The prefab is loaded only when no object with this name exists, and renaming it
            // drops the "(Clone)" suffix so later Find calls match.
            pInv = (GameObject)Instantiate(Resources.Load("Prefabs/Menu/PlayerInventory"));
            pInv.name = "PlayerInventory";
        }
      
        // Trigger positions for sliding between maps
        m_MapPos_A = transform.position;
        m_MapPos_B = m_MapPos_A;
        // Map B lies 100 units lower on z, and a false m_CurrentMap selects map A.
        m_MapPos_B.z = m_MapPos_B.z - 100.0f;
      
        // Init map triggers
        m_CurrentMap = false; 
        m_InMenu = false;
        m_Moving = false;
	}
	
	// Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            EnterExitMenu(!m_InMenu);
        }

        // Determine If In Motion
        if (m_CurrentMap == false)
        {
            // Motion stops only once z reaches or passes the target, so the final position can lie
            // up to one frame's step beyond it.
            if (transform.position.z < m_MapPos_A.z)
            {
                transform.position += (Vector3.forward * m_MoveSpeed) * Time.deltaTime;
                m_Moving = true;
            }
            else { m_Moving = false; } 
        }
        else
        {
            if (transform.position.z > m_MapPos_B.z)
            {
                transform.position -= (Vector3.forward * m_MoveSpeed) * Time.deltaTime;
                m_Moving = true;
            }
            else { m_Moving = false; } 
        }
	}

    void FixedUpdate()
    {
        // Touch is read only with exactly one finger down and the rig at rest, and the button is
        // looked up on the parent of the hit collider.
        if (Input.touchCount == 1 && m_Moving == false)
        {
            Ray ray = Camera.mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                SCR_MenuButton02 button = hit.transform.parent ? hit.transform.parent.GetComponent<SCR_MenuButton02>() : null;

                if (button)
                {
                    button.Activate(this);
                }
            }
        }

        Ray newRay = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit newHit;

        if (Physics.Raycast(newRay, out newHit))
        {
            if (m_Moving == false)
            {
                SCR_MenuButton02 button = newHit.transform.parent ? newHit.transform.parent.GetComponent<SCR_MenuButton02>() : null;
                // Mouse hits also accept a button on the hit object itself when its parent has
                // none.
                if (button == null) { button = newHit.transform.GetComponent<SCR_MenuButton02>(); }

                if (button)
                {
                    button.Activate(this);
                }

            }
        }
    }

    public void EnterExitMenu(bool enter)
    {
        if (enter)
        {
            m_InMenu = true;

            // Disable Input Control for ALL Buttons
            for (int i = 0; i < m_Buttons.Length; i++)
            {
                // Each button's first child must carry its collider; raycasts skip disabled
                // colliders, so buttons cannot be hit while in menu mode.
                m_Buttons[i].transform.GetChild(0).collider.enabled = false;
            }
        }
        else
        {
            m_InMenu = false;

            // Enable Input Control for ALL Buttons
            for (int i = 0; i < m_Buttons.Length; i++)
            {
                m_Buttons[i].transform.GetChild(0).collider.enabled = true;
            }
        }
    }

	public void SwitchMap () {
        // Toggle Map Status
        m_CurrentMap = !m_CurrentMap;
	}
}
