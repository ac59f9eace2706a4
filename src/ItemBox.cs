/*
 * Holds one item's name and whether this box is selected.
 */
using UnityEngine;

//アイテムボックス
public class ItemBox : MonoBehaviour
{
    public string itemName;
    public bool isSelected;
}
