/*
 * Inquiry soldier with the same end-of-task voicing: reject for corrupted, accept only when
 * requested, otherwise silence.
 */
using static LantaLin.SpecialData.Sound;

public class Solider_Inqure : Solider
{
    public Dialogs dialog_Accept;
    public Dialogs dialog_Reject;

    public override void CallEndTask(bool _isCorrupted, bool _playAcceptDialog)
    {
        if (_isCorrupted)
            PlayDialogs(dialog_Reject);
        else if (_playAcceptDialog)
        {
            PlayDialogs(dialog_Accept);
        }
    }

    public void PlayDialogs(Dialogs _dialog)
    {
        Dalsaza.Client.Sound.SoundController.Instance.PlayDialog((int)_dialog);
    }
}
