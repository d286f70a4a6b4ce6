/*
 * Shows the level number on the start screen and relays the start button's click to a_onClickStart
 * subscribers. LoadingBeforeStartGame subscribes to the button and LoadingBeforeEndGame
 * unsubscribes, so they are called in pairs.
 */
using UnityEngine;
using UnityEngine.UI;
using RTLTMPro;

public class StartPanel : MonoBehaviour {
	public Text txtNumberLevel;
	[SerializeField]	private Clickable_Ui buttonStart;
	public event System.Action a_onClickStart;

	//	Khi load scene, các giá trị cần dụng trong startPanel
	public void LoadingBeforeStartGame() {
		// Calling this twice without LoadingBeforeEndGame subscribes twice, so one click raises
		// a_onClickStart twice.
		buttonStart.a_onClick += OnClickButtonStart;
	}

	//	Khi rời scene, reset các giá trị
	public void LoadingBeforeEndGame() {
		buttonStart.a_onClick -= OnClickButtonStart;
	}

	// set bật tắt gameobject này
	public void SetActive (bool _bool) {
		gameObject.SetActive (_bool);
	}

	//	Set text hiển thị level context
	public void SetTextNumberLevel (int _numberLevel) {
		txtNumberLevel.text = _numberLevel.ToString();
	}

	//	Khi bấm nút Start, gọi đến event này
	public void OnClickButtonStart () {
		// Skips raising the event when nothing is subscribed.
		if (a_onClickStart != null) {
			a_onClickStart ();
		}
	}
}
