/*
 * Recycles a fixed pool of decal objects. Awake instantiates m_MaxDecals copies of m_DecalObj, and
 * PlaceDecal moves them in turn onto the surface a raycast hit, wrapping to the first slot so the
 * oldest decal is reused. A separate queue takes any object through Enqueue, and Update destroys
 * the earliest ones while the queue holds more than m_MaxDecals. Instance() finds or creates the
 * shared manager by the object name MAN_DecalManager.
 */
using UnityEngine;
using System.Collections;

public class SCR_DecalManager : MonoBehaviour 
{
	private static SCR_DecalManager s_Instance = null;
	private bool m_Initialized = false;
	int m_CurrentDecal;

	public int m_MaxDecals;
	
	Queue decalQueue;
	SCR_HitObject[] m_Decals;
	public GameObject m_DecalObj;

	// Use this for initialization
	void Awake () 
	{
		Initialize (); 
		// The capacity is only a starting size; the queue can grow past it until Update trims it.
		decalQueue = new Queue(m_MaxDecals);
		m_CurrentDecal  = 0;
		m_Decals = new SCR_HitObject[m_MaxDecals];

		for(int i = 0; i < m_MaxDecals; ++i)
		{
			GameObject decal = (GameObject)Instantiate(m_DecalObj);
			m_Decals[i] = decal.GetComponent<SCR_HitObject>();
		}
	}

	void Update()
	{
		// With m_MaxDecals at 10 and 12 queued objects, the two enqueued first are destroyed this
		// frame.
		while(decalQueue.Count > m_MaxDecals)
		{
			GameObject extra = (GameObject)decalQueue.Dequeue();
			Destroy(extra);
		}
	}

	public void Enqueue(GameObject obj)
	{
		decalQueue.Enqueue(obj);
	}

	public void PlaceDecal(Transform prnt, RaycastHit hit)
	{
		// A pool of size zero returns here so slot 0 is never read.
		if(m_Decals.Length == 0)
		{
			return;
		}

		// A slot is null if its decal was destroyed or the prefab lacked SCR_HitObject; a fresh
		// copy is made for it.
		if(m_Decals[m_CurrentDecal] == null)
		{
			Debug.Log("new decal");
			GameObject decalObj = (GameObject)Instantiate(m_DecalObj);
			m_Decals[m_CurrentDecal] = decalObj.GetComponent<SCR_HitObject>();
		}

		// Place the decal on the object it hit
		m_Decals[m_CurrentDecal].transform.parent = prnt;
		m_Decals[m_CurrentDecal].transform.position = hit.point;
		// Orient it to the surface of the object it hit
		m_Decals[m_CurrentDecal].transform.forward = hit.normal;
		// Set the texture randomly
		m_Decals[m_CurrentDecal].SetTexture();
		// Round-robin: with three slots the index runs 0, 1, 2, 0, so the fourth hit moves the
		// first decal.
		m_CurrentDecal++;
		if(m_CurrentDecal >= m_MaxDecals)
		{
			m_CurrentDecal = 0;
		}
	}

	public void Initialize()
	{
		if(!m_Initialized)
		{
			s_Instance = this;
			m_Initialized = true;
		}
	}
	
	public static SCR_DecalManager Instance()
	{
		// Create the decal manager
		if(s_Instance == null)
		{
			bool create = false;
			GameObject manager = GameObject.Find("MAN_DecalManager");
			if(manager == null) 
			{
				create = true;
			}
			else
			{
				s_Instance = manager.GetComponent<SCR_DecalManager>(); 
				if(s_Instance == null)
				{
					create = true;
				}
			}
			
			if(create)
			{
				s_Instance = new GameObject("MAN_DecalManager").AddComponent<SCR_DecalManager>();
				s_Instance.Initialize();
			}
		}
		
		return s_Instance;
	}
}
