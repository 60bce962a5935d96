/*
 * Runs the field screen where the player spends energy to collect five kinds of gem, and shows the
 * energy count and the recharge countdown. A gem button click checks energy, disables that
 * button's collider and spends one energy locally. It then rolls 1 or 3 gems, sends the matching
 * server call and spawns a progress object over the button. When that progress fills,
 * OnFinishedCollectGemProgressFull re-enables the button and spawns flying ButtonGem objects
 * tracked in listCollectingGems. Each arrival calls OnCompleteCollectGem, which credits the user's
 * count, capped at 99. Update feeds elapsed seconds into setTime, which does nothing until Init
 * has seeded the countdown from UserManager.Instance.userInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using System;
using System.Text;

public class fieldMain : MonoBehaviour {

	/// <summary>
	/// Used only to pick which count label refreshGemCount updates. The prefab arrays below use
	/// hard-coded slots (Fire 0, Earth 1, Air 2, Water 3, Soul 4), which do not follow this enum's
	/// order.
	/// </summary>
	public enum gemType{
		Air,
		Earth,
		Fire,
		Soul,
		Water
	}
	
	/// <summary>
	/// Seconds per recharged energy point, shown as 03:00. It is both the full countdown length and
	/// the elapsed-time threshold setTime checks before asking the server.
	/// </summary>
	public const float defaultRechargeEnergyTime = 180;
	private const float gemGenerateDelayTime = 1.5f;
	/// <summary>
	/// randomGemCount returns either this normal amount or the critical amount below.
	/// </summary>
	private const short addDefaultGemAmount = 1;
	private const short addCriticalGemAmount = 3;
	
	[SerializeField] private fieldLabTower fltMainScript;
	
	[SerializeField] public GameObject btnFireGem;
	[SerializeField] public GameObject btnAirGem;
	[SerializeField] public GameObject btnSoulGem;
	[SerializeField] public GameObject btnEarthGem;
	[SerializeField] public GameObject btnWaterGem;
	[SerializeField] public GameObject btnInven;
	[SerializeField] public GameObject btnLab;
	[SerializeField] public GameObject btnEnergyPanel;
    [SerializeField] public GameObject btnPlayerStatus;
	
	[SerializeField] private UILabel lblEnergy;
	[SerializeField] private UILabel lblTime;
	
	[SerializeField] private UILabel lblFireGemCnt;
	[SerializeField] private UILabel lblEarthGemCnt;
	[SerializeField] private UILabel lblAirGemCnt;
	[SerializeField] private UILabel lblWaterGemCnt;
	[SerializeField] private UILabel lblSoulGemCnt;

    [SerializeField] public PanelPlayerStatus panelPlayerStatus;
	
	/// <summary>
	/// Local mirror of userInfo.Energy, kept in step by gemBtnCommonProcess and the network
	/// delegates.
	/// </summary>
	private short sEnergy;
	/// <summary>
	/// Set on the first gem click that spends energy, and cleared again after the lab panel slides
	/// in.
	/// </summary>
	private bool isFirstGemBtnClick = false;
	/// <summary>
	/// Keeps setTime from sending a second UpdateEnergy while one is outstanding.
	/// UpdateEnergyDelegate clears it on both results.
	/// </summary>
	private bool isEnergyUpdating;
	/// <summary>
	/// setTime returns early until Init sets this, because the countdown is only meaningful after
	/// Init reads userInfo.
	/// </summary>
	private bool isInited = false;
	
	[SerializeField] private GameObject ObjectFieldCenter;
	[SerializeField] private GameObject prefButtonGem;
	[SerializeField] private GameObject prefCollectGemCritical;
	
	[SerializeField] private UILabel lvlButtonFire;
	[SerializeField] private UILabel lvlButtonAir;
	[SerializeField] private UILabel lvlButtonSoul;
	[SerializeField] private UILabel lvlButtonEarth;
	[SerializeField] private UILabel lvlButtonWater;
	[SerializeField] private UILabel lvlLabButton;
	[SerializeField] private UILabel lvlFieldTitle;
	
	[SerializeField] public GameObject expTextGroup;
	[SerializeField] public UILabel txtExpString;
	[SerializeField] public UITexture labBG;
	
	/// <summary>
	/// Wall-clock time of the last countdown tick. Update measures the elapsed gap from it.
	/// </summary>
	private DateTime _Datetime = new DateTime();
	/// <summary>
	/// Seconds left until the next energy point. It can go negative while the client waits for the
	/// server to confirm.
	/// </summary>
	private float rechargeEnergyTime = defaultRechargeEnergyTime;
	
	/// <summary>
	/// Progress prefabs, chosen by the fixed slot each gem button handler passes.
	/// </summary>
	[SerializeField] private GameObject[] prefCollectGemProgresses = new GameObject[5];
	/// <summary>
	/// Spawn parents and flight targets, indexed by (int)progress.type rather than by gemType.
	/// </summary>
	[SerializeField] private GameObject[] ObjectsGemSpawn = new GameObject[5];
	[SerializeField] private Transform[] TransformsGemDest = new Transform[5];
	
	/// <summary>
	/// Gems spawned but not yet arrived. btnLabClick credits and destroys any still here, and
	/// OnCompleteCollectGem removes each one on arrival so none is counted twice.
	/// </summary>
	private List<ButtonGem> listCollectingGems = new List<ButtonGem>();
	
	public short Energy
    {
		get
        {
			return this.sEnergy;
		}

		set
        {
			this.sEnergy = value;
		}
	}
	
	public DateTime lastDatetime
    {
		get
        {
			return _Datetime;
		}
		set
        {
			_Datetime = value;
		}
	}

	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(btnFireGem).onClick = this.btnFireGemClick;
        UIEventListener.Get(btnAirGem).onClick = this.btnAirGemClick;
        UIEventListener.Get(btnSoulGem).onClick = this.btnSoulGemClick;
        UIEventListener.Get(btnEarthGem).onClick = this.btnEarthGemClick;
        UIEventListener.Get(btnWaterGem).onClick = this.btnWaterGemClick;
        UIEventListener.Get(btnLab).onClick = this.btnLabClick;
        UIEventListener.Get(btnEnergyPanel).onClick = this.btnEnergyPanelClick;
        UIEventListener.Get(btnPlayerStatus).onClick = OnClickBtnPlayerStatus;
		// _Datetime starts at DateTime's default value. Without this reset, the first Update would
		// pass an enormous elapsed span into setTime.
		lastDatetime = DateTime.Now;
		rechargeEnergyTime = defaultRechargeEnergyTime;
		
		// Loads the lab background texture into labBG through the asset bundle manager.
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule( labBG, "BG_01", "Gallery_/BG_01", null );
	}

	/// <summary>
	/// Advances the countdown by the seconds Update measured, refreshes the timer and energy
	/// labels, and requests a server energy update when a point is due.
	/// </summary>
	private void setTime(double minusSecond)
	{
		if(!isInited)
		{
			return;
		}

		// The countdown only runs while energy is below the maximum.
		if(UserManager.Instance.userInfo != null && Energy < UserManager.Instance.userInfo.MaxEnergy)
        {
			if(rechargeEnergyTime > 0)
			{
				rechargeEnergyTime -= (float)minusSecond;
			}
			else if(rechargeEnergyTime <= 0 && Energy < UserManager.Instance.userInfo.MaxEnergy && !isEnergyUpdating)
			{
				DateTime now = DateTime.Now;
				if ((now - UserManager.Instance.userInfo.LastTime).TotalSeconds >= fieldMain.defaultRechargeEnergyTime)
				{
                    isEnergyUpdating = true;
                    // The delegate is assigned just before the call, so the reply lands in
                    // UpdateEnergyDelegate.
                    NetworkManager.Instance.UpdateEnergyDel = UpdateEnergyDelegate;
					NetworkManager.Instance.GetProxy().UpdateEnergy(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
				}
			}
			
			if(rechargeEnergyTime > 0)
			{
				// Minutes and seconds come from the remaining time; for example, 125.7 s gives 2
				// and 5, shown as " 02:05 ".
				lblTime.text = new StringBuilder().AppendFormat(" {0:D2}:{1:D2} ", (int)(rechargeEnergyTime/60), (int)(rechargeEnergyTime%60)).ToString();
			}
			else
			{
				// A negative value is wrapped back into one period. For example, -30.4 truncates
				// to -30; C# keeps the sign, so -30 % 180 is -30; adding 180 gives 150, shown as "
				// 02:30 ".
				lblTime.text = new StringBuilder().AppendFormat(" {0:D2}:{1:D2} ", (int)((((int)rechargeEnergyTime%(defaultRechargeEnergyTime))+ defaultRechargeEnergyTime)/60), (int)((((int)rechargeEnergyTime%(defaultRechargeEnergyTime))+ defaultRechargeEnergyTime)%60)).ToString();
			}
			
			UpdateEnergyPanel();
		}
		else
		{		
			// At or above the maximum, the timer shows a table string, energy is set to MaxEnergy,
			// and the countdown is reset to a full 180 s. The console line is written only when
			// userInfo is null.
			if (UserManager.Instance.userInfo == null)
				Global.WriteConsole("sEnergy = " + Energy + " ,rechargeEnergyTime = " + rechargeEnergyTime );
			
			lblTime.text = TextTableManager.Instance.getText(810420);
			Energy = UserManager.Instance.userInfo.MaxEnergy;
			UpdateEnergyPanel();
			
			rechargeEnergyTime = defaultRechargeEnergyTime;
		}
	}

	/// <summary>
	/// Handles the reply to the Set*Gem calls and always returns true. On success it stores the
	/// server's energy and sets LastTime to now plus rechargeTime. The span is therefore
	/// -rechargeTime, so the countdown becomes 180 + rechargeTime; for example, 40 gives 220. On
	/// error it only logs.
	/// </summary>
	private bool AddGemDelegate(HostID remote, RmiContext rmiContext, short error, short energy, short maxEnergy, int rechargeTime)
	{
		errorType resultMsg = (errorType)error;
		if(resultMsg == errorType.NoError)
		{
			UserManager.Instance.userInfo.Energy = energy;
			
			DateTime now = DateTime.Now;
			UserManager.Instance.userInfo.LastTime = now + TimeSpan.FromSeconds(rechargeTime) ;
			lastDatetime = DateTime.Now;
			TimeSpan span = now - UserManager.Instance.userInfo.LastTime;	
			rechargeEnergyTime = (float)(fieldMain.defaultRechargeEnergyTime - span.TotalSeconds);
			UpdateEnergyPanel();
		}
		else
		{
			Global.WriteConsole("AddGemDelegate error " + error);
		}
		return true;
	}
	
	void awake()
	{
		lastDatetime = DateTime.Now;
	}	
	// Update is called once per frame
	void Update ()
    {
		// Time advances only while the lab status is Normal. After a pause, the whole gap is
		// passed to setTime in a single tick.
		if(PWManager.Instance.pwm.LabMainScript().labStatus == LabStatus.Normal)
		{
			DateTime now = DateTime.Now;
			TimeSpan timeSpan = now - lastDatetime;
			// Ticks at most about once per second, but passes the real elapsed seconds so a slow
			// frame does not lose time.
			if (timeSpan > TimeSpan.FromSeconds(1))
			{
				lastDatetime = now;
				setTime(timeSpan.TotalSeconds);
			}
		}
	}

	/// <summary>
	/// Needs userInfo already loaded, since it reads it directly. It registers both energy
	/// delegates and seeds the countdown from the time since LastTime; for example, LastTime 50 s
	/// ago gives 130.
	/// </summary>
	public void Init()
	{
		this.expTextGroup.SetActive(false);
		
		refreshAllGemCount();
		
		DlgRoot.Instance.UpdatePlayerStatus();
		
        NetworkManager.Instance.RefreshEnergyDel = RefreshEnergyDelegate;
        NetworkManager.Instance.UpdateEnergyDel = UpdateEnergyDelegate;
		DateTime now = DateTime.Now;
		TimeSpan span = now - UserManager.Instance.userInfo.LastTime;

		rechargeEnergyTime = (float)(defaultRechargeEnergyTime - span.TotalSeconds);
      
		// isInited is set only after the countdown and Energy are seeded, so setTime never runs on
		// unset values.
		Energy = UserManager.Instance.userInfo.Energy;
		
		isInited = true;
		
		lvlButtonFire.text = string.Format( TextTableManager.Instance.getText( 810472 ) );
		lvlButtonAir.text = string.Format( TextTableManager.Instance.getText( 810473 ) );
		lvlButtonSoul.text = string.Format( TextTableManager.Instance.getText( 810474 ) );
		lvlButtonEarth.text = string.Format( TextTableManager.Instance.getText( 810475 ) );
		lvlButtonWater.text = string.Format( TextTableManager.Instance.getText( 810476 ) );
		lvlLabButton.text = string.Format( TextTableManager.Instance.getText( 810478 ) );
		lvlFieldTitle.text = string.Format( TextTableManager.Instance.getText( 810480 ) );
	}
	#region click functions
	
	void OnClickBtnPlayerStatus(GameObject go)
    {
		fltMainScript.OnButtonPlayerStatus();
	}
	
	/// <summary>
	/// Refuses to run while any gem button is mid-collection. Otherwise it credits every in-flight
	/// gem at once, capped at 99, destroys it, and then opens the lab.
	/// </summary>
	public void btnLabClick(GameObject go)
	{
		if (isAnyGemSummoning())
		{
			return;
		}

        // The loop walks backward so that RemoveAt does not skip the element that shifts into the
        // current index.
        for (int i = this.listCollectingGems.Count - 1; i >= 0; --i)
        {
            ButtonGem kItem = this.listCollectingGems[i];
            // Items of type MT2.GemType.None are credited as Fire gems, matching
            // OnFinishedCollectGemProgressFull and OnCompleteCollectGem.
            if (kItem.type == MT2.GemType.None)
            {
                UserManager.Instance.userInfo.FireGem++;

                if (UserManager.Instance.userInfo.FireGem > 99)
                {
                    UserManager.Instance.userInfo.FireGem = 99;
                }

                refreshGemCount(fieldMain.gemType.Fire);
            }
            else if (kItem.type == MT2.GemType.Earth)
            {
                UserManager.Instance.userInfo.EarthGem++;
                if (UserManager.Instance.userInfo.EarthGem > 99)
                {
                    UserManager.Instance.userInfo.EarthGem = 99;
                }
                refreshGemCount(fieldMain.gemType.Earth);
            }
            else if (kItem.type == MT2.GemType.Air)
            {
                UserManager.Instance.userInfo.AirGem++;
                if (UserManager.Instance.userInfo.AirGem > 99)
                {
                    UserManager.Instance.userInfo.AirGem = 99;
                }
                refreshGemCount(fieldMain.gemType.Air);
            }
            else if (kItem.type == MT2.GemType.Water)
            {
                UserManager.Instance.userInfo.WaterGem++;
                if (UserManager.Instance.userInfo.WaterGem > 99)
                {
                    UserManager.Instance.userInfo.WaterGem = 99;
                }
                refreshGemCount(fieldMain.gemType.Water);
            }
            else if (kItem.type == MT2.GemType.Soul)
            {
                UserManager.Instance.userInfo.SoulGem++;
                if (UserManager.Instance.userInfo.SoulGem > 99)
                {
                    UserManager.Instance.userInfo.SoulGem = 99;
                }
                refreshGemCount(fieldMain.gemType.Soul);
            }

            this.listCollectingGems.RemoveAt(i);
            Destroy(kItem.gameObject);
        }

        _btnLabClick();
	}
	
	private void _btnLabClick()
	{
		// The lab is activated with _movePanelToRight as its callback.
		PWManager.Instance.pwm.setLabSetActiveTrue(_movePanelToRight);
	}
	
	private void _movePanelToRight()
	{
		// The coroutine is started by name, so renaming __movePanelToRight would silently stop it
		// from running.
		StartCoroutine("__movePanelToRight");
	}
	
	private IEnumerator __movePanelToRight()
	{
		// Waits 0.3 s, then enables the monster slot colliders and slides the panel over 0.2 s.
		yield return new WaitForSeconds(0.3f);
		fltMainScript.EnableMonsterSlotCollider();
		fltMainScript.MovePanelToRight(0.2f);
		
		isFirstGemBtnClick = false;
	}
	/// <summary>
	/// Offers a token refill only when energy is below the maximum.
	/// </summary>
	public void btnEnergyPanelClick(GameObject go)
	{
		if(Energy < UserManager.Instance.userInfo.MaxEnergy)
		{
			PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810003), OnDlgRecoveryEnergyFinishedWithYes, OnDlgRecoveryEnergyFinishedWithNo);
			
			// The popup is queued first, then the queue runs if it holds anything.
			if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
			{
				PWManager.Instance.pwm.executePopupSequence();
			}
		}
	}
	
	public void OnDlgRecoveryEnergyFinishedWithYes()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		// At least 10 tokens are required to send RefreshEnergy; its reply arrives in
		// RefreshEnergyDelegate, which Init registers. With fewer tokens the purchase dialog opens
		// instead.
		if(UserManager.Instance.userInfo.Token >= 10)
		{
			NetworkManager.Instance.GetProxy().RefreshEnergy(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);			
		}
		else
		{
			DlgRoot.Instance.ShowTokenPurchaseDlg2(0);//just index
		}
	}
	
	public void OnDlgRecoveryEnergyFinishedWithNo()
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	/// <summary>
	/// A gem button's collider stays disabled from its click until its progress fills. A single
	/// disabled collider therefore means a collection is in progress.
	/// </summary>
	private bool isAnyGemSummoning()
	{
		if(btnFireGem.GetComponent<BoxCollider>().enabled && 
		btnAirGem.GetComponent<BoxCollider>().enabled && 
		btnSoulGem.GetComponent<BoxCollider>().enabled && 
		btnEarthGem.GetComponent<BoxCollider>().enabled && 
		btnWaterGem.GetComponent<BoxCollider>().enabled)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Called when a CollectGemProgress fills. It re-enables that type's button, then spawns
	/// progress.count gems at the type's spawn point, flying toward its destination.
	/// </summary>
	public void OnFinishedCollectGemProgressFull(CollectGemProgress progress)
	{
        BoxCollider btnBoxCollider = null;
		if(progress.type == MT2.GemType.None)
		{
            btnBoxCollider = btnFireGem.GetComponent<BoxCollider>();			
		}
		else if(progress.type == MT2.GemType.Earth)
		{
            btnBoxCollider = btnEarthGem.GetComponent<BoxCollider>();
		}
		else if(progress.type == MT2.GemType.Air)
		{
            btnBoxCollider = btnAirGem.GetComponent<BoxCollider>();
		}
		else if(progress.type == MT2.GemType.Water)
		{
            btnBoxCollider = btnWaterGem.GetComponent<BoxCollider>();
		}
		else if(progress.type == MT2.GemType.Soul)
		{
            btnBoxCollider = btnSoulGem.GetComponent<BoxCollider>();
		}
		
        if (btnBoxCollider != null)
        {
            btnBoxCollider.enabled = true;
        }
		// The count comes from gemBtnCommonProcess. Only the critical roll of 3 gets the extra
		// effect, and a count of 0 spawns nothing.
		if(progress.count > 1)
		{
			GameObject objectCollectGemCritical = NGUITools.AddChild(this.ObjectsGemSpawn[(int)progress.type], this.prefCollectGemCritical);
            
            // Shifted by -0.2 on z, the same offset the progress objects use over their buttons.
            objectCollectGemCritical.gameObject.transform.position += new Vector3(0f, 0f, -0.2f);
			
			CollectGemCritical criticalEffect = objectCollectGemCritical.GetComponent<CollectGemCritical>();
            criticalEffect.Init();
		}
		for (int i = 0; i < progress.count; i++)
		{
			GameObject objectButtonGem = NGUITools.AddChild(this.ObjectsGemSpawn[(int)progress.type], this.prefButtonGem);
			objectButtonGem.GetComponent<ButtonGem>().Init(progress.type, this.TransformsGemDest[(int)progress.type], this);
			this.listCollectingGems.Add(objectButtonGem.GetComponent<ButtonGem>());
		}
	}
	
	/// <summary>
	/// Called as each ButtonGem arrives. Removing it first keeps btnLabClick from crediting it a
	/// second time; the count is then raised and capped at 99.
	/// </summary>
	public void OnCompleteCollectGem(ButtonGem buttonGem)
	{
		this.listCollectingGems.Remove(buttonGem);
		
		if(buttonGem.type == MT2.GemType.None)
		{
			UserManager.Instance.userInfo.FireGem++;
			
			if(UserManager.Instance.userInfo.FireGem > 99)
			{
				UserManager.Instance.userInfo.FireGem = 99;
			}
			
			refreshGemCount(fieldMain.gemType.Fire);
		}
		else if(buttonGem.type == MT2.GemType.Earth)
		{
			UserManager.Instance.userInfo.EarthGem++;
			if(UserManager.Instance.userInfo.EarthGem > 99)
			{
				UserManager.Instance.userInfo.EarthGem = 99;
			}
			refreshGemCount(fieldMain.gemType.Earth);
		}
		else if(buttonGem.type == MT2.GemType.Air)
		{
			UserManager.Instance.userInfo.AirGem++;
			if(UserManager.Instance.userInfo.AirGem > 99)
			{
				UserManager.Instance.userInfo.AirGem = 99;
			}
			refreshGemCount(fieldMain.gemType.Air);
		}
		else if(buttonGem.type == MT2.GemType.Water)
		{
			UserManager.Instance.userInfo.WaterGem++;
			if(UserManager.Instance.userInfo.WaterGem > 99)
			{
				UserManager.Instance.userInfo.WaterGem = 99;
			}
			refreshGemCount(fieldMain.gemType.Water);
		}
		else if(buttonGem.type == MT2.GemType.Soul)
		{
			UserManager.Instance.userInfo.SoulGem++;							
			if(UserManager.Instance.userInfo.SoulGem > 99)
			{
				UserManager.Instance.userInfo.SoulGem = 99;
			}
			refreshGemCount(fieldMain.gemType.Soul);
		}
	}
	
	/// <summary>
	/// The five gem handlers share this pattern. At 99 gems a "full" popup is shown. Otherwise the
	/// collider is disabled (blocking repeats and marking the collection as in progress), energy is
	/// spent and the amount rolled, AddGemDelegate is registered, the server is told the amount,
	/// and progress prefab slot 0 is placed over the button.
	/// </summary>
	public void btnFireGemClick(GameObject go)
	{
		if(checkLeftEnergy() == true)
		{
			if(UserManager.Instance.userInfo.FireGem >= 99)
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810543));
				if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
				{
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
			else
			{
				BoxCollider btnBoxCollider = btnFireGem.GetComponent<BoxCollider>();
                btnBoxCollider.enabled = false;
				
				short buttonGemID = gemBtnCommonProcess();
				
				NetworkManager.Instance.AddGemDel = AddGemDelegate;
				NetworkManager.Instance.GetProxy().SetFireGem(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, buttonGemID);
				
				GameObject objectCollectGemProgress = NGUITools.AddChild(this.ObjectFieldCenter, this.prefCollectGemProgresses[0]);
				objectCollectGemProgress.transform.position = btnFireGem.gameObject.transform.position + new Vector3(0f,0f,-0.2f);
				CollectGemProgress progress = objectCollectGemProgress.GetComponent<CollectGemProgress>();
				progress.Init(buttonGemID, this);
			}
		}
	}
	
	/// <summary>
	/// Air follows the Fire pattern, using SetAirGem and progress slot 2.
	/// </summary>
	public void btnAirGemClick(GameObject go)
	{
		if(checkLeftEnergy() == true)
		{
			if(UserManager.Instance.userInfo.AirGem >= 99)
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810543));
				if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
				{
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
			else
			{
				BoxCollider col = btnAirGem.GetComponent<BoxCollider>();
				col.enabled = false;
				
				short buttonGemID = gemBtnCommonProcess();
				
				NetworkManager.Instance.AddGemDel = AddGemDelegate;
				NetworkManager.Instance.GetProxy().SetAirGem(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, buttonGemID);
				
				GameObject objectCollectGemProgress = NGUITools.AddChild(this.ObjectFieldCenter, this.prefCollectGemProgresses[2]);
				
				objectCollectGemProgress.transform.position = btnAirGem.gameObject.transform.position + new Vector3(0f,0f,-0.2f);
				CollectGemProgress progress = objectCollectGemProgress.GetComponent<CollectGemProgress>();
				progress.Init(buttonGemID, this);
			}
		}
	}
	
	/// <summary>
	/// Soul follows the Fire pattern, using SetSoulGem and progress slot 4.
	/// </summary>
	public void btnSoulGemClick(GameObject go)
	{
		if(checkLeftEnergy() == true)
		{
			if(UserManager.Instance.userInfo.SoulGem >= 99)
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810543));
				if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
				{
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
			else
			{
				BoxCollider col = btnSoulGem.GetComponent<BoxCollider>();
				col.enabled = false;
				
				short buttonGemID = gemBtnCommonProcess();
				
				NetworkManager.Instance.AddGemDel = AddGemDelegate;
				NetworkManager.Instance.GetProxy().SetSoulGem(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, buttonGemID);

                GameObject objectCollectGemProgress = NGUITools.AddChild(this.ObjectFieldCenter, this.prefCollectGemProgresses[4]);
				
				objectCollectGemProgress.transform.position = btnSoulGem.gameObject.transform.position + new Vector3(0f,0f,-0.2f);
				CollectGemProgress progress = objectCollectGemProgress.GetComponent<CollectGemProgress>();
				progress.Init(buttonGemID, this);
			}
		}
	}
	
	/// <summary>
	/// Earth follows the Fire pattern, using SetEarthGem and progress slot 1.
	/// </summary>
	public void btnEarthGemClick(GameObject go)
	{
		if(checkLeftEnergy() == true)
		{
			if(UserManager.Instance.userInfo.EarthGem >= 99)
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810543));
				if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
				{
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
			else
			{
				BoxCollider col = btnEarthGem.GetComponent<BoxCollider>();
				col.enabled = false;
				
				short buttonGemID = gemBtnCommonProcess();
				
				NetworkManager.Instance.AddGemDel = AddGemDelegate;
				NetworkManager.Instance.GetProxy().SetEarthGem(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, buttonGemID);

                GameObject objectCollectGemProgress = NGUITools.AddChild(this.ObjectFieldCenter, this.prefCollectGemProgresses[1]);
				
				objectCollectGemProgress.transform.position = btnEarthGem.gameObject.transform.position + new Vector3(0f,0f,-0.2f);
				CollectGemProgress progress = objectCollectGemProgress.GetComponent<CollectGemProgress>();
				progress.Init(buttonGemID, this);
			}
		}
	}
	
	/// <summary>
	/// Water follows the Fire pattern, using SetWaterGem and progress slot 3.
	/// </summary>
	public void btnWaterGemClick(GameObject go)
	{
		if(checkLeftEnergy() == true)
		{
			if(UserManager.Instance.userInfo.WaterGem >= 99)
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810543));
				if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
				{
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
			else
			{
				BoxCollider col = btnWaterGem.GetComponent<BoxCollider>();
				col.enabled = false;
				
				short buttonGemID = gemBtnCommonProcess();
				
				NetworkManager.Instance.AddGemDel = AddGemDelegate;
				NetworkManager.Instance.GetProxy().SetWaterGem(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, buttonGemID);

                GameObject objectCollectGemProgress = NGUITools.AddChild(this.ObjectFieldCenter, this.prefCollectGemProgresses[3]);
				
				objectCollectGemProgress.transform.position = btnWaterGem.gameObject.transform.position + new Vector3(0f,0f,-0.2f);
				CollectGemProgress progress = objectCollectGemProgress.GetComponent<CollectGemProgress>();
				progress.Init(buttonGemID, this);
			}
		}
	}
	#endregion
	#region collect function
	/// <summary>
	/// Next(0, 9) yields 0 to 8, and only 0 passes the % 10 test. So 3 gems come with a 1 in 9
	/// chance and 1 gem otherwise. A new Random is created on every call.
	/// </summary>
	private short randomGemCount()
	{
		System.Random random = new System.Random();

		short randomNumber = (short)random.Next( 0, 9 );
		
		if ( ( randomNumber % 10) == 0 )
			return addCriticalGemAmount;
		
		return addDefaultGemAmount;
	}
	
	private void setFirstBtnClickTime()
	{
		if(!isFirstGemBtnClick)
		{
			isFirstGemBtnClick = true;
		}
	}
	
	/// <summary>
	/// Rewrites one count label from userInfo. Values outside the switch leave every label
	/// unchanged.
	/// </summary>
	private void refreshGemCount(gemType gt)
	{
		switch(gt)
		{
		case gemType.Fire:
			lblFireGemCnt.text = UserManager.Instance.userInfo.FireGem.ToString();
			break;
		case gemType.Air:
			lblAirGemCnt.text = UserManager.Instance.userInfo.AirGem.ToString();
			break;
		case gemType.Soul:
			lblSoulGemCnt.text = UserManager.Instance.userInfo.SoulGem.ToString();
			break;
		case gemType.Earth:
			lblEarthGemCnt.text = UserManager.Instance.userInfo.EarthGem.ToString();
			break;
		case gemType.Water:
			lblWaterGemCnt.text = UserManager.Instance.userInfo.WaterGem.ToString();
			break;
		}
	}
	
	/// <summary>
	/// Rewrites all five count labels. Init calls it so the screen starts from the stored counts.
	/// </summary>
	public void refreshAllGemCount()
	{
		lblFireGemCnt.text = UserManager.Instance.userInfo.FireGem.ToString();
		lblAirGemCnt.text = UserManager.Instance.userInfo.AirGem.ToString();
		lblSoulGemCnt.text = UserManager.Instance.userInfo.SoulGem.ToString();
		lblEarthGemCnt.text = UserManager.Instance.userInfo.EarthGem.ToString();
		lblWaterGemCnt.text = UserManager.Instance.userInfo.WaterGem.ToString();
	}
	
	//false: not usable
	//true: usable
	private bool checkLeftEnergy()
	{
		if(Energy <= 0)
		{
			UpdateEnergyPanel();
			PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810005), OnDlgRecoveryEnergyFinishedWithYes, OnDlgRecoveryEnergyFinishedWithNo);
			
			if(PWManager.Instance.pwm.popupSequenceList.Count > 0)
			{
				PWManager.Instance.pwm.executePopupSequence();
			}
			
			return false;
		}
		return true;
	}
		
	public void UpdateEnergyPanel()
	{
		// Produces text such as " 3 / 10 ".
		lblEnergy.text = new StringBuilder().AppendFormat(" {0} / {1} ", Energy, UserManager.Instance.userInfo.MaxEnergy.ToString()).ToString();
	}
	
	/// <summary>
	/// Spends one energy in both the local mirror and userInfo, then returns the rolled gem amount,
	/// or 0 with no energy. When energy was full, the countdown was idle, so LastTime and the
	/// countdown restart from now before spending.
	/// </summary>
	private short gemBtnCommonProcess()
	{
		if(Energy > 0)
		{
			setFirstBtnClickTime();
			
			if(Energy == UserManager.Instance.userInfo.MaxEnergy)
			{
				UserManager.Instance.userInfo.LastTime = DateTime.Now;
				lastDatetime = DateTime.Now;
				rechargeEnergyTime = defaultRechargeEnergyTime;
			}
			Energy --;
			UserManager.Instance.userInfo.Energy --;
			UpdateEnergyPanel();
			
			short gemCnt = randomGemCount();
			return gemCnt;
		}
		
		return 0;
	}
	
	#region delegate
	/// <summary>
	/// Replaces userInfo with the server's User in both the success and error branches, which run
	/// the same steps. EnergySecond and BpSecond are turned into absolute times from now, and the
	/// countdown becomes 180 + EnergySecond (for example, 20 gives 200). Clearing isEnergyUpdating
	/// lets setTime ask again.
	/// </summary>
	private bool UpdateEnergyDelegate(HostID remote, RmiContext rmiContext, short error, User user)
	{
		errorType resultMsg = (errorType)error;
		if(resultMsg == errorType.NoError)
		{
			DateTime now = DateTime.Now;
			UserManager.Instance.userInfo = user;

            UserManager.Instance.userInfo.LastTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
            UserManager.Instance.userInfo.LastBpTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
			
			Energy = UserManager.Instance.userInfo.Energy;
			
			lastDatetime = DateTime.Now;
			rechargeEnergyTime = defaultRechargeEnergyTime + UserManager.Instance.userInfo.EnergySecond;
			
			DlgRoot.Instance.UpdatePlayerStatus();
			DlgRoot.Instance.UpdatePlayerEnergyPanel();
			
			isEnergyUpdating = false;
		}
		else
		{		
			DateTime now = DateTime.Now;
			UserManager.Instance.userInfo = user;

			UserManager.Instance.userInfo.LastTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
            UserManager.Instance.userInfo.LastBpTime = now + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
			
			Energy = UserManager.Instance.userInfo.Energy;
			
			lastDatetime = DateTime.Now;
			rechargeEnergyTime = defaultRechargeEnergyTime + UserManager.Instance.userInfo.EnergySecond;
			
			DlgRoot.Instance.UpdatePlayerStatus();
			DlgRoot.Instance.UpdatePlayerEnergyPanel();
			
			isEnergyUpdating = false;
		}
		return true;
	}
	
	/// <summary>
	/// On success it stores the new token and energy values, refreshes the status panels and shows
	/// a confirmation with a sound. On error nothing changes. It always returns true.
	/// </summary>
	private bool RefreshEnergyDelegate(HostID remote, RmiContext rmiContext, short error, int token, short energy)
	{
		
		if(error == (short)errorType.NoError)
		{			
			UserManager.Instance.userInfo.Token = token;
			UserManager.Instance.userInfo.Energy = energy;
			
			Energy = energy;
			
			DlgRoot.Instance.UpdatePlayerStatus();
			DlgRoot.Instance.UpdatePlayerEnergyPanel();
			PWManager.Instance.pwm.AddPopupCommonConfirmWithSound(TextTableManager.Instance.getText(810636), SoundManager.SFXUI.UsePotion);
			PWManager.Instance.pwm.executePopupSequence();
			
			// Optional reporting calls run only when their spec flags are set.
			if ( MT2.Instance.specs.SDK_FOX_001 )
			{
			    MT2.Instance.FOXSendLtv( MT2.FOXLtvType.RefreshEnergyByToken );
			}

			if ( MT2.Instance.specs.SDK_UPSIGHT_001 )
			{
				MT2.Instance.UpsightReportCustomEvent( MT2.UpsightCustomEvent.RefreshEnergyByToken, 0 );
			}
		}
		
		return true;
	}
	#endregion
	#endregion
}
