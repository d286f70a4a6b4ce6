/// <summary>
/// Names a vehicle's door count: two doors or four doors.
/// </summary>
public enum CountDoors
{
    TwoDoors,
    FourDoors
}
