/*
 * Holding Use for half a second while the inventory repair button is usable repeatedly triggers
 * the game's repair handler. An Update postfix accumulates hold time and counts frames between
 * repairs, and a Hide postfix clears the hold time. The private game methods are reached through
 * reflection lookups done once.
 */
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace ValnoRia.Valheim.RepairOnHold.Patch
{
    public static class InventoryGui_Patch
    {
        private const float HoldDelay = 0.5f;

        private static int _updateDelay = 0;
        /// <summary>
        /// Reset when Use is released or the screen hides.
        /// </summary>
        private static float _holdTime = 0f;

        private static readonly MethodInfo UseButtonHeld_MethodInfo =
            typeof(InventoryGui).GetMethod("UseButtonHeld", BindingFlags.Static | BindingFlags.NonPublic);

        private static readonly MethodInfo OnRepairPressed_MethodInfo =
            typeof(InventoryGui).GetMethod("OnRepairPressed", BindingFlags.Instance | BindingFlags.NonPublic);


        [HarmonyPatch(typeof(InventoryGui), "Update")]
        [HarmonyPostfix]
        public static void Update_Postfix(InventoryGui __instance)
        {
            if (!RepairOnHoldPlugin.Enabled.Value)
                return;

            if (!__instance.m_repairButton.interactable || !__instance.m_repairButton.isActiveAndEnabled)
                return;

            // Releasing Use restarts the half-second wait before repairs begin.
            if (!(bool)UseButtonHeld_MethodInfo.Invoke(null, null))
            {
                _holdTime = 0;
                return;
            }

            _holdTime += Time.deltaTime;

            if (_holdTime < HoldDelay)
                return;

            // Counts down the frames between repairs and is not reset on release. With RepairDelay
            // 8, the seven frames after a repair return here and the eighth repairs. With 0, the
            // count goes negative and every frame repairs.
            if (0 < --_updateDelay)
                return;

            OnRepairPressed_MethodInfo.Invoke(__instance, null);
            _updateDelay = RepairOnHoldPlugin.RepairDelay.Value;
        }

        [HarmonyPatch(typeof(InventoryGui), "Hide")]
        [HarmonyPostfix]
        public static void Hide_Postfix(InventoryGui __instance)
        {
            _holdTime = 0;
        }
    }
}
