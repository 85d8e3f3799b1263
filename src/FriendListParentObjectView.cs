/*
 * Provides shared helpers that let list rows write text into a tk2dTextMesh or choose a sprite on
 * a given object. Each text setter calls Commit so that the mesh rebuilds with the new string.
 */
using UnityEngine;

public class FriendListParentObjectView : MonoBehaviour {

    public void SetFriendName(string name,GameObject obj){

        obj.GetComponent<tk2dTextMesh>().text = name;
        obj.GetComponent<tk2dTextMesh>().Commit();
    }

    public void SetPetIcon(int kind,GameObject obj){

        // The sprite name is built from the kind number, so kind 3 selects "pet_icon_3".
        obj.GetComponent<tk2dSprite>().SetSprite("pet_icon_"+kind) ;
    }

    public void SetPetName(string pet_name,GameObject obj){

        obj.GetComponent<tk2dTextMesh>().text = "ペット："+pet_name;
        obj.GetComponent<tk2dTextMesh>().Commit();
    }

    public void SetMapName(string map_name,GameObject obj){

        obj.GetComponent<tk2dTextMesh>().text = "マップ：" + map_name;
        obj.GetComponent<tk2dTextMesh>().Commit();

    }

}
