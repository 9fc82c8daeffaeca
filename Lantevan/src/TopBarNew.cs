/*
 * Builds and moves the top bar. Each item is instantiated from its prefab the first time its
 * property is read and is parented to the bar; Awake reads all six and lays them out in a row from
 * x -390.5 to 321. The bar is placed against Camera2D.FitPosition of (0, 240, -100): it is visible
 * 26.5 units below that point and hidden 55 above it. Show and Hide slide between those positions
 * over half a second, with Show raising onShow as the slide starts and Hide deactivating the bar
 * when the slide ends.
 */
using UnityEngine;

public class TopBarNew : MonoBehaviour
    {
        public enum Status
        {
            Menu
        }
        [SerializeField]
        private GameObject PrefabSettingBackItem;
        private TopBarSettingBackItemView _settingBackItem = null;
        [SerializeField]
        private GameObject PrefabPlayerInfoItem;
        private TopBarPlayerInfoItemView _playerInfoItem = null;

        [SerializeField]
        private GameObject PrefabBagItem;
        private TopBarBagItemView _bagItem = null;

        [SerializeField]
        private GameObject PrefabChatItem;
        private TopBarChatItemView _chatItem = null;

        [SerializeField]
        private GameObject PrefabOilItem;
        private TopBarOilItemView _oilItem = null;

        [SerializeField]
        private GameObject PrefabShopItem;
        private TopBarShopItemView _shopItem = null;

        [SerializeField]
        private GameObject _touchMask;

        public TopBarResourcesAddView resourceAddView;

        private TopBarNoticeTipsView _noticeTipsView;

        public event System.Action onShow;

        /// <summary>
        /// Created on first access, parented to the bar at (-3, 0, -3), 310 units long, without
        /// touch interception and initially hidden.
        /// </summary>
        public TopBarNoticeTipsView noticeView
        {
            get
            {
                if (_noticeTipsView == null)
                {
                    _noticeTipsView = TopBarNoticeTipsView.Load();
                    _noticeTipsView.transform.parent = transform;
                    _noticeTipsView.transform.localPosition = new Vector3(-3, 0, -3);
                    _noticeTipsView.length = 310f;
                    _noticeTipsView.isTouchIntercept = false;
                    _noticeTipsView.gameObject.SetActive(false);
                }
                return _noticeTipsView;
            }
        }
        void Awake()
        {
            // Reading each property creates its item, so these lines also instantiate all six
            // before positioning them.
            settingBackItem.transform.localPosition = new Vector3(-390.5f, 0f, -1);
            playerInfoItem.transform.localPosition = new Vector3(-281, 0, -1);
            oilItem.transform.localPosition = new Vector3(-184.5f, 0, -1);
            chatItem.transform.localPosition = new Vector3(-3, 0, -1);
            bagItem.transform.localPosition = new Vector3(185, 0, -1);
            shopItem.transform.localPosition = new Vector3(321, 0, -1);
        }

        /// <summary>
        /// World z of the shop gold icon from before MoveGoldUp pushed it forward; MoveGoldDown
        /// restores it.
        /// </summary>
        private float _z = -100f;
        /// <summary>
        /// Snaps to the visible position without animation; for example, a fitted y of 240 puts the
        /// bar at 213.5.
        /// </summary>
        void Start()
        {
            var position =
                Camera2D.instance.FitPosition(new Vector3(0f, 240f, -100f));
            position.y = position.y - 27.5f + 1;
            transform.localPosition = position;
        }

        /// <summary>
        /// Turning touch off disables the back and shop buttons and activates _touchMask; turning
        /// it on reverses all three.
        /// </summary>
        public bool isTouchable
        {
            set
            {
                settingBackItem.isBackBtnEnabled = value;
                shopItem.isShopBtnEnabled = value;
                _touchMask.SetActive(!value);
            }
        }

        /// <summary>
        /// Every Status value shows all six items.
        /// </summary>
        public Status status
        {
            set
            {
                switch (value)
                {
                    case Status.Menu:
                        settingBackItem.Show();
                        playerInfoItem.Show();
                        bagItem.Show();
                        chatItem.Show();
                        oilItem.Show();
                        shopItem.Show();
                        break;
                    default:
                        settingBackItem.Show();
                        playerInfoItem.Show();
                        bagItem.Show();
                        chatItem.Show();
                        oilItem.Show();
                        shopItem.Show();
                        break;
                }
            }
        }

        public TopBarSettingBackItemView settingBackItem
        {
            get
            {
                // Unity's null check is also true for a destroyed object, so a destroyed item is
                // instantiated again on the next access.
                if (_settingBackItem == null)
                {
                    _settingBackItem = ((GameObject)Instantiate(PrefabSettingBackItem)).GetComponent<TopBarSettingBackItemView>();
                    _settingBackItem.transform.parent = transform;
                    _settingBackItem.isSettingOn = true;
                }
                return _settingBackItem;
            }
        }

        public TopBarPlayerInfoItemView playerInfoItem
        {
            get
            {
                if (_playerInfoItem == null)
                {
                    _playerInfoItem = ((GameObject)Instantiate(PrefabPlayerInfoItem)).GetComponent<TopBarPlayerInfoItemView>();
                    _playerInfoItem.transform.parent = transform;
                }
                return _playerInfoItem;
            }
        }

        public TopBarBagItemView bagItem
        {
            get
            {
                if (_bagItem == null)
                {
                    _bagItem = ((GameObject)Instantiate(PrefabBagItem)).GetComponent<TopBarBagItemView>();
                    _bagItem.transform.parent = transform;
                }
                return _bagItem;
            }
        }

        public TopBarChatItemView chatItem
        {
            get
            {
                if (_chatItem == null)
                {
                    _chatItem = ((GameObject)Instantiate(PrefabChatItem)).GetComponent<TopBarChatItemView>();
                    _chatItem.transform.parent = transform;
                }
                return _chatItem;
            }
        }

        public TopBarOilItemView oilItem
        {
            get
            {
                if (_oilItem == null)
                {
                    _oilItem = ((GameObject)Instantiate(PrefabOilItem)).GetComponent<TopBarOilItemView>();
                    _oilItem.transform.parent = transform;
                }
                return _oilItem;
            }
        }

        public TopBarShopItemView shopItem
        {
            get
            {
                if (_shopItem == null)
                {
                    _shopItem = ((GameObject)Instantiate(PrefabShopItem)).GetComponent<TopBarShopItemView>();
                    _shopItem.transform.parent = transform;
                }
                return _shopItem;
            }
        }     

        /// <summary>
        /// Activates the bar, then slides it to the visible position; onShow fires right away, not
        /// when the slide ends.
        /// </summary>
        public void Show()
        {
            gameObject.SetActive(true);

            var postion = Camera2D.instance.FitPosition(new Vector3(0f, 240f, -100f));
            postion.y = postion.y - 27.5f + 1;
            iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", postion, "time", 0.5f));           

            if (onShow != null)
            {
                onShow();
            }
        }

        /// <summary>
        /// _isUp guards against a second call overwriting the saved z with -250. For example, z
        /// -100 is saved, the icon moves to -250, and MoveGoldDown puts it back to -100.
        /// </summary>
        public void MoveGoldUp()
        {
            if (!_isUp)
            {
                _z = shopItem.gold.transform.position.z;
                shopItem.gold.transform.position = new Vector3(shopItem.gold.transform.position.x,
                    shopItem.gold.transform.position.y, -250);
                _isUp = true;
            }
        }
        public void MoveGoldDown()
        {
            if (_isUp)
            {
                shopItem.gold.transform.position = new Vector3(shopItem.gold.transform.position.x,
                    shopItem.gold.transform.position.y, _z);
                _isUp = false;
            }
        }

        /// <summary>
        /// Slides the bar 81.5 units up, from 26.5 below the fitted point to 55 above it, and then
        /// deactivates it in OnHideComplete, which iTween calls by name on this object.
        /// </summary>
        public void Hide()
        {
            var position = Camera2D.instance.FitPosition(new Vector3(0f, 240f, -100f));
            position.y = position.y + 55f;
            iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", position,
                "time", 0.5f, "oncomplete", "OnHideComplete"));
        }

        private void OnHideComplete()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Same placement as Start and the end of Show, without animation; SetPosToInvisible
        /// matches the end of Hide.
        /// </summary>
        public void SetPosToVisible()
        {
            var position = Camera2D.instance.FitPosition(new Vector3(0f, 240f, -100f));
            position.y = position.y - 27.5f + 1;
            transform.localPosition = position;
        }

        public void SetPosToInvisible()
        {
            var position = Camera2D.instance.FitPosition(new Vector3(0f, 240f, -100f));
            position.y = position.y + 55f;
            transform.localPosition = position;
        }

        /// <summary>
        /// True while the shop gold icon sits at z -250.
        /// </summary>
        private bool _isUp = false;
    }
