// Stand-in for SonsSdk's settings registry, without the panel.
using SonsSdk;

namespace SUI;

public static class SettingsRegistry
{
    static readonly Dictionary<SonsMod, Action> Callbacks = [];

    public static void CreateSettings(SonsMod mod, object settingsObject, Type settingsType, bool changesNeedRestart, Action callback = null) =>
        Callbacks[mod] = callback;

    public static void CloseSettings(SonsMod mod) => Callbacks[mod]?.Invoke();
}
