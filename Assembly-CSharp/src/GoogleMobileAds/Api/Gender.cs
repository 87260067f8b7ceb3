namespace GoogleMobileAds.Api {
/// <summary> Represents the gender of the user.
/// </summary>
public enum Gender {
  /// <summary>
  /// Unknown is the first value, so it is this enum's default.
  /// </summary>
  Unknown,

  Male,

  Female,
}
}
