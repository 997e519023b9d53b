using UnityEngine;

/// <summary>
/// Slides its first child along the y axis by m_DoorSpeed per second to open, and back down to
/// close. It keeps a count of the player and enemies inside the trigger. It also switches the two
/// room objects on and off depending on which side the player leaves from.
/// </summary>
public class SCR_Door : MonoBehaviour {
	
	//the portion of the door that we move down to open it
	private 	GameObject	m_door;
	
	//room setters
	public		GameObject	m_RoomToShow_A;
	public		GameObject	m_RoomToShow_B;
	
	//whether or not we are trying to slide the door
	private 	bool	m_Open;
	
	//if the door is actually open or not open
	private		bool	m_IsOpen;
	
	//whether we are in 'current room'
	private		bool	m_CurrentRoom;
	
	//the position of the door when it's closed
	private 	float	m_ClosedPos;
	
	//position of the door when it's opened
	public		float	m_OpenPos;
	
	//how fast to open the door
	public		float	m_DoorSpeed;
	
	//the position of the player
	private 	Vector3 	m_PlayerPos;
	
	//the speed of the door
	private 	Vector3 	m_DoorSpeedVec;
	
	//the normal of the door
	private 	Vector3		m_ForToCheck;
	
	//the Dot product that the player most recently gave
	private		float		player_Dot;
	
	//array of audio
	public 	AudioClip	m_OpenCloseNoise;
	
	public	AudioClip	m_PreOpen;
	
	int		 m_NumInTrigger;
	
	// Use this for initialization
	void Start () 
	{ 	
		m_ForToCheck = transform.forward;
			
		m_CurrentRoom = true;
		
		m_Open = false;
		
		m_IsOpen = false;
		
		m_door = transform.GetChild(0).gameObject;
		
		// The closed height comes from this object's y, but FixedUpdate compares it against the
		// child's y, so the child should start at the same height as its parent.
		m_ClosedPos = transform.position.y;
		
		m_DoorSpeedVec = Vector3.zero;
		
		// Speed is copied once here, so changing m_DoorSpeed after Start has no effect.
		m_DoorSpeedVec.y = m_DoorSpeed;
		
		// m_OpenPos is set in the inspector as an offset and becomes an absolute height here;
		// closed at y 2 with an offset of 3 opens at y 5.
		m_OpenPos += m_ClosedPos;
		
		// Only room A starts visible.
		if(m_RoomToShow_B)
		{
			m_RoomToShow_B.SetActiveRecursively(false);
		}
	}
	
	void FixedUpdate () 
	{
		//and do the open animation
		if(m_Open == true && m_IsOpen == false)
		{
			// Moves by units per second independent of the physics rate; the stop test uses >=
			// because a step can overshoot m_OpenPos.
			m_door.transform.position += m_DoorSpeedVec * Time.fixedDeltaTime;
			
			if(m_door.transform.position.y >= m_OpenPos)
			{
				m_IsOpen = true;
			}
		}
		//do the closed animation if we want to close
		else if(m_Open == false && m_IsOpen == true)
		{
			m_door.transform.position -= m_DoorSpeedVec * Time.fixedDeltaTime;
			
			// Once shut, the room on the far side of the player is hidden: B while m_CurrentRoom
			// is true, otherwise A.
			if(m_door.transform.position.y <= 	m_ClosedPos)
			{
				m_IsOpen = false;
				//shut off the level we dont need because it's closed
				if(m_CurrentRoom == true)
				{
					if(m_RoomToShow_B)
					{
						m_RoomToShow_B.SetActiveRecursively(false);
					}
				}
				else
				{
					if(m_RoomToShow_A)
					{
						m_RoomToShow_A.SetActiveRecursively(false);
					}
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		//if it's the player
		if(col.tag == "Player")
		{
			//then save their position
			m_PlayerPos = col.transform.position;
		
			//compute the dot product so we can test for later
			player_Dot = Vector3.Dot(m_ForToCheck, (m_PlayerPos - transform.position).normalized);
			
			Open();
			
			//turn on the level
			if(m_CurrentRoom == true)
			{
				if(m_RoomToShow_B)
				{
					m_RoomToShow_B.SetActiveRecursively(true);
				}
			}
			else
			{
				if(m_RoomToShow_A)
				{
					m_RoomToShow_A.SetActiveRecursively(true);
				}
			}
		}
		
		if(col.tag == "Enemy")
		{
			SCR_Enemy_Base m = col.gameObject.GetComponent<SCR_Enemy_Base>();
			
			if(m)
			{
				m.m_IsInDoor = true;
				m.m_DoorDot = Vector3.Dot(m_ForToCheck, (m.transform.position - transform.position).normalized);
				
				// The enemy is detached from its parent so it stays in world space while passing
				// through.
				m.transform.parent = null;
				Open();
			}
		}
	}
	
	//when an object leaves the door
	void OnTriggerExit(Collider col)
	{
		//if it's the player
		if(col.tag == "Player")
		{
			//then save their this positon in this set
			m_PlayerPos = col.transform.position;
			
			//compure there Dot product an see if they are on the inside or the outside
			float ex_dot = Vector3.Dot(m_ForToCheck, (m_PlayerPos - transform.position).normalized);
			
			//test to see if they are on the same side as the one we were on when entered
			if(Mathf.Sign(ex_dot) == Mathf.Sign(player_Dot))
			{
				//if they were on the same side, don't change the 'current room' bool
			}
			else
			{
				//if they are NOT on the same side, then THIS time around
				//they will be in the other room
				m_CurrentRoom = !m_CurrentRoom;
			}
			
			Close();
		}
		
		if(col.tag == "Enemy")
		{
			SCR_Enemy_Base enemy = col.gameObject.GetComponent<SCR_Enemy_Base>();
			
			// Only enemies flagged on entry decrement the count, matching the increment done in
			// OnTriggerEnter.
			if(enemy && enemy.m_IsInDoor)
			{
				Close();
			}
		}
	}
	
	void Open()
	{
		m_Open = true;
		// Clearing m_IsOpen restarts the opening branch from wherever the door currently is, even
		// mid-close.
		m_IsOpen = false;
		audio.PlayOneShot(m_PreOpen);
		audio.PlayOneShot(m_OpenCloseNoise);
		
		
		// Every Open adds one occupant; the door shuts only when the matching Close calls bring
		// this back to zero.
		m_NumInTrigger ++;
	}
	void Close()
	{
		m_NumInTrigger --;
		if(m_NumInTrigger == 0)
		{
			m_Open = false;
			// The closing branch in FixedUpdate needs m_Open false and m_IsOpen true, so this is
			// set even if the door never reached fully open.
			m_IsOpen = true;
			audio.PlayOneShot(m_OpenCloseNoise);
		}
	}

}
