/*
 * Declares two empty internal classes with no fields or behavior.
 */
namespace Assets.Scripts.Tutorial
{
    internal class TutorialSlotOne
    {
    }

    internal class TutorialSlotTwo
    {
    }
}
