/*
 * Packs a set of named textures into shared textures and gives each matching UITexture its region.
 * A MANAGER is set up with InitManager and filled with addTextureCustomer. After startMixing, its
 * next Update runs TextureMixStart. That coroutine requests every texture through
 * AssetBundleManager, waits until textureMakeCallback has stored them all, packs them in groups,
 * and calls setTextureResult on each CUSTOMER in its children with the same name and manager
 * string. Instance holds the manager string of the last InitManager call, which InitCustomer
 * copies, so a manager must be initialised before its customers. With masterSaveFlag the packed
 * textures and rects are kept for TextureResettingStart; otherwise the manager destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//매니저 : 클래스별 1개의 매니저가 붙어서 생성
//커스터마이져 : 텍스쳐 이미지별로 생성
//동종의 매니저는 겹치지 않게 사용

//일단 팩킹방식으로 진행
public class MTTextureMix : MonoBehaviour {
    /// <summary>
    /// MANAGER components run the coroutines and CUSTOMER components receive results. INSTANCE is
    /// the enum's zero value, so it is the default runType, which the singleton keeps.
    /// </summary>
    public enum ATTATCHTYPE {
        INSTANCE,
        MANAGER,
        CUSTOMER
    };

    public const bool destroyBaseTextureData = true;
	public const bool managerDestroyAfterSettingFlag = true;
    public const bool customerDestroyAfterSettingFlag = true;


    public ATTATCHTYPE runType;


    /// <summary>
    /// A customer is served only by a manager whose string is equal to its own.
    /// </summary>
    public string managerUniqString = string.Empty;


    //Customizer Variable
    public string textureName = string.Empty;
    public UITexture targetUITexture;

    //Manager Variable
    public ArrayList textureNameData;
    public ArrayList texturePathData;
    /// <summary>
    /// Indexed like textureNameData. The callback fills it, and it is cleared after packing.
    /// </summary>
    public Texture2D[] baseTextureData;
    public Texture2D masterTexture;
    /// <summary>
    /// One packed texture per group, with each texture's rect stored at its overall index.
    /// </summary>
    public Texture2D[] masterTextureSaveData;
    public Rect[] arrayRectSaveData;
    /// <summary>
    /// The group size. It must be above zero, because the group count divides by it and the packing
    /// loop steps by it.
    /// </summary>
    public int textureCountPerOneMix = 10;
    public float afterLocaleScale = 1.0f;
    public bool masterSaveFlag = true;

    /// <summary>
    /// Checked on every Update. Once true, the component removes itself.
    /// </summary>
    public bool destroyFlag = false;
	
	public bool startCheck = false;
	public bool resettingCheck = false;

    public bool makePerfectFlag = false;


    private static MTTextureMix _instance = null;
	public static MTTextureMix Instance{
		get{
			if(_instance == null){
				_instance = new GameObject("MTTextureMix").AddComponent<MTTextureMix>();
					if(_instance== null){
					}
			}
			return _instance;
		}
	}

    void Awake() {
        DontDestroyOnLoad(this);
    }

    void OnApplicationQuit() {
        _instance = null;
    }

    public void setUniqString(string inputString) {
        managerUniqString = inputString;
    }

    public string getUniqString() {
        return managerUniqString;
    }

    /// <summary>
    /// Flags managers on go that carry the given string, and they remove themselves on their next
    /// Update. Customers are left alone.
    /// </summary>
    public void destroyPrevTextureMix(GameObject go, string targetString) {
        MTTextureMix[] tempTextureMix = go.GetComponents<MTTextureMix>();

        for (int i = 0; i < tempTextureMix.GetLength(0); i++) {
            if (tempTextureMix[i].runType == ATTATCHTYPE.MANAGER && tempTextureMix[i].managerUniqString.Equals(targetString)) {
                tempTextureMix[i].destroyFlag = true;
            }
        }
    }

	void OnDestroy() {
	}
	
	void Start () {
	}

    // Update is called once per frame
    void Update() {
        //Manager Only
        if(startCheck && gameObject.activeInHierarchy && this.runType == ATTATCHTYPE.MANAGER) {
            StartCoroutine(TextureMixStart());
            startCheck = false;
        }

        //Manager Only
        if(resettingCheck && gameObject.activeInHierarchy && this.runType == ATTATCHTYPE.MANAGER) {
            StartCoroutine(TextureResettingStart());
            resettingCheck = false;
        }

        //Common
        if(destroyFlag) {
            NGUITools.Destroy(this);
        }        
    }

    //Setting public method
    //Manager
    public void InitManager(string managerString,int textureCountPerOneMix_,bool masterSaveFlag_) {
        runType = ATTATCHTYPE.MANAGER;
        Instance.setUniqString(managerString);
        this.setUniqString(managerString);
        this.textureNameData = new ArrayList();
        this.texturePathData = new ArrayList();
        this.masterSaveFlag = masterSaveFlag_;
        this.textureCountPerOneMix = textureCountPerOneMix_;
    }

    //Customizer
    public void InitCustomer(string textureName_,UITexture targetTexture_) {
        runType = ATTATCHTYPE.CUSTOMER;
        // Binds to whichever manager string Instance holds now, which belongs to the most recently
        // initialised manager.
        this.setUniqString(Instance.getUniqString());
        this.textureName = textureName_;
        this.targetUITexture = targetTexture_;
    }

    public void addTextureCustomer(string textureName,string texturePath) {
        // A name already present is ignored, so its first path is kept. Inserting at Count
        // appends, which keeps both lists aligned.
        foreach(string singleTextureName in this.textureNameData) {
            if(singleTextureName.Equals(textureName)) {
                return;
            }
        }

        this.textureNameData.Insert(this.textureNameData.Count,textureName);
        this.texturePathData.Insert(this.texturePathData.Count,texturePath);
    }

    public void startMixing() {
        this.startCheck = true;
    }

    public void resettingMixing() {
        this.startCheck = true;
    }

    //Mixing Start Routine
    public IEnumerator TextureMixStart() {
        baseTextureData = new Texture2D[textureNameData.Count];



        for(int i=0; i<baseTextureData.GetLength(0); i++) {
            // Results come back by name through textureMakeCallback, in any order.
            AssetBundleManager.Instance.ResourcesLocaleLoadTexture2DWithSchedule(this.gameObject,textureNameData[i] as string, texturePathData[i] as string, textureMakeCallback);
        }

        bool allLoadFlag = false;

        // Each empty slot yields one frame, so the loop repeats until every texture has arrived. A
        // texture that never arrives keeps it waiting.
        while(!allLoadFlag) {
            allLoadFlag = true;
            for(int i=0; i<baseTextureData.GetLength(0); i++) {
                if(baseTextureData[i] == null) {
                    allLoadFlag = false;
                    yield return null;
                }
            }
        }

        //이미지 토탈 Rect 저장용 배열 리빌 : MasterSave 유무에 따른
        if(this.masterSaveFlag) {
            // The group count rounds up. For example, 25 textures in groups of 10 give (24/10)+1 =
            // 3.
            masterTextureSaveData = new Texture2D[((baseTextureData.GetLength(0) - 1) / textureCountPerOneMix) + 1];
            arrayRectSaveData = new Rect[baseTextureData.GetLength(0)];
        }

        //토탈 그룹갯수 배열만큼 연산
        for(int i = 0,x=0; i < baseTextureData.GetLength(0); i+=textureCountPerOneMix,x++) {
            UITexture tempTargetUITexture = null;

            //생성할 배열 갯수확인
            int makeArrayLength = textureCountPerOneMix;
            // For example, 25 textures in groups of 10 give a last group at i=20 whose length is
            // cut to 5.
            if(i + makeArrayLength >= baseTextureData.GetLength(0)) {
                makeArrayLength = baseTextureData.GetLength(0) - i;
            }

            //새로운 배열 생성
            Texture2D[] tempTextureGroup = new Texture2D[makeArrayLength];

            //배열에 값 넣고 // 다른정보는 매니저에 넣고 다른건 개별 연산때 할당
            for(int loop = 0; loop < makeArrayLength; loop++) {
                tempTextureGroup[loop] = baseTextureData[i + loop];
            }

            //Calculation
            Rect[] arrayRect;
            if(this.masterSaveFlag) {
                masterTextureSaveData[x] = new Texture2D(2,2);
                // PackTextures grows the 2x2 texture and returns UV rects in the input order, with
                // 1 pixel of padding.
                arrayRect = masterTextureSaveData[x].PackTextures(tempTextureGroup,1);
            }else {
                masterTexture = new Texture2D(2,2);
                arrayRect = masterTexture.PackTextures(tempTextureGroup,1);
            }

            //Calculation of Array Rect Make
            if(this.masterSaveFlag) {
                for(int k = 0; k < arrayRect.GetLength(0); k++) {
                    // Stored at the overall index i+k, so a reset can find a rect from the texture
                    // index alone.
                    arrayRectSaveData[i + k] = new Rect(arrayRect[k].x,arrayRect[k].y,arrayRect[k].width,arrayRect[k].height);
                }
            }



            //Find Customizer and pass childTextureMix rect & texture
            MTTextureMix[] childTextureMix = gameObject.GetComponentsInChildren<MTTextureMix>(true);
            // Without master save, the first matching customer in a group receives the packed
            // texture. Later customers in that group share its material instead.
            bool uiTextureSetFlag = false;
            for(int j = 0; j < tempTextureGroup.GetLength(0); j++) {
                string checkString = textureNameData[i + j] as string;
                for(int k = 0; k < childTextureMix.GetLength(0); k++) {
                    if(childTextureMix[k].runType == ATTATCHTYPE.CUSTOMER && checkString.Equals(childTextureMix[k].textureName) &&
                        childTextureMix[k].managerUniqString.Equals(this.managerUniqString)) {
                        if(this.masterSaveFlag) {
                            // Every customer with a matching name receives the result, not only
                            // the first one.
                            childTextureMix[k].setTextureResult(masterTextureSaveData[x],arrayRect[j],true);
                        }else {
                            if(!uiTextureSetFlag) {
                                tempTargetUITexture = childTextureMix[k].setTextureResult(this.masterTexture,arrayRect[j],true);
                                uiTextureSetFlag = true;
                            }else {
                                childTextureMix[k].setTextureResult(tempTargetUITexture,arrayRect[j],true);
                            }
                        }
                    }
                }
            }
        }
        
        // Drops the references to the source textures now that they are packed.
        for(int i=0;i<baseTextureData.GetLength(0);i++) {
            baseTextureData[i] = null;
        }

        if(this.masterSaveFlag) {

        }else {
            this.destroyFlag = true;
        }
    }

    //Resetting Routine
    public IEnumerator TextureResettingStart() {
        //Find Customizer and pass childTextureMix rect & texture
        MTTextureMix[] childTextureMix = gameObject.GetComponentsInChildren<MTTextureMix>(true);


            for(int i = 0; i < textureNameData.Count; i++) {
                string checkString = textureNameData[i] as string;
                for(int k = 0; k < childTextureMix.GetLength(0); k++) {
                    if(childTextureMix[k].runType == ATTATCHTYPE.CUSTOMER && checkString.Equals(childTextureMix[k].textureName) &&
                         childTextureMix[k].managerUniqString.Equals(this.managerUniqString)) {
                            // The group is found by integer division. For example, index 13 with
                            // groups of 10 uses group 1. This needs data saved by an earlier
                            // masterSaveFlag run.
                            childTextureMix[k].setTextureResult(masterTextureSaveData[i / textureCountPerOneMix],arrayRectSaveData[i],true);
                    }
                }
            }

        //개별로 메이스터 텍스쳐를 리셋하여 다시 리턴 해줌
        yield break;
    }
    
    //Tester를 통해 받아 넣어줌
    public void textureMakeCallback(string textureName,Texture2D resultTexture2D) {
        // Matches by name and fills the first matching slot. A name that is not in the list is
        // ignored.
        for(int i = 0; i < baseTextureData.GetLength(0); i++) {
            if(textureName.Equals(textureNameData[i] as string)) {
                baseTextureData[i] = resultTexture2D;
                break;
            }
        }
    }

    //Customer Main Logic
    //Setting public method
    //매니저에서 실행 => 개별적으로 변경
	//UITexture로 반환
    public UITexture setTextureResult(Texture2D madeTexture,Rect uvRect_,bool destroyFlag_) {
        this.targetUITexture.uvRect = uvRect_;
        this.targetUITexture.mainTexture = madeTexture;
        // This can only set destroyFlag to true, never clear it.
        if(destroyFlag_) {
            this.destroyFlag = destroyFlag_;
        }
        return targetUITexture;
    }

    //-Customer Main Logic

    //Setting public method
    //매니저에서 실행 => 개별적으로 변경
    public void setTextureResult(UITexture madeUITexture,Rect uvRect_,bool destroyFlag_) {
        // Shares the material of another customer's UITexture. MarkAsChanged asks NGUI to rebuild
        // the widget with the new material and rect.
        this.targetUITexture.material = madeUITexture.material;
        this.targetUITexture.uvRect = uvRect_;

        this.targetUITexture.MarkAsChanged();

        if(destroyFlag_) {
            this.destroyFlag = destroyFlag_;
        }
    }
}
