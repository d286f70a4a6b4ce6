/// <summary>
/// Carries no state or behaviour, and its constructor takes nothing and does nothing.
/// </summary>
public class GAAdMobIntegration
{
    public GAAdMobIntegration() { }

}
