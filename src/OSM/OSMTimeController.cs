using System;
using UnityEngine;

namespace OSM
{
	/// <summary>
	/// The mission timer: once activated it moves with frame time and raises TimedEvent each frame
	/// with the time it holds. Counting down, it stops at zero and raises it with exactly zero.
	/// </summary>
	public class OSMTimeController : MonoBehaviour
	{
		public static OSMTimeController I;

		public event UnityEngine.Events.UnityAction<TimeSpan> TimedEvent;

		TimeSpan timer;
		bool active;
		bool countUp;

		void Awake()
		{
			I = this;
		}

		public void ActivateTimer(TimeSpan time, bool countUp)
		{
			timer = time;
			this.countUp = countUp;
			active = true;
		}

		public void AddTimeToTimer(TimeSpan time)
		{
			timer += time;
		}

		public void DeactivateTimer()
		{
			active = false;
		}

		void Update()
		{
			if (!active) {
				return;
			}
			timer += TimeSpan.FromSeconds(countUp ? Time.deltaTime : -Time.deltaTime);
			if (!countUp && timer <= TimeSpan.Zero) {
				timer = TimeSpan.Zero;
				active = false;
			}
			if (TimedEvent != null) {
				TimedEvent(timer);
			}
		}

		public static string TimeToString(TimeSpan time)
		{
			return string.Format("{0:00}:{1:00}", (int)time.TotalMinutes, time.Seconds);
		}
	}
}
