/*
 * Holds the main pet screen's button ids and a tutorial step that empties favorite slot 1, deletes
 * the pet with unique id 1, then calls AddGettingPetData with define.WANNYA.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetMainModel : CommonModel {

    // ボタンの種類
    public const int BTN_DETAIL = 1;
    public const int BTN_FARM = 2;
    public const int BTN_SELECT_ADVENTURE = 3;
    public const int BTN_SHOP = 4;

    public PetMainModel () {

    }

    //チュートリアル用のダイススキル習得後のデータセット
    public void SetTutrialDiceSkill () {

        //ポケモンMundoのパーティから外す
        gamedata.favorite_pet[1] = 0;
        gamedata.all_pet_data.Remove (1);

        //ポケモンMundoを習得してなければゲットする
        AddGettingPetData (define.WANNYA);
    }

}
