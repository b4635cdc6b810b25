/*
 * Play-mode tests drive the Town scene through simulated input and fixed 0.02-second frames, then
 * check positions, animator flags, hit points, UI text and spawn counts. Each test starts from the
 * fresh scene the TownTest constructor loads. Run rounds its seconds to whole frames, so Run(0.5f)
 * means 25 frames.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class FieldTests : TownTest
{
    [Fact]
    public void WalkingMovesFlipsAndDrawsTheCamera()
    {
        Transform player1 = Find("Player 1").transform, player2 = Find("Player 2").transform;
        Transform camera = Find("Main Camera").transform;
        Animator legs = Being("Player 1").LegsAnimator;
        Engine.SetAxis("Horizontal", 1);
        Run(0.5f);
        // Half a second of walking has not yet moved the camera, but a full second has.
        Assert.Equal(0, camera.position.x);
        Run(0.5f);
        // Expected x is 1.5 times one plus a tenth of the player's second stat; with that stat at
        // 3 it would be 1.95.
        Assert.Equal(1.5f * (1 + 0.1f * Being("Player 1").BeingStats[1]), player1.position.x, 3);
        Assert.True(legs.GetBool("ShouldMove"));
        Assert.True(camera.position.x > 0);
        Assert.Equal(0, player2.position.x);

        Engine.SetAxis("Horizontal", -1);
        Run(0.02f);
        // Reversing the axis flips the sprite by negating its x scale within one frame.
        Assert.Equal(-1, player1.localScale.x);
        Engine.SetAxis("Horizontal", 0);
        Run(0.02f);
        Assert.False(legs.GetBool("ShouldMove"));

        Engine.SetAxis("Horizontal2", 1);
        Run(1);
        Assert.Equal(1.8f, player2.position.x, 3);
    }

    [Fact]
    public void AttackingHurtsWhatIsInReach()
    {
        Being("Player 1").BeingStats[0] = 30;
        Engine.SetAxis("Horizontal", 1);
        // Two and a half seconds of walking brings Player 1 within reach of the spawned enemy.
        Run(2.5f);
        Engine.SetAxis("Horizontal", 0);
        BeingCharacter enemy = Being("Enemy(Clone)");
        int hp = enemy.BeingHP;
        Engine.Release("Fire");
        Run(0.02f);
        int damage = hp - enemy.BeingHP;
        // With the first stat at 30 the hit takes between 29 and 38 hit points.
        Assert.InRange(damage, 30 - 1, 30 + 9 - 1);
        Assert.Equal(damage.ToString(), Find("DamageUI(Clone)").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("HP:" + enemy.BeingHP, enemy.BeingUIInfo.GetComponent<TextMeshProUGUI>().text);
        Animator weapon = Being("Player 1").WeaponAnimator;
        Assert.True(weapon.GetBool("ShouldAttack"));
        Run(0.02f);
        Assert.False(weapon.GetBool("ShouldAttack"));

        // Raising the enemy's fourth stat to 40 makes the next hit take nothing.
        enemy.BeingStats[3] = 40;
        Engine.Release("Fire");
        Run(0.02f);
        Assert.Equal(hp - damage, enemy.BeingHP);
        // Last is needed because the first hit's damage number is likely still alive, and Find
        // would return that one.
        TextMeshProUGUI zero = Engine.Objects.Last(o => o.name == "DamageUI(Clone)").GetComponent<TextMeshProUGUI>();
        Assert.Equal("0", zero.text);
        Assert.Equal(0, zero.color.r);
    }

    [Fact]
    public void WeaponTriggerListsEnemiesInReachInOrder()
    {
        WeaponTriggerDetection weapon = Being("Player 2").WeaponTrigger;
        GameObject a = Unit("A", "Enemy"), b = Unit("B", "Enemy"), c = Unit("C", "Enemy");
        Unit("D", "Untagged");
        Run(0.02f);
        // The list keeps the order of entry, and the untagged unit D is left out.
        Assert.Equal(new[] { a, b, c }, weapon.ListOfUnitsInTrigger);
        weapon.EnterTrigger(a);
        // Entering again adds no duplicate.
        Assert.Equal(new[] { a, b, c }, weapon.ListOfUnitsInTrigger);
        b.transform.position = new Vector3(10, 10, 0);
        Run(0.02f);
        Assert.Equal(new[] { a, c }, weapon.ListOfUnitsInTrigger);
        b.transform.position = a.transform.position;
        Run(0.02f);
        a.transform.position = new Vector3(10, 10, 0);
        Run(0.02f);
        // B left and came back, so it now sits after C.
        Assert.Equal(new[] { c, b }, weapon.ListOfUnitsInTrigger);
    }

    /// <summary>
    /// Places a collider at Player 2's first child, which is inside that weapon's trigger.
    /// </summary>
    static GameObject Unit(string name, string tag)
    {
        var unit = new GameObject(name) { tag = tag };
        unit.transform.position = Find("Player 2").transform.GetChild(0).position;
        unit.AddComponent<CircleCollider2D>();
        return unit;
    }

    [Fact]
    public void DamageNumberFadesRisesAndGoes()
    {
        BeingsUI.instance.SpawnBeingDamageUI(Find("Player 1"), 3);
        Run(0.02f);
        GameObject number = Find("DamageUI(Clone)");
        // A damage number has alpha 0.9 one frame after it spawns.
        Assert.Equal(0.9f, number.GetComponent<TextMeshProUGUI>().color.a, 3);
        float y = number.transform.position.y;
        Run(1);
        Assert.True(number.transform.position.y > y);
        Run(4);
        Assert.Null(Find("DamageUI(Clone)"));
    }

    [Fact]
    public void EnemiesComeFasterEachDayAndGoAtNight()
    {
        int Enemies() => Find("Beings").transform.childCount;
        EnemySpawner spawner = Find("EnemySpawner").GetComponent<EnemySpawner>();
        Assert.Equal(1, Enemies());
        // The second enemy arrives between 9.4 and 9.6 seconds.
        Run(9.4f);
        Assert.Equal(1, Enemies());
        Run(0.2f);
        Assert.Equal(2, Enemies());
        Run(50.5f);
        Assert.False(SunCycle.instance.IsDay);
        Assert.Equal(0, Enemies());
        Run(59);
        Assert.Equal(0, Enemies());
        Run(1);
        Assert.Equal(2, GameMaster.instance.DateDay);
        // The spawn timer is 8.5 on day 2, drops to 0.5 by day 10, and stays at 0.5 on day 11.
        Assert.Equal(8.5f, spawner.SpawningTimer);
        Assert.Equal(1, Enemies());

        GameMaster.instance.DateDay = 9;
        Run(120);
        Assert.Equal(0.5f, spawner.SpawningTimer);
        Run(120);
        Assert.Equal(11, GameMaster.instance.DateDay);
        Assert.Equal(0.5f, spawner.SpawningTimer);
    }
}
