/*
 * Ads platform whose platform-specific setup step is left empty.
 */
using UnityEngine;
using FenbeTec;

namespace FenbeTec {
  public class FacebookAdsPlatform : BaseAdsPlatform {

    protected override void InitializePlatform()  {
    }
  }
}
