/*
 * Shows one object from roles at a time and steps through them in both directions, wrapping at
 * either end. NextRoleSkin and LastRoleSkin move the shared skinID cursor and hand it to
 * ChangeRoleSkin. ChangeRoleSkin hides every other role, sets the chosen one's height to 3 and
 * plays its voice clip 0.25 seconds later.
 */
using UnityEngine;
using System.Collections;

public class RoleSkinCtro : MonoBehaviour {
    public static RoleSkinCtro Instance;
    public Transform[] roles;   //角色们
    int skinID;
    
    /// <summary>
    /// The order of these members matters: the role at index i plays the clip named after the i-th
    /// member, so index 2 plays "rs_jc".
    /// </summary>
    enum RoleSound {rs_bc,re_lc,rs_jc,rs_mc,rs_cc,rs_sc,rs_hc,rs_gc,rs_oc}
    RoleSound EveryRoleSound;

    public void Awake()
    {
        Instance = this;
    }

    void Start () 
    {      
	}
	
	void Update () {
        
	}

    /// <summary>
    /// 上一个角色
    /// </summary>
    public void LastRoleSkin()
    {
        // skinID starts at 0. With four roles, stepping back from 0 wraps to 3.
        skinID--;
        if(skinID<0)
        {
            skinID = roles.Length-1;
        }
        ChangeRoleSkin(skinID);
    }

    /// <summary>
    /// 下一个角色
    /// </summary>  
    public void NextRoleSkin()
    {
        skinID++;
        if (skinID > roles.Length-1)
        {
            skinID = 0;
        }
        ChangeRoleSkin(skinID);
    }

    /// <summary>
    /// 改变角色皮肤
    /// </summary>
    /// <param name="id"></param>
    public void ChangeRoleSkin(int id)
    {
        // Storing id here lets a direct call move the cursor, so later Next and Last calls step
        // from this role.
        skinID = id;
        for (int i = 0; i < roles.Length;i++ )         
        {
            if (i == skinID)
            {
                roles[i].position = new Vector3(roles[i].position.x,3,roles[i].position.z);  //防止触发变小
                roles[i].gameObject.SetActive(true);
                EveryRoleSound = (RoleSound)i;
                StartCoroutine(PlayEveryRoleSound(0.25f, EveryRoleSound));
            }
            else
            {
                roles[i].gameObject.SetActive(false);
            }
        }
    }

    IEnumerator PlayEveryRoleSound(float delay, RoleSound sound)
    {
        yield return new WaitForSeconds(delay);
        // The enum member's name is the sound key passed to the music player.
        Music.Instance().playSound(sound.ToString());
    }
}
