/*
 * Declares the internal client interface: building a PlatformConfiguration, creating a TokenClient
 * with a reset flag, and fetching player stats through a native API client pointer with a
 * status-code callback; also declares the ReportProgress delegate.
 */
using System;

// Needed because of our global namespace.
using NativeFactory = GooglePlayGames.Native.PInvoke.PlayGamesNativeFactory;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration
            CreatePlatformConfiguration();

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(
            IntPtr apiClient,
            System.Action<GooglePlayGames.BasicApi.CommonStatusCodes,
                          PlayGamesLocalUser.PlayerStats>
                callback);
    }

    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
