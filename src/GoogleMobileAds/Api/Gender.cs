/*
 * Gender values; Unknown is 0, so it is the enum's default.
 */
namespace GoogleMobileAds.Api {
using UnityEngine;

using GoogleMobileAds.Common;

    public enum Gender {
        Unknown = 0,
        Male = 1,
        Female = 2,
  }
}
