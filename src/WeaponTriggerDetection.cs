/*
 * Keeps the public ListOfUnitsInTrigger array in step with which Enemy-tagged objects are inside
 * this 2D trigger. Unity's enter and exit callbacks route to EnterTrigger and ExitTrigger, which
 * replace the array instead of resizing it. Entering appends a copy with the new object at the
 * end. Exiting rebuilds the array from the remaining entries in their original order, using two
 * private scratch arrays that are reset afterwards.
 */
using UnityEngine;

public class WeaponTriggerDetection : MonoBehaviour
{
    [Header("Seciurity Info")]
    public GameObject[] ListOfUnitsInTrigger;
    private GameObject[] _CopyOfEnemyInTrigger;
    private GameObject[] _NewEnemyList;
    /// <summary>
    /// An object already listed is only logged, so repeated enter events never add a duplicate.
    /// </summary>
    public void EnterTrigger(GameObject enteringObject)
    {
        bool isInUnitsList = false;

        for (var i = 0; i < ListOfUnitsInTrigger.Length; i++)
        {
            if (ListOfUnitsInTrigger[i] == enteringObject)
            {
                isInUnitsList = true;
            }
        }
        if(isInUnitsList == false)
        {
            int newLenght = ListOfUnitsInTrigger.Length + 1;
            _CopyOfEnemyInTrigger = new GameObject[newLenght];

            for (int i = 0; i < ListOfUnitsInTrigger.Length; i++)
            {
                _CopyOfEnemyInTrigger[i] = ListOfUnitsInTrigger[i];
            }

            _CopyOfEnemyInTrigger[newLenght - 1] = enteringObject;

            ListOfUnitsInTrigger = _CopyOfEnemyInTrigger;

            // ExitTrigger sizes its rebuild from these scratch arrays, so they must be left
            // empty after every change.
            ClearUnusedLists();
        }
        else
        {
            Debug.Log(enteringObject.name + " enemy is in trigger already");
        }
    }
    public void ExitTrigger(GameObject leavingUnit)
    {
        bool isInUnitsList = false;
        int _IndexInList = -1;

        for (var i = 0; i < ListOfUnitsInTrigger.Length; i++)
        {
            if (ListOfUnitsInTrigger[i] == leavingUnit)
            {
                _IndexInList = i;
                isInUnitsList = true;
            }
        }
        if (isInUnitsList == true)
        {

            for (int i = 0; i < ListOfUnitsInTrigger.Length; i++)
            {
                // Keeps every entry that is not the leaving unit, so all copies of it drop out.
                // Each kept entry grows the scratch array by one, with earlier keepers copied in
                // front. For example, [A,B,C] with B leaving builds [A] and then [A,C].
                if(i != _IndexInList && ListOfUnitsInTrigger[i] != leavingUnit)
                {
                    int newLenght;
                    if (_CopyOfEnemyInTrigger != null)
                    {
                        newLenght = _CopyOfEnemyInTrigger.Length + 1;
                    }
                    else
                    {
                        newLenght = 1;
                    }

                    _CopyOfEnemyInTrigger = new GameObject[newLenght];

                    _CopyOfEnemyInTrigger[newLenght - 1] = ListOfUnitsInTrigger[i];

                    if (_NewEnemyList != null)
                    {
                        for (int j = 0; j < _NewEnemyList.Length; j++)
                        {
                            _CopyOfEnemyInTrigger[j] = _NewEnemyList[j];
                        }
                    }


                    _NewEnemyList = _CopyOfEnemyInTrigger;
                }
            }
            // When the scratch arrays start empty, _NewEnemyList holds exactly the kept entries.
            // If the leaving unit was the only entry, no element is added in the loop.
            ListOfUnitsInTrigger = _NewEnemyList;

            ClearUnusedLists();
        }
        else
        {
            Debug.Log(leavingUnit.name + " unit is not in trigger");
        }
    }
    /// <summary>
    /// Zero-length arrays rather than null, so ExitTrigger's next rebuild starts counting from
    /// zero.
    /// </summary>
    void ClearUnusedLists()
    {
        _NewEnemyList = new GameObject[0];
        _CopyOfEnemyInTrigger = new GameObject[0];
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders whose transform carries the Enemy tag are tracked; everything else is
        // ignored.
        if (other.transform.tag == "Enemy")
        {
            EnterTrigger(other.gameObject);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.tag == "Enemy")
        {
            ExitTrigger(other.gameObject);
        }
    }
}
