/*
 * Drives a popup where the player feeds up to five coins or materials to one monster for training
 * experience. Init stores the monster and rebuilds the popup from private copies of the user's
 * coin and item counts. Picking a material only decrements a copy and records its class ID in a
 * five-slot array, where 0 marks an empty slot. Each pick or removal redraws the slot sprites, the
 * grid counts and the projected experience. Carrying out checks gem costs and slot contents, then
 * opens a confirm popup. sendMonsterTrainingInfo sends the grouped slots to the server, and
 * MonsterTrainingDelegate applies the reply and rebuilds everything.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;using System.Text;using Rms;using Nettention.Proud;public class popupMonsterTraining:PopupMonsterCoinBox{public const int MATERIAL_MAX_NUMBER=5;[SerializeField]public GameObject btnCarryOut;[SerializeField]public UILabel btnCarryOutText;[SerializeField]private UITexture textureMonsterBox;[SerializeField]private UISprite spriteMonsterBG;[SerializeField]private UISprite spriteMonsterFrame;[SerializeField]private UILabel txtTrainigExp;[SerializeField]private UILabel txtLevel;[SerializeField]private UILabel txtExp;[SerializeField]private UILabel lblMonName;[SerializeField]private BtnMaterialTraining[] btnMaterials;[SerializeField]private UILabel lblTrainingAirGemCnt;[SerializeField]private UILabel lblTrainingEarthGemCnt;[SerializeField]private UILabel lblTrainingFireGemCnt;[SerializeField]private UILabel lblTrainingSoulGemCnt;[SerializeField]private UILabel lblTrainingWaterGemCnt;[SerializeField]private UILabel txtEventExp;private Monster monInfo;private RefreshPopupMonsterTraining refreshDelegate;private RefreshPopupMonsterDetailInfo popupMonsterDetailRefreshDelegate;public Dictionary<int,Coin>coinsInTrainingPopup=new Dictionary<int,Coin>();public Dictionary<int,Item>itemsInTrainingPopup=new Dictionary<int,Item>();private int[]btnMaterialsNumber=new int[MATERIAL_MAX_NUMBER];protected override void Start(){base.Start();UIEventListener.Get(btnClosePopup).onClick=OnClickBtnClosePopup;UIEventListener.Get(btnCarryOut).onClick=OnClickBtnCarryOut;refreshDelegate=new RefreshPopupMonsterTraining(refreshPopupMonsterTraining);for(int i=0;i<btnMaterials.GetLength(0);i++){btnMaterials[i].myOrder=i;}
// Start numbers each material button through myOrder with its array index, the same index that
// btnMaterialsNumber uses for slots; the carry-out label text comes from the text table.
btnCarryOutText.text=TextTableManager.Instance.getText(810673);}
/// <summary>
/// Recomputes the visible bundle whenever the panel's clip y differs from the stored UIPanelPos.
/// The stored position is overwritten only on a frame where the y values already match, so once
/// they differ the recompute runs on each frame until they agree again.
/// </summary>
protected override void Update(){if(UIPanelPos.y!=gridUIPanel.GetComponent<UIPanel>().clipRange.y){setCurrentBundleInfo();}else{UIPanelPos=gridUIPanel.GetComponent<UIPanel>().clipRange;}}
private void Awake(){}
private void OnClickBtnClosePopup(GameObject go){PWManager.Instance.pwm.clearToppestPopup();}
/// <summary>
/// Checks run in order: a gem shortfall shows text 810262 first, then an all-empty slot array shows
/// 810379. Only when both pass is the confirm popup queued with the material buttons and this
/// popup, with getDelegate handed on to it.
/// </summary>
public void OnClickBtnCarryOut(GameObject go){if(!checkEnoughGem()){PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810262));PWManager.Instance.pwm.executePopupSequence();return;}
if(!checkMaterialExist()){PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810379));PWManager.Instance.pwm.executePopupSequence();return;}
popupMonsterTrainingConfirm popupConfirm=PWManager.Instance.pwm.AddPopupMonsterTrainingConfirm(monInfo,btnMaterials,this);popupConfirm.setDelegate(getDelegate());PWManager.Instance.pwm.executePopupSequence();}
/// <summary>
/// Returns false as soon as any one of the five gem stocks is below the monster's matching TC cost;
/// a stock equal to the cost passes.
/// </summary>
private bool checkEnoughGem(){if(UserManager.Instance.userInfo.FireGem<monInfo.TCFire){return false;}
if(UserManager.Instance.userInfo.EarthGem<monInfo.TCEarth){return false;}
if(UserManager.Instance.userInfo.AirGem<monInfo.TCAir){return false;}
if(UserManager.Instance.userInfo.SoulGem<monInfo.TCSoul){return false;}
if(UserManager.Instance.userInfo.WaterGem<monInfo.TCWater){return false;}
return true;}
/// <summary>
/// True if at least one of the MATERIAL_MAX_NUMBER slots holds a nonzero class ID.
/// </summary>
private bool checkMaterialExist(){for(int i=0;i<MATERIAL_MAX_NUMBER;i++){if(btnMaterialsNumber[i]!=0){return true;}}
return false;}
/// <summary>
/// Must run before the popup is used, since every other method reads monInfo. refreshInfo is
/// invoked at the end of each refresh, so it needs to be non-null. The event experience label is
/// only switched on here, never off.
/// </summary>
public void Init(Monster _monInfo,CoinBoxType type,RefreshPopupMonsterDetailInfo refreshInfo){monInfo=_monInfo;this.type=type;popupMonsterDetailRefreshDelegate=refreshInfo;refreshPopupMonsterTraining();setBundleRadioBtnSelected(CoinBoxBundleType.TOWERMON);if(UserManager.Instance.IsEventTowerMonster(monInfo.ClassID)){txtEventExp.gameObject.SetActive(true);}}
/// <summary>
/// Rebuilds all local state: the working coin and item copies are emptied and every slot is reset
/// to 0 before the grid is torn down.
/// </summary>
public void refreshPopupMonsterTraining(){coinsInTrainingPopup.Clear();itemsInTrainingPopup.Clear();for(int i=0;i<MATERIAL_MAX_NUMBER;i++){btnMaterialsNumber[i]=0;}
// Resets the five slot sprites, then destroys grid bundles from the last child down, so the
// indices of children not yet visited stay valid while children are removed.
clearMaterialCoins();int bundleCount=gridCoinBoxBundle.transform.childCount;for(int i=bundleCount-1;i>=0;i--){NGUITools.Destroy(gridCoinBoxBundle.transform.GetChild(i).gameObject);}
// Each entry is a fresh Coin with ClassID, Count and ItemIDX copied, so later decrements in
// setTrainingMaterial change only this popup's counts, not UserManager's.
foreach(KeyValuePair<int,Coin>kvp in UserManager.Instance.coins){int key=kvp.Key;Coin cInfo=new Coin();cInfo.ClassID=kvp.Value.ClassID;cInfo.Count=kvp.Value.Count;cInfo.ItemIDX=kvp.Value.ItemIDX;coinsInTrainingPopup.Add(key,cInfo);}
// Same copy for items, under the same keys as UserManager.Instance.items.
foreach(KeyValuePair<int,Item>kvp in UserManager.Instance.items){int key=kvp.Key;Item iInfo=new Item();iInfo.ClassID=kvp.Value.ClassID;iInfo.Count=kvp.Value.Count;iInfo.ItemIDX=kvp.Value.ItemIDX;itemsInTrainingPopup.Add(key,iInfo);}
// The grid rebuild and monster info come first. Then each gem cost label is filled, turning red
// when the user's stock is below that cost, using the same comparisons as checkEnoughGem.
SetMonsterCoinBoxInfo(false);SetTrainingMonsterInfo();gridCoinBoxBundle.GetComponent<UICenterOnChildForBoxGrid>().isCoinBoxMode=false;lblTrainingAirGemCnt.text=monInfo.TCAir.ToString();lblTrainingEarthGemCnt.text=monInfo.TCEarth.ToString();lblTrainingFireGemCnt.text=monInfo.TCFire.ToString();lblTrainingSoulGemCnt.text=monInfo.TCSoul.ToString();lblTrainingWaterGemCnt.text=monInfo.TCWater.ToString();if(UserManager.Instance.userInfo.FireGem<monInfo.TCFire){lblTrainingFireGemCnt.color=Color.red;}
if(UserManager.Instance.userInfo.EarthGem<monInfo.TCEarth){lblTrainingEarthGemCnt.color=Color.red;}
if(UserManager.Instance.userInfo.AirGem<monInfo.TCAir){lblTrainingAirGemCnt.color=Color.red;}
if(UserManager.Instance.userInfo.SoulGem<monInfo.TCSoul){lblTrainingSoulGemCnt.color=Color.red;}
if(UserManager.Instance.userInfo.WaterGem<monInfo.TCWater){lblTrainingWaterGemCnt.color=Color.red;}
// Calls the detail popup's refresh delegate last, after all local data is rebuilt.
popupMonsterDetailRefreshDelegate();}
/// <summary>
/// Sums experience over filled slots. A class ID found in MaterialManager earns EXPBonus when its
/// Species or Alignment matches the monster, and EXP otherwise. Failing that, a MonsterInfoManager
/// entry earns SAEXP, and IDs in neither table are skipped. MaterialManager is checked first, so an
/// ID present in both counts as a material.
/// </summary>
private void setTrainingExp(){float trainingExp=0f;for(int i=0;i<MATERIAL_MAX_NUMBER;i++){if(btnMaterialsNumber[i]!=0){if(MaterialManager.Instance[btnMaterialsNumber[i]]!=null){if((int)monInfo.Species==MaterialManager.Instance[btnMaterialsNumber[i]].Species||
(int)monInfo.Alignment==MaterialManager.Instance[btnMaterialsNumber[i]].Alignment){trainingExp+=MaterialManager.Instance[btnMaterialsNumber[i]].EXPBonus;}else{trainingExp+=MaterialManager.Instance[btnMaterialsNumber[i]].EXP;}}else if(MonsterInfoManager.Instance[btnMaterialsNumber[i]]!=null){trainingExp+=MonsterInfoManager.Instance[btnMaterialsNumber[i]].SAEXP;}else{continue;}}}
float eventRatio=MT2.Instance.serverEventDataGet(ServerEventDataType.MONSTER_EXP_UP);if(eventRatio!=1.0f){trainingExp=((int)(trainingExp*eventRatio));}
txtTrainigExp.text=new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810258),trainingExp.ToString()).ToString();}
/// <summary>
/// Puts the empty select_coinbox sprite back on all five slot buttons. Callers repaint filled slots
/// afterwards, because refreshBtnMaterialDraw only touches nonzero slots.
/// </summary>
private void clearMaterialCoins(){for(int i=0;i<MATERIAL_MAX_NUMBER;i++){AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(btnMaterials[i].monCoinSprite,"CommonCoinbox","CoinBox_/monsterCoinCommonAtlas/CommonCoinbox","select_coinbox",null);}}
/// <summary>
/// At maximum level the level label shows text 810420 instead of the number.
/// </summary>
private void SetTrainingMonsterInfo(){commonFuction.SetMonsterBox(true,monInfo,textureMonsterBox,null,spriteMonsterBG,spriteMonsterFrame,null,null,null,null);txtExp.text=monsterDetailInfo.getMonsterExpString(monInfo);if(monInfo.Level==monInfo.MaxLevel){txtLevel.text=TextTableManager.Instance.getText(810420);}else{txtLevel.text=monInfo.Level.ToString();}
// Enhanced monsters, with Enhance above 0, get text 810463 before their name and a reddish label
// colour.
if(monInfo.Enhance>0){lblMonName.text=string.Format("{0} {1}",TextTableManager.Instance.getText(810463),TextTableManager.Instance.getText(MonsterInfoManager.Instance[monInfo.ClassID].MonNameTextID));lblMonName.color=new Color(0.72f,0.25f,0.25f,1f);}else{lblMonName.text=TextTableManager.Instance.getText(MonsterInfoManager.Instance[monInfo.ClassID].MonNameTextID);}
// Ends by recomputing the experience preview from the current slots.
setTrainingExp();}
/// <summary>
/// Places one unit of a coin in the first empty slot, so slots fill from left to right.
/// </summary>
public void setTrainingMaterial(CoinBoxButton btnTraining){int myOrder=-1;for(int i=0;i<MATERIAL_MAX_NUMBER;i++){if(btnMaterialsNumber[i]==0){myOrder=i;break;}}
// With all five slots full nothing changes, and the experience preview is not recomputed.
if(myOrder==-1){return;}
// Coins missing from the working copy are ignored, again without recomputing experience.
if(!coinsInTrainingPopup.ContainsKey(btnTraining.monsterCoinID)){return;}
// With a count of zero nothing is placed. Otherwise the working count drops by one and is written
// back into the dictionary, which keeps the change even if Coin is a value type. The grid count,
// slot sprites and slot data are then redrawn.
int consumeMonsterCoinClassID=coinsInTrainingPopup[btnTraining.monsterCoinID].ClassID;Coin tempCoin=coinsInTrainingPopup[btnTraining.monsterCoinID];if(tempCoin.Count>0){tempCoin.Count--;coinsInTrainingPopup[btnTraining.monsterCoinID]=tempCoin;btnMaterialsNumber[myOrder]=consumeMonsterCoinClassID;refreshBtnCoinCountDraw(btnTraining);refreshBtnMaterialDraw();refreshBtnMaterialData();}
setTrainingExp();}
/// <summary>
/// Item counterpart of the coin overload, using itemsInTrainingPopup keyed by itemID, with the same
/// first-empty-slot and early-return rules.
/// </summary>
public void setTrainingMaterial(ItemBoxButton btnTraining){int myOrder=-1;for(int i=0;i<MATERIAL_MAX_NUMBER;i++){if(btnMaterialsNumber[i]==0){myOrder=i;break;}}
if(myOrder==-1){return;}
if(!itemsInTrainingPopup.ContainsKey(btnTraining.itemID)){return;}
int consumeMonsterCoinClassID=itemsInTrainingPopup[btnTraining.itemID].ClassID;Item tempItem=itemsInTrainingPopup[btnTraining.itemID];if(tempItem.Count>0){tempItem.Count--;itemsInTrainingPopup[btnTraining.itemID]=tempItem;btnMaterialsNumber[myOrder]=consumeMonsterCoinClassID;refreshBtnItemCountDraw(btnTraining);refreshBtnMaterialDraw();refreshBtnMaterialData();}
setTrainingExp();}
/// <summary>
/// Coin bundles are located as grid child cbBundleIndex minus 1, so that index is one-based. The
/// button inside the bundle is found by coinIndex and shown the working count.
/// </summary>
private void refreshBtnCoinCountDraw(CoinBoxButton btnTraining){Transform parentTransform=gridCoinBoxBundle.transform.GetChild(btnTraining.cbBundleIndex-1);CoinBoxBundleNew boxBundle=parentTransform.GetComponent<CoinBoxBundleNew>();CoinBoxButton parentCoinButton=boxBundle[btnTraining.coinIndex].GetComponent<CoinBoxButton>();if(coinsInTrainingPopup.ContainsKey(btnTraining.monsterCoinID)){parentCoinButton.SetCoinCount(coinsInTrainingPopup[btnTraining.monsterCoinID].Count);}else{}}
/// <summary>
/// Unlike the coin version, bundleIndex is used directly as the grid child index.
/// </summary>
private void refreshBtnItemCountDraw(ItemBoxButton btnTraining){Transform parentTransform=gridCoinBoxBundle.transform.GetChild(btnTraining.bundleIndex);ItemBoxBundleNew boxBundle=parentTransform.GetComponent<ItemBoxBundleNew>();ItemBoxButton parentItemButton=boxBundle[btnTraining.itemIndex].GetComponent<ItemBoxButton>();if(itemsInTrainingPopup.ContainsKey(btnTraining.itemID)){parentItemButton.SetItemCount(itemsInTrainingPopup[btnTraining.itemID].Count);}else{}}
/// <summary>
/// Paints filled slots only. An ID that is a monster coin and not a material gets the coin sprite.
/// Any material ID gets an item sprite, looked up in UserManager.Instance.items with the slot value
/// as key.
/// </summary>
private void refreshBtnMaterialDraw(){for(int i=0;i<MATERIAL_MAX_NUMBER;i++){if(btnMaterialsNumber[i]!=0){if(MonsterInfoManager.Instance.isExistMonsterCoinClassID(btnMaterialsNumber[i])&&(!MaterialManager.Instance.isExistMaterialClassID(btnMaterialsNumber[i]))){MT2.SetMonsterCoinSprite(btnMaterials[i].monCoinSprite,btnMaterialsNumber[i],MT2.EvolutionType.Normal);}else if(MaterialManager.Instance.isExistMaterialClassID(btnMaterialsNumber[i])){MT2.SetMaterialItemSprite(btnMaterials[i].monCoinSprite,UserManager.Instance.items[btnMaterialsNumber[i]].ClassID);}else{}}}}
/// <summary>
/// Pushes each slot's state into its button with the same precedence as the draw. Empty slots get
/// -1 and lose their coin parent. Coin IDs are flagged true and linked to their grid coin button,
/// and material IDs are flagged false and linked to their grid item button.
/// </summary>
private void refreshBtnMaterialData(){for(int i=0;i<MATERIAL_MAX_NUMBER;i++){if(btnMaterialsNumber[i]==0){btnMaterials[i].setMaterialCoinClassID(-1,false);btnMaterials[i].parentDataFromCoinBoxBtn=null;}else if(MonsterInfoManager.Instance.isExistMonsterCoinClassID(btnMaterialsNumber[i])&&(!MaterialManager.Instance.isExistMaterialClassID(btnMaterialsNumber[i]))){btnMaterials[i].setMaterialCoinClassID(btnMaterialsNumber[i],true);btnMaterials[i].parentDataFromCoinBoxBtn=getParentCoinBtn(btnMaterialsNumber[i]);}else if(MaterialManager.Instance.isExistMaterialClassID(btnMaterialsNumber[i])){btnMaterials[i].setMaterialCoinClassID(btnMaterialsNumber[i],false);btnMaterials[i].parentDataFromItemBoxBtn=getParentItemBtn(btnMaterialsNumber[i]);}}}
/// <summary>
/// The lookup helper returns classID itself when any working coin has it, and -1 otherwise. The
/// first grid coin button whose monsterCoinID equals that value is returned, or null when none
/// does.
/// </summary>
private CoinBoxButton getParentCoinBtn(int classID){int getCoinClassIDInTrainCoins=getClassIDIncoinsInTrainingPopup(classID);CoinBoxBundleNew[] allCoinBoxBundle=gridCoinBoxBundle.transform.GetComponentsInChildren<CoinBoxBundleNew>();foreach(CoinBoxBundleNew coinBoxBundle in allCoinBoxBundle){CoinBoxButton[] allCoinButton=coinBoxBundle.transform.GetComponentsInChildren<CoinBoxButton>();foreach(CoinBoxButton coinButton in allCoinButton){if(coinButton.monsterCoinID==getCoinClassIDInTrainCoins){return coinButton;}}}
return(null);}
/// <summary>
/// Same search for items, matching ItemBoxButton.itemID against the value from the helper.
/// </summary>
private ItemBoxButton getParentItemBtn(int classID){int getItemClassIDInTrainCoins=getClassIDInItemsInTrainingPopup(classID);ItemBoxBundleNew[] allCoinBoxBundle=gridCoinBoxBundle.transform.GetComponentsInChildren<ItemBoxBundleNew>();foreach(ItemBoxBundleNew coinBoxBundle in allCoinBoxBundle){ItemBoxButton[] allCoinButton=coinBoxBundle.transform.GetComponentsInChildren<ItemBoxButton>();foreach(ItemBoxButton coinButton in allCoinButton){if(coinButton.itemID==getItemClassIDInTrainCoins){return coinButton;}}}
return(null);}
/// <summary>
/// Scans a snapshot of the values, so the result is either the argument or -1.
/// </summary>
private int getClassIDIncoinsInTrainingPopup(int monClassID){List<Coin>tempCoins=new List<Coin>(coinsInTrainingPopup.Values);foreach(Coin coin in tempCoins){if(coin.ClassID==monClassID){return coin.ClassID;}}
return-1;}
private int getClassIDInItemsInTrainingPopup(int itemClassID){List<Item>tempItems=new List<Item>(itemsInTrainingPopup.Values);foreach(Item item in tempItems){if(item.ClassID==itemClassID){return item.ClassID;}}
return-1;}
/// <summary>
/// Removes a material from slot myOrder, ignoring a zero class ID. The unit returns to the working
/// item count only when the slot still holds that ID.
/// </summary>
public void reduceSettedMaterialItem(int monClassID,ItemBoxButton parentItemBtn,int myOrder){if(monClassID==0){return;}
if(btnMaterialsNumber[myOrder]==monClassID){Item tempItem=itemsInTrainingPopup[parentItemBtn.itemID];tempItem.Count++;itemsInTrainingPopup[parentItemBtn.itemID]=tempItem;btnMaterialsNumber[myOrder]=0;}
// One pass shifts a single gap left, so [A,0,B,C,0] becomes [A,B,C,0,0]. This keeps filled slots
// packed at the front, so the next pick lands after them.
for(int i=0;i<MATERIAL_MAX_NUMBER-1;i++){if(btnMaterialsNumber[i]==0){btnMaterialsNumber[i]=btnMaterialsNumber[i+1];btnMaterialsNumber[i+1]=0;}}
// Sprites are cleared before redrawing because the draw skips empty slots; otherwise the vacated
// last slot would keep its old picture.
clearMaterialCoins();refreshBtnMaterialData();refreshBtnMaterialDraw();refreshBtnItemCount(parentItemBtn);setTrainingExp();}
/// <summary>
/// Coin counterpart: when the slot matches, the unit returns to coinsInTrainingPopup under
/// parentBtn.monsterCoinID, then the slots are compacted and redrawn the same way.
/// </summary>
public void reduceSettedMaterialCoin(int monClassID,CoinBoxButton parentBtn,int myOrder){if(monClassID==0){return;}
if(btnMaterialsNumber[myOrder]==monClassID){Coin tempCoin=coinsInTrainingPopup[parentBtn.monsterCoinID];tempCoin.Count++;coinsInTrainingPopup[parentBtn.monsterCoinID]=tempCoin;btnMaterialsNumber[myOrder]=0;}
for(int i=0;i<MATERIAL_MAX_NUMBER-1;i++){if(btnMaterialsNumber[i]==0){btnMaterialsNumber[i]=btnMaterialsNumber[i+1];btnMaterialsNumber[i+1]=0;}}
clearMaterialCoins();refreshBtnMaterialData();refreshBtnMaterialDraw();refreshBtnCoinCount(parentBtn);setTrainingExp();}
/// <summary>
/// Null parents are skipped, since getParentCoinBtn returns null when no grid button matches.
/// </summary>
private void refreshBtnCoinCount(CoinBoxButton parentBtn){if(parentBtn==null){return;}
// Indexes the working dictionary directly, so a missing monsterCoinID throws here, unlike
// refreshBtnCoinCountDraw, which checks first.
Transform parentTransform=gridCoinBoxBundle.transform.GetChild(parentBtn.cbBundleIndex-1);CoinBoxBundleNew boxBundle=parentTransform.GetComponent<CoinBoxBundleNew>();CoinBoxButton parentCoinButton=boxBundle[parentBtn.coinIndex].GetComponent<CoinBoxButton>();parentCoinButton.SetCoinCount(coinsInTrainingPopup[parentBtn.monsterCoinID].Count);}
private void refreshBtnItemCount(ItemBoxButton parentBtn){if(parentBtn==null){return;}
Transform parentTransform=gridCoinBoxBundle.transform.GetChild(parentBtn.bundleIndex);ItemBoxBundleNew boxBundle=parentTransform.GetComponent<ItemBoxBundleNew>();ItemBoxButton parentCoinButton=boxBundle[parentBtn.itemIndex].GetComponent<ItemBoxButton>();parentCoinButton.SetItemCount(itemsInTrainingPopup[parentBtn.itemID].Count);}
/// <summary>
/// Picks the first bundle i whose band from -i*bundleHeight-245 to -i*bundleHeight+245 contains the
/// clip y. With bundleHeight 500 and y = -980, i=0 and i=1 miss and i=2, spanning -1245 to -755, is
/// chosen.
/// </summary>
public override void setCurrentBundleInfo(){Transform tempBundle=null;for(int i=0;i<gridCoinBoxBundle.transform.childCount;i++){if(gridUIPanel.GetComponent<UIPanel>().clipRange.y>=-i*bundleHeight-245){if(gridUIPanel.GetComponent<UIPanel>().clipRange.y<=-i*bundleHeight+245){tempBundle=gridCoinBoxBundle.transform.GetChild(i);break;}}}
// If no bundle is in range, everything is left as it is.
if(tempBundle==null)
return;int currentCoinBoxNumber=tempBundle.gameObject.GetComponent<BoxBundle>().currentCoinBoxPage;if(prevPageNum!=currentCoinBoxNumber){if(!ignorePageSound){SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.Page);}
// On a page change the page sound plays unless ignorePageSound is set. Coin bundles on the current
// page or on either neighbouring page then get their sprites set.
prevPageNum=currentCoinBoxNumber;CoinBoxBundleNew[] allCoinBundle=this.gameObject.GetComponentsInChildren<CoinBoxBundleNew>();foreach(CoinBoxBundleNew coinbundle in allCoinBundle){if(coinbundle.currentCoinBoxPage==(currentCoinBoxNumber-1)||coinbundle.currentCoinBoxPage==currentCoinBoxNumber||coinbundle.currentCoinBoxPage==(currentCoinBoxNumber+1)){coinbundle.setAllCoinSprite();}}
// Item bundles get the same three-page sprite refresh.
ItemBoxBundleNew[] allItemBundle=this.gameObject.GetComponentsInChildren<ItemBoxBundleNew>();foreach(ItemBoxBundleNew itembundle in allItemBundle){if(itembundle.currentCoinBoxPage==(currentCoinBoxNumber-1)||itembundle.currentCoinBoxPage==currentCoinBoxNumber||itembundle.currentCoinBoxPage==(currentCoinBoxNumber+1)){itembundle.setAllCoinSprite();}}}
// The radio button follows the visible bundle's type on every call, whether or not the page
// changed.
setBundleRadioBtnSelected(tempBundle.gameObject.GetComponent<BoxBundle>().bundleType);}
/// <summary>
/// Groups the slots into a map from class ID to count, skipping empty slots, so [A,A,B,0,0] becomes
/// {A:2, B:1}. Counts are shorts, and at most five can belong to one ID here.
/// </summary>
public void sendMonsterTrainingInfo(){Dictionary<int,short>monsterCoinDict=new Dictionary<int,short>();short materialCount=1;for(int i=0;i<MATERIAL_MAX_NUMBER;i++){if(btnMaterialsNumber[i]!=0){if(monsterCoinDict.ContainsKey(btnMaterialsNumber[i])){materialCount=(short)(monsterCoinDict[btnMaterialsNumber[i]]+1);monsterCoinDict[btnMaterialsNumber[i]]=materialCount;}else{monsterCoinDict.Add(btnMaterialsNumber[i],1);}}}
// The reply handler is registered before the request is sent reliably with the account, the
// monster's MonsterIDX and the grouped materials.
NetworkManager.Instance.MonsterTrainingDel=MonsterTrainingDelegate;NetworkManager.Instance.GetProxy().MonsterTraining(HostID.HostID_Server,RmiContext.ReliableSend,UserManager.Instance.accountID,monInfo.MonsterIDX,monsterCoinDict);}
/// <summary>
/// True when any of the leader or three active skill levels differs between bMonster and aMonster.
/// </summary>
private bool GetChangeSkills(Monster bMonster,Monster aMonster){int bLeaderLevel=SkillTableManager.Instance[bMonster.LeaderSkill].Level;int bSkill1Level=SkillTableManager.Instance[bMonster.Skill1].Level;int bSkill2Level=SkillTableManager.Instance[bMonster.Skill2].Level;int bSkill3Level=SkillTableManager.Instance[bMonster.Skill3].Level;int aLeaderLevel=SkillTableManager.Instance[aMonster.LeaderSkill].Level;int aSkill1Level=SkillTableManager.Instance[aMonster.Skill1].Level;int aSkill2Level=SkillTableManager.Instance[aMonster.Skill2].Level;int aSkill3Level=SkillTableManager.Instance[aMonster.Skill3].Level;if((aLeaderLevel!=bLeaderLevel)||(aSkill1Level!=bSkill1Level)||(aSkill2Level!=bSkill2Level)||(aSkill3Level!=bSkill3Level)){return true;}
return false;}
/// <summary>
/// Returns a four-entry array indexed by SKILLTYPE. Each entry holds the bMonster skill ID where
/// that skill's level changed, and 0 otherwise.
/// </summary>
private int[]GetLevelUpOriSkills(Monster bMonster,Monster aMonster){int[]returnValue=new int[4];int bLeaderLevel=SkillTableManager.Instance[bMonster.LeaderSkill].Level;int bSkill1Level=SkillTableManager.Instance[bMonster.Skill1].Level;int bSkill2Level=SkillTableManager.Instance[bMonster.Skill2].Level;int bSkill3Level=SkillTableManager.Instance[bMonster.Skill3].Level;int aLeaderLevel=SkillTableManager.Instance[aMonster.LeaderSkill].Level;int aSkill1Level=SkillTableManager.Instance[aMonster.Skill1].Level;int aSkill2Level=SkillTableManager.Instance[aMonster.Skill2].Level;int aSkill3Level=SkillTableManager.Instance[aMonster.Skill3].Level;returnValue[(int)MonConstValue.SKILLTYPE.LEADER]=(aLeaderLevel-bLeaderLevel)!=0?bMonster.LeaderSkill:0;returnValue[(int)MonConstValue.SKILLTYPE.ACTIVE1]=(aSkill1Level-bSkill1Level)!=0?bMonster.Skill1:0;returnValue[(int)MonConstValue.SKILLTYPE.ACTIVE2]=(aSkill2Level-bSkill2Level)!=0?bMonster.Skill2:0;returnValue[(int)MonConstValue.SKILLTYPE.ACTIVE3]=(aSkill3Level-bSkill3Level)!=0?bMonster.Skill3:0;return returnValue;}
/// <summary>
/// Same layout, but holding aMonster's skill IDs for the changed skills.
/// </summary>
private int[]GetLevelUpSkills(Monster bMonster,Monster aMonster){int[]returnValue=new int[4];int bLeaderLevel=SkillTableManager.Instance[bMonster.LeaderSkill].Level;int bSkill1Level=SkillTableManager.Instance[bMonster.Skill1].Level;int bSkill2Level=SkillTableManager.Instance[bMonster.Skill2].Level;int bSkill3Level=SkillTableManager.Instance[bMonster.Skill3].Level;int aLeaderLevel=SkillTableManager.Instance[aMonster.LeaderSkill].Level;int aSkill1Level=SkillTableManager.Instance[aMonster.Skill1].Level;int aSkill2Level=SkillTableManager.Instance[aMonster.Skill2].Level;int aSkill3Level=SkillTableManager.Instance[aMonster.Skill3].Level;returnValue[(int)MonConstValue.SKILLTYPE.LEADER]=(aLeaderLevel-bLeaderLevel)!=0?aMonster.LeaderSkill:0;returnValue[(int)MonConstValue.SKILLTYPE.ACTIVE1]=(aSkill1Level-bSkill1Level)!=0?aMonster.Skill1:0;returnValue[(int)MonConstValue.SKILLTYPE.ACTIVE2]=(aSkill2Level-bSkill2Level)!=0?aMonster.Skill2:0;returnValue[(int)MonConstValue.SKILLTYPE.ACTIVE3]=(aSkill3Level-bSkill3Level)!=0?aMonster.Skill3:0;return returnValue;}
/// <summary>
/// On NoError the user's copy of the monster is replaced, consumes are applied to coins and items,
/// and gems are reduced via bMonster. Skill comparisons are made from both monsters, and a main
/// slot from 0 to 2 holding this monster is redrawn.
/// </summary>
private bool MonsterTrainingDelegate(HostID remote,RmiContext rmiContext,short error,Monster bMonster,Monster aMonster,Dictionary<int,Consume>consumes){switch((errorType)error){case errorType.NoError:UserManager.Instance.monInfo[aMonster.MonsterIDX]=aMonster;UserManager.Instance.GetCoins(consumes,false);UserManager.Instance.GetItems(consumes);UserManager.Instance.setReduceGemByMonster(bMonster);bool isChangeSkill=GetChangeSkills(bMonster,aMonster);int[]isLevelUpOriSkill=GetLevelUpOriSkills(bMonster,aMonster);int[]isLevelUpSkill=GetLevelUpSkills(bMonster,aMonster);int previousSlotNum=-1;previousSlotNum=UserManager.Instance.isMainMonGuidSelected(aMonster.MonsterIDX);if(previousSlotNum>=0&&previousSlotNum<=2){PWManager.Instance.pwm.LabMainScript().monsterListGrid.GetComponent<monsterListGrid>().monsterSlot[previousSlotNum].setMonInfo(aMonster);}
// execDelegate runs before monInfo is switched to aMonster. refreshPopupMonsterTraining then
// rebuilds the working copies from the updated user data, emptying all slots. A skill change
// queues an extra success popup with no refresh delegate, ahead of the one that carries
// refreshDelegate.
execDelegate();monInfo=aMonster;SetTrainingMonsterInfo();refreshPopupMonsterTraining();if(isChangeSkill){PWManager.Instance.pwm.AddPopupMonsterTrainingSuccess(bMonster,aMonster,null,isLevelUpOriSkill,isLevelUpSkill,true);}
// Both success popups are shown by one executePopupSequence. The lab views are then refreshed, and
// if any PopupMonsterSelect exists under the dialog root, inactive ones included, the first one
// found re-sorts its boxes.
PWManager.Instance.pwm.AddPopupMonsterTrainingSuccess(bMonster,aMonster,refreshDelegate,isLevelUpOriSkill,isLevelUpSkill,false);PWManager.Instance.pwm.executePopupSequence();PWManager.Instance.pwm.LabMainScript().setRefreshMainSelectMonsterLevel();PWManager.Instance.pwm.LabMainScript().setSelectedMonsterPartyData(UserManager.Instance.monInfo);PWManager.Instance.pwm.LabMainScript().setSelectedMonsterPartySprite(UserManager.Instance.monInfo);PopupMonsterSelect[]popupMonsterList=PWManager.Instance.pwm.PanelDlgRoot.GetComponentsInChildren<PopupMonsterSelect>(true);if(popupMonsterList.GetLength(0)>0){popupMonsterList[0].refreshMonsterBox(UserManager.Instance.selectedSortType);}
// Error codes only show a confirm popup; NotMyMonsterCoin and unknown codes include the numeric
// code in the message.
break;case errorType.NotMyMonsterCoin:PWManager.Instance.pwm.AddPopupCommonConfirm("MonsterTrainingDelegate NotHaveMonster Error! error code is "+error.ToString());PWManager.Instance.pwm.executePopupSequence();break;case errorType.DeathMonster:PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810640));PWManager.Instance.pwm.executePopupSequence();break;default:PWManager.Instance.pwm.AddPopupCommonConfirm("MonsterTrainingDelegate Unknown Error! error code is "+error.ToString());PWManager.Instance.pwm.executePopupSequence();break;}
// Always returns true, whatever the error code.
return true;}}
