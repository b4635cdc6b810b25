/*
 * Singleton that instantiates UI prefabs as children of its own transform. SpawnBeingUI stores a
 * new info panel on the being's BeingCharacter and refreshes it at once. SpawnBeingDamageUI places
 * a damage number at the being's position and colours it black when the damage is zero.
 */
using TMPro;
using UnityEngine;

public class BeingsUI : MonoBehaviour
{
    public static BeingsUI instance { get; private set; }
    public GameObject BeingUIPrefab;
    public GameObject BeingDamageUIPrefab;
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
    public void SpawnBeingUI(GameObject being)
    {
        // The being must carry a BeingCharacter component, or GetComponent returns null here.
        being.GetComponent<BeingCharacter>().BeingUIInfo = Instantiate(BeingUIPrefab, transform.position, new Quaternion(), this.transform);
        being.GetComponent<BeingCharacter>().UpdateBeingUI();
    }
    public void SpawnBeingDamageUI(GameObject being, int damage)
    {
        GameObject _NewDamage = Instantiate(BeingDamageUIPrefab, being.transform.position, new Quaternion(), this.transform);

        if (damage == 0)
        {
            _NewDamage.GetComponent<TextMeshProUGUI>().color = Color.black;
        }

        _NewDamage.GetComponent<TextMeshProUGUI>().text = damage.ToString();
    }
}
