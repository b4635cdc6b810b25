/*
 * Drives the Town scene's character creator by calling its button methods directly. It then reads
 * back the displays' texts, slider values, inputs and sprites, and what GameMaster holds after
 * Ready.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CreatorTests : TownTest
{
    [Fact]
    public void OpeningShowsGameMastersData()
    {
        GameMaster.instance.Player1Level = 3;
        GameMaster.instance.Player1Expirience = 12;
        GameMaster.instance.Player1Name = "Ann";
        GameMaster.instance.Player1Stats = new[] { 4, 0, 2, 1, 0 };
        GameMaster.instance.Player2Level = 2;
        GameMaster.instance.Player2Expirience = 5;
        Creator.OpenCharacterCreator();
        // Level 3 needs 3 × 10 = 30 xp, so 12 xp shows "12/30" and fills the slider to 0.4; player
        // 2's 5 of 20 gives 0.25. Stats {4, 0, 2, 1, 0} give damage reduction 1, max HP 1 + 3 + 2
        // = 6, and damage from 4 to 4 + 9 = 13.
        Assert.Equal("12/30xp ||3 level", Text("Player1Level"));
        Assert.Equal(0.4f, Find("Player1ExpirienceSlider").GetComponent<Slider>().value, 3);
        Assert.Equal(0.25f, Find("Player2ExpirienceSlider").GetComponent<Slider>().value, 3);
        Assert.Equal("Ann", Find("Player1Name").GetComponent<InputField>().text);
        Assert.Equal("Damage reduction: 1", Text("Player1Defences[0]"));
        Assert.Equal("Max HP:6", Text("Player1Defences[1]"));
        Assert.Equal("DMG: 4-13", Text("Player1Defences[2]"));
    }

    [Fact]
    public void SpendingPointsNeedsFreePointsAndStaysWithItsPlayer()
    {
        // Strength 1 with resistance 0 gives damage 1 to 10. Of the next five presses only four
        // find a free point, so strength stops at 5.
        Creator.Player1AddStrenght();
        Assert.Equal("1", Text("Player1StatsPoint0"));
        Assert.Equal("4", Text("Player1FreePoints"));
        Assert.Equal("DMG: 1-10", Text("Player1Defences[2]"));
        for (int i = 0; i < 5; i++) Creator.Player1AddStrenght();
        Assert.Equal("5", Text("Player1StatsPoint0"));
        Assert.Equal("0", Text("Player1FreePoints"));
        Creator.Player2AddResistance();
        Assert.Equal("1", Text("Player2StatsPoint3"));
        Assert.Equal("4", Text("Player2FreePoints"));
        Assert.Equal("0", Text("Player1StatsPoint3"));
    }

    [Fact]
    public void LooksStopAtTheEnds()
    {
        // Seven presses from category 0 end on the hats, category 5, so the category stops at the
        // last one. The hats' three sprites, not the five hairs, bound the index, which stays
        // between 0 and 2.
        EquipmentMaster.instance.Skin2 = new Sprite[5]; // more hairs than looks of the other kinds
        for (int i = 0; i < 7; i++) Creator.Player1UpSkinCategory();
        Creator.Player1UpSkin();
        Assert.Equal("Hat 1", Find("Player1Skin6").GetComponent<Image>().sprite.name);
        for (int i = 0; i < 3; i++) Creator.Player1UpSkin();
        Assert.Equal("Hat 2", Find("Player1Skin6").GetComponent<Image>().sprite.name);
        for (int i = 0; i < 3; i++) Creator.Player1DownSkin();
        Assert.Equal("Hat 0", Find("Player1Skin6").GetComponent<Image>().sprite.name);
        Creator.Player2UpSkinCategory();
        for (int i = 0; i < 4; i++) Creator.Player2UpSkin();
        Assert.Equal("Hair secondary 2", Find("Player2Skin2").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ReadyStoresAndRestartDropsLaterSpending()
    {
        Find("Player1Name").GetComponent<InputField>().text = "Ann";
        Creator.Player1AddStrenght();
        Creator.Player1UpSkin();
        // One frame lets Ready take effect, and the panel stays open until both players are ready.
        Creator.Player1Ready();
        Run(0.02f);
        Assert.True(Find("CreatorPanel").activeSelf);
        Assert.Equal("Ann", GameMaster.instance.Player1Name);
        Assert.Equal(4, GameMaster.instance.Player1FreePoints);
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, GameMaster.instance.Player1Stats);
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, GameMaster.instance.Player1Skin);

        Creator.Player2Ready();
        Run(0.02f);
        Assert.False(Find("CreatorPanel").activeSelf);

        Creator.OpenCharacterCreator();
        Creator.Player1AddStrenght();
        // Restart returns to what Ready last stored: player 1 kept strength 1 and 4 free points,
        // while player 2 never stored any spending and goes back to 0 and 5.
        Creator.Player1Restart();
        Assert.Equal("1", Text("Player1StatsPoint0"));
        Assert.Equal("4", Text("Player1FreePoints"));
        Creator.Player2AddStrenght();
        Creator.Player2Restart();
        Assert.Equal("0", Text("Player2StatsPoint0"));
        Assert.Equal("5", Text("Player2FreePoints"));
    }
}
