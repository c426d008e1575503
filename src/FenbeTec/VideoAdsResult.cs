/*
 * The three possible outcomes of a video ad: Failed, Skipped or Finished.
 */
namespace FenbeTec{
	public enum VideoAdsResult {
		Failed,
		Skipped,
		Finished
	}
}
