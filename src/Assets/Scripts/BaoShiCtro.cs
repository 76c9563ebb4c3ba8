/*
 * Spinning pickup: a player touch spawns an effect, counts the pickup for the current level and
 * saves, then the pickup rises and bursts.
 */
using DG.Tweening;
using UnityEngine;

public class BaoShiCtro : MonoBehaviour
{
    public GameObject colliderEff;
    public GameObject bompEff;

    private Vector3 endPos;
    private bool isMove;

    void Start()
    {
        // The target is three units above the starting spot, fixed once here.
        endPos = transform.position + new Vector3(0, 3, 0);
    }

    void Update()
    {

        transform.Rotate(Vector3.up * 20 * Time.deltaTime);
        if (isMove)
        {
            // Cleared before tweening so the rise starts only once; the burst effect and the
            // object's removal wait for the 0.15 s tween to finish.
            isMove = false;
            transform.DOMove(endPos, 0.15f).OnComplete(() =>
                  {
                      GameObject go = Instantiate(bompEff, transform.position, Quaternion.identity);
                      Destroy(go, 1);
                      Destroy(gameObject);
                  });
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            GameObject go = Instantiate(colliderEff, transform.position, Quaternion.identity);
            Destroy(go, 1);
            isMove = true;

			GameData.shoujiNum[GameData.levelID]++;
			SaveData.save();
		}
    }
}
