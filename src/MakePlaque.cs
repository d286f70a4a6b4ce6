/*
 * Generates random plaque numbers: a correct set, plus a second set that is either freshly random
 * or a copy of the correct one. MakeCorrectPlaque must run before MakeCorruptedPlaque(false),
 * because that call copies the correct fields.
 */
using UnityEngine;

public class MakePlaque : MonoBehaviour
{
    public int minThreeDigits;
    public int maxThreeDigits;

    public int minTwoDigits;
    public int maxTwoDigits;


    public int minCodePlaque;
    public int maxCodePlaque;

    private int threeDigitsNumber_Correct;
    private int twoDigitsNumber_Correct;
    private int codePlaque_Correct;

    public WordTypePlaque wordPlaque_Correct;

    private int threeDigitsNumber_Corupted;
    private int twoDigitsNumber_Corupted;
    private int codePlaque_Corupted;
    public WordTypePlaque wordType_Corupted;

    private void Update()
    {
    }

    public void MakeCorrectPlaque()
    {
        Make(out threeDigitsNumber_Correct, out twoDigitsNumber_Correct, out codePlaque_Correct, out wordPlaque_Correct);
    }


    public void MakeCorruptedPlaque(bool _plaqueIsCorrupted)
    {
        if (_plaqueIsCorrupted)
            Make(out threeDigitsNumber_Corupted, out twoDigitsNumber_Corupted, out codePlaque_Corupted, out wordType_Corupted);
        else
        {
            threeDigitsNumber_Corupted = threeDigitsNumber_Correct;
            twoDigitsNumber_Corupted = twoDigitsNumber_Correct;
            codePlaque_Corupted = codePlaque_Correct;
            wordType_Corupted = wordPlaque_Correct;
        }
    }

    /// <summary>
    /// Unity's integer Random.Range leaves out the maximum, so a min of 10 and a max of 100 give 10
    /// to 99; equal bounds return the min.
    /// </summary>
    public void Make(out int _threeDigits, out int _twoDigits, out int _code, out WordTypePlaque _wordType)
    {
        _threeDigits = Random.Range(minThreeDigits, maxThreeDigits);
        _twoDigits = Random.Range(minTwoDigits, maxTwoDigits);
        _code = Random.Range(minCodePlaque, maxCodePlaque);


        // Picks an index from 0 to the number of enum names minus one and casts it to
        // WordTypePlaque.
        _wordType = (WordTypePlaque)Random.Range(0, System.Enum.GetNames(typeof(WordTypePlaque)).Length);
    }
}
