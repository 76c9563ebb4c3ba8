/*
 * Road segment that StageManager places end to end: Awake looks up the segment's length and an
 * attachment chance from roadType, then shows or hides the optional attachment with a percentage
 * roll. StageManager reads the length to advance its cursor, and reads or changes the attachment
 * state so attachments do not pile up.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Road : MonoBehaviour {
    /// <summary>
    /// Type00 to Type03 are 1 to 4 units long with a 10% attachment chance; every named type is 1
    /// unit long with a chance of 100.
    /// </summary>
    public enum RoadType { Type00 = 0, Type01 = 1, Type02 = 2, Type03 = 3,BuShouJia,DianWang,ShiRenHua,TanHuang,TNT}
    public GameObject rode;
    public GameObject obstacle;
    private float roadLength;
    public RoadType roadType = RoadType.Type01;
    private int probability;
    public GameObject attachment;
    private bool attachState = true;
	void Awake () {
        Init();
        if (attachment)
        {
            // Random.value times 100 is compared with the percentage, so with 10 the attachment
            // shows only when the roll falls below 10, about one time in ten.
            if (UnityEngine.Random.value * 100 < probability)
            {
                attachment.SetActive(true);
                attachState = true;
            }
            else
            {
				attachment.SetActive(false);
                attachState = false;
            }
        }   
	}
    
	void Init(){
		switch (roadType)
		{
		case RoadType.Type00:
			roadLength = 1;probability = 10;
			break;
		case RoadType.Type01:
			roadLength = 2;probability = 10;
			break;
		case RoadType.Type02:
			roadLength = 3;probability = 10;
			break;
		case RoadType.Type03:
			roadLength = 4;probability = 10;
			break;
		case RoadType.BuShouJia:
			roadLength = 1;probability = 100;
			break;
		case RoadType.DianWang:
			roadLength = 1;probability = 100;
			break;
		case RoadType.ShiRenHua:
			roadLength = 1;probability = 100;
			break;
		case RoadType.TNT:
			roadLength = 1;probability = 100;
			break;
		case RoadType.TanHuang:
			roadLength = 1;probability = 100;
			break;
		}
	}

    /// <summary>
    /// Repeats Init's table, so the length follows the current roadType even before Awake has run.
    /// </summary>
    public float GetRoadLength() {
		switch (roadType)
		{
		case RoadType.Type00:
			roadLength = 1;probability = 10;
			break;
		case RoadType.Type01:
			roadLength = 2;probability = 10;
			break;
		case RoadType.Type02:
			roadLength = 3;probability = 10;
			break;
		case RoadType.Type03:
			roadLength = 4;probability = 10;
			break;
		case RoadType.BuShouJia:
			roadLength = 1;probability = 100;
			break;
		case RoadType.DianWang:
			roadLength = 1;probability = 100;
			break;
		case RoadType.ShiRenHua:
			roadLength = 1;probability = 100;
			break;
		case RoadType.TNT:
			roadLength = 1;probability = 100;
			break;
		case RoadType.TanHuang:
			roadLength = 1;probability = 100;
			break;
	    }    
        return roadLength;
    }

    public void DestroyRoad() {
        Destroy(gameObject);
    }
    public void CloseAttachState() {
        attachState = false;
        if (attachment != null) {
            attachment.SetActive(attachState);
        }
    }
    public bool GetAttachState()
    {
        return attachState;
    }
    public void SetAllAttach(bool state) {
        // obstacle is used without a check, so it must be assigned before this call.
        obstacle.SetActive(state);
        attachState = state;
        if (attachment != null)
        {
            attachment.SetActive(state);
        }
    }
}
