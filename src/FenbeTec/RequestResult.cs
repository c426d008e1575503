/*
 * Outcome of a service request, where Empty is a separate case from Fail.
 */
namespace FenbeTec{
	public enum RequestResult {
		Success,
		Fail,
		Empty
	}
}
