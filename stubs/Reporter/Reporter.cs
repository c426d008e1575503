// Stand-in for the Reporter in-game log viewer: drawing only counts its draws.
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public int drawCount;

	public void OnGUIDraw() { drawCount++; }
}
