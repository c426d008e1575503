/*
 * Platform whose startup step only logs a message.
 */
using UnityEngine;
using FenbeTec;

public class FooAdsPlatform : BaseAdsPlatform
{
    protected override void InitializePlatform()
    {
        Debug.Log("FooAdsPlatform.InitializePlatform");
    }
}
