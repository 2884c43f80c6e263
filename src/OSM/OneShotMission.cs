namespace OSM
{
	/// <summary>
	/// The mission OSMMissionControl holds: one run from start to cancel, fail or complete.
	/// </summary>
	public interface OneShotMission
	{
		OSMMissionInfo Info { get; }

		event UnityEngine.Events.UnityAction Change, ChangeState;

		void StartMission();

		void CancelMission();
	}
}
