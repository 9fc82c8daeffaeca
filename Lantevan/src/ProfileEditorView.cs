/*
 * Runs the garage profile editor. Awake fills a focus-scrolled list with default avatars 0 to
 * default_avatar_count-1, plus a custom item with ID -1 when the profile has an avatar URL, and
 * focusing an item stores its ID. Save commits the chosen ID and the typed name to UserProfile and
 * the server, then goes back a page. Uploading picks an image, stores it, sends it to the cloud,
 * and then creates or reuses the ID -1 item and focuses it.
 */
using UnityEngine;
using Message = Lantevan.Jallabex.Protocol.RaceBasic;

public class ProfileEditorView : BaseMonoBehaviour
{
    public GameObject avatarViewPrefab;

    public UILandscapeListFocusedController list;

    public UITextInput input;

    [SerializeField]
    Sprite _cUploadImage;

    [SerializeField]
    NativeTextSprite _cDiamodText;

    [SerializeField]
    CommonButton _cSaveButton;

    /// <summary>
    /// ID -1 is the custom uploaded avatar. Show reloads this from UserProfile, so unsaved picks
    /// are dropped; only Save writes it back.
    /// </summary>
    int selectedAvatarID;
    void Awake()
    {
        GenerateAvatarList();

        // With fewer than one custom avatar on record, the upload waits for the gold dialog and
        // passes EconomyData.CUSTOM_AVATAR_UPLOAD_COST_GOLD as the cost; otherwise it passes 0.
        _cUploadImage.touchableObject.SetClickEvent(() =>
        {
            //免费花钱判断
            if(UserProfile.customAvatarCount < 1)
            {
                DialogManager.LoadCustomAvatarByGold(()=>
                {
                    UploadAvatar(EconomyData.CUSTOM_AVATAR_UPLOAD_COST_GOLD);
                });
            }
            else
            {
                UploadAvatar(0);
            }
        });

        list.delegateOnMoveing += OnListMovingUpdate;

        _cSaveButton.touchableObject.SetClickEvent(() =>
        {
            Save();
        });

        // OnTextFilter shapes the stored text and OnDisplayTextFilter the shown text; OnDestroy
        // removes these same three handlers.
        input.delegateOnTextFilte += OnTextFilter;
        input.delegateOnDisplayTextFilte += OnDisplayTextFilter;
        input.delegateStatus += OnNameInputActive;

    }

    void OnNameInputActive(bool inputActive)
    {
        if(inputActive == true)
        {
            AudioController.PlayButtonClick();
        }
    }

    /// <summary>
    /// Each step starts in the previous step's callback: picker saves a 109x109 image as fileName,
    /// old files are cleared, texture is loaded, then uploaded with the cost. The networking dialog
    /// opened here closes on either outcome.
    /// </summary>
    void UploadAvatar(int costDiamond)
    {
        int currentCost = costDiamond;

        ImagePicker.SetResultImageSize(109, 109);
        //分配独立ID
        string fileName = AvatarImagesManager.GenerateUniqueAvatarFileName(UserProfile.pid);

        ImagePicker.Open(StorageManager.absAvatarDir,
                          fileName,
                          (_path) =>
                          {
                              DialogManager.ShowNetworking();

                              //清理旧头像
                              StorageManager.ClearAvatarFilesByUserID(UserProfile.pid, AvatarImagesManager.GetAppendNameFromFileName(fileName));

                              StorageManager.LoadMyCustomAvatar((tx) =>
                              {
                                  AvatarImagesManager.UpdateMyCustomAvatarImageOnCloud(fileName,
                                                                                       tx,
                                                                                       currentCost,
                                  () =>
                                  {
                                      // Reuses an existing custom item, so repeated uploads do not
                                      // add a second ID -1 entry; a new one is inserted at index 0
                                      // and focused.
                                      int index = FindItemIndexFromAvatarID(-1);
                                      if (index < 0)
                                      {
                                          GenerateAvatar(0, -1);
                                      }
                                      else
                                      {
                                          list.container[index].GetComponent<AvatarPickerItemView>().SetAvatarID(-1);
                                      }

                                      UserProfile.ForceNotifyAvatarChange();
                                      // This also sets selectedAvatarID to -1, so the next Save
                                      // commits the custom avatar.
                                      LocateToCustomAvatar();

                                      DialogManager.HideNetworking();
                                  }, () =>
                                  {
                                      OnUploadAvatarError();
                                  });
                              });
                          });
    }

    /// <summary>
    /// Editor context-menu entry that runs only the cloud-upload step, with a blank 100x100 texture
    /// and cost 0, skipping the picker and the local file handling.
    /// </summary>
    [ContextMenu("testupload")]
    public void testUpdateload()
    {
        //分配独立ID
        string fileName = AvatarImagesManager.GenerateUniqueAvatarFileName(UserProfile.pid);
        AvatarImagesManager.UpdateMyCustomAvatarImageOnCloud(fileName,
  new Texture2D(100, 100),
   0,
  () =>
  {
      int index = FindItemIndexFromAvatarID(-1);
      if (index < 0)
      {
          GenerateAvatar(0, -1);
      }
      else
      {
          list.container[index].GetComponent<AvatarPickerItemView>().SetAvatarID(-1);
      }

      LocateToCustomAvatar();

      DialogManager.HideNetworking();
  }, () =>
  {
      OnUploadAvatarError();
  });
    }

    void OnUploadAvatarError()
    {
        // Closes the networking dialog opened in UploadAvatar before showing the localized failure
        // warning.
        DialogManager.HideNetworking();

        WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting setting = new WarningDialogSetting();
        setting.warning = StringConfig.GetString("DialogUploadAvatarFailed");
        dialog.Setup(setting);
        dialog.Show();
    }

    void OnDestroy()
    {
        list.delegateOnMoveing -= OnListMovingUpdate;

        input.delegateOnTextFilte -= OnTextFilter;
        input.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
        input.delegateStatus -= OnNameInputActive;
    }

    /// <summary>
    /// Keeps the first HEAD_NAME_LENGTH_MAX characters: if the maximum were 12, a 15-character name
    /// would keep characters 0 to 11; shorter text passes unchanged.
    /// </summary>
    string OnTextFilter(string txt)
    {
        string result = txt;
        if(result.Length > GameConstant.HEAD_NAME_LENGTH_MAX)
        {
            result = result.Substring(0, GameConstant.HEAD_NAME_LENGTH_MAX);
        }

        return result;
    }

    /// <summary>
    /// Applies the same cut, then drops leading characters until the rest, times the sprite's x
    /// scale, fits 175 units, keeping the name's end visible. With scale 1 and widths 200, 180, 170
    /// from index 0, 1, 2, the result starts at index 2.
    /// </summary>
    string OnDisplayTextFilter(string txt)
    {
        if (txt.Length > GameConstant.HEAD_NAME_LENGTH_MAX)
        {
            txt = txt.Substring(0, GameConstant.HEAD_NAME_LENGTH_MAX);
        }

        //长度限制
        float widthLimit = 175;
        float scale = input.textSprite.transform.localScale.x;

        input.textSprite.text = txt;

        int fromIndex = 0;

        while(input.textSprite.CalculateWidth(fromIndex, txt.Length - fromIndex) * scale > widthLimit)
        {
            fromIndex ++;
        }

        return txt.Substring(fromIndex, txt.Length - fromIndex);
    }

    /// <summary>
    /// Scale is 1.2 at the list centre and drops 0.2 per 100 units of x offset, clamped to 1:
    /// offset 50 gives 1.1, and offset 150 gives 0.9, raised to 1. Items beyond 200 are skipped and
    /// keep their last scale.
    /// </summary>
    void OnListMovingUpdate()
    {
        for (int i = 0; i < list.container.Count; i++)
        {
            UIContainerItem item = list.container[i];
            float offsetX = Mathf.Abs(item.transform.localPosition.x);
            if (offsetX > 200)
            {
                continue;
            }

            float scale = 1.2f - 0.2f * offsetX / 100;

            if (scale < 1)
            {
                scale = 1;
            }

            item.transform.localScale = new Vector3(scale, scale, 1);
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// An empty name shows a warning and saves nothing. Changed values go to UserProfile before the
    /// requests are sent, and the page closes without waiting for replies.
    /// </summary>
    void Save()
    {
        if (string.IsNullOrEmpty(input.text))
        {
            WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
            WarningDialogSetting setting = new WarningDialogSetting();
            setting.warning = StringConfig.GetString("textPlayerName");
            dialog.Setup(setting);
            dialog.Show();
            return;
        }

        if (selectedAvatarID != UserProfile.avater_id)
        {
            UserProfile.avater_id = selectedAvatarID;
            int avatarID = UserProfile.avater_id;
            DRNetwork.RequestUpdateAvatar(avatarID, delegate(Message.ResponseUpdateAvatar obj) { });
        }

        if (input.text != UserProfile.playerName)
        {
            UserProfile.playerName = input.text;
            string name = input.text;
            DRNetwork.RequestUpdatePlayerName(name, delegate(Message.ResponseStatus a) { });
        }
        GaragePageController.Back();
    }

    void GenerateAvatarList()
    {
        // Registered once here; the handler reads the focused item's ID, so it also covers items
        // added later by uploads.
        list.delegateOnItemFocused += delegate(int index)
        {
            AvatarPickerItemView view = list.container[index].GetComponent<AvatarPickerItemView>();
            selectedAvatarID = view.avatarID;
        };

        //系统头像
        for (int i = 0; i < GameConfig.Instance.default_avatar_count; i++)
        {
            GenerateAvatar(i);
        }

        //自定义头像
        if (!string.IsNullOrEmpty(UserProfile.avatarUrl))
        {
            // Inserted at index 0, so with three default avatars the order becomes -1, 0, 1, 2.
            GenerateAvatar(0, -1);
        }

        //应用触控区
        list.container.UpdateChildrensTouchClipBounds();
    }

    void GenerateAvatar(int i)
    {
        AvatarPickerItemView avatarItem = (Instantiate(avatarViewPrefab) as GameObject).GetComponent<AvatarPickerItemView>();
        avatarItem.SetAvatarID(i);
        avatarItem.transform.parent = list.transform;
        avatarItem.transform.localPosition = new Vector3(0, 0, -1);
        list.container.AddItem(avatarItem);
    }

    /// <summary>
    /// Inserts at the given index and focuses the new item by looking up its ID, then reapplies the
    /// centre scaling.
    /// </summary>
    void GenerateAvatar(int index, int avatarID)
    {
        AvatarPickerItemView avatarItem = (Instantiate(avatarViewPrefab) as GameObject).GetComponent<AvatarPickerItemView>();
        avatarItem.SetAvatarID(avatarID);
        avatarItem.transform.parent = list.transform;
        avatarItem.transform.localPosition = new Vector3(0, 0, -1);
        list.container.AddItem(avatarItem, index);
        list.LocateTo(FindItemIndexFromAvatarID(avatarID));
        OnListMovingUpdate();
    }

    /// <summary>
    /// Returns the first match; a result of -1 means not found and is separate from the avatar ID
    /// -1 passed as id.
    /// </summary>
    int FindItemIndexFromAvatarID(int id)
    {
        for (int i = 0; i < list.container.Count; i++)
        {
            if (list.container[i].GetComponent<AvatarPickerItemView>().avatarID == id)
            {
                return i;
            }
        }

        return -1;
    }

    public bool inputEnable
    {
        set
        {
            if (value)
            {
                _cUploadImage.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                _cUploadImage.touchableObject.isTouchAble = true;
                _cDiamodText.textMesh.Color = Color.white;
            }
            else
            {
                _cUploadImage.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                _cUploadImage.touchableObject.isTouchAble = false;
                _cDiamodText.textMesh.Color = Color.grey;
            }
        }
    }

    /// <summary>
    /// Slides the view from y 854 to y -20 over 0.5 seconds and calls OnShowEnd at the end; Hide
    /// calls BlackFade.FadeTo with 0 where this passes 0.8.
    /// </summary>
    public void Show()
    {
        selectedAvatarID = UserProfile.avater_id;
        input.text = UserProfile.playerName;

        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0, 854, -2);
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, -20, -2), "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnShowEnd"));
        BlackFade.FadeTo(0.5f, 0.8f);
        list.LocateTo(FindItemIndexFromAvatarID(selectedAvatarID));
        OnListMovingUpdate();
    }

    /// <summary>
    /// Runs as the slide-in's iTween oncomplete, so touch clip bounds are refreshed at the final
    /// position before tutorial step 2 is reported.
    /// </summary>
    void OnShowEnd()
    {
        list.container.UpdateChildrensTouchClipBounds();
        GarageController.AniDoneForTutorial(2);
    }

    public void Hide()
    {
        BlackFade.FadeTo(0.5f, 0);
        // Stopping the tween first means an interrupted slide-in never calls OnShowEnd.
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Does nothing when no ID -1 item exists; otherwise it selects and centres that item and
    /// rescales the list.
    /// </summary>
    void LocateToCustomAvatar()
    {
        int index = FindItemIndexFromAvatarID(-1);
        //没有自定义头像时则返回
        if (index < 0)
        {
            return;
        }

        selectedAvatarID = -1;

        list.LocateTo(index);
        OnListMovingUpdate();
    }
}
