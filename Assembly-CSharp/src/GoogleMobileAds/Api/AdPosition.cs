namespace GoogleMobileAds.Api {
/// <summary> Represents the position of the banner ad.
/// </summary>
public enum AdPosition {
  /// <summary> Represents the top of the screen.</summary>
  Top,

  /// <summary> Represents the bottom of the screen.</summary>
  Bottom,

  /// <summary>Represents the top left corner of the screen.</summary>
  TopLeft,

  /// <summary>Represents the top right corner of the screen.</summary>
  TopRight,

  /// <summary>Represents the bottom left corner of the screen.</summary>
  BottomLeft,

  /// <summary>Represents the bottom right corner of the screen.</summary>
  BottomRight,
};
}
