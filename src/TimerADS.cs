/*
 * Drives a reward-ad panel through three states in player_rewarded: 0 offers the ad, 1 shows an OK
 * panel, and 2 counts down a cooldown. Update applies each state's panels and colliders, and
 * raycasts from the mouse for hover and clicks. Ad callbacks switch the state, and PlayerPrefs
 * keeps state 2 and its remaining time.
 */
using UnityEngine;
using System;


public class TimerADS : MonoBehaviour
{	 [SerializeField]
CrazyAdType adType;
public Collider col_ads;
public GameObject[] tabl_ads;
public GameObject[] cursor_ads;
public Collider col_OKey;
public GameObject[] cursor_Okey;
public TextMesh text_timer;
public float m_,s_;
public int player_rewarded;
public BoxHitScr bhs;
        // Start is called before the first frame update
        void Start()
    {tabl_ads[2].SetActive(false);
    col_OKey.enabled = false;
    // A missing key reads as 0, so a first run starts in the offer state; only state 2 reloads its
    // saved time.
    player_rewarded=PlayerPrefs.GetInt("player_rewarded");
    if(player_rewarded==2){
    
    m_=PlayerPrefs.GetFloat("m_");s_=PlayerPrefs.GetFloat("s_"); 
    }
    }

    // Update is called once per frame
    void Update()
    {

if(player_rewarded==0){col_ads.enabled = true;tabl_ads[0].SetActive(true);tabl_ads[1].SetActive(false);
tabl_ads[2].SetActive(false);col_OKey.enabled = false;m_=2;s_=59;
}
if(player_rewarded==1){col_ads.enabled = false;tabl_ads[0].SetActive(false);tabl_ads[1].SetActive(false);
tabl_ads[2].SetActive(true);col_OKey.enabled = true;
}

if(player_rewarded==2){col_ads.enabled = false;tabl_ads[0].SetActive(false);tabl_ads[1].SetActive(true);
tabl_ads[2].SetActive(false);col_OKey.enabled = false;
s_=s_-Time.deltaTime;
// When seconds drop below zero, a minute is taken and seconds restart at 59.9. From 2:59 the reset
// to state 0 comes after about 59 + 59.9 + 58.9 ≈ 178 seconds.
if(m_>=0&&s_<0){m_=m_-1;s_=59.9f;if(m_<=0){m_=0;} }
if(m_==0&&s_<=1){
    PlayerPrefs.SetInt("player_rewarded", 0);player_rewarded=0;}


// Minutes and seconds are truncated and zero-padded below 10, so 1 minute 5.7 seconds shows as
// 01:05.
if(m_>9&&s_>=10){text_timer.text = String.Empty+(int)m_+":"+(int)s_;}
if(m_>9&&s_<10){text_timer.text = String.Empty+(int)m_+":0"+(int)s_;}
if(m_<=9&&s_>=10){text_timer.text = "0"+(int)m_+":"+(int)s_;}
if(m_<=9&&s_<10){text_timer.text = "0"+(int)m_+":0"+(int)s_;}
}

       RaycastHit hit;

// Send a ray through the mouse cursor going forward into the game scene
        if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
// If the ray hits ADS
            if(hit.collider == col_ads)
			{cursor_ads[0].SetActive(false);cursor_ads[1].SetActive(true);
			if(player_rewarded==0){
			if(Input.GetMouseButtonDown(0))
        		{
		// Non-rewarded ad types pass NoAvailable as the first callback, which leads to state 1
		// instead of the reward.
		if(adType==CrazyAdType.rewarded){
		   		CrazyAds.Instance.beginAdBreakRewarded(Res_,null);
		}
else
{CrazyAds.Instance.beginAdBreak(NoAvailable, null,CrazyAdType.midgame);}
        		}	}
			}
if(player_rewarded==0){if(hit.collider != col_ads)
{cursor_ads[0].SetActive(true);cursor_ads[1].SetActive(false);}	}
if(player_rewarded==1){if(hit.collider != col_OKey)
{cursor_Okey[0].SetActive(true);cursor_Okey[1].SetActive(false);}	}

			if(hit.collider == col_OKey)
			{cursor_Okey[0].SetActive(false);cursor_Okey[1].SetActive(true);
if(player_rewarded==1){						if(Input.GetMouseButtonDown(0))
        		{
player_rewarded=0;
        		}		}
			}
															 }
    }
	
	
public void Res_(){
player_rewarded=2;
PlayerPrefs.SetInt("player_rewarded", 2);
Rew_();
}
public void NoAvailable(){
player_rewarded=1;
}
public void Rew_(){
bhs.ADD_money_for_ads();
}
/// <summary>
/// State 1 writes nothing here, so earlier saved values are kept.
/// </summary>
public void Save_time(){
if(player_rewarded==0){
PlayerPrefs.SetFloat("m_", 2);
PlayerPrefs.SetFloat("s_", 59);
}
if(player_rewarded==2){
PlayerPrefs.SetFloat("m_", m_);
PlayerPrefs.SetFloat("s_", s_);
}
}


public void Star_ad_my(){

if(adType==CrazyAdType.rewarded){
		   		CrazyAds.Instance.beginAdBreakRewarded(Res_,null);
		}
else
{CrazyAds.Instance.beginAdBreak(Res_, null,CrazyAdType.midgame);}
        		
}

}
