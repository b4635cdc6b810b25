using UnityEngine;

/// <summary>
/// The sprites of each look that the character creator offers, filled by the scene.
/// </summary>
public class EquipmentMaster : MonoBehaviour
{
    public static EquipmentMaster instance { get; private set; }

    public Sprite[] Skin2; //Hair
    public Sprite[] Skin3; //Hair secondary
    public Sprite[] Skin5; //Beard
    public Sprite[] Skin6; //Cloth
    public Sprite[] Skin7; //Suit
    public Sprite[] Skin8; //Hat

    /// <summary>
    /// The array of a creator's skin slot: 0 Skin2, 1 Skin3, 2 Skin5, 3 Skin6, 4 Skin7, 5 Skin8.
    /// </summary>
    public Sprite[] SkinsOfCategory(int category)
    {
        return new Sprite[][] { Skin2, Skin3, Skin5, Skin6, Skin7, Skin8 }[category];
    }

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
}
