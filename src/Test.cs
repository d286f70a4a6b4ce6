/*
 * On Start, runs DoMath once and prints the values it produces.
 */
using UnityEngine;

public class Test:MonoBehaviour
{
    float d;
    float m;

    void Start()
    {
        Main();
    }
    void Update()
    {

    }


    public void OnClickDown()
    {

    }

    public void OnClickUp()
    {

    }

    public void OnClick()
    {

    }

    /// <summary>
    /// c gets a plus the incoming b before b is reduced by a. The method returns false only when
    /// the new b is negative, and it also copies b and c into d and m.
    /// </summary>
    public bool DoMath(float a,ref float b, out float c)
    {
        c = a + b;
        b = b-a;

        d = b;
        m = c;

        if (b < 0)
        {
            return false;
        }
        else
            return true;
    }

    /// <summary>
    /// With a 1 and b 2, DoMath sets c to 3 and b to 1 and returns true, so this prints 1 1 3 and
    /// then 1 6 7.
    /// </summary>
    public void Main()
    {
        float a = 1, b = 2, c; 
        if(DoMath(a, ref b, out c))
        {
            print(a + " "+b +" "+c);

            b += 5;
            c += 4;

            print(a + " " + b + " " + c);

        }
        else
        {
            print("B Is below zero!");
        }

    }



}
