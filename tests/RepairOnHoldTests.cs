/*
 * Runs the plug-in under xUnit against the inventory stub. Each test gets a new plug-in and
 * screen, and Frames calls the private Update by reflection and returns the repair count. Console
 * output is captured so Debug.Log text can be checked. UseHeld and the config entries are static,
 * so each test's changes to them persist.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using ValnoRia.Valheim.RepairOnHold;
using Xunit;
using static ValnoRia.Valheim.RepairOnHold.RepairOnHoldPlugin;

public class RepairOnHoldTests : IDisposable
{
    private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
    private readonly StringWriter _log = new StringWriter();
    private readonly RepairOnHoldPlugin _plugin = new RepairOnHoldPlugin();
    private readonly InventoryGui _gui = new InventoryGui();

    public RepairOnHoldTests()
    {
        // Redirected before Awake so the text Awake logs begins the captured output, which the
        // last test checks.
        Console.SetOut(_log);
        _plugin.Awake();
        var defaultDelay = RepairDelay.Value;
        RepairDelay.Value = 0;
        InventoryGui.UseHeld = true;
        // At 0.125 s a frame, half a second takes 4 frames.
        Time.deltaTime = 0.125f;
        // Runs 64 frames with no delay, then hides the screen and zeroes the count, so each test
        // starts at count 0 after a hide.
        Frames(64);
        _gui.Hide();
        _gui.RepairCount = 0;
        RepairDelay.Value = defaultDelay;
    }

    public void Dispose()
    {
        typeof(RepairOnHoldPlugin).GetMethod("OnDestroy", Private).Invoke(_plugin, null);
    }

    private int Frames(int count)
    {
        for (var frame = 0; frame < count; frame++)
        {
            typeof(InventoryGui).GetMethod("Update", Private).Invoke(_gui, null);
        }
        return _gui.RepairCount;
    }

    [Fact]
    public void RepairsAfterHalfASecondThenEveryRepairDelayFrames()
    {
        // Frames 1 to 3 give nothing and frame 4 (0.5 s) repairs; with the default RepairDelay the
        // next repair comes 8 frames later, on frame 12.
        Assert.Equal(0, Frames(3));
        Assert.Equal(1, Frames(1));
        Assert.Equal(1, Frames(7));
        Assert.Equal(2, Frames(1));
    }

    [Fact]
    public void ReleaseOrHideRestartsTheHold()
    {
        RepairDelay.Value = 0;
        Frames(4);
        // One released frame restarts the hold, so 4 held frames must pass again before the next
        // repair; Hide below has the same effect.
        InventoryGui.UseHeld = false;
        Frames(1);
        InventoryGui.UseHeld = true;
        Assert.Equal(1, Frames(3));
        Assert.Equal(2, Frames(1));
        _gui.Hide();
        Assert.Equal(2, Frames(3));
        Assert.Equal(3, Frames(1));
    }

    [Fact]
    public void NoRepairWhileDisabledUnheldOrButtonNotReady()
    {
        var button = _gui.m_repairButton;
        Enabled.Value = false;
        Assert.Equal(0, Frames(4));
        Enabled.Value = true;
        InventoryGui.UseHeld = false;
        Assert.Equal(0, Frames(4));
        InventoryGui.UseHeld = true;
        button.interactable = false;
        Assert.Equal(0, Frames(4));
        button.interactable = true;
        button.isActiveAndEnabled = false;
        Assert.Equal(0, Frames(4));
        button.isActiveAndEnabled = true;
        Assert.Equal(1, Frames(4));
    }

    [Fact]
    public void RepairDelayIsHeldToZeroToSixty()
    {
        // Values outside 0 to 60 are clamped to the nearer end when set.
        RepairDelay.Value = 61;
        Assert.Equal(60, RepairDelay.Value);
        RepairDelay.Value = -1;
        Assert.Equal(0, RepairDelay.Value);
    }

    [Fact]
    public void NoRepairAfterOnDestroy()
    {
        // OnDestroy runs here, and xUnit calls Dispose again after the test.
        Dispose();
        Assert.Equal(0, Frames(8));
    }

    [Fact]
    public void UnityDebugLogPrefixesTheHarmonyId()
    {
        Assert.StartsWith("RepairOnHold.ValnoRia RepairOnHold.ValnoRia, Awake!", _log.ToString());
    }
}
