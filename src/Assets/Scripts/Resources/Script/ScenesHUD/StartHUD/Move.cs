/*
 * Scrolls LobbyHUDControl's three level objects sideways while the pointer drags on this collider,
 * then on release either pages or snaps back. The drag methods share x1, x2, spd and moveID, and
 * OnMouseUp resets all four so the next drag starts fresh.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	private float x1,x2;
	private int moveID;
	private float spd;

	/// <summary>
	/// moveID 2 means the last drag went left and moveID 1 right. Paging happens only when the
	/// level view is active, the edge page is not reached and the drag speed is past 5 pixels. If
	/// the level view is hidden, the call pages without any check.
	/// </summary>
	public void OnMouseUp () {
		if (!LobbyHUDControl.Instance.buttonMove )
		{
			if (moveID == 2) {
				if (LobbyHUDControl.Instance.level.activeSelf) {
					if (LobbyHUDControl.Instance.levelID < 2) {
						// Example: with a last speed of 8 on page 0 or 1, moveRightUp runs. A
						// speed of 3 snaps back with moveStop.
						if (spd > 5) {
							LobbyHUDControl.Instance.moveRightUp ();
						} else {
							LobbyHUDControl.Instance.moveStop ();
						}
					} else {
						LobbyHUDControl.Instance.moveStop ();
					}
				} else {
					LobbyHUDControl.Instance.moveRightUp ();
				}
			} else if (moveID == 1) {
				if (LobbyHUDControl.Instance.level.activeSelf) {
					if (LobbyHUDControl.Instance.levelID > 0) {
						if (spd < -5) {
							LobbyHUDControl.Instance.moveLeftUp ();
						} else {
							LobbyHUDControl.Instance.moveStop ();
						}
					} else {
						LobbyHUDControl.Instance.moveStop ();
					}
				} else {
					LobbyHUDControl.Instance.moveLeftUp ();
				}
			}
		}
		// Zeroing x1 makes the next OnMouseDrag record a fresh start point.
		spd = 0;
		x1 = 0;
		x2 = 0;
		moveID = 0;
	}

	public void OnMouseDrag () {
		// The first call only records positions. Direction and speed are known from the third call
		// on, because x1 trails x2 by one call.
		if (x1 == 0) {
			x1 = Input.mousePosition.x;		
		}else if(x1!=x2){
			if(x1>x2){
				moveID=2;
			}else if(x1<x2){
				moveID=1;
			}
			// spd is the pixel distance between two drag calls, positive when the pointer moves
			// left.
			spd = x1 - x2;		
			x1 = x2;
		}
		x2 = Input.mousePosition.x;
		// On the last page, object 2 is held at x 7.25, and on the first page object 0 is held at
		// x 0, so the row can't scroll past either end.
		if (LobbyHUDControl.Instance.levelID == 2 && moveID == 2) {
			if(LobbyHUDControl.Instance.levelObj[2].transform.position.x<=7.25f){
				LobbyHUDControl.Instance.levelObj[2].transform.position = new Vector3(7.25f, LobbyHUDControl.Instance.levelObj[2].transform.position.y, LobbyHUDControl.Instance.levelObj[2].transform.position.z);
				return;
			}
		}
		if (LobbyHUDControl.Instance.levelID == 0 && moveID == 1) {
			if(LobbyHUDControl.Instance.levelObj[0].transform.position.x>=0){
				LobbyHUDControl.Instance.levelObj[0].transform.position = new Vector3(0, LobbyHUDControl.Instance.levelObj[0].transform.position.y, LobbyHUDControl.Instance.levelObj[0].transform.position.z);
				return;
			}
		}
		if (moveID == 0) {
			return;
		}
		if(LobbyHUDControl.Instance.level.activeSelf){
			for (int i=0; i<3; i++) {
				// The objects move by the pointer's step divided by 20. A 40-pixel move to the
				// left shifts all three by 2 units to the left.
				LobbyHUDControl.Instance.levelObj[i].transform.position = new Vector3(LobbyHUDControl.Instance.levelObj[i].transform.position.x-(x1-x2)/20, LobbyHUDControl.Instance.levelObj[i].transform.position.y, LobbyHUDControl.Instance.levelObj[i].transform.position.z);
			}
		}
	}
}
