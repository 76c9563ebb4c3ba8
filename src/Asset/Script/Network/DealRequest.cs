/*
 * An empty component with no fields or methods, usable only as an attachable marker.
 */
using UnityEngine;
public class DealRequest : MonoBehaviour
{
}
