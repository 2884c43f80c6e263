/*
 * Base class for one-shot missions. The State setter writes info.State, runs AddMission on Start
 * or EndMission on Cancel, Fail or Complete, and then raises ChangeState. Subclasses override
 * those two hooks and end a run through FailMission or CompleteMission. Because EndMission runs
 * before ChangeState, listeners always see a mission that has already been torn down.
 */
namespace OSM
{
	public class OSMMissionTemplate : OneShotMission
	{
		protected OSMMissionInfo info;

		public event UnityEngine.Events.UnityAction Change, ChangeState;

		public OSMMissionState State {
			set {
				info.State = value;
				switch (value) {
					case OSMMissionState.Cancel:
						EndMission();
						break;
					case OSMMissionState.Start:
						AddMission();
						break;
					case OSMMissionState.Fail:
						EndMission();
						break;
					case OSMMissionState.Complete:
						EndMission();
						break;
					
				}
				if (ChangeState != null) {
					ChangeState();
				}
			}
		}

		protected void OnChangeState()
		{
			if (ChangeState != null) {
				ChangeState();
			}
		}

		protected void OnChange()
		{
			if (Change != null) {
				Change();
			}
		}

		public OSMMissionInfo Info {
			get {
				return info;
			}
		}

		public void StartMission()
		{
			State = OSMMissionState.Start;
		}

		public void CancelMission()
		{
			State = OSMMissionState.Cancel;
		}

		protected virtual void EndMission()
		{
			
		}

		protected virtual void AddMission()
		{
			
		}

		protected void FailMission()
		{
			State = OSMMissionState.Fail;
		}

		protected void CompleteMission()
		{
			State = OSMMissionState.Complete;
		}
	}
	
}
