/*
 * Supplies tutorial and tips text by number from one cached dictionary, tutrial_data. Each getter
 * loads from ReadXml only while the cache is null. The first getter called therefore fills the
 * cache, and later getters read that same dictionary until InitTutorialTextData resets it. Moving
 * to another text set needs InitTutorialTextData in between. A number that is absent from the
 * cached set returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialMypageModel : CommonModel {
	
	public const int SCENE_SIGN_UP = 1;
	public const int SCENE_MYPAGE = 2;

	public const int TUTORIAL_FIRST = 1;
	public const int TUTORIAL_ADVENTURE_END = 2;

	public const int TUTORIAL_EVOLUTION_1 = 3;
	public const int TUTORIAL_EVOLUTION_2 = 4;


	/// <summary>
	/// One cache is shared by every getter, and null means the next getter call loads its own set.
	/// </summary>
	public Dictionary<int, string> tutrial_data;

	public void SetLvMax() {

		// Raises the play pet straight to MAX_PET_LV through UpdatePlayPetData.
		UpdatePlayPetData(define.MAX_PET_LV);
	}

	public void InitTutorialTextData() {
		// Clear runs before the field is dropped, so any other holder of the same reference sees
		// an empty dictionary.
		if(null != tutrial_data) {
			tutrial_data.Clear();
		}
		// Setting the field to null makes the next getter reload from ReadXml.
		tutrial_data = null;
	}

	public string GetTutorialFirstText(int no) {

		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialFirstData();
		}

		// A number with no text returns null instead of throwing.
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialSecondText(int no) {
		
		// This is the second set, but if another set is still cached, this returns that set's
		// entry for no.
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialSecondData();
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}
	
	public void SetUserId(int user_id) {
		gamedata.user_id = user_id;
	}

	public string GetTutorialMypageText(int no) {
		
		// The mypage set loads under the same null check.
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialMypageData();
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialSelectAdventureText(int no) {
		
		if(null == tutrial_data) {
			// The select-adventure set loads under the same null check.
			tutrial_data = ReadXml.ReadTutorialSelectAdventureData();
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}
	//adventure1~17
	public string GetTutorialAdventure1Text(int no) {
		
		// Adventure index 1; the getters for 2 through 17 repeat this pattern with their own
		// index.
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(1);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure2Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(2);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure3Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(3);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure4Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(4);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure5Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(5);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure6Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(6);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure7Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(7);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure8Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(8);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure9Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(9);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure10Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(10);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure11Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(11);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure12Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(12);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure13Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(13);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure14Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(14);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure15Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(15);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure16Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(16);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialAdventure17Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialAdventureData(17);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}
	//evolution
	public string GetTutorialEvolution1Text(int no) {
		
		// Evolution getters 1 through 6 pass their index to ReadXml.ReadTutorialEvolutionData in
		// the same way.
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialEvolutionData(1);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialEvolution2Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialEvolutionData(2);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialEvolution3Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialEvolutionData(3);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialEvolution4Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialEvolutionData(4);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialEvolution5Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialEvolutionData(5);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTutorialEvolution6Text(int no) {
		
		if(null == tutrial_data) {
			tutrial_data = ReadXml.ReadTutorialEvolutionData(6);
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}

	public string GetTipsText(int no) {
		
		if(null == tutrial_data) {
			// The tips set is chosen by GetScene() when it loads; a later scene change does not
			// reload it until InitTutorialTextData runs.
			tutrial_data = ReadXml.ReadTipsData(GetScene());
		}
		
		if(!tutrial_data.ContainsKey(no)) {
			return null;
		}
		
		return tutrial_data[no];
	}
}
