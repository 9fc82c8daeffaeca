/*
 * Maps readable identifiers to the exact text keys of image regions, with one static class for
 * each screen or shared image set, so other code can name a region by field instead of typing its
 * string. Every value matches its field name character for character except one entry in
 * Logo_Regions, whose value holds a space. The classes share no state and need no setup. Each
 * field gets its value when its class is first used, and reading it returns the key to pass on.
 * Because these are static fields and not const, callers read the value at run time rather than
 * having it copied in when they are built.
 */
namespace R
{
    /// <summary>
    /// Names of texture regions; each field holds the same text as its own name.
    /// </summary>
    public static class Avatars_Regions
    {
        /// <summary>
        /// Fields sort as text, so avatar_10 comes before avatar_2; do not rely on field order for
        /// numbering.
        /// </summary>
        public static string	avatar_0 = "avatar_0";
        /// <summary>
        /// There are thirty names, avatar_0 through avatar_29, with no gaps. A name built from an
        /// index, such as "avatar_" + 12, gives "avatar_12", the same text as the field avatar_12.
        /// Every index from 0 to 29 therefore has a field, and 30 has none.
        /// </summary>
        public static string	avatar_1 = "avatar_1";
        public static string	avatar_10 = "avatar_10";
        public static string	avatar_11 = "avatar_11";
        public static string	avatar_12 = "avatar_12";
        public static string	avatar_13 = "avatar_13";
        public static string	avatar_14 = "avatar_14";
        public static string	avatar_15 = "avatar_15";
        public static string	avatar_16 = "avatar_16";
        public static string	avatar_17 = "avatar_17";
        public static string	avatar_18 = "avatar_18";
        public static string	avatar_19 = "avatar_19";
        /// <summary>
        /// avatar_2 is the thirteenth field, at zero-based position 12, so counting positions here
        /// would give it the wrong number; the number must come from the text after the underscore.
        /// </summary>
        public static string	avatar_2 = "avatar_2";
        public static string	avatar_20 = "avatar_20";
        public static string	avatar_21 = "avatar_21";
        public static string	avatar_22 = "avatar_22";
        public static string	avatar_23 = "avatar_23";
        public static string	avatar_24 = "avatar_24";
        public static string	avatar_25 = "avatar_25";
        public static string	avatar_26 = "avatar_26";
        public static string	avatar_27 = "avatar_27";
        public static string	avatar_28 = "avatar_28";
        public static string	avatar_29 = "avatar_29";
        public static string	avatar_3 = "avatar_3";
        public static string	avatar_4 = "avatar_4";
        public static string	avatar_5 = "avatar_5";
        public static string	avatar_6 = "avatar_6";
        public static string	avatar_7 = "avatar_7";
        public static string	avatar_8 = "avatar_8";
        public static string	avatar_9 = "avatar_9";
        
    }
    
    /// <summary>
    /// Region names for the booth screen; values must match the atlas region names exactly.
    /// </summary>
    public static class Booth_Regions
    {
        /// <summary>
        /// boothLock, boothLockBar and boothPurchased are separate keys, and none is built from
        /// another by adding a suffix.
        /// </summary>
        public static string	boothLock = "boothLock";
        public static string	boothLockBar = "boothLockBar";
        public static string	boothPurchased = "boothPurchased";
        public static string	booth_l_arrow = "booth_l_arrow";
        /// <summary>
        /// The booth soft key has three states, plain, _highlight and _selected, each made by
        /// adding an underscore suffix to booth_softkey. Other classes use a Press suffix instead,
        /// so one suffix helper cannot serve every class.
        /// </summary>
        public static string	booth_softkey = "booth_softkey";
        public static string	booth_softkey_highlight = "booth_softkey_highlight";
        public static string	booth_softkey_selected = "booth_softkey_selected";
        /// <summary>
        /// Tabs are numbered from 1, so booth_tab1 and booth_tab2 are the only two and tab index 0
        /// has no name here.
        /// </summary>
        public static string	booth_tab1 = "booth_tab1";
        public static string	booth_tab2 = "booth_tab2";
        
    }
    
    /// <summary>
    /// Club badge names numbered 0 to 6.
    /// </summary>
    public static class ClubLogo_Regions
    {
        /// <summary>
        /// There are seven badges, clubLogo_0 to clubLogo_6. "clubLogo_" + 3 gives clubLogo_3,
        /// while 7 or any negative number gives text that matches none of these fields.
        /// </summary>
        public static string	clubLogo_0 = "clubLogo_0";
        public static string	clubLogo_1 = "clubLogo_1";
        public static string	clubLogo_2 = "clubLogo_2";
        public static string	clubLogo_3 = "clubLogo_3";
        public static string	clubLogo_4 = "clubLogo_4";
        public static string	clubLogo_5 = "clubLogo_5";
        public static string	clubLogo_6 = "clubLogo_6";
        
    }
    
    /// <summary>
    /// Most icons come in pairs, a normal name and a Pressed name for the held state.
    /// </summary>
    public static class Elimination_Regions
    {
        /// <summary>
        /// blackBar, downArrow and emptyPlayerBG have no pressed partner. These names carry no
        /// screen prefix, so only this class shows which set they belong to.
        /// </summary>
        public static string	blackBar = "blackBar";
        public static string	downArrow = "downArrow";
        public static string	emptyPlayerBG = "emptyPlayerBG";
        /// <summary>
        /// Adding Pressed to iconAward, iconExit, iconStart, iconTools or iconUpgrade gives the
        /// matching pressed name; for example, iconExit becomes iconExitPressed.
        /// </summary>
        public static string	iconAward = "iconAward";
        public static string	iconAwardPressed = "iconAwardPressed";
        public static string	iconCustom = "iconCustom";
        /// <summary>
        /// The pressed name is iconCustomizePressed, not iconCustomPressed, so the pair cannot be
        /// built by appending Pressed to iconCustom.
        /// </summary>
        public static string	iconCustomizePressed = "iconCustomizePressed";
        public static string	iconExit = "iconExit";
        public static string	iconExitPressed = "iconExitPressed";
        public static string	iconStart = "iconStart";
        public static string	iconStartPressed = "iconStartPressed";
        public static string	iconTools = "iconTools";
        public static string	iconToolsPressed = "iconToolsPressed";
        public static string	iconUpgrade = "iconUpgrade";
        public static string	iconUpgradePressed = "iconUpgradePressed";
        /// <summary>
        /// The three light bar names share the lightBar prefix and end in a colour word: Blue,
        /// White or Yellow.
        /// </summary>
        public static string	lightBarBlue = "lightBarBlue";
        public static string	lightBarWhite = "lightBarWhite";
        public static string	lightBarYellow = "lightBarYellow";
        /// <summary>
        /// The replay button does not follow the Pressed pattern: its held state is replayBtnClick.
        /// </summary>
        public static string	replayBtn = "replayBtn";
        public static string	replayBtnClick = "replayBtnClick";
        /// <summary>
        /// upArrow pairs with downArrow above, and neither has a pressed variant.
        /// </summary>
        public static string	upArrow = "upArrow";
        
    }
    
    /// <summary>
    /// Region names for the first menu and profile panel.
    /// </summary>
    public static class FirstMenu_Regions
    {
        /// <summary>
        /// The names here mix styles: underscores in avatar_edit and the menu_icon_ names, camel
        /// case in firstMenuSmallBtn and its Press variant.
        /// </summary>
        public static string	avatar_edit = "avatar_edit";
        public static string	firstMenuSmallBtn = "firstMenuSmallBtn";
        public static string	firstMenuSmallBtnPress = "firstMenuSmallBtnPress";
        public static string	garage_window = "garage_window";
        /// <summary>
        /// The four menu icons share the menu_icon_ prefix and differ only in the last word:
        /// challenge, club, online or training.
        /// </summary>
        public static string	menu_icon_challenge = "menu_icon_challenge";
        public static string	menu_icon_club = "menu_icon_club";
        public static string	menu_icon_online = "menu_icon_online";
        public static string	menu_icon_training = "menu_icon_training";
        /// <summary>
        /// This value has a capital F, unlike profile_icon_cup, profile_icon_message and
        /// profile_icon_rank. A name built in lower case, profile_icon_friends, would not equal it
        /// under ordinal comparison.
        /// </summary>
        public static string	profile_icon_Friends = "profile_icon_Friends";
        public static string	profile_icon_cup = "profile_icon_cup";
        public static string	profile_icon_message = "profile_icon_message";
        public static string	profile_icon_rank = "profile_icon_rank";
        public static string	profile_window = "profile_window";
        public static string	txt_garage = "txt_garage";
        
    }
    
    /// <summary>
    /// Many buttons pair a plain name with a Press or _press variant for the pressed state.
    /// </summary>
    public static class Garage_Regions
    {
        /// <summary>
        /// Two suffix styles meet in this class. Camel-case names add Press (garageClub gives
        /// garageClubPress), while underscored names add _press (garage_engine gives
        /// garage_engine_press). Using the wrong style gives a key that matches no field.
        /// </summary>
        public static string	color_label = "color_label";
        public static string	decalBonusPanel = "decalBonusPanel";
        public static string	designColorPanel = "designColorPanel";
        public static string	designColorSelectedFrame = "designColorSelectedFrame";
        public static string	designDecalDividingLine = "designDecalDividingLine";
        public static string	designDecalPanel = "designDecalPanel";
        public static string	designDecalSelectedFrame = "designDecalSelectedFrame";
        public static string	designItemBG = "designItemBG";
        /// <summary>
        /// designItemBG_2x is a separate key from designItemBG, and nothing here links the two, so
        /// code choosing between them must name each one.
        /// </summary>
        public static string	designItemBG_2x = "designItemBG_2x";
        public static string	designListOK = "designListOK";
        public static string	designListPress = "designListPress";
        public static string	designPurchased = "designPurchased";
        public static string	design_cart = "design_cart";
        public static string	design_delete = "design_delete";
        /// <summary>
        /// The value spells equiped with a single p, and lookups must use that spelling.
        /// </summary>
        public static string	design_equiped = "design_equiped";
        public static string	design_free = "design_free";
        public static string	design_order_list = "design_order_list";
        public static string	entryButton = "entryButton";
        public static string	entryIconChallenge = "entryIconChallenge";
        public static string	entryIconMission = "entryIconMission";
        public static string	entryIconRank = "entryIconRank";
        public static string	garageAssemblyDescriptionBG = "garageAssemblyDescriptionBG";
        public static string	garageBrandBox = "garageBrandBox";
        public static string	garageClub = "garageClub";
        public static string	garageClubPress = "garageClubPress";
        public static string	garageDeliver = "garageDeliver";
        public static string	garageDeliverPress = "garageDeliverPress";
        public static string	garageFriend = "garageFriend";
        public static string	garageFriendPress = "garageFriendPress";
        /// <summary>
        /// garageMyCar and garage_mycar are different keys, each with its own pressed form,
        /// garageMyCarPress and garage_mycar_press. The spelling style decides which region is
        /// meant.
        /// </summary>
        public static string	garageMyCar = "garageMyCar";
        public static string	garageMyCarPress = "garageMyCarPress";
        public static string	garageRefit = "garageRefit";
        public static string	garageRefitPress = "garageRefitPress";
        public static string	garageStageBox = "garageStageBox";
        public static string	garageStageStar = "garageStageStar";
        /// <summary>
        /// garageToRace, garageBrandBox, garageStageBox, garageStageStar and
        /// garageAssemblyDescriptionBG have no Press partner.
        /// </summary>
        public static string	garageToRace = "garageToRace";
        public static string	garageUpgrade = "garageUpgrade";
        public static string	garageUpgradePress = "garageUpgradePress";
        public static string	garage_body = "garage_body";
        public static string	garage_body_press = "garage_body_press";
        public static string	garage_btn2 = "garage_btn2";
        public static string	garage_btn2_press = "garage_btn2_press";
        /// <summary>
        /// The value holds the spelling desgign, so lookups must use it as written.
        /// </summary>
        public static string	garage_desgign_decal = "garage_desgign_decal";
        public static string	garage_design_color = "garage_design_color";
        public static string	garage_design_color_press = "garage_design_color_press";
        /// <summary>
        /// garage_design_license and the decal key above have no pressed variant, while
        /// garage_design_color does.
        /// </summary>
        public static string	garage_design_license = "garage_design_license";
        public static string	garage_engine = "garage_engine";
        public static string	garage_engine_press = "garage_engine_press";
        public static string	garage_exhaust = "garage_exhaust";
        public static string	garage_exhaust_press = "garage_exhaust_press";
        public static string	garage_gearbox = "garage_gearbox";
        public static string	garage_gearbox_press = "garage_gearbox_press";
        public static string	garage_mycar = "garage_mycar";
        public static string	garage_mycar_press = "garage_mycar_press";
        public static string	garage_nitrous = "garage_nitrous";
        public static string	garage_nitrous_press = "garage_nitrous_press";
        public static string	garage_tire = "garage_tire";
        public static string	garage_tire_press = "garage_tire_press";
        public static string	garage_turbo = "garage_turbo";
        public static string	garage_turbo_press = "garage_turbo_press";
        public static string	iconAddFriend = "iconAddFriend";
        public static string	iconAppreciateBig = "iconAppreciateBig";
        public static string	iconAppreciateSmall = "iconAppreciateSmall";
        public static string	masterToolsBtn = "masterToolsBtn";
        public static string	saleSymbol = "saleSymbol";
        public static string	ui_Decal_None = "ui_Decal_None";
        public static string	ui_license = "ui_license";
        public static string	userProfileBG = "userProfileBG";
        
    }
    
    /// <summary>
    /// Car brand logo names; the field name is a valid identifier while the value is the lookup
    /// key.
    /// </summary>
    public static class Logo_Regions
    {
        /// <summary>
        /// Values stay exactly as written, while field names replace characters an identifier
        /// cannot hold. Every entry except the one with a space has identical name and value.
        /// </summary>
        public static string	BMW = "BMW";
        public static string	Cadillac = "Cadillac";
        public static string	Chevrolet = "Chevrolet";
        /// <summary>
        /// These two entries add different suffixes after an underscore to the same base name,
        /// giving two separate keys. The bare base name is not a key in this class.
        /// </summary>
        public static string	Corvette_1973 = "Corvette_1973";
        public static string	Corvette_2013 = "Corvette_2013";
        public static string	Fiat = "Fiat";
        public static string	Ford = "Ford";
        public static string	Hennessey = "Hennessey";
        public static string	Honda = "Honda";
        public static string	Koenigsegg = "Koenigsegg";
        /// <summary>
        /// The value keeps a space, unlike its underscored field name.
        /// </summary>
        public static string	Land_Rover = "Land Rover";
        public static string	Lotus = "Lotus";
        /// <summary>
        /// Case is kept as written, so all-capital keys stay all capitals and a lookup that changes
        /// case would not match.
        /// </summary>
        public static string	MINI = "MINI";
        public static string	Mazda = "Mazda";
        public static string	Nissan = "Nissan";
        public static string	Pagani = "Pagani";
        public static string	Renault = "Renault";
        public static string	SSC = "SSC";
        public static string	Saleen = "Saleen";
        public static string	Shelby = "Shelby";
        public static string	Subaru = "Subaru";
        public static string	Viper = "Viper";
        public static string	Volkswagen = "Volkswagen";
        
    }
    
    /// <summary>
    /// Region names shared by the common UI atlas (currency icons, glory badge, soft keys).
    /// </summary>
    public static class UICommons_Regions
    {
        /// <summary>
        /// glory0 is the only numbered glory name, so glory followed by any number other than 0
        /// gives a key not listed here.
        /// </summary>
        public static string	glory0 = "glory0";
        /// <summary>
        /// The value spells dollor with an o, and lookups must use it as written.
        /// </summary>
        public static string	icon_dollor = "icon_dollor";
        public static string	icon_gold = "icon_gold";
        /// <summary>
        /// softKey has a capital K while softkey2 does not. Both add Press for the pressed state,
        /// giving softKeyPress and softkey2Press.
        /// </summary>
        public static string	softKey = "softKey";
        public static string	softKeyPress = "softKeyPress";
        public static string	softkey2 = "softkey2";
        public static string	softkey2Press = "softkey2Press";
        
    }
    
}
