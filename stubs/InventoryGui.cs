// Stand-in for the game's inventory screen.
using UnityEngine;
using UnityEngine.UI;

public class InventoryGui : MonoBehaviour
{
    public static bool UseHeld;
    public Button m_repairButton = new Button();
    public int RepairCount;

    /// <summary>
    /// Empty, unlike the game's per-frame inventory logic, so only code patched onto it runs here.
    /// </summary>
    private void Update()
    {
    }

    public void Hide()
    {
    }

    private static bool UseButtonHeld() => UseHeld;

    private void OnRepairPressed() => Debug.Log("Repair " + ++RepairCount);
}
