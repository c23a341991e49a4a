// Does the host's part: loads the plug-in, plays frames, unloads it.
using System.Reflection;
using UnityEngine;
using ValnoRia.Valheim.RepairOnHold;

const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
var plugin = new RepairOnHoldPlugin();
plugin.Awake();

var gui = new InventoryGui();
InventoryGui.UseHeld = true;
Time.deltaTime = 1f / 60;
for (var frame = 0; frame < 60; frame++)
{
    typeof(InventoryGui).GetMethod("Update", Private).Invoke(gui, null);
}

gui.Hide();
typeof(RepairOnHoldPlugin).GetMethod("OnDestroy", Private).Invoke(plugin, null);
