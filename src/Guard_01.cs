/*
 * Declares a distinct component type that inherits PersonGuard's behaviour and adds nothing of its
 * own.
 */
using UnityEngine;
public class Guard_01 : PersonGuard
{
    

    
}
