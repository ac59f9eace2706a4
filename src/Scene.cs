using UnityEngine;

//フェイドのマスクやアラートのように、画像を持つシーン上の部品
public class Scene : MonoBehaviour
{
}
