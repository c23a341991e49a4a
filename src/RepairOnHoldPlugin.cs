/*
 * Defines the plugin that loads the mod's two settings from the BepInEx config and applies the
 * inventory patches, then removes them when the plugin is destroyed. The settings are static so
 * the patch code can read them on every frame.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using ValnoRia.Valheim.RepairOnHold.Patch;
using UnityEngine;

namespace ValnoRia.Valheim.RepairOnHold
{
    [BepInPlugin("RepairOnHold.ValnoRia", "Repair On Hold", "0.1.0")]
    [BepInProcess("valheim.exe")]
    public class RepairOnHoldPlugin : BaseUnityPlugin
    {
        static Harmony _harmony;
        public static ConfigEntry<bool> Enabled;
        public static ConfigEntry<int> RepairDelay;

        public static void UnityDebugLog(string message, UnityEngine.Object context = null)
        {
            // Prefixes each message with the Harmony id, so the constructor must have run first.
            if (context == null) Debug.Log(_harmony.Id + " " + message);
            else Debug.LogFormat(_harmony.Id + " " + message, context);
        }

        public RepairOnHoldPlugin()
        {
            _harmony = new Harmony("RepairOnHold.ValnoRia");
        }

        public void Awake()
        {
            UnityDebugLog(_harmony.Id + ", Awake!");

            Config.SaveOnConfigSet = true;
            Enabled = Config.Bind("", "Enabled", true, new ConfigDescription("Is the mod enabled."));
            // Values outside 0 to 60 are limited by the acceptable range.
            RepairDelay = Config.Bind("", "Repair Delay", 8, new ConfigDescription("The number of frames to delay between Repairs.", new AcceptableValueRange<int>(0, 60)));

            _harmony.PatchAll(typeof(InventoryGui_Patch));
        }

        void OnDestroy()
        {
            _harmony?.UnpatchSelf();
            _harmony = null;
        }
    }
}
