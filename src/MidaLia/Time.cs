/*
 * Keeps one MidaLia.Time instance reachable through the static Instance property and holds a
 * serializable hours, minutes and seconds value for a daily reset. Once isInit is true, Update
 * adds unscaled frame time to _time, so time scale does not affect the count.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace MidaLia
{
    public class Time : MonoBehaviour
    {

        public ServerTime resetDailyTime;


        bool isInit;

        private static Time _refrence;
        public static Time Instance
        {
            get
            {
                return _refrence;
            }
        }

        public event Action OnInit;

        /// <summary>
        /// The first instance to wake becomes Instance. Any later one destroys its own GameObject
        /// and returns before touching the reference.
        /// </summary>
        private void Awake()
        {
            if (_refrence != null)
            {
                Destroy(gameObject);
                return;
            }
            _refrence = this;
        }

        private void Start()
        {
            
        }

        private DateTime serverTime;

        private float _time;

        private void Update()
        {
            if (isInit == false)
                return;

            _time += UnityEngine.Time.unscaledDeltaTime;
        }

        private TimeSpan _timeSpan;

        



        /// <summary>
        /// Reads the local device clock through DateTime.Now.
        /// </summary>
        public DateTime GetNow()
        {
            return DateTime.Now;
        }

        [Serializable]
        public struct ServerTime
        {
            public int hours;
            public int minutes;
            public int seconds;
        }
    }
}
