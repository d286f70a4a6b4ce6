/*
 * Drives the in-level heads-up display by forwarding lifecycle and data calls to three child
 * displays for win, goal and condition, and keeps its own coin label. LoadingBeforeStartGame
 * prepares the children and shows a coin count of 0, and LoadingBeforeEndGame resets them.
 * SetInformation hands each child its part of the level data, while later calls report goal
 * progress, power-up wins and a passing unit.
 */
using UnityEngine;
using RTLTMPro;
using UnityEngine.UI;

//	Hiển thị thông tin level, hiển thị lúc bắt đầu và kết thúc --------------------------------------
public class ShowInformationLevel : MonoBehaviour {

	[SerializeField] private Hud_ShowGoal showGoal;
	[SerializeField] private Hud_ShowWin showWin;
	[SerializeField] private Hud_ShowCondition showCondition;
	[SerializeField] private Text txt_showCoin;
	private int valueCoin = 0;
	
	// Khi vào màn chơi, dựng các giá trị cần hiển thị
	public void LoadingBeforeStartGame () {
		showWin.LoadingBeforeStartGame ();
		showGoal.LoadingBeforeStartGame ();
		showCondition.LoadingBeforeStartGame ();

		// Passing 0 makes the coin label read "0" at the start of each level.
		AddCoin (0);
	}
	
	// Khi kết thúc, reset các giá trị
	public void LoadingBeforeEndGame () {
		showWin.LoadingBeforeEndGame ();
		showGoal.LoadingBeforeEndGame ();
		showCondition.LoadingBeforeEndGame ();
	}

	// set bật tắt gameobject này
	public void SetActive (bool _bool) {
		gameObject.SetActive (_bool);
	}

	// 	Set giá trị cho show win, goal, condition
	public void SetInformation (Dataset_Level _dataLevel) {
		showWin.SetInformation (_dataLevel.win);
		showGoal.SetInformation (_dataLevel.goal);
		showCondition.SetInformation (_dataLevel.m_conditionType);
	}

	//	Coroutine khi đơn vị test qua mục tiêu, _timeShowLow: hiển thị giá trị hiện tại trong bao lâu?
	public void LowUnitPass(float _timeShowLow) {
		// The coroutine runs on a MonoBehaviour found on the main camera, so deactivating this
		// object does not stop it; the main camera must carry a MonoBehaviour component.
		Camera.main.GetComponent<MonoBehaviour>().StartCoroutine (showWin.LowUnitPass (_timeShowLow));
	}
	
	//	Hàm thêm win từ powerup
	public void AddWin_PowerUp(Dataset_Level.WinType _winType, int _value) {
		showWin.AddValueWin_PowerUp (_winType, _value);
	}

	//	Khi unit/tower giết được mục tiêu, tăng giá trị trên goal
	public void AddGoalValue(int _value) {
		showGoal.AddNowValue (_value);
	}

	//	Add coin
	public void AddCoin(int _value) {
		// The count is replaced, not summed: AddCoin(5) then AddCoin(3) shows 3.
		valueCoin = _value;
		txt_showCoin.text = valueCoin.ToString ();
	}
}
