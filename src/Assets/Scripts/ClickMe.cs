using UnityEngine;

public class ClickMe : MonoBehaviour
{

    public RoleAniCtro roleAniCtro;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity calls this when the mouse is released over this object's collider. roleAniCtro must be
    /// assigned.
    /// </summary>
    public void OnMouseUp()
    {
        roleAniCtro.OnMouseUp();
    }
}
