// Stand-in for the Game Center plug-in's SA.Common.Pattern.Singleton: the game's own Singleton.
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : global::Singleton<T> where T : MonoBehaviour
	{
	}
}
