/*
 * Holds one person's dataset record and caches its face data and name fields for the getters.
 * SetData is the entry point: it stores the record, then copies its face data and its name block.
 * SetFaceComponentData and SetMainName can also be called alone to override one part, after which
 * the cached part can differ from the stored record.
 */
using UnityEngine;

public class Person : MonoBehaviour
{
    [SerializeField] private Dataset_Person data;
    [SerializeField] private Dataset_Person.FaceDataFromFront faceComponentData;
    [SerializeField] private Dataset_Person.DataName dataName;

    private string firstName;
    private string lastName;
    private string corruptedFirstName;
    private string corruptedLastName;

    public void LoadingBeforeStartGame()
    {
    }
    
    public void LoadingBeforeEndGame()
    {
    }

    /// <summary>
    /// Call before reading any name; until then the name strings are null and the other fields keep
    /// their serialized values.
    /// </summary>
    public void SetData(Dataset_Person _data)
    {
        data = _data;
        SetFaceComponentData(data.indexFaces);
        SetMainName (data.dataName);
    }

    public void SetFaceComponentData(Dataset_Person.FaceDataFromFront _faceComponentData)
    {
        faceComponentData = _faceComponentData;
    }

    /// <summary>
    /// Reads the four strings once, here, so the string getters keep these values even if the name
    /// block's fields are changed later.
    /// </summary>
    public void SetMainName(Dataset_Person.DataName _dataName)
    {
        dataName = _dataName;

        firstName = dataName.FirstName ;
        lastName = dataName.LastName;
        corruptedFirstName = dataName.corruptedFirstName;
        corruptedLastName = dataName.corruptedLastName;
    }

    public Dataset_Person ReturnDataPerson()
    {
        return data;
    }

    public Dataset_Person.FaceDataFromFront ReturnFaceComponentsData()
    {
        return faceComponentData;
    }

    public Dataset_Person.DataName ReturnDataName()
    {
        return dataName;
    }

    public string ReturnFirstName()
    {
        return firstName;
    }

    public string ReturnLastName()
    {
        return lastName;
    }

    public string ReturnCorruptedFirstName()
    {
        return corruptedFirstName;
    }

    public string ReturnCorruptedLastName()
    {
        return corruptedLastName;
    }
}
