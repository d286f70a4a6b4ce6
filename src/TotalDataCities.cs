/*
 * Registry of all DataCity assets, loaded from a fixed Resources path on first access to Instance
 * and cached; if the load returns null, the next access tries again.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "DataBase/TotalDataCities")]
public class TotalDataCities : ScriptableObject
{
    private static TotalDataCities		_refrence;
	public  DataCity[] dataCities;
	public  static TotalDataCities Instance
	{
		get
		{
			if (_refrence == null)
			{
				_refrence = Resources.Load<TotalDataCities>("DataBases/DataCities/TotalDataCities");
			}
			return _refrence;
		}
	}
}
