// The gameplay hand (GuardSoldier, TutorialHandManager) is the menu hand with the same members.
public class TutorialHandController : TutorialHandController_Menu
{
}
