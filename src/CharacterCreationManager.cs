/*
 * Drives a two-player character-creation panel. LoadData copies each player's name, level,
 * experience, free points, five stats and six skin indices from GameMaster into local working
 * arrays. UpdateCharacterCreationUI shows them through Text, InputField, Slider and Image
 * components, using EquipmentMaster for the sprites. Button handlers spend free points or step
 * through skins, but only the local copies change until a player's Ready handler writes them back
 * to GameMaster as cloned arrays. Restart reloads that player's saved values, and Update hides the
 * panel (child 0) once both players are ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterCreationManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake to the first manager that wakes; later copies destroy themselves.
    /// </summary>
    public static CharacterCreationManager instance { get; private set; }

    //All Data points
    #region All Data Points
    private int[] _Player1Stats = new int[5] {0, 0, 0, 0, 0}; //1.strenght(damage+armor()) 2.dexterity(apperance in stealth) 3.endurance(Hp plus) 4.resistance(apperance in stealth and damage  reduction) 5.charisma(finding quests)
    /// <summary>
    /// Each entry indexes one EquipmentMaster sprite array: slots 0-5 map to Skin2, Skin3, Skin5,
    /// Skin6, Skin7 and Skin8.
    /// </summary>
    private int[] _Player1Skin = new int[6] {0, 0, 0, 0, 0, 0}; //1.hair 2.hair_secondary 3.beard 4.cloth 5.suit 6.hat
    /// <summary>
    /// Set by Player1Ready; cleared by Player1Restart or by Update once both players are done.
    /// </summary>
    private bool _Player1IsDone;

    /// <summary>
    /// Unspent points loaded from GameMaster; each successful Add handler removes one.
    /// </summary>
    private int _Player1FreePoints = 0;

    /// <summary>
    /// Skin slot, 0 to 5, that Player1UpSkin and Player1DownSkin change; LoadData does not reset
    /// it.
    /// </summary>
    private int _Player1ChoosenSkinCategory = 0;


    /// <summary>
    /// Player 2 counterparts of the fields above, used the same way by the Player2 handlers.
    /// </summary>
    private int[] _Player2Stats = new int[5] { 0, 0, 0, 0, 0 }; //1.strenght(damage+armor()) 2.dexterity(apperance in stealth) 3.endurance(Hp plus) 4.resistance(apperance in stealth and damage  reduction) 5.charisma(finding quests)
    private int[] _Player2Skin = new int[6] { 0, 0, 0, 0, 0, 0 }; //1.hair 2.hair_secondary 3.beard 4.cloth 5.suit 6.hat
    private bool _Player2IsDone;
    private int _Player2FreePoints = 0;

    private int _Player2ChoosenSkinCategory = 0;
    #endregion
    //Players UI objects
    #region Player UI Objects
    //Player1 object display
    #region Player 1
    [Header("Player 1 display objects")]
    [SerializeField] GameObject Player1Level;
    [SerializeField] GameObject Player1FreePoints;
    [SerializeField] GameObject Player1ExpirienceSlider;
    [SerializeField] GameObject Player1Name;
    /// <summary>
    /// Filled by UpdateCharacterCreationUI with text derived from the working stats.
    /// </summary>
    [SerializeField] GameObject[] Player1Defences = new GameObject[3]; //0.Damage Reduction 1.HP 2.Damage
    /// <summary>
    /// StatsPoint0 to StatsPoint4 show _Player1Stats[0] to [4] in that order.
    /// </summary>
    [SerializeField] GameObject Player1StatsPoint0;
    [SerializeField] GameObject Player1StatsPoint1;
    [SerializeField] GameObject Player1StatsPoint2;
    [SerializeField] GameObject Player1StatsPoint3;
    [SerializeField] GameObject Player1StatsPoint4;
    /// <summary>
    /// Skin1 to Skin6 show the sprites chosen for skin slots 0 to 5.
    /// </summary>
    [SerializeField] GameObject Player1Skin1;
    [SerializeField] GameObject Player1Skin2;
    [SerializeField] GameObject Player1Skin3;
    [SerializeField] GameObject Player1Skin4;
    [SerializeField] GameObject Player1Skin5;
    [SerializeField] GameObject Player1Skin6;
    #endregion

    //Player2 object display
    #region Player 2
    [Header("Player 2 display objects")]
    [SerializeField] GameObject Player2Level;
    [SerializeField] GameObject Player2FreePoints;
    [SerializeField] GameObject Player2ExpirienceSlider;
    [SerializeField] GameObject Player2Name;
    [SerializeField] GameObject[] Player2Defences = new GameObject[3]; //0.Damage Reduction 1.HP 2.Damage
    [SerializeField] GameObject Player2StatsPoint0;
    [SerializeField] GameObject Player2StatsPoint1;
    [SerializeField] GameObject Player2StatsPoint2;
    [SerializeField] GameObject Player2StatsPoint3;
    [SerializeField] GameObject Player2StatsPoint4;
    [SerializeField] GameObject Player2Skin1;
    [SerializeField] GameObject Player2Skin2;
    [SerializeField] GameObject Player2Skin3;
    [SerializeField] GameObject Player2Skin4;
    [SerializeField] GameObject Player2Skin5;
    [SerializeField] GameObject Player2Skin6;
    #endregion

    #endregion
    /// <summary>
    /// The duplicate destroys its whole GameObject, so only one manager answers the static
    /// instance.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    // Load data to create my proper character
    private void Start()
    {
        // Fills both players' UI from GameMaster on the first frame; GameMaster.instance and
        // EquipmentMaster.instance must already be set.
        LoadData(2);
    }
    public void OpenCharacterCreator()
    {
        // The panel must be child 0; reloading here discards any edits not confirmed by a Ready
        // handler.
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        LoadData(2);
    }
    private void Update()
    {
        // Checked every frame, so the panel hides one frame after the second Ready. Both flags
        // reset so the next opening starts with neither player ready.
        if (_Player1IsDone && _Player2IsDone)
        {
            _Player1IsDone = false;
            _Player2IsDone = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    #region Load Character Creation Data 
    
    /// <summary>
    /// Values other than 0, 1 or 2 load nothing, but the call still refreshes the UI.
    /// </summary>
    public void LoadData(int whichPlayer = 2) //0-Player1 1-Player2 2-Both
    {
        if(whichPlayer == 0 || whichPlayer == 2)
        {
            //Load Player1 Data
            Player1Name.GetComponent<InputField>().text = GameMaster.instance.Player1Name;

            // The threshold is level * 10; for example, 7 experience at level 2 reads "7/20xp ||2
            // level".
            Player1Level.GetComponent<Text>().text = GameMaster.instance.Player1Expirience.ToString() +"/"+ (GameMaster.instance.Player1Level * 10).ToString() + "xp ||" + GameMaster.instance.Player1Level.ToString() + " level";
            // Shows progress as experience divided by the same level * 10 threshold.
            Player1ExpirienceSlider.GetComponent<Slider>().value = GameMaster.instance.Player1Expirience / (GameMaster.instance.Player1Level * 10);

            // Only this local copy changes while points are spent; GameMaster sees it after
            // Player1Ready.
            _Player1FreePoints = GameMaster.instance.Player1FreePoints;

            // Copied element by element into this manager's own array, so stat edits leave
            // GameMaster's array untouched. GameMaster's arrays need at least five stat and six
            // skin entries.
            _Player1Stats[0] = GameMaster.instance.Player1Stats[0];
            _Player1Stats[1] = GameMaster.instance.Player1Stats[1];
            _Player1Stats[2] = GameMaster.instance.Player1Stats[2];
            _Player1Stats[3] = GameMaster.instance.Player1Stats[3];
            _Player1Stats[4] = GameMaster.instance.Player1Stats[4];

            _Player1Skin[0] = GameMaster.instance.Player1Skin[0]; //Hair
            _Player1Skin[1] = GameMaster.instance.Player1Skin[1]; //Hair
            _Player1Skin[2] = GameMaster.instance.Player1Skin[2]; //Beard
            _Player1Skin[3] = GameMaster.instance.Player1Skin[3]; //Cloth
            _Player1Skin[4] = GameMaster.instance.Player1Skin[4]; //Suit
            _Player1Skin[5] = GameMaster.instance.Player1Skin[5]; //Hat
        }
        if (whichPlayer == 1 || whichPlayer == 2)
        {
            //Load Player2 Data
            Player2Name.GetComponent<InputField>().text = GameMaster.instance.Player2Name;

            Player2Level.GetComponent<Text>().text = GameMaster.instance.Player2Expirience.ToString() + "/" + (GameMaster.instance.Player2Level * 10).ToString() + "xp ||" + GameMaster.instance.Player2Level.ToString() + " level";
            Player2ExpirienceSlider.GetComponent<Slider>().value = GameMaster.instance.Player2Expirience / (GameMaster.instance.Player2Level * 10);

            _Player2FreePoints = GameMaster.instance.Player2FreePoints;

            _Player2Stats[0] = GameMaster.instance.Player2Stats[0];
            _Player2Stats[1] = GameMaster.instance.Player2Stats[1];
            _Player2Stats[2] = GameMaster.instance.Player2Stats[2];
            _Player2Stats[3] = GameMaster.instance.Player2Stats[3];
            _Player2Stats[4] = GameMaster.instance.Player2Stats[4];

            _Player2Skin[0] = GameMaster.instance.Player2Skin[0]; //Hair
            _Player2Skin[1] = GameMaster.instance.Player2Skin[1]; //Hair
            _Player2Skin[2] = GameMaster.instance.Player2Skin[2]; //Beard
            _Player2Skin[3] = GameMaster.instance.Player2Skin[3]; //Cloth
            _Player2Skin[4] = GameMaster.instance.Player2Skin[4]; //Suit
            _Player2Skin[5] = GameMaster.instance.Player2Skin[5]; //Hat
        }
        // Always refreshes both players, whatever whichPlayer was.
        UpdateCharacterCreationUI();
    }
    #endregion

    #region Update Character Creation UI
    /// <summary>
    /// Reads only the local working state, plus each player's level from GameMaster for max HP;
    /// nothing is written back.
    /// </summary>
    public void UpdateCharacterCreationUI(int whichPlayer = 2) //0-Player1 1-Player2 2-Both
    {
        if (whichPlayer == 0 || whichPlayer == 2)
        {
            //Update Player1 data
            Player1FreePoints.GetComponent<Text>().text = _Player1FreePoints.ToString();

            Player1StatsPoint0.GetComponent<Text>().text = _Player1Stats[0].ToString();
            Player1StatsPoint1.GetComponent<Text>().text = _Player1Stats[1].ToString();
            Player1StatsPoint2.GetComponent<Text>().text = _Player1Stats[2].ToString();
            Player1StatsPoint3.GetComponent<Text>().text = _Player1Stats[3].ToString();
            Player1StatsPoint4.GetComponent<Text>().text = _Player1Stats[4].ToString();

            //DisplaySkins
            Player1Skin1.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin2[_Player1Skin[0]]; //Hair
            Player1Skin2.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin3[_Player1Skin[1]]; //Hair Secondary
            Player1Skin3.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin5[_Player1Skin[2]]; //Beard
            Player1Skin4.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin6[_Player1Skin[3]]; //Cloth
            Player1Skin5.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin7[_Player1Skin[4]]; //Suit
            Player1Skin6.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin8[_Player1Skin[5]]; //Hat

            //Update Player1 defences (resistance)
            Player1Defences[0].GetComponent<Text>().text = "Damage reduction: " + _Player1Stats[3].ToString();
            Player1Defences[1].GetComponent<Text>().text = "Max HP:" + (1 + GameMaster.instance.Player1Level + _Player1Stats[2]).ToString();
            Player1Defences[2].GetComponent<Text>().text = "DMG: " + _Player1Stats[0].ToString() + "-" + (_Player1Stats[0] + 9).ToString();
        }
        if (whichPlayer == 1 || whichPlayer == 2)
        {
            //Update Plyer2 data
            Player2FreePoints.GetComponent<Text>().text = _Player2FreePoints.ToString();

            Player2StatsPoint0.GetComponent<Text>().text = _Player2Stats[0].ToString();
            Player2StatsPoint1.GetComponent<Text>().text = _Player2Stats[1].ToString();
            Player2StatsPoint2.GetComponent<Text>().text = _Player2Stats[2].ToString();
            Player2StatsPoint3.GetComponent<Text>().text = _Player2Stats[3].ToString();
            Player2StatsPoint4.GetComponent<Text>().text = _Player2Stats[4].ToString();

            //DisplaySkins
            Player2Skin1.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin2[_Player2Skin[0]]; //Hair
            Player2Skin2.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin3[_Player2Skin[1]]; //Hair Secondary
            Player2Skin3.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin5[_Player2Skin[2]]; //Beard
            Player2Skin4.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin6[_Player2Skin[3]]; //Cloth
            Player2Skin5.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin7[_Player2Skin[4]]; //Suit
            Player2Skin6.GetComponent<Image>().sprite = EquipmentMaster.instance.Skin8[_Player2Skin[5]]; //Hat

            //Update Player2 defences (resistance)
            Player2Defences[0].GetComponent<Text>().text = "Damage reduction: " + _Player2Stats[3].ToString();
            Player2Defences[1].GetComponent<Text>().text = "Max HP:" + (1 + GameMaster.instance.Player2Level + _Player2Stats[2]).ToString();
            Player2Defences[2].GetComponent<Text>().text = "DMG: "+_Player2Stats[0].ToString() +"-"+ (_Player2Stats[0] + 9).ToString();
        }
    }
    #endregion
    #region Player1
    /// <summary>
    /// Each Add handler moves one free point into one stat; with no points left it does nothing and
    /// skips the refresh.
    /// </summary>
    public void Player1AddStrenght()
    {

        if(_Player1FreePoints > 0)
        {
            _Player1Stats[0]++;
            _Player1FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    public void Player1AddEDexterity()
    {
        if (_Player1FreePoints > 0)
        {
            _Player1Stats[1]++;
            _Player1FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    public void Player1AddEnudurance()
    {
        if (_Player1FreePoints > 0)
        {
            _Player1Stats[2]++;
            _Player1FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    public void Player1AddResistance()
    {
        if (_Player1FreePoints > 0)
        {
            _Player1Stats[3]++;
            _Player1FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    public void Player1AddCharisma()
    {
        if (_Player1FreePoints > 0)
        {
            _Player1Stats[4]++;
            _Player1FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    /// <summary>
    /// Saves name, remaining points and clones of both arrays. The clones keep later local edits
    /// from changing the saved data. The panel itself is hidden by Update only after both players
    /// are ready.
    /// </summary>
    public void Player1Ready()
    {
        GameMaster.instance.Player1Name = Player1Name.GetComponent<InputField>().text;

        GameMaster.instance.Player1FreePoints = _Player1FreePoints;

        GameMaster.instance.Player1Skin = (int[])_Player1Skin.Clone();

        GameMaster.instance.Player1Stats = (int[])_Player1Stats.Clone();

        _Player1IsDone = true;
    }
    /// <summary>
    /// Drops only player 1's ready flag and reloads player 1 from GameMaster, discarding unsaved
    /// edits. LoadData already refreshes both players, so the next call repeats player 1's refresh.
    /// </summary>
    public void Player1Restart()
    {
        _Player1IsDone = false;
        //Reload all data
        LoadData(0);

        UpdateCharacterCreationUI(0);
    }
    /// <summary>
    /// Caps the slot at 5, the last index of the six-entry skin array; UpdateCharacterCreationUI
    /// does not display the chosen slot itself.
    /// </summary>
    public void Player1UpSkinCategory()
    {
        if (_Player1ChoosenSkinCategory < _Player1Skin.Length - 1)
        {
            _Player1ChoosenSkinCategory++;
        }
        UpdateCharacterCreationUI();
    }
    public void Player1DownSkinCategory()
    {
        if (_Player1ChoosenSkinCategory >= 1)
        {
            _Player1ChoosenSkinCategory--;
        }
        UpdateCharacterCreationUI();
    }
    /// <summary>
    /// The upper bound comes from SkinsOfCategory for the chosen slot; with 4 sprites the index
    /// stops at 3. The display reads the slot's sprite from the array mapped in
    /// UpdateCharacterCreationUI, so the index must also stay within that array.
    /// </summary>
    public void Player1UpSkin()
    {
        if (_Player1Skin[_Player1ChoosenSkinCategory] < EquipmentMaster.instance.SkinsOfCategory(_Player1ChoosenSkinCategory).Length - 1)
        {
            _Player1Skin[_Player1ChoosenSkinCategory]++;
        }
        UpdateCharacterCreationUI();
    }
    /// <summary>
    /// Stops at 0, the first sprite, so the index never goes negative.
    /// </summary>
    public void Player1DownSkin()
    {
        if (_Player1Skin[_Player1ChoosenSkinCategory] >= 1)
        {
            _Player1Skin[_Player1ChoosenSkinCategory]--;
        }
        UpdateCharacterCreationUI();
    }
    #endregion



    #region Player2
    /// <summary>
    /// Same spending rule as player 1's handlers, applied to player 2's copies.
    /// </summary>
    public void Player2AddStrenght()
    {

        if (_Player2FreePoints > 0)
        {
            _Player2Stats[0]++;
            _Player2FreePoints--;
            UpdateCharacterCreationUI();
            Debug.Log("Test");
        }
    }
    public void Player2AddEDexterity()
    {

        if (_Player2FreePoints > 0)
        {
            _Player2Stats[1]++;
            _Player2FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    public void Player2AddEnudurance()
    {

        if (_Player2FreePoints > 0)
        {
            _Player2Stats[2]++;
            _Player2FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    public void Player2AddResistance()
    {

        if (_Player2FreePoints > 0)
        {
            _Player2Stats[3]++;
            _Player2FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    public void Player2AddCharisma()
    {

        if (_Player2FreePoints > 0)
        {
            _Player2Stats[4]++;
            _Player2FreePoints--;
            UpdateCharacterCreationUI();
        }
    }
    /// <summary>
    /// Writes player 2's choices to GameMaster as clones, as Player1Ready does for player 1.
    /// </summary>
    public void Player2Ready()
    {
        GameMaster.instance.Player2Name = Player2Name.GetComponent<InputField>().text;

        GameMaster.instance.Player2FreePoints = _Player2FreePoints;

        GameMaster.instance.Player2Skin = (int[])_Player2Skin.Clone();

        GameMaster.instance.Player2Stats = (int[])_Player2Stats.Clone();

        _Player2IsDone = true;
    }
    /// <summary>
    /// Reloads only player 2 from GameMaster; player 1's edits and ready flag are kept.
    /// </summary>
    public void Player2Restart()
    {
        _Player2IsDone = false;
        //Reload all data
        LoadData(1);
        UpdateCharacterCreationUI(1);
    }
    /// <summary>
    /// Keeps player 2's slot within 0 to 5.
    /// </summary>
    public void Player2UpSkinCategory()
    {
        if(_Player2ChoosenSkinCategory < _Player2Skin.Length - 1)
        {
            _Player2ChoosenSkinCategory++;
        }
        UpdateCharacterCreationUI();
    }
    public void Player2DownSkinCategory()
    {
        if(_Player2ChoosenSkinCategory >= 1)
        {
            _Player2ChoosenSkinCategory--;
        }
        UpdateCharacterCreationUI();
    }
    /// <summary>
    /// Bounded by the sprite count SkinsOfCategory reports for player 2's chosen slot.
    /// </summary>
    public void Player2UpSkin()
    {
        if (_Player2Skin[_Player2ChoosenSkinCategory] < EquipmentMaster.instance.SkinsOfCategory(_Player2ChoosenSkinCategory).Length - 1)
        {
            _Player2Skin[_Player2ChoosenSkinCategory]++;
        }
        UpdateCharacterCreationUI();
    }
    public void Player2DownSkin()
    {
        if (_Player2Skin[_Player2ChoosenSkinCategory] >= 1)
        {
            _Player2Skin[_Player2ChoosenSkinCategory]--;
        }
        UpdateCharacterCreationUI();
    }
    #endregion
}
