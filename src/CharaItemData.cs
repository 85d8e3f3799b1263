using UnityEngine;

// キャラクターアイテムクラス
public class CharaItemData : ItemData {
}
