/*
 * Drives a person's Animator through three bool parameters: Move, Loot and ChangeDirection.
 */
using UnityEngine;

public class PersonGfx : MonoBehaviour
{
    [SerializeField] private Animator an;

    public void SetBoolMoving(bool _bool)
    {
        an.SetBool("Move", _bool);
    }
    public void SetActiveLoot(bool _bool)
    {
        an.SetBool("Loot", _bool);
    }
    public void SetChangeDirection(bool _bool)
    {
        an.SetBool("ChangeDirection", _bool);
    }
}
