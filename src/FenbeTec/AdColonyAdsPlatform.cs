/*
 * Splits the inherited appCode into an AdColony app id and a single zone id, then configures
 * AdColony with them.
 */
namespace FenbeTec
{
	using UnityEngine;

public class AdColonyAdsPlatform : BaseAdsPlatform
{	
	public static string colonyAppCode;
	public static string colonyZoneCode;

	public AdColonyAdsPlatform() : base()
	{}
	
	protected override void InitializePlatform()
	{
		string version = "version:1.0,store:google";
		// appCode must have the form "app#zone"; without a '#', the [1] index below throws.
		colonyAppCode = appCode.Split('#')[0];
		colonyZoneCode = appCode.Split('#')[1];
		
		AdColony.Configure(version, colonyAppCode, new string[] { colonyZoneCode });
	}
}
}
