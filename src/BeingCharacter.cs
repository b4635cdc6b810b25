using TMPro;
using UnityEngine;

/// <summary>
/// A player or an enemy: its stats, HP, UI and attack. The rules are the creator screen's: damage
/// reduction = resistance, max HP = 1 + level + endurance, damage from strength to strength + 9.
/// </summary>
public class BeingCharacter : MonoBehaviour
{
    public int[] BeingStats = new int[5] { 0, 0, 0, 0, 0 }; //0.strenght 1.dexterity 2.endurance 3.resistance 4.charisma
    public int BeingLevel = 1;
    public int BeingHP;
    public GameObject BeingUIInfo;
    public Animator WeaponAnimator;
    public Animator LegsAnimator;
    public WeaponTriggerDetection WeaponTrigger;

    private void Start()
    {
        BeingHP = 1 + BeingLevel + BeingStats[2];
        BeingsUI.instance.SpawnBeingUI(gameObject);
    }
    public void UpdateBeingUI()
    {
        BeingUIInfo.GetComponent<TextMeshProUGUI>().text = "HP:" + BeingHP.ToString();
    }
    /// <summary>
    /// Hits every unit in the weapon's reach. Player clears ShouldAttack the next frame.
    /// </summary>
    public void Attack()
    {
        WeaponAnimator.SetBool("ShouldAttack", true);
        foreach (GameObject unit in WeaponTrigger.ListOfUnitsInTrigger)
        {
            BeingCharacter target = unit.GetComponent<BeingCharacter>();
            int damage = Mathf.Max(0, Random.Range(BeingStats[0], BeingStats[0] + 10) - target.BeingStats[3]);
            target.BeingHP -= damage;
            target.UpdateBeingUI();
            BeingsUI.instance.SpawnBeingDamageUI(unit, damage);
        }
    }
    // A removed being takes its UI with it.
    private void OnDestroy()
    {
        Destroy(BeingUIInfo);
    }
}
