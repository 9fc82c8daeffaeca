/*
 * Displays one row of the ranking list: avatar, name, rank icon or number, rank change, club,
 * flag, glory or rewarded mark, and two timed scores. Awake instantiates the glory, avatar and
 * flag prefabs as children at fixed offsets. Everything else in the row is driven through
 * write-only properties that update text, icons, colours and scale at once. Glory, Flag and Avatar
 * hand out the views created in Awake for callers to configure, so they, and Rewarded, rely on
 * Awake having run.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class RankingPlayerItem : UIContainerItem
{
    public GameObject gloryPrefab;

    [SerializeField]
    private GameObject avatarPrefab;

    /// <summary>
    /// Created from avatarPrefab in Awake and handed out through Avatar.
    /// </summary>
    private AvatarView avatarView;

    [SerializeField]
    private NativeTextSprite nameText;

    /// <summary>
    /// Rank uses this region and the second and third ones for ranks 1, 2 and 3.
    /// </summary>
    public TextureRegion firstRankRegion;

    [SerializeField]
    private Sprite deltaRankIcon;

    [SerializeField]
    private Sprite deltaRankNoneIcon;

    [SerializeField]
    private NativeTextSprite deltaRankText;

    [SerializeField]
    private Sprite rankIcon;

    [SerializeField]
    private NativeTextSprite rankText;

    public TextureRegion secondRankRegion;

    public TextureRegion thirdRankRegion;

    [SerializeField]
    private NativeTextSprite numberText;

    [SerializeField]
    private ClubLogoView clubLogo;

    [SerializeField]
    private NativeTextSprite clubNameText;

    private GloryView gloryView;

    public TextureRegion flatRegion;
    /// <summary>
    /// DeltaRank chooses the down region for negative changes and the up region for positive ones.
    /// </summary>
    public TextureRegion downRegion;
    public TextureRegion upRegion;

    [SerializeField]
    private GameObject flagPrefab;

    private FlagView flagView;

    [SerializeField]
    private NativeTextSprite currentScoreText;
    [SerializeField]
    private NativeTextSprite bestScoreText;

    [SerializeField]
    private Sprite rewardedMark;

    /// <summary>
    /// The awake.
    /// </summary>
    private void Awake()
    {
        // Each prefab copy is parented under the row with fixed local offsets. The glory view sits
        // at x 350, scaled by 1.5.
        gloryView = (Instantiate(gloryPrefab) as GameObject).GetComponent<GloryView>();
        gloryView.transform.parent = this.transform;
        gloryView.transform.localPosition = new Vector3(350f, 0f, -1f);
        gloryView.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        // The shader change is broadcast so that every child renderer that handles it switches,
        // and children without a handler raise no error.
        gloryView.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

        avatarView = (Instantiate(avatarPrefab) as GameObject).GetComponent<AvatarView>();
        avatarView.transform.parent = this.transform;
        avatarView.transform.localScale = new Vector3(0.45f, 0.45f, 1f);
        avatarView.transform.localPosition = new Vector3(-240f, 0f, -3f);
        avatarView.ࡡ = true;
        avatarView.fzd = true;

        // Flag Init.
        flagView = (Instantiate(flagPrefab) as GameObject).GetComponent<FlagView>();
        flagView.transform.parent = this.transform;
        flagView.transform.localScale = new Vector3(1f, 1f, 1f);
        flagView.transform.localPosition = new Vector3(60f, 0f, -1f);
        flagView.SetClip(true);

        // This runs last because the Rewarded setter touches gloryView, which is only created
        // above. False shows the glory view and hides the rewarded mark.
        Rewarded = false;
    }

    /// <summary>
    /// Sets a value indicating whether this instance
    /// is rewarded.
    /// </summary>
    /// <value><c>true</c> if rewarded; otherwise, <c>false</c>.</value>
    public bool Rewarded
    {
        set
        {
            // The rewarded mark and the glory view are mutually exclusive: one is always shown and
            // the other hidden.
            rewardedMark.gameObject.SetActive(value);
            gloryView.gameObject.SetActive(!value);
        }
    }

    /// <summary>
    /// Gets the glory.
    /// </summary>
    /// <value>The glory.</value>
    public GloryView Glory
    {
        get
        {
            return gloryView;
        }
    }

    /// <summary>
    /// Sets the number text.
    /// </summary>
    public int Number
    {
        set
        {
            numberText.text = value.ToString();
        }
    }

    /// <summary>
    /// Sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string PlayerName
    {
        set
        {
            nameText.text = value;
        }
    }

    /// <summary>
    /// Gets the flag.
    /// </summary>
    /// <value>The flag.</value>
    public FlagView Flag
    {
        get
        {
            return flagView;
        }
    }

    /// <summary>
    /// Sets the current score.
    /// </summary>
    /// <value>The current score.</value>
    public float CurrentScore
    {
        set
        {
            // Values above 1000 show "-". Otherwise three decimals and "s" are shown, for example
            // 12.5 as "12.500s"; "F3" uses the current culture's decimal separator.
            if (value > 1000f)
            {
                currentScoreText.text = "-";
            }
            else
            {
                currentScoreText.text = value.ToString("F3") + "s";
            }
        }
    }

    /// <summary>
    /// Sets the current score color.
    /// </summary>
    /// <value>The current score color.</value>
    public Color CurrentScoreColor
    {
        set
        {
            currentScoreText.textMesh.Color = value;
        }
    }

    /// <summary>
    /// Sets the best score.
    /// </summary>
    /// <value>The best score.</value>
    public float BestScore
    {
        set
        {
            if (value > 1000f)
            {
                bestScoreText.text = "-";
            }
            else
            {
                bestScoreText.text = value.ToString("F3") + "s";
            }
        }
    }

    /// <summary>
    /// Sets the best score color.
    /// </summary>
    /// <value>The best score color.</value>
    public Color BestScoreColor
    {
        set
        {
            bestScoreText.textMesh.Color = value;
        }
    }

    /// <summary>
    /// Sets the delta rank.
    /// </summary>
    public int DeltaRank
    {
        set
        {
            // A positive change shows the up region in green, and a negative one shows the down
            // region in red with the magnitude. Zero shows only the none icon.
            if (value > 0)
            {
                deltaRankIcon.gameObject.SetActive(true);
                deltaRankText.gameObject.SetActive(true);
                deltaRankNoneIcon.gameObject.SetActive(false);
                deltaRankIcon.SetImageRegion(upRegion);
                deltaRankText.textMesh.Color = Color.green;
                deltaRankText.text = value.ToString();
            }
            else if (value < 0)
            {
                deltaRankIcon.gameObject.SetActive(true);
                deltaRankText.gameObject.SetActive(true);
                deltaRankNoneIcon.gameObject.SetActive(false);
                deltaRankIcon.SetImageRegion(downRegion);
                deltaRankText.textMesh.Color = Color.red;
                deltaRankText.text = (-value).ToString();
            }
            else
            {
                deltaRankIcon.gameObject.SetActive(false);
                deltaRankText.gameObject.SetActive(false);
                deltaRankNoneIcon.gameObject.SetActive(true);
            }

            // Scale and offset depend on c = value / 10. For example, 150000 gives c = 15000,
            // which means scale 0.6 at y -8.5. Negative values give a negative c and always take
            // the first branch.
            int c = value / 10;
            if (c < 10000)
            {
                deltaRankText.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
                deltaRankText.transform.localPosition = new Vector3(0f, -7.5f, 0f);
            }
            else if (c < 100000)
            {
                deltaRankText.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                deltaRankText.transform.localPosition = new Vector3(0f, -8.5f, 0f);
            }
            else if (c < 1000000)
            {
                deltaRankText.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                deltaRankText.transform.localPosition = new Vector3(0f, -9.17f, 0f);
            }
            else
            {
                deltaRankText.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
                deltaRankText.transform.localPosition = new Vector3(0f, -9.83f, 0f);
            }
        }
    }

    /// <summary>
    /// Gets the avatar view.
    /// </summary>
    /// <value>The avatar view.</value>
    public AvatarView Avatar
    {
        get
        {
            return avatarView;
        }
    }

    /// <summary>
    /// Enables the club.
    /// </summary>
    /// <value><c>true</c> if enable club; otherwise, <c>false</c>.</value>
    public bool ClubEnabled
    {
        set
        {
            clubLogo.gameObject.SetActive(value);
            clubNameText.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Sets the club info.
    /// </summary>
    public void SetClubInfo(int clubId, string clubName)
    {
        clubLogo.ࠉ = clubId;
        clubNameText.text = clubName;
    }

    /// <summary>
    ///  Sets the rank.
    /// </summary>
    public int Rank
    {
        set
        {
            // Ranks 1 to 3 use an icon and hide the text. Any other rank, including zero, clears
            // the icon and shows the number, sized by its magnitude.
            if (value == 1)
            {
                rankIcon.SetImageRegion(firstRankRegion);
                rankText.gameObject.SetActive(false);
            }
            else if (value == 2)
            {
                rankIcon.SetImageRegion(secondRankRegion);
                rankText.gameObject.SetActive(false);
            }
            else if (value == 3)
            {
                rankIcon.SetImageRegion(thirdRankRegion);
                rankText.gameObject.SetActive(false);
            }
            else
            {
                rankIcon.SetImageRegionToNull();
                rankText.gameObject.SetActive(true);

                // For example, rank 250000 gives c = 25000, which means scale 0.7 at y 10.5. Ranks
                // below 100000 use 0.85.
                int c = value / 10;
                if (c < 10000)
                {
                    rankText.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
                    rankText.transform.localPosition = new Vector3(-1f, 12.5f, -1f);
                }
                else if (c < 100000)
                {
                    rankText.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                    rankText.transform.localPosition = new Vector3(-1f, 10.5f, -1f);
                }
                else if (c < 1000000)
                {
                    rankText.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                    rankText.transform.localPosition = new Vector3(-1f, 9.17f, -1f);
                }
                else
                {
                    rankText.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                    rankText.transform.localPosition = new Vector3(-1f, 7.83f, -1f);
                }
            }

            // The text is set in every case, even when it is hidden for the top three, so it
            // always holds the last rank assigned.
            rankText.text = value.ToString();
        }
    }

    /// <summary>
    /// Every row reports the same fixed size of 854 by 65, whatever its content.
    /// </summary>
    public override Vector2 size
    {
        get
        {
            return new Vector2(854f, 65f);
        }
    }
}
