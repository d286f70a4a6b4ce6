/*
 * Turns a wheel sprite about its z axis by an amount proportional to how far its vehicle moved
 * between two positions, and places the wheel's sprite. The caller supplies the before and after
 * positions each step, and turn is cleared by both loading calls.
 */
using static LantaLin.SpecialData.Sound;
using UnityEngine;

public class ParentSingleWheel : MonoBehaviour
{
    [SerializeField] private Transform tr;
    [SerializeField] private SpriteRenderer sr;
    [SerializeField] private float turnInUnitSpeed;

    public float FirstvalueRotate;
    public float targetValueRotate;
    public float deltaTime;
    public bool turn;

    private float v;
    private float _beforeFirstPos;

    private void Update()
    {
    }

    public void LoadingBeforeStartGame()
    {
        turn = false;
    }

    public void LoadingBeforeEndGame()
    {
        turn = false;
    }

    public void SetInformationSprite(Sprite _sprite, Vector3 _pos)
    {
        sr.sprite = _sprite;
        tr.localPosition = Vector3.zero;
        tr.localPosition = _pos;
    }

    public void SetInformationRotate(float _beforePos, float _nowPos, float _deltaTime)
    {
        // Degrees to turn are distance times turnInUnitSpeed, e.g. a move from 2.0 to 2.5 with
        // turnInUnitSpeed 40 gives 20 degrees; with Abs the wheel turns the same way whichever
        // direction the vehicle travels.
        float valueRotateForSet = Mathf.Abs ( _nowPos - _beforePos ) * turnInUnitSpeed;

        // Skips while the game is paused (timeScale zero) or when the move is 0.001 or less, so a
        // standing vehicle's wheel does not creep.
        if ( Time.timeScale == 0 ||Mathf.Abs(_nowPos - _beforePos) <= 0.001f)
        {
            return;
        }
        // Keeps the previous step's angle before the new one overwrites it.
        _beforeFirstPos = FirstvalueRotate;
        FirstvalueRotate = valueRotateForSet;
       
        tr.Rotate(0, 0, valueRotateForSet);
    }
}
