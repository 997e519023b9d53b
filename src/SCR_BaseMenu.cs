/*
 * Abstract base for menus, with an empty overridable UpdateMenu hook.
 */
using UnityEngine;

public abstract class SCR_BaseMenu : MonoBehaviour {

    public virtual void UpdateMenu()
    {

    }

}
