/*
 * Lists the six screen placements where a banner ad can be anchored.
 */
namespace GoogleMobileAds.Api {
using UnityEngine;

using GoogleMobileAds.Common;

  public enum AdPosition {
    Top = 0,
    Bottom = 1,
    TopLeft = 2,
    TopRight = 3,
    BottomLeft = 4,
    BottomRight = 5
  }
}
