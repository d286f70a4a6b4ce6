/// <summary>
/// The cities. Each name is the name of the city scene, and (int) indexes the cities in the data.
/// </summary>
public enum CityType
{
    City_01,
    City_02
}
