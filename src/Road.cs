/*
 * An empty MonoBehaviour type for the road object; it adds no behavior.
 */
using UnityEngine;

public class Road : MonoBehaviour
{
}
