/*
 * Keeps the linked puzzle object inactive on every frame until the player enters this trigger.
 * Entering sets Active and calls EndLevel(true). The backslash key asks the game manager to
 * activate the puzzle.
 */
using UnityEngine;

public class SCR_Trigger_Puzzle : MonoBehaviour {
	
	public GameObject puzzle;
	
	bool Active;
	
	void Awake() {
		puzzle.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Backslash) == true)
		{
			SCR_GameManager.Instance().ActivatePuzzle(puzzle);
		}
		// While Active is false, this undoes any activation of the puzzle on the same frame.
		if(Active == false)
		{
			puzzle.active = false;
		}
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			Active = true;
			SCR_GameManager.Instance().EndLevel(true);
		}
	}
}
