/*
 * Turns per-frame input from the SCR_InputManager singleton into player actions: body and camera
 * look, firing, grenade throws, reloading and weapon cycling. Touch look runs apart from Update,
 * in CalcLook on an InvokeRepeating timer, and CalcLook also clamps camera pitch for every scheme.
 * Update only stores the world-space movement direction, and FixedUpdate applies it to the
 * rigidbody and bobs the camera. m_CurrentWeapon is shared with SCR_PlayerStats, whose
 * SwitchWeapon assigns it, and the stats component must sit on the same object.
 */
using UnityEngine;

public class SCR_PlayerControl : MonoBehaviour
{
    public float m_MovementSpeed;
    public float m_MaxMoveSpeed;
    public Vector2 m_LookSpeed;
    public SCR_Weapon_Base m_CurrentWeapon;

    public SCR_TapButton m_Switch;
    /// <summary>
    /// Repeat interval in seconds for CalcLook; it also scales each touch delta, so the look per
    /// tick is proportional to it.
    /// </summary>
    private float m_lookTime = .002f;
    public float m_MaxLook = -1;
    private Camera m_Camera;
    private Vector3 m_MovementDirection;
    private SCR_PlayerStats m_Stats;
    public GUIText debugGui;
    private float lookMod;
    private float lookAngle;
    public float m_CamBobHeight;
    public float m_CamBobSpeed;
    private float m_CamBobStart;
    private float m_CamBobDir;
    public bool m_Paused;
    public bool m_CanControl = true;

    //Grenade
    public GameObject m_Grenade;
    public int m_ThrowForce;
    /// <summary>
    /// Touch look region, set in Start: x from half the screen width rightward and y up to three
    /// quarters of the height, with Unity touch coordinates measured from the bottom-left.
    /// </summary>
    private Vector2 m_LookBox;
    /// <summary>
    /// Index into m_Stats.m_Weapons, advanced on each switch press and wrapped to 0.
    /// </summary>
    private int weaponNo;

    /// <summary>
    /// Edge flags: an action fires once per press and rearms only when its input reads false.
    /// </summary>
    private bool canSwitch;
    private bool canSwitchAmmo;
    private bool m_GrenadeWasThrown;

    /// <summary>
    /// Camera's starting local rotation, restored when Space is pressed.
    /// </summary>
    private Quaternion m_CamDefault;
    private Vector2 cachedTouchPos;


	void Start ()
    {
        m_Paused = false;
        m_LookBox.x = Screen.width * 0.5f;
        m_LookBox.y = Screen.height * 0.75f;
        m_Stats = this.gameObject.GetComponent<SCR_PlayerStats>();
        m_MovementDirection = Vector3.zero;
        m_Camera = this.transform.GetComponentInChildren<Camera>();
        m_CamBobStart = m_Camera.transform.localPosition.y;
        m_CamBobDir = 1;

        m_CamDefault = m_Camera.transform.localRotation;

        // Android and Windows both double the inspector look speed; other schemes keep it
        // unchanged.
        if (SCR_InputManager.Instance().m_controlScheme == eControlSchemes.eCS_Android)
        {
            m_LookSpeed *= 2;
        }
        else if (SCR_InputManager.Instance().m_controlScheme == eControlSchemes.eCS_Windows)
        {
            m_LookSpeed *= 2;
        }

        this.InvokeRepeating("CalcLook", 0, m_lookTime);
    }

    void Update()
    {
        if (m_CanControl)
        {
            if (Input.GetKeyDown(KeyCode.Space))
                m_Camera.transform.localRotation = m_CamDefault;

            SCR_InputManager iMan = SCR_InputManager.Instance();

            if (iMan.m_controlScheme == eControlSchemes.eCS_Windows)
            {
                transform.RotateAround(Vector3.up, iMan.GetLook().x * m_LookSpeed.x * Time.deltaTime);
                lookAngle = iMan.GetLook().y * m_LookSpeed.y * Time.deltaTime;
                m_Camera.transform.RotateAround(transform.right, -lookAngle);
            }

            // Local input is turned into world space with the body's facing, so forward input
            // follows where the player looks; FixedUpdate consumes it.
            m_MovementDirection = iMan.GetMove();
            m_MovementDirection = this.transform.TransformDirection(m_MovementDirection);

            if (iMan.GetFire())
            {
                // On iOS and Android, firing is blocked while the movement magnitude exceeds 0.1;
                // other schemes fire whenever the fire input is true.
                if (!((iMan.m_controlScheme == eControlSchemes.eCS_iOS || iMan.m_controlScheme == eControlSchemes.eCS_Android) && Mathf.Abs(m_MovementDirection.magnitude) > 0.1f))
                    m_CurrentWeapon.Fire();
            }

            if (iMan.GetAltFire())
            {
                // One grenade per press: it spawns one unit ahead of the weapon and is pushed
                // along its forward by m_ThrowForce; the flag clears only once alt fire is
                // released.
                if (!m_GrenadeWasThrown)
                {
                    GameObject obj = Instantiate(m_Grenade, m_CurrentWeapon.transform.position + m_CurrentWeapon.transform.forward, m_CurrentWeapon.transform.rotation) as GameObject;
                    obj.rigidbody.AddForce(m_CurrentWeapon.transform.forward * m_ThrowForce);
                    m_GrenadeWasThrown = true;
                }
            }
            else
                m_GrenadeWasThrown = false;

            if (iMan.getReload())
            {
                m_CurrentWeapon.StartReloading();
            }

            if (iMan.GetSwitchWeapon())
            {
                if (canSwitch)
                {
                    // Cycling with three weapons: weaponNo 2 becomes 3, which fails the length
                    // check and wraps to 0.
                    weaponNo++;
                    if (weaponNo >= m_Stats.m_Weapons.Length)
                        weaponNo = 0;

                    m_Stats.SwitchWeapon(weaponNo);

                    canSwitch = false;
                }
            }
            else
            {
                canSwitch = true;
            }

            if (iMan.GetSwitchAmmo())
            {
                // An ammo switch press only consumes the edge flag; no ammo change happens here.
                if (canSwitchAmmo)
                {

                    canSwitchAmmo = false;
                }
            }
            else
            {
                canSwitchAmmo = true;

            }
        }
    }

    /// <summary>
    /// Uses the first touch in the look region that is moving; it yaws the body and pitches the
    /// camera, and the pitch clamp below runs on every tick, even with no touch.
    /// </summary>
    private void CalcLook()
    {
        if (!m_Paused && (Input.touchCount > 0))
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.position.x >= m_LookBox.x)
                {
                    if (touch.position.y <= m_LookBox.y)
                    {
                        if (touch.phase == TouchPhase.Moved)
                        {
                            lookMod = 1.0f;
                            if (m_CurrentWeapon.HasTarget())
                            {
                                // While the weapon reports a target, touch look runs at a quarter
                                // speed.
                                lookMod = 0.25f;

                            }

                            // Example: deltaPosition.x 50, m_lookTime 0.002 and m_LookSpeed.x 10
                            // give 1.0, or 0.25 with a target.
                            lookAngle = touch.deltaPosition.x * m_lookTime * m_LookSpeed.x;
                            transform.RotateAround(Vector3.up, lookAngle * lookMod);

                            float lookY = -(touch.deltaPosition.y * m_lookTime) * m_LookSpeed.y * lookMod;

                            // Pitch change is limited to ±0.1 per tick, however fast the finger
                            // moves.
                            if (lookY > 0.1f) lookY = 0.1f;
                            if (lookY < -0.1) lookY = -0.1f;
                            m_Camera.transform.RotateAround(transform.right, lookY);

                            break;
                        }
                    }
                }
            }
        }

        // Clamps the quaternion's raw x component; for a rotation purely about local x, x is the
        // sine of half the angle, so 0.3 allows about 35 degrees up or down.
        Quaternion rot = m_Camera.transform.localRotation;
        if (rot.x > 0.3f) rot.x = 0.3f;
        else if (rot.x < -0.3f) rot.x = -0.3f;
        m_Camera.transform.localRotation = rot;
    }

    private void FixedUpdate()
    {
        // Movement stays horizontal, and normalizing makes diagonal input no faster; example:
        // m_MovementSpeed 250 with a 0.02 fixed step gives 5 units per second.
        m_MovementDirection.y = 0;
        rigidbody.velocity = m_MovementDirection.normalized * m_MovementSpeed * Time.fixedDeltaTime;

        // While moving, the camera climbs or sinks at m_CamBobSpeed per second and reverses once
        // it is more than m_CamBobHeight from its start height; when movement stops, the camera
        // keeps its current offset.
        if (m_MovementDirection.magnitude > 0.1f)
        {
            m_Camera.transform.localPosition = new Vector3(m_Camera.transform.localPosition.x, m_Camera.transform.localPosition.y + m_CamBobSpeed * Time.fixedDeltaTime * m_CamBobDir, m_Camera.transform.localPosition.z);
            if ((Mathf.Abs(m_Camera.transform.localPosition.y - m_CamBobStart) > m_CamBobHeight))
            {
                m_CamBobDir *= -1;
            }
        }
    }
}
