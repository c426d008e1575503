/*
 * Passes each OnGUI call to the Reporter on this GameObject, which does the drawing.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{
	private Reporter reporter;
	
	public ReporterGUI ()
	{
	}
	
	private void Awake ()
	{
		this.reporter = gameObject.GetComponent<Reporter>();
	}
	
	private void OnGUI () 
	{
		this.reporter.OnGUIDraw();
	}
}
