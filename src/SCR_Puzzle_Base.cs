/*
 * Base for puzzles: StartPuzzle clears win, and ClosePuzzle hides the object, pauses the game
 * through SCR_GameManager, and ends the level only if a subclass set win.
 */
using UnityEngine;

public abstract class SCR_Puzzle_Base : MonoBehaviour
{
    protected bool win;
    
    void Awake()
    {
	}

    void Update()
    {
    }

    public virtual void StartPuzzle()
    {
        win = false;
    }

    public virtual void EndPuzzle()
    {
        ClosePuzzle();
    }

    public virtual void ClosePuzzle()
    {
        this.gameObject.active = false;

        SCR_GameManager.Instance().Pause();

        if (win)
        {
            SCR_GameManager.Instance().EndLevel(false);
        }
    }

   
}
