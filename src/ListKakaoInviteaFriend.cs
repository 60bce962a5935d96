/*
 * Displays one friend row in an invite list. Init stores the friend record and a completion
 * callback, shows the nickname, ties dragging to the list's camera, and disables the invite button
 * when the record's supportedDevice string is "false". Thumbnail loading is deferred:
 * StartLoadThumnail raises a flag, and the next Update turns it into one ImageLoadingStart
 * coroutine that downloads the profile image and then calls the callback. InitCopy makes a
 * display-only duplicate that shares the original's texture, and OnDestroy uses copyFlag to choose
 * between destroying that texture and just dropping it.
 */
using UnityEngine;
using System.Collections;

public class ListKakaoInviteaFriend : MonoBehaviour {

    [SerializeField]
    public UILabel labelNickname;

    [SerializeField]
    private UIImageButton buttonInvite;

    [SerializeField]
    public UITexture textureThumnail;

    private KakaoFriends.Friend kakaoFriend;

    /// <summary>
    /// Latch that keeps Update from starting the download coroutine a second time on this
    /// component.
    /// </summary>
    private bool _thumbnailStartFlag = false;
    private bool thumbnailStartFlag;

    private bool isThumbnailLoaded;

    private bool copyFlag;

    private MTHttpImageSet.DelOnDestroy del;

    [SerializeField]
    private UIDragCamera uiDragCamera;

    public void Init(KakaoFriends.Friend kakaoFriend, MTHttpImageSet.DelOnDestroy del, Camera draggableCamera)
    {
        this.del = del;
        this.kakaoFriend = kakaoFriend;

        uiDragCamera.draggableCamera = draggableCamera.GetComponent<UIDraggableCamera>() as UIDraggableCamera;

        labelNickname.text = kakaoFriend.nickname;

        if (kakaoFriend.supportedDevice.Equals("false"))
        {
            buttonInvite.isEnabled = false;
        }
    }

    public void InitCopy(ListKakaoInviteaFriend baseList)
    {
        labelNickname.text = baseList.labelNickname.text;
        buttonInvite.isEnabled = baseList.buttonInvite.isEnabled;
        textureThumnail.mainTexture = baseList.textureThumnail.mainTexture;

        this.copyFlag = true;
    }

    void Update()
    {
        if (thumbnailStartFlag)
        {
            // thumbnailStartFlag is cleared each time it is consumed, but this latch is never
            // reset, so repeated StartLoadThumnail calls start the coroutine at most once.
            if (!_thumbnailStartFlag)
            {
                StartCoroutine(ImageLoadingStart());
                _thumbnailStartFlag = true;
            }
            thumbnailStartFlag = false;
        }
    }

    void OnDestroy()
    {
        // A copy shares the original's texture, so it only drops its reference and leaves
        // destroying the texture to the original.
        if (this.copyFlag == true)
        {
            this.textureThumnail.mainTexture = null;
        }
        else
        {
            // The texture with this name is the shared default image and is not destroyed; any
            // other texture is treated as this row's own download.
            if (!textureThumnail.mainTexture.name.Equals("kakao_user"))
            {
                Texture temp = textureThumnail.mainTexture;
                textureThumnail.mainTexture = null;
                NGUITools.Destroy(temp);
            }
        }
    }

    private void SetThumbnailURL(MTHttpImageSet.DelOnDestroy del)
    {
        if (null != kakaoFriend)
        {
            MTHttpImageSet.LoadProfileTextureWithSchedule(textureThumnail, kakaoFriend.profileImageUrl, del);
        }
    }

    public KakaoFriends.Friend GetKatokFriend()
    {
        return kakaoFriend;
    }

    public UIImageButton GetInviteButton()
    {
        return buttonInvite;
    }

    public void StartLoadThumnail()
    {
        thumbnailStartFlag = true;
    }

    public IEnumerator ImageLoadingStart()
    {
        WWW tempWWW = null;
        if (!isThumbnailLoaded)
        {
            // Set before the download begins, so a second run skips it but still invokes del.
            isThumbnailLoaded = true;

            if (null != kakaoFriend)
            {
                tempWWW = new WWW(kakaoFriend.profileImageUrl);

                while (!tempWWW.isDone && (tempWWW.error == null))
                {
                    yield return null;
                }

                textureThumnail.mainTexture = tempWWW.texture as Texture;
            }
        }

        if (null != del)
        {
            del();
        }
    }

    public void SetNickname(string name)
    {
        labelNickname.text = name;
    }

    public bool IsThumbnailLoaded()
    {
        return isThumbnailLoaded;
    }
}
