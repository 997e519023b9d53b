using UnityEngine;

/// <summary>
/// Adds no behaviour of its own; both overrides only defer to SCR_MenuButton3D.
/// </summary>
public class ResumeButton : SCR_MenuButton3D {

	// Use this for initialization
    public override void Start()
    {
        base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void ShowSubMenu(SCR_MainMenuNavigator nav)
    {
        base.ShowSubMenu(nav);
    }
}
