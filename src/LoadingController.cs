/*
 * Starts an asynchronous load of the next scene in Start, choosing Adventure or Mypage from the
 * scene stored in the shared model. Coming from the top scene, it holds activation back while
 * Client callbacks fetch six XML sets and run an account step, which either creates an account or
 * refreshes user data; each callback sets a flag. Update polls those flags and, once all are set,
 * loads or initializes save data, saves it and lets the scene activate. One retry counter caps
 * resends, and a 20-second timer shows an error popup whose button restarts the process.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LoadingController : CommonController
{
	/// <summary>
	/// The state field starts at Start, the enum's default value. End marks the one-time finish.
	/// </summary>
	enum State{
		Start,
		Create,
		Ready,
		Error,
		End,
	}
	
	private AsyncOperation ao;
	private CommonModel s_model;
	
	/// <summary>
	/// Each of these six flags is set by its own XML callback after the model has stored that data.
	/// </summary>
	private bool evorution_data;
	private bool animal_data;
	private bool chara_data;
	private bool field_data;
	private bool enemy_data;
	private bool gatya_data;
	
	/// <summary>
	/// Marks the account step as done. It is set after account creation succeeds, after user data
	/// arrives, or at once when a login hash exists but no user id does.
	/// </summary>
	private bool load_status;
	
	//リトライカウント
	private int retry;
	
	/// <summary>
	/// Shared by every callback, so all requests together get at most 10 resends before Error. For
	/// example, 4 failed animal reads plus 6 failed enemy reads use the budget up, and the next NG
	/// of any kind sets Error.
	/// </summary>
	private int retry_limit = 10;
	
	/// <summary>
	/// Counted down by Time.deltaTime in Update and reset to 20 by RetryController.
	/// </summary>
	private float server_error_time = 20.0f;
	
	/// <summary>
	/// Stops the countdown while a popup is showing, so only one popup is created.
	/// </summary>
	private bool error_popup = false;
	
	//ステータスステート
	private State state;

	/// <summary>
	/// Awake runs before Start, so the model is ready when Start reads the scene.
	/// </summary>
	void Awake() {
		//インスタンスを生成
		s_model = CommonModel.GetInstance();
	}
	
	// Use this for initialization
	void Start ()
	{
		Resources.UnloadUnusedAssets();
		
		//シーンによって遷移先の判定
		if(define.SCENE_ADVENTURE_SELECT == s_model.GetScene()){
			s_model.InitAdventureData();
			ao = Application.LoadLevelAsync("Adventure");
			ao.allowSceneActivation = true;
		}else if(define.SCENE_RESULT == s_model.GetScene()){
			ao = Application.LoadLevelAsync("Mypage");
			ao.allowSceneActivation = true;
		}else if(define.SCENE_TOP == s_model.GetScene()){
			// XML requests go out first. With activation held, Mypage can load but does not switch
			// in until Update allows it.
			this.ReadXMLData();
			ao = Application.LoadLevelAsync("Mypage");
			ao.allowSceneActivation = false;
		}else if(define.SCENE_ADVENTURE == s_model.GetScene()){
			ao = Application.LoadLevelAsync("Mypage");
			ao.allowSceneActivation = true;
		}else {
			ao = Application.LoadLevelAsync("Mypage");
			ao.allowSceneActivation = true;
		}
	}
		
	// Update is called once per frame
	void Update ()
	{
		// Only the top-scene path waits on data. For other scenes the load activates on its own.
		if(define.SCENE_TOP == s_model.GetScene()){
			//TopからのStartであればデータが読み込まれるまで待機
			if(State.End != state && evorution_data && animal_data && chara_data && field_data && enemy_data && gatya_data && load_status){	
				//デバッグ
				Debug.Log("*********    load success    ********");
				// Setting End first keeps this load-and-save block from running on later frames.
				state = State.End;
				//ゲームの初回起動の場合にデータを作成
				if(!s_model.LoadAllData()){
					Debug.Log("First!!");
					s_model.FirstPlayInit();
				}
				
				//データを保存
				s_model.SaveAllData();
								
				//シーンをロードしていく
				ao.allowSceneActivation = true;
				return ;
			}
			else{
				switch(state){
		        case State.Start:
		            if(Client.GetInstance().IsReady()) {
						//loginハッシュが取得出来なかった場合はアカウント開設
		                if(!PlayerPrefs.HasKey("login_hash")) {
		                    // When there is no login hash and the user id is nonzero, both
		                    // requests run, and whichever success callback arrives sets
		                    // load_status.
		                    Client.GetInstance().CreateAccount(new Client.Receiver(CreateAccountSuccess));
		                    state = State.Create;
							//user_idが設定されていればデータを更新する
							if(0 != s_model.GetUserId()){
								Client.GetInstance().UpdateUserData(s_model.GetUserId(), new Client.Receiver(UpdateUserDataSuccess));
							}
		                } else {
		                    state = State.Ready;
							//user_idが設定されていればデータを更新する
							if(0 != s_model.GetUserId()){
								Client.GetInstance().UpdateUserData(s_model.GetUserId(), new Client.Receiver(UpdateUserDataSuccess));
							}else{
								// With a login hash and no user id there is nothing to fetch, so
								// the step finishes at once.
								s_model.SaveParameter();
								this.load_status = true;
							}
		                }
		            }
		            break;
		        case State.Ready:
		            break;
		        // Error only logs here. The countdown keeps running because the state is not End,
		        // so recovery goes through the popup.
		        case State.Error:
		            Debug.Log("error");
		            break;
		        }
			}
			
			if(!error_popup && State.End != state){
				this.server_error_time -= Time.deltaTime;
				if(0.0f > this.server_error_time){
					this.error_popup = true;
					GameObject serverErrorPopUp = Instantiate(Resources.Load("Common/Prefab/ServerErrorPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
			    	serverErrorPopUp.transform.localPosition = new Vector3( 0, 0, -3 );
					serverErrorPopUp.GetComponent<ServerErrorObjectView>().click_btn = RetryController;
				}
			}
		}
	}
	
	/// <summary>
	/// Resends the XML requests and resets the counter, timer, popup flag and state. Flags that are
	/// already set, including load_status, stay true.
	/// </summary>
	private void RetryController(){
		this.ReadXMLData();
		retry = 0;
		this.server_error_time = 20.0f;
		this.error_popup = false;
		this.state = State.Start;
	}

	
    /// <summary>
    /// On NG this resends while retries remain and sets Error otherwise. On success the login hash
    /// is stored in PlayerPrefs, so on later launches the Start case takes the Ready branch.
    /// </summary>
    public void CreateAccountSuccess(IDictionary response) {
        if((string)response["status"] == "NG") {
            Debug.Log("CreateAccount:NG");
            if(retry < retry_limit) {
                Debug.Log ("CreateAccount retry: "+(retry+1));
                Client.GetInstance().CreateAccount(new Client.Receiver(CreateAccountSuccess));
                retry++;
            } else {
                state = State.Error;
            }
        } else {
            state = State.Ready;
            Debug.Log("CreateAccount: OK");
            PlayerPrefs.SetString("login_hash", (string)response["login_hash"]);
			Debug.Log("OKOKOK???");
			load_status = true;
        }
    }
	
	/// <summary>
	/// NG retries as elsewhere. OK copies the name, mana, friend, farm and food limits and the
	/// server time into the model, with the numbers parsed from strings. Any other status changes
	/// nothing, so only the timeout popup leads on.
	/// </summary>
	public void UpdateUserDataSuccess(IDictionary response){
		if((string)response["status"] == "NG") {
            
            if(retry < retry_limit) {
                Debug.Log ("UpdateUserData retry: "+(retry+1));
                Client.GetInstance().UpdateUserData(s_model.GetUserId(), new Client.Receiver(UpdateUserDataSuccess));
                retry++;
            } else {
                state = State.Error;
            }
        } else if((string)response["status"] == "OK"){
			
			//名前を設定
			string name = (string)response["name"];
			s_model.SetUserName(name);
			
			//マナ
			string mana = (string)response["mana"];
			s_model.SetMana(int.Parse(mana));
			
			//フレンドの最大値
			string friend_max = (string)response["friend_max"];
			s_model.SetFriendMax(int.Parse(friend_max));
			
			//農場の最大値
			string farm_max = (string)response["farm_max"];
			s_model.SetFarmMax(int.Parse(farm_max));
			
			//フードの最大値
			string food_max = (string)response["food_max"];
			Debug.Log("str_food_max"+food_max);
			s_model.SetFoodMax(int.Parse(food_max));
			
			//鯖上の時間を保存
			s_model.SetNowTimeServer((string)response["time"]);
			
			//ロード終了
			this.load_status = true;
		}
	}
	
	/// <summary>
	/// Each callback sets only its own flag, so the order in which the replies come back does not
	/// matter.
	/// </summary>
	private void ReadXMLData(){
		//XML取得
		Client.GetInstance().GetEvolitionXMLRead(new Client.Receiver(GetEvolitionXMLReadSuccess));
		Client.GetInstance().GetAnimalXMLRead(new Client.Receiver(GetAnimalXMLReadSuccess));
		Client.GetInstance().GetCharaItemXMLRead(new Client.Receiver(GetCharaItemXMLReadSuccess));
		Client.GetInstance().GetFieldItemXMLRead(new Client.Receiver(GetFieldItemXMLReadSuccess));
		Client.GetInstance().GetEnemyXMLRead(new Client.Receiver(GetEnemyXMLReadSuccess));
		Client.GetInstance().GetGatyaXMLRead(new Client.Receiver(GetGatyaXMLReadSuccess));
	}
	
	//XMLの取得が成功したら通る(経験値のXML)
	private void GetEvolitionXMLReadSuccess(IDictionary response){
		// All six XML callbacks follow this pattern. On NG they resend or set Error and return
		// without setting the flag.
		if((string)response["status"] == "NG") {
			if(retry < retry_limit) {
				Client.GetInstance().GetEvolitionXMLRead(new Client.Receiver(GetEvolitionXMLReadSuccess));
				retry++;
			} else {
				state = State.Error;
			}
			return ;
		}
		//取得して来たデータ
		string values = (string)response["xml"];
		s_model.SetEvolutionXmlData(values);
		this.evorution_data = true;
	}
	
	//XMLの取得が成功したら通る(動物のXML)
	private void GetAnimalXMLReadSuccess(IDictionary response){
		if((string)response["status"] == "NG") {
			if(retry < retry_limit) {
				Client.GetInstance().GetAnimalXMLRead(new Client.Receiver(GetAnimalXMLReadSuccess));
				retry++;
			} else {
				state = State.Error;
			}
			return ;
		}
		//取得して来たデータ
		string values = (string)response["xml"];
		s_model.SetAnimalXmlData(values);
		this.animal_data = true;
	}
	
	//XMLの取得が成功したら通る(キャラクターアイテムのXML)
	private void GetCharaItemXMLReadSuccess(IDictionary response){
		if((string)response["status"] == "NG") {
			if(retry < retry_limit) {
				Client.GetInstance().GetCharaItemXMLRead(new Client.Receiver(GetCharaItemXMLReadSuccess));
				retry++;
			} else {
				state = State.Error;
			}
			return ;
		}
		//取得して来たデータ
		string values = (string)response["xml"];
		s_model.SetCharaItemXmlData(values);
		this.chara_data = true;
	}
	
	//XMLの取得が成功したら通る(農場アイテムのXML)
	private void GetFieldItemXMLReadSuccess(IDictionary response){
		if((string)response["status"] == "NG") {
			if(retry < retry_limit) {
				Client.GetInstance().GetFieldItemXMLRead(new Client.Receiver(GetFieldItemXMLReadSuccess));
				retry++;
			} else {
				state = State.Error;
			}
			return ;
		}
		//取得して来たデータ
		string values = (string)response["xml"];
		s_model.SetFieldItemXmlData(values);
		this.field_data = true;
	}
	
	//XMLの取得が成功したら通る(エネミーのXML)
	private void GetEnemyXMLReadSuccess(IDictionary response){
		if((string)response["status"] == "NG") {
			if(retry < retry_limit) {
				Client.GetInstance().GetEnemyXMLRead(new Client.Receiver(GetEnemyXMLReadSuccess));
				retry++;
			} else {
				state = State.Error;
			}
			return ;
		}
		//取得して来たデータ
		string values = (string)response["xml"];
		s_model.SetEnemyXmlData(values);
		this.enemy_data = true;
	}
	
	//XMLの取得が成功したら通る(ガチャのXML)
	private void GetGatyaXMLReadSuccess(IDictionary response){
		if((string)response["status"] == "NG") {
			if(retry < retry_limit) {
				Client.GetInstance().GetGatyaXMLRead(new Client.Receiver(GetGatyaXMLReadSuccess));
				retry++;
			} else {
				state = State.Error;
			}
			return ;
		}
		//取得して来たデータ
		string values = (string)response["xml"];
		s_model.SetGatyaXmlData(values);
		this.gatya_data = true;
	}
}
