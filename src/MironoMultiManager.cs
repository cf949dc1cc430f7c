/*
 * Runs the multiplayer session through a single instance stored in the static mee when Start runs.
 * Incoming real-time messages are routed to controllOpponents, which replays the sender's move on
 * that participant's entry in allPlayersDict. The static MyGameState follows the session through
 * the scene changes made by the goto methods. Each goto method starts a PopupManager loading
 * animation, and OnLevelWasLoaded ends it. Final scores are stored once per participant, and the
 * first one that arrives while Playing stops every player.
 */
using UnityEngine;
using System.Text;
using System;
using System.Linq;
using System.Collections.Generic;

public class MironoMultiManager : MonoBehaviour
{
	
	/// <summary>
	/// gotoGameMode sets SettingUp and gotoInGame sets Playing; checkIsGameEnd and FinishRace move
	/// Playing to Finished.
	/// </summary>
	public enum GameState {
		SettingUp,
		Playing, 
		Finished, 
		SetupFailed, 
		Aborted,InRankingPage
    }
	
	public static GameState MyGameState;

    public static bool isSinglePlayer = false;
	

	public static int requiredPlayerstoStart = 4;
	public static string currentThemename = "1";
	public static string myGPlayID = string.Empty; 
	public static string bikeToLoad = string.Empty;
	
	private int mFinishRank = 0;

    public static MironoMultiManager mee;
	
	public static bool fromInvitation = false;
	private int storedRequiredPlayersNo;
	private int levelNoMulti;
	public bool gameReady;
	/// <summary>
	/// Each participant's final score, parsed from text; GetRacerPosDistance reads its z component.
	/// </summary>
	private Dictionary<string, Vector3> mRacerScore = new Dictionary<string, Vector3>();
	/// <summary>
	/// Participants whose final score has arrived; a repeated finish message is only logged.
	/// </summary>
	private HashSet<string> mGotFinalScore = new HashSet<string>();
	public Dictionary<string,bool> readyStatusDict = new Dictionary<string,bool>();
	/// <summary>
	/// Maps a participant ID to its player object; controllOpponents and checkIsGameEnd index it,
	/// so each sender needs an entry.
	/// </summary>
	public Dictionary<string,BasePlayerForMulti> allPlayersDict = new Dictionary<string,BasePlayerForMulti>();
	public Dictionary<string,string> allPlayersCharNamesDict = new Dictionary<string,string>();
	public Dictionary<string,int> allRanks = new Dictionary<string,int>();
	
	private string msgStr = string.Empty;
	
	byte[] bytee = Encoding.UTF8.GetBytes ("Balagame");
	byte[] rejoinpacket = new byte [1];
	
	
	
	public static bool isInRankingPage = false;
	
	// Use this for initialization
	void Start () {
		storedRequiredPlayersNo = requiredPlayerstoStart;
		Screen.sleepTimeout =  SleepTimeout.NeverSleep;
        mee = this;
        PlayGames.RealTimeMultiplayer.MessageReceivedEvent += onRealTimeMessageReceivedEvent;
    }
    string[] tempsstrr;
	int tempcounter;
	
	void Update () {

	}
	
	void onRealTimeMessageReceivedEvent(string senderParticipantId, byte[] message) {
		controllOpponents(senderParticipantId, message);
	}
	
	/// <summary>
	/// rank is 1-based: rank 1 uses rankspos[0]. Both the player and its myplayer object are placed
	/// one unit above that marker.
	/// </summary>
	void changePosBasedOnRank(int rank,string senderParticipantId){
		foreach(string participantId in allPlayersDict.Keys){
			if(participantId == senderParticipantId){
				print("balutm setting AI player Pos");
				allPlayersDict[participantId].transform.position = SmoothFollowCs.mee.rankspos[rank-1].transform.position + new Vector3(0f, 1f, 0f);
				allPlayersDict[participantId].myplayer.transform.position = SmoothFollowCs.mee.rankspos[rank-1].transform.position + new Vector3(0f, 1f, 0f);				
				mute.mute1 = true;
			}
		}
	}
				
	
	/// <summary>
	/// The first call for an ID stores the score; a later call for the same ID only logs a warning.
	/// The first call while Playing moves to Finished and stops everyone.
	/// </summary>
	public void checkIsGameEnd(string senderParticipantId, string scorefinal){
		if (!mGotFinalScore.Contains(senderParticipantId)) {		
			mRacerScore[senderParticipantId] = MironoUtils.getVector3(scorefinal);
			mGotFinalScore.Add(senderParticipantId);
			printMy.printMyResult (mGotFinalScore.Count+" balatm check countt...");
			UpdateMyRank();
			if(MyGameState == GameState.Playing){
				MyGameState = GameState.Finished;

                foreach (string participantId in allPlayersDict.Keys)
                {
                    // StopRun is set before finishGameNew for every registered player.
                    allPlayersDict[participantId].StopRun = true;
                    allPlayersDict[participantId].finishGameNew();
                }

                UpdateMyRank();
			}
		}else{
			Debug.LogWarning ("balatm Received duplicate finish notification for "+senderParticipantId+mRacerScore[senderParticipantId]);
		}
	}
	public bool checkIsAllReady(){
		return true;
	}
	
	/// <summary>
	/// Later names overwrite earlier ones. Because checkIsAllCharNamesAreReady returns true, every
	/// call loads the game scene and returns true.
	/// </summary>
	public bool addCharNames(string tothePerson,string str){
        allPlayersCharNamesDict[tothePerson] = str;
		Debug.Log ("balatm addCharName s "+str);
        if (checkIsAllCharNamesAreReady()){
          printMy.printMyResult("balatm got all characters="+str);
          gotoInGame();
            printMy.printMyResult("this is syncing players Now 2");
            return true;
		}
		return false;
	}
	private bool checkIsAllCharNamesAreReady(){
		return true;
	}
	/// <summary>
	/// Returns 0 for a participant whose final score has not arrived.
	/// </summary>
	public float GetRacerPosDistance(string participantId) {
		if (mRacerScore.ContainsKey(participantId)) {
			return mRacerScore[participantId].z;	
		}
		return 0;
	}
	
	
	
	/// <summary>
	/// The first byte is read as a character: '1' turns left, '2' turns right, '3' jumps and '4'
	/// rolls; any other value is ignored. A sender with no dictionary entry makes the indexer throw
	/// KeyNotFoundException.
	/// </summary>
	void controllOpponents(string sender, byte[] message){		
		if((char)message [0] == '1') {
			if(allPlayersDict[sender]){
				allPlayersDict[sender].LeftTurn();
			}
		}else if((char)message [0] == '2') {
			if(allPlayersDict[sender]){
				allPlayersDict[sender].RightTurn();
			}
		}else if((char)message [0] == '3') {			
			if(allPlayersDict[sender]){
				allPlayersDict[sender].Jump();
			}
		}else if((char)message [0] == '4') {
			if(allPlayersDict[sender]){
				allPlayersDict[sender].Roll();
			}
		}
		
	}
	
	/// <summary>
	/// Only a Playing session moves to Finished; other states are left unchanged.
	/// </summary>
	public void FinishRace(){		
		if(MyGameState == GameState.Playing) MyGameState = GameState.Finished;
	}
	public void UpdateMyRank ()
	{
        Debug.Log("balutm UpdateMyRank");
	}
	
	void showAddInMulti(){
		
	}
	
	public void tellToAll(string message){ 				
	}
	
	
	
	void onPeerConnectedEvent(string participantId){
		
	}

    void onConnectedToRoomEvent()
    {
        Debug.Log("balamulti onConnectedToRoomEvent");
    }

	
	
	/// <summary>
	/// Clears the readiness and invitation flags before loading the mode-selection scene
	/// asynchronously.
	/// </summary>
	public void gotoGameMode(){
		Debug.Log ("assd");
		gameReady = false;
		fromInvitation = false;
		MyGameState = GameState.SettingUp;
		Application.LoadLevelAsync ("selectYourGameMode");
		PopupManager.mee.showLoadingAnim ();
	}
	/// <summary>
	/// The state becomes Playing as soon as the load starts, before the Game scene is ready.
	/// </summary>
	public void gotoInGame(bool AiBool = false){  
		isInRankingPage = false;
		MenuPage.isSinglePlayer = false;
		MyGameState = GameState.Playing;
		Application.LoadLevelAsync ("Game");
		PopupManager.mee.showLoadingAnim ();
		PopupManager.mee.hideAllPopups ();
		PopupManager.mee.blurBoard.SetActive(true); 
		printMy.printMyResult("this is syncing players 3");
    }
	public void gotoCharSel(){
		Application.LoadLevelAsync ("characterSelection");
		PopupManager.mee.showLoadingAnim ();
	}
	/// <summary>
	/// Every scene load ends the loading animation that the goto methods started.
	/// </summary>
	void OnLevelWasLoaded(int level){
		allPagesStart();
	}
	public void allPagesStart(){
		PopupManager.mee.endLoadingAnim ();
	}
	
	void restartSameMatchClick(){
        
	}
    
	/// <summary>
	/// Replaces ranks, scores, the finish set and the player registry with new empty collections,
	/// so the next match starts with no participants.
	/// </summary>
	void restartSameMatchClick2(){
        isInRankingPage = false;
		allRanks = new Dictionary<string,int>();
		mGotFinalScore = new HashSet<string>();
		mRacerScore = new Dictionary<string, Vector3>();
		allPlayersDict = new Dictionary<string,BasePlayerForMulti>();
	}
	
	
	
	
	
	
}
