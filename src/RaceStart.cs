/*
 * Runs a chain of ten timed horse races from one trigger marker. A player entering on a horse,
 * with no mission, race or wanted level, gets a paused yes/no prompt; on yes, checkyesno starts
 * SpawnWaypoints, which places the player and the route for the current race. doRefresh maps
 * SaveLoadScript.actrace to the reward, time limit and marker position. LateUpdate ends the race
 * on time-out or when the last waypoint is reached, and advances actrace on a win.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RaceStart : MonoBehaviour {

    /// <summary>
    /// Payout of the current race; doRefresh overwrites it, so the initial 1000 only lasts until
    /// Start runs.
    /// </summary>
    private int Reward	= 1000;
    
    [System.NonSerialized]
    static public int tmprewardb	= 1000;

    /// <summary>
    /// Set when the prompt opens and cleared when the player leaves the trigger, so staying inside
    /// cannot raise the prompt again.
    /// </summary>
    private bool entered;

    private GameObject playr;

    /// <summary>
    /// True from 0.3 seconds after the route spawns until the race ends; both end checks in
    /// LateUpdate require it.
    /// </summary>
    private bool started;

    [System.NonSerialized]
    static public bool refresh;

    [System.NonSerialized]
    static public int RaceTime	= 30;
    [System.NonSerialized]
    static public int WpntsNum;

    public GameObject TimerPref;
    public GameObject RewardPref;
    public GameObject CounterPref;

    public GameObject BlipObj;

    /// <summary>
    /// Route prefabs indexed by race number minus one, so races 1 to 10 need ten entries.
    /// </summary>
    public GameObject[] Waypints;

    public GameObject fadeScreen;

    public virtual void  Start (){
        tmprewardb	= Reward;

        refresh	= false;
        WpntsNum	= 0;
        doRefresh();
    }

    public virtual void OnTriggerEnter (Collider otherObj){


        // This branch needs a horse, no wanted level, no open message and no pending decision; it
        // sets entered, so the two message branches below are skipped for the same contact.
        if (otherObj.tag == "Player" && CamSrc.PlinCar && !entered && 
            !GameInit.MissionStarted && !GameInit.RaceStarted && GameInit.Wanted == 0 && !GameInit.ShowMsg && GameInit.decide == 0) {
            entered = true;
            playr = otherObj.gameObject;
            StartCoroutine(checkyesno()); 

            // With time stopped the game waits on the prompt; the delay in checkyesno only elapses
            // once timeScale is raised again.
            Time.timeScale = 0;	
            GameInit.ShowMsg = true;
            GameInit.MsgTxt = "HORSE RACE " + SaveLoadScript.actrace + "\n \n Reward: $" + Reward + "\n \n Start this race?";
        }
        
        
        if (otherObj.tag == "Player" && CamSrc.PlinCar && !entered && !GameInit.MissionStarted && GameInit.Wanted > 0) {
            GameInit.MsgTxtB = "Lose your Wanted level\nto interact";
            GameInit.ShowMsgB = true;
        }
		
        // On foot the hint appears even while a race is running, since this branch does not test
        // RaceStarted.
        if (otherObj.tag == "Player" && !CamSrc.PlinCar && !entered && !GameInit.MissionStarted && GameInit.Wanted == 0) {
            GameInit.MsgTxtB = "You need a horse\nto start this race event";
            GameInit.ShowMsgB = true;
        }
    }
    
    public virtual void LateUpdate (){

        // Turns the child Raceb to the camera's yaw each frame so the sign faces the viewer.
        GameObject Raceb	= transform.Find("Raceb").gameObject; Raceb.transform.rotation	= Quaternion.Euler(Raceb.transform.rotation.eulerAngles.x, Camera.main.transform.rotation.eulerAngles.y, Raceb.transform.rotation.eulerAngles.z);

        if (refresh) {
            doRefresh();
            refresh	= false;        
        }

        // Time-out clears the race and refreshes; actrace is unchanged, so the same race is
        // offered again with its full time restored.
        if (RaceTime < 1 && started) {
            GameObject wayd	= GameObject.FindGameObjectWithTag("WayPntTag").gameObject; Destroy(wayd);	
            ArrowScr.updarw	= true;	
            started = false;	
            GameInit.RaceStarted	= false;	
            GameInit.MsgTxtB = "Time's up!";
            GameInit.ShowMsgB = true;	
            WpntsNum = 0;	
            doRefresh();
        }

        // Win: pays Reward, advances actrace and refreshes. Example: winning race 3 sets actrace
        // to 4, shows the unlock message, and doRefresh sets Reward 800 and RaceTime 40.
        if (WpntsNum < 1 && GameInit.RaceStarted && started) {
            GameObject wayc	= GameObject.FindGameObjectWithTag("WayPntTag").gameObject; Destroy(wayc);	
            ArrowScr.updarw	= true;	
            GameInit.RaceStarted	= false;	
            // Copied before the payment so the reward popup spawned below reads this race's
            // amount.
            tmprewardb	= Reward;    
            GameInit.Money	+= tmprewardb;	
            SaveLoadScript.actrace	+= 1;	
            Instantiate(RewardPref, new Vector3(0.5f,0.7f,500),Quaternion.identity);		
            started = false;        
            // Winning race 10 makes actrace 11; the unlock runs only while outfita is 0 and is
            // saved, then actrace wraps to 1 and doRefresh moves the marker back.
            if (SaveLoadScript.actrace > 10) {
                if (SaveLoadScript.outfita == 0) {
                    GameInit.MsgTxtB = "Congratulations!\nAll horse races completed.\n- Outfit Unlocked\n- Unicorn Whistle Unlocked\nHorse races have been reset";
                    GameInit.ShowMsgB = true;		
                    SaveLoadScript.outfita	= 1;	
                    PlayerPrefs.SetInt("outfita", SaveLoadScript.outfita);
                }
                SaveLoadScript.actrace	= 1;            
            } else {
                GameInit.MsgTxtB = "A new race has\nbeen unlocked";
                GameInit.ShowMsgB = true;
            }            
            doRefresh();
        }
    }

    /// <summary>
    /// decide 1 starts the race and 2 only clears it; either way it ends at 0 so another prompt can
    /// open, and any other value is left alone.
    /// </summary>
    public virtual  IEnumerator checkyesno (){

        yield return new WaitForSeconds(0.2f);

        if (GameInit.decide == 1) {		
            GameInit.RaceStarted	= true;
            Instantiate(fadeScreen, new Vector3(0,0,0),Quaternion.identity);
            StartCoroutine(SpawnWaypoints());
            GameInit.decide = 0;
        }
        if (GameInit.decide == 2) GameInit.decide = 0;

    }

    /// <summary>
    /// Looks up race settings from actrace: for example actrace 5 gives Reward 900, RaceTime 48 and
    /// the fifth marker position. A value outside 1 to 11 changes nothing here except the blip.
    /// </summary>
    public virtual  void doRefresh (){

        if (SaveLoadScript.actrace == 1) {
            Reward	= 300;
            RaceTime	= 30;
            transform.position	= new Vector3(-774, 5.36f, -223);		
        } else if (SaveLoadScript.actrace == 2) {
            Reward	= 500;
            RaceTime	= 30;
            transform.position	= new Vector3(-345, 4.36f, -179);	
        } else if (SaveLoadScript.actrace == 3) {
            Reward	= 700;
            RaceTime	= 35;
            transform.position	= new Vector3(-323, 4.4f, -320);
        } else if (SaveLoadScript.actrace == 4) {
            Reward	= 800;
            RaceTime	= 40;
            transform.position	= new Vector3(-311, 4.4f, -324);        
        } else if (SaveLoadScript.actrace == 5) {
            Reward	= 900;
            RaceTime	= 48;
            transform.position	= new Vector3(-178.95f, 4.73f, -648.1f);  
        } else if (SaveLoadScript.actrace == 6) {
            Reward	= 1000;
            RaceTime	= 50;
            transform.position	= new Vector3(-836.53f, 4.36f, 659);        
        } else if (SaveLoadScript.actrace == 7) {
            Reward	= 1200;
            RaceTime	= 59;
            transform.position	= new Vector3(-505, 4.3f, -762);       
        } else if (SaveLoadScript.actrace == 8) {
            Reward	= 1500;
            RaceTime	= 55;
            transform.position	= new Vector3(667, 4.3f, -657);     
        } else if (SaveLoadScript.actrace == 9) {
            Reward	= 2000;
            RaceTime	= 60;
            transform.position	= new Vector3(718, 4.3f, -659); 
        } else if (SaveLoadScript.actrace == 10) {
            Reward	= 3000;
            RaceTime	= 97;
            transform.position	= new Vector3(668, 4, -259);
        } else if (SaveLoadScript.actrace == 11) {
            SaveLoadScript.actrace	= 1;
            Reward	= 300;
            RaceTime	= 30;
            transform.position	= new Vector3(-774, 5.36f, -223);		
        }

        // Moves the blip under the marker while keeping the blip's own height.
        BlipObj.transform.position	= new Vector3(transform.position.x, BlipObj.transform.position.y, transform.position.z);

    }

    public virtual void  OnTriggerExit (Collider otherObj){
        if (otherObj.tag == "Player" && entered) entered = false;
    }

    /// <summary>
    /// Shows the countdown prefab, teleports the player with a fixed yaw, keeping pitch and roll,
    /// and spawns the route for the current race, then waits before arming the end checks.
    /// </summary>
    public virtual  IEnumerator SpawnWaypoints (){

        Instantiate(CounterPref, new Vector3(0.5f,0.6f,500),Quaternion.identity);

        if (SaveLoadScript.actrace == 1) {
            playr.transform.position	= new Vector3(-772, 5.2f, -240);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 90, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[0], new Vector3(-367, 13.31f, -211),Quaternion.identity);
        } else if (SaveLoadScript.actrace == 2) {
            playr.transform.position	= new Vector3(-330, 4.2f, -202);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 0, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[1], new Vector3(-538.9f, 7.4f, 90.5f),Quaternion.identity);
        } else if (SaveLoadScript.actrace == 3) {
            playr.transform.position	= new Vector3(-322, 4.1f, -334);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 130, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[2], new Vector3(-311, 220.4f, -447),Quaternion.identity);
        } else if (SaveLoadScript.actrace == 4) {
            playr.transform.position	= new Vector3(-201, 9.9f, -275.54f);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 90, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[3], new Vector3(-196.5f, 220.42f, -87.8f), Quaternion.identity);        
        } else if (SaveLoadScript.actrace == 5) {
            playr.transform.position	= new Vector3(-212, 4.43f, -623.77f);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 302, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[4], new Vector3(-196.5f, 220.42f, -87.8f), Quaternion.identity); 
        } else if (SaveLoadScript.actrace == 6) {
            playr.transform.position	= new Vector3(-882.6f, 4.03f, 625.21f);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 0, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[5], new Vector3(-196.5f, 220.42f, -87.8f), Quaternion.identity);        
        } else if (SaveLoadScript.actrace == 7) {
            playr.transform.position	= new Vector3(-488, 4.03f, -768.2f);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 89, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[6], new Vector3(-196.5f, 220.42f, -87.8f), Quaternion.identity); 
        } else if (SaveLoadScript.actrace == 8) {
            playr.transform.position	= new Vector3(648, 4.1f, -639);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 78, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[7], new Vector3(-196.5f, 220.42f, -87.8f), Quaternion.identity);        
        } else if (SaveLoadScript.actrace == 9) {
            playr.transform.position	= new Vector3(740.5f, 4.03f, -687);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 242, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[8], new Vector3(-196.5f, 220.42f, -87.8f), Quaternion.identity);  
        } else if (SaveLoadScript.actrace == 10) {
            playr.transform.position	= new Vector3(691, 3.2f, -249);
            playr.transform.rotation	= Quaternion.Euler(playr.transform.rotation.eulerAngles.x, 278, playr.transform.rotation.eulerAngles.z);
            Instantiate(Waypints[9], new Vector3(-196.5f, 220.42f, -87.8f), Quaternion.identity);        
        }


        ArrowScr.updarw	= true;
        TimerPref.SetActive(true);

        // started stays false for this delay, so the win check cannot fire while WpntsNum is still
        // 0.
        yield return new WaitForSeconds(0.3f);

        started	= true;
    }
}
