/*
 * Counts whole seconds down on a coroutine, writing the remaining time to TimerLabel once per
 * second, then runs the OnTimeExpired delegates; RestartTimerFrom only resets the counter that
 * loop reads.
 */
using UnityEngine;
using System.Collections;
using System;

class CountDownTimer : MonoBehaviour {
	public UILabel TimerLabel;
	public System.Collections.Generic.List<EventDelegate>OnTimeExpired = new System.Collections.Generic.List<EventDelegate>();
	int timeLeft;
	Work Clicking;
	
	public void StartTimer(int time) {
		timeLeft = time;
		Clicking = Work.Do (timeEnum (), true);
	}

	IEnumerator timeEnum() {
		while(timeLeft > 0) {
			TimerLabel.text = ConvertTimeIntToString(timeLeft);
			timeLeft--;
			yield return Work.Delay(1.0f);
		}
		TimerLabel.text = "00:00:00";
		EventDelegate.Execute(OnTimeExpired);
	}
	void OnDestroy() {
		OnTimeExpired.Clear();
	}

	public void RestartTimerFrom(int time) {
		timeLeft = time;
	}

	string ConvertTimeIntToString(int time) {
		TimeSpan intToTime = TimeSpan.FromSeconds(time);
		// Splits the seconds into days, hours, minutes and seconds, each two digits: 3661 gives
		// 00:01:01:01.
		return string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", intToTime.Days, intToTime.Hours, intToTime.Minutes, intToTime.Seconds);
	}
}
