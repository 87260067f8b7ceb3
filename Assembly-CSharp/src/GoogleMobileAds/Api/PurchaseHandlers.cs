namespace GoogleMobileAds.Api {
/// <summary>
/// Enumerates the supported in-app purchase resolutions.
/// </summary>
public enum PurchaseResolutionType {
  /// <summary>
  /// Called when a generic failure occurs.
  /// </summary>
  Failure,

  /// <summary>
  /// Called when an in-app purchase was successfully processed.
  /// </summary>
  Success,

  /// <summary>
  /// Called when a user cancels an attempted in-app purchase.
  /// </summary>
  Cancelled,

  /// <summary>
  /// Called when an in-app purchase item is either unavailable for purchase or no
  /// longer owned, but can be repurchased. This allows the item to be restored
  /// and correctly recorded as owned.
  /// </summary>
  InvalidProduct,
}

/// <summary>
/// Represents the completed in-app purchase event.
/// </summary>
///
/// If the handler has no means of allowing the app to process the IAP, or if
/// the processing of the purchase by the app itself isn't complete, invoke this
/// method with <see cref="GoogleMobileAds.Api.PurchaseResolutionType.Failure"/>.
/// If the handler allows the app to process the IAP and it succeeded, invoke
/// this with <see cref="GoogleMobileAds.Api.PurchaseResolutionType.Success"/>.
/// <p/>
/// If the handler invokes this more than once during the process, only the
/// first result is recorded, with the exception of
/// <see cref="GoogleMobileAds.Api.PurchaseResolutionType.InvalidProduct"/>.
///
/// <para/><example>
/// Example usage:
/// <para/> <code> void ProcessInAppPurchase(IInAppPurchase purchase) {
///         // Perform some initial error checking. May not need to be included,
///         // depending on your application logic.
///         if (purchase == null) {
///             Debug.Log("No IAP Given.");
///             return;
///         }
///
///         // Test the in-app purchase.
///         purchase.RecordResolution((PurchaseResolutionType.Success));
///     }</code>
/// </example>
public interface ICustomInAppPurchase {
  /// <value>
  /// The unique product ID of the purchase.
  /// </value>
  string ProductId {
    // Read-only; implementors supply only a getter.
    get;
  }

  /// <summary>
  /// Records the final resolution of the purchase.
  /// </summary>
  void RecordResolution(PurchaseResolutionType resolution);
}

/// <summary>
/// Processes the completed in-app purchase event.
/// </summary>
///
/// This interface is an optional addition allowing you to easily chain
/// the triggering of several IAP handling events from a single device event. It
/// mimics the native behavior of the IAP handling. To use instances of this
/// interface you must still use the proper handler for your application distributor.
/// <see cref="GooglePlayStoreCallback.OnProductFulfilled(string)"/> and
/// <see cref="GooglePlayStoreCallback.OnPurchaseFailure(string)"/>.
public interface ICustomInAppPurchaseProcessor {
  /// <summary>
  /// The callback invoked when an in-app purchase event occurs.
  /// </summary>
  void ProcessInAppPurchase(ICustomInAppPurchase purchase);
}

/// <summary>
/// Represents a default in-app purchase event. This interface handles the processing of the
/// action and decides on how the product is valid. As a means of convenience for Android
/// developers, this interface provides access to a unique public key that would allow the purchase
/// of the item via their Google Play account. If you pass this purchase processor to your ad
/// request, then you will receive callbacks for each significant IAP event. This also tells the
/// Ad network that you can handle IAP events.
/// <para/>
/// Example:
/// <para/>
/// <code>
/// public class MyIAPDefaultHandler : IDefaultInAppPurchaseProcessor {
///
/// public bool IsValidPurchase(string sku) {
/// // Add conditions here for valid products.
/// return true;
/// }
///
/// public void ProcessCompletedInAppPurchase(IInAppPurchaseResult result) {
/// // Process the Result here
/// result.FinishPurchase();
/// }
/// }
/// </code>
/// </summary>
public interface IDefaultInAppPurchaseProcessor {
  /// <summary>
  /// The callback that is invoked when an in-app purchase occurs in an ad.
  /// </summary>
  void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

  /// <summary>
  /// Used to validate the SKU (Stock Keep Unit) of an item.
  /// </summary>
  /// <return> If this sku is valid and should be processed or not.</return>
  bool IsValidPurchase(string sku);

  /// <value>
  /// The Android public key for Google Play billing.
  /// </value>
  string AndroidPublicKey {
    // Read-only; implementors supply only a getter. An ad request gets this key through the
    // processor passed to it.
    get;
  }
}

/// <summary>
/// Represents the result of an in-app purchase that triggered an ad's
/// <see cref="IDefaultInAppPurchaseProcessor.ProcessCompletedInAppPurchase(IInAppPurchaseResult)"/> invocation.
/// </summary>
public interface IInAppPurchaseResult {
  /// <value>
  /// The product ID of the item being purchased.
  /// </value>
  string ProductId {
    // Read-only; the product ID of the item being purchased, returned through a getter.
    get;
  }

  /// <summary>
  /// Finishes the purchase (by consuming it), or silently fails otherwise.
  /// </summary>
  void FinishPurchase();
}
}
