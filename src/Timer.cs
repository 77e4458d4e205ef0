/*
 * Counts down a level time limit and decides win or loss from the kill and headshot counters in
 * Global. Update lowers targetTime only while the game is running. It calls gameEnded when time
 * runs out or both targets are met, and gameEnded sets Global.isSuccess or Global.isGameOver. On
 * the first win it can unlock the next level in PlayerPrefs. ShowTime and HideTime schedule each
 * other every half second, so the label drawn in OnGUI blinks once six seconds or less remain.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
        [HideInInspector]
        public float targetTime = 10; //time limit

        public GUISkin style;
        bool showLabel = true;

        private bool isSuccessDone;
        void Awake() {
          isSuccessDone = false;
          if(targetTime == 0) targetTime = 10;
          style.customStyles[10].normal.textColor = Color.cyan;
        }

        void Start() {
          Invoke("ShowTime", 0.5f);
        }

        void Update() {
          // With no kill target or with the timer off, the time never drops and the level never
          // ends here.
          if(Global.targetKill <= 0 || !Global.useTimer) return;
          if(!Global.isPause && !Global.isGameOver && !Global.isSuccess)
              targetTime -= Time.deltaTime;

          if(targetTime <= 0){
              targetTime = 0;
              gameEnded();
          }

          if(targetTime <= 6){
              style.customStyles[10].normal.textColor = Color.red;
          }

          if(Global.totalKill >= Global.targetKill && Global.headShots >= Global.targetHeadShots)
          		gameEnded();
        }

        void ShowTime() {
           showLabel = true;
           Invoke("HideTime", 0.5f);
        }
        void HideTime() {
           if(targetTime <= 6)  showLabel = false;
           Invoke("ShowTime", 0.5f);
        }

        public void gameEnded () {
          if(Global.totalKill < Global.targetKill || Global.headShots < Global.targetHeadShots) {
              Global.isSuccess = false;
              Global.isGameOver = true;
          }else if(!isSuccessDone) {
              isSuccessDone = true;
              int selLevel = PlayerPrefs.GetInt ("selectedLevel", 1);
              int unlockLevel = PlayerPrefs.GetInt ("unlockLevel", 1);
              // Only a win on the highest unlocked level raises it. For example, selected 3 with
              // unlocked 3 stores 4, while selected 2 with unlocked 3 changes nothing.
              if(selLevel == unlockLevel) {
                  PlayerPrefs.SetInt ("unlockLevel", selLevel + 1);
                  PlayerPrefs.Save();
              }
          		Global.isGameOver = false;
          		Global.isSuccess = true;
          }
        }

        public void OnGUI () {
          if(showLabel && Global.targetKill > 0 && Global.useTimer)
            GUI.Label(new Rect(Screen.width / 2 - 75, 50, 150, 100), "Time Left: " + ((int)targetTime).ToString(), style.customStyles[10]);
        }
}
