using System;
using UnityEngine;

namespace SELRIVEL
{
    /// <summary>
    /// Runs a callback once, after a number of seconds of frame time. It sits on the host's object,
    /// so it is destroyed with it and then never runs.
    /// </summary>
    public class ScheduleOnce : MonoBehaviour
    {
        private float remaining;
        private Action callback;

        public static ScheduleOnce CreateActive(MonoBehaviour host, float seconds, Action callback)
        {
            ScheduleOnce schedule = host.gameObject.AddComponent<ScheduleOnce>();
            schedule.remaining = seconds;
            schedule.callback = callback;
            return schedule;
        }

        private void Update()
        {
            remaining -= Time.deltaTime;
            if (remaining <= 0)
            {
                Destroy(this);
                callback?.Invoke();
            }
        }
    }
}
