/*
 * Measures a fixed delay in seconds, counted from the last Start call using Unity's Time.time.
 */
using UnityEngine;

namespace FenbeTec
{
	public class AdsTimer {

		float delay;
		float startTime;

		public AdsTimer(float delay){
			this.delay = delay;
		}

		/// <summary>
		/// Until Start runs, startTime is 0, so the delay counts from game launch.
		/// </summary>
		public void Start(){
			this.startTime = Time.time;
		}

		public bool IsFinished(){
			return Time.time >= FinishTime;
		}

		/// <summary>
		/// Turns negative once the delay has passed.
		/// </summary>
		public float RemainingTime{
			get{ return FinishTime - Time.time;}
		}

		float FinishTime{
			get { return startTime + delay; }
		}
	}
}
