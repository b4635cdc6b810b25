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
