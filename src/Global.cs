/*
 * Holds game-wide state as static fields that other scripts read and write, such as score, kill
 * and headshot counts and the pause and end flags. Awake resets the per-run counters and flags
 * each time this component loads.
 */
using System;
using UnityEngine;

[Serializable]
public class Global : MonoBehaviour
{
        [NonSerialized]
        public static int score;	

        [NonSerialized]
        public static int totalKill;	//total kill

        [NonSerialized]
        public static int targetKill = 1; //target kill for level

        [NonSerialized]
        public static int headShots; //total headshots

      	[NonSerialized]
        public static bool isPause;

			  [NonSerialized]
        public static bool isGameOver;

        [NonSerialized]
        public static bool isSuccess;

        [NonSerialized]
        public static bool genObjs = true;

        [NonSerialized]
        public static float objGenerateTime = 7f;


        [NonSerialized]
        public static int targetHeadShots; //target HeadShots

        [NonSerialized]
        public static bool useTimer;

        [NonSerialized]
        public static bool isBulletFired;

        [NonSerialized]
        public static string PASSWORD = "YOUR_PASSWORD";

        [NonSerialized]
        public static bool IS_DEBUG_MODE = true; //to enable/disable debug mode

        /// <summary>
        /// targetKill, targetHeadShots and objGenerateTime are not reset here, so they keep
        /// whatever value was last assigned. genObjs starts true from its initializer but is set to
        /// false here.
        /// </summary>
        void Awake() {
          score = 0;
          totalKill = 0;
          headShots = 0;
          isPause = false;
          isGameOver = false;
          isSuccess = false;
          useTimer = false;
          genObjs = false;
        }
}
