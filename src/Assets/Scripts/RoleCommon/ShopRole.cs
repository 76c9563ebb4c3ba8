/*
 * Shop character that StageManager spawns along the road. SetRoleID shows only the model in roles
 * that matches the id, Start shows heroID1_tips for role 1 or otherwise one random tip, and Update
 * destroys the character once the player is over 30 units past it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class ShopRole : MonoBehaviour
{
    public Transform[] roles;
    private int roleID = 0;
    public GameObject[] tips;
    public GameObject heroID1_tips;
    private List<int> noHasHero = new List<int>();

    void Start()
    {
        for(int i=0; i< GameData.pifu.Length; i++) {
            if (GameData.pifu[i] == 0) {
                noHasHero.Add(0);
            }           
        }
        // roleID is already set here because StageManager calls SetRoleID right after Instantiate,
        // before Start runs.
        if (roleID == 1)
        {
            heroID1_tips.SetActive(true);
        }
        else {
            int shownTipIndex = UnityEngine.Random.Range(0, tips.Length);
            for (int i = 0; i < tips.Length; i++) {
                tips[i].SetActive(shownTipIndex == i ? true: false);
            }
        }
        
    }
    void Update () {
        // For example, a role at x 408 is destroyed once GetFixedPos reaches 439.
        if (StageManager.Instant.GetFixedPos() - (int)transform.position.x > 30)
        {
            Destroy(gameObject);
        }
    }

    public void SetRoleID(int id)
    {
        roleID = id;
        ChangeRole();
    }
    public int GetRoleID() {
        return roleID;
    }
    private void ChangeRole()
    {
        for (int i = 0; i < roles.Length; i++)
        {
            roles[i].gameObject.SetActive(roleID == i ? true : false);

        }
    }
}
