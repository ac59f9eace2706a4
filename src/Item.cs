using UnityEngine;

//アイテム
[System.Serializable]
public class Item
{
    public string itemName;
    public int itemStatus;          //状態（ORIGIN, OWNED, PLACED1～5, DISPOSED）
    public Sprite itemImageSmall;   //アイテムボックスの画像
}
