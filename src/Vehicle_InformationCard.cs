/*
 * Fills two displays for a vehicle. The information card shows colour, model and plate. The
 * vehicle view shows model and plate, and its values can be corrupted. For a non-custom plate,
 * SetInformationCard must run before SetInformationVehicle. The card gets its plate from
 * MakePlaque and stores it in the _Correct fields, and the vehicle view copies those fields when
 * the vehicle is not corrupted. Custom plates come from the Dataset_Vehicle fields. In the view,
 * each part is replaced by its corrupted counterpart when that part's own flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class Vehicle_InformationCard : MonoBehaviour
{
    [Header("Card")]
    [SerializeField]
    private Text nameVehicle;
    [SerializeField]
    private Text color;
    [SerializeField]
    private Text model;
    [SerializeField]
    private Text plaue;
    [SerializeField]
    private Text codePlaque;

    [Header("Vehicle")]
    [SerializeField]
    private Text txt_codePlaque_vehicle;
    [SerializeField]
    private Text txt_Plaque_vehicle;
    [SerializeField]
    private Text txt_model_vehicle;

    [SerializeField]
    private MakePlaque makePlaque;
    /// <summary>
    /// These hold the plate parts generated for the card, kept so that SetInformationVehicle can
    /// reuse them.
    /// </summary>
    private int threeDigitsNumber_Correct, twoDigitsNumber_Correct, codePlaque_Correct;
    public WordTypePlaque wordPlaque_Correct;

    /// <summary>
    /// These hold the plate parts for the vehicle view: either a new MakePlaque result or a copy of
    /// the _Correct values.
    /// </summary>
    private int threeDigitsNumber_Corupted, twoDigitsNumber_Corupted, codePlaque_Corupted;
    public WordTypePlaque wordType_Corupted;

    public void SetInformationCard(Dataset_Vehicle _vehicleData)
    {

        // These locals share names with the color, model and codePlaque fields, which is why the
        // assignments below use this.
        string color = _vehicleData.color.persianName.ToString();
        string model = _vehicleData.modelType.ToString();
        string firstPlaque, wordType, lastPlaque, codePlaque;
        if (_vehicleData.IsCustomPlaque == true)
        {
            firstPlaque = _vehicleData.FirstPlaque.ToString();
            wordType = _vehicleData.wordType.ToString();
            lastPlaque = _vehicleData.LastPlaque.ToString();
            codePlaque = _vehicleData.plaqueCode.ToString();
        }
        else
        {
            makePlaque.Make(out threeDigitsNumber_Correct, out twoDigitsNumber_Correct, out codePlaque_Correct, out wordPlaque_Correct);
            // The three-digit number becomes lastPlaque and the two-digit number becomes
            // firstPlaque, so the plate reads two digits, then the word, then three digits.
            lastPlaque = threeDigitsNumber_Correct.ToString();
            wordType = wordPlaque_Correct.ToString();
            firstPlaque = twoDigitsNumber_Correct.ToString();
            codePlaque = codePlaque_Correct.ToString();
        }

        this.color.text = color;
        this.model.text = model;
        // The card joins the plate parts with no separator, so "12", word W and "345" become
        // "12W345".
        this.plaue.text = firstPlaque + wordType + lastPlaque;
        this.codePlaque.text = codePlaque;

    }

    public void SetInformationVehicle(Dataset_Vehicle _vehicleData)
    {
        string modelName;
        // The model and each custom plate part are chosen separately, so the view can differ from
        // the card in any mix of model, first number, word, last number and code.
        if (_vehicleData.IsCorrupedModel == true)
        {
            modelName = _vehicleData.corruptedModelType.ToString();
        }
        else
        {
            modelName = _vehicleData.modelType.ToString();
        }

        string firstPlaque, wordType, lastPlaque, codePlaque;
        if (_vehicleData.IsCustomPlaque == true)
        {
            if (_vehicleData.IsCorrupedFirstPlaque == true)
            {
                firstPlaque = _vehicleData.CorruptedFirstPlaque.ToString();
            }
            else
            {
                firstPlaque = _vehicleData.FirstPlaque.ToString();
            }
            if (_vehicleData.IsCorrupedWordType == true)
            {
                wordType = _vehicleData.wordTypeCorruped.ToString();
            }
            else
            {
                wordType = _vehicleData.wordType.ToString();
            }
            if (_vehicleData.IsCorrupedLastPlaque == true)
            {
                lastPlaque = _vehicleData.LastPlaqueCorruped.ToString();
            }
            else
            {
                lastPlaque = _vehicleData.LastPlaque.ToString();
            }
            if (_vehicleData.IsCorrupedPlaqueCode == true)
            {
                codePlaque = _vehicleData.plaqueCodeCorruped.ToString();
            }
            else
            {
                codePlaque = _vehicleData.plaqueCode.ToString();
            }
        }
        else
        {
            // For a non-custom plate, only IsCorrupted decides. If true, a new plate is drawn from
            // MakePlaque. If false, the card's plate is copied so the two match. If
            // SetInformationCard has not run yet, the copied fields still hold their defaults or
            // the previous vehicle's values.
            if (_vehicleData.IsCorrupted == true)
            {
                makePlaque.Make(out threeDigitsNumber_Corupted, out twoDigitsNumber_Corupted, out codePlaque_Corupted, out wordType_Corupted);
            }
            else
            {
                threeDigitsNumber_Corupted = threeDigitsNumber_Correct;
                twoDigitsNumber_Corupted = twoDigitsNumber_Correct;
                codePlaque_Corupted = codePlaque_Correct;
                wordType_Corupted = wordPlaque_Correct;

            }
            lastPlaque = threeDigitsNumber_Corupted.ToString();
            wordType = wordType_Corupted.ToString();
            firstPlaque = twoDigitsNumber_Corupted.ToString();
            codePlaque = codePlaque_Corupted.ToString();
        }

        this.txt_model_vehicle.text = modelName;
        // With parts "12", W and "345" and code "67", the plate text shows "12 W 345" and the code
        // text shows "67".
        string plaque = firstPlaque + " " + wordType + " " + lastPlaque;
        this.txt_Plaque_vehicle.text = plaque;
        this.txt_codePlaque_vehicle.text = codePlaque;
    }
}
