using System;

// The "again" button of the second-chance panel: the extra-time button plus the use event.
public class Again_PowerUp : ExtraTime_PowerUp
{
    public event Action a_UsePowerUp;

    public void UsePowerUp()
    {
        if (a_UsePowerUp != null)
        {
            a_UsePowerUp();
        }
    }
}
