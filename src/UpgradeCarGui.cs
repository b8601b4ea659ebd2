/*
 * Buys one upgrade level of one stat for the current car. OnEnable reads whether that level is
 * already owned and shows the active or disabled texture. ActionUp runs on a touch release or a
 * mouse release. If the level is not owned and there are enough coins, it takes the cost, sets the
 * owned flag, plays a sound and raises the car's stat through updateCarInfo. All progress lives in
 * PlayerPrefs.
 */
using UnityEngine;

public class UpgradeCarGui : MonoBehaviour {

    /// <summary>
    /// U_1 to U_3 pick texture indexes 0 to 2 and costs of 100, 200 and 400 coins.
    /// </summary>
    public enum UpgradeLevel
    {
        U_1,
        U_2,
        U_3
    }

    public enum UpgradeType
    {
        Acceleration,
        Speed,
        Handling
    }

    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public AudioClip btn_Purchased;
    public AudioClip btn_lowCash;
    public GUIText coinText;
    public CarInfo carInfo;

    /// <summary>
    /// Indexed by level, so each array needs at least three textures.
    /// </summary>
    public Texture2D[] level_texture_act;
    public Texture2D[] level_texture_dis;

    public UpgradeLevel level;
    public UpgradeType upgradeType;
    private int carNum;
    /// <summary>
    /// True once this level is owned for the current car. It keeps the owned texture from being
    /// swapped back to normal_texture.
    /// </summary>
    private bool isActive;

    // Use this for initialization
    void Start () {
	}

    /// <summary>
    /// Runs every time the object is enabled, so carNum and the texture are read again from storage
    /// each time the menu is shown.
    /// </summary>
    void OnEnable()
    {
        carNum = PlayerPrefs.GetInt(GC.CurrentCar, 0);
        isActive = false;

        if (level == UpgradeLevel.U_1)
        {
            // The key is built by joining strings: the enum names and the car number are added as
            // text. For example, U_2, Speed and car 1 add "U_2Speed1" after GC.Upgrade. Each
            // level, stat and car has its own flag, and 1 means owned.
            if (PlayerPrefs.GetInt(GC.Upgrade + level + upgradeType + carNum, 0) == 1)
            {
                guiTexture.texture = level_texture_act[0];
                isActive = true;
            }
            else
            {
                guiTexture.texture = level_texture_dis[0];
            }
        }
        if (level == UpgradeLevel.U_2)
        {
            if (PlayerPrefs.GetInt(GC.Upgrade + level + upgradeType + carNum, 0) == 1)
            {
                guiTexture.texture = level_texture_act[1];
                isActive = true;
            }
            else
            {
                guiTexture.texture = level_texture_dis[1];
            }
        }
        if (level == UpgradeLevel.U_3)
        {
            if (PlayerPrefs.GetInt(GC.Upgrade + level + upgradeType + carNum, 0) == 1)
            {
                guiTexture.texture = level_texture_act[2];
                isActive = true;
            }
            else
            {
                guiTexture.texture = level_texture_dis[2];
            }
        }
    }

    void play_btn_sound(AudioClip clip)
    {
        if (PlayerPrefs.GetInt(GC.Sound) == 1)
            audio.PlayOneShot(clip);
    }

    // Update is called once per frame
    void Update () {
        // Touch down highlights the button. Touch up calls ActionUp only over the button, but
        // resets an unowned button's texture wherever the touch ends.
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        guiTexture.texture = selectr_texture;
                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    if (guiTexture.HitTest(touch.position))
                    {
                        ActionUp();
                    }
                    // Checked after ActionUp, so a level bought by this same touch keeps its
                    // active texture.
                    if (!isActive)
                    {
                        guiTexture.texture = normal_texture;
                    }
                }
            }
        }
    }

    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            guiTexture.texture = selectr_texture;
        }
    }

    void OnMouseExit()
    {
        if (!IsMobile())
        {
            if (!isActive)
            {
                guiTexture.texture = normal_texture;
            }
        }
    }

    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    /// <summary>
    /// Each level checks only its own owned flag.
    /// </summary>
    private void ActionUp()
    {
        switch (level)
        {
            case UpgradeLevel.U_1:
                if (PlayerPrefs.GetInt(GC.Upgrade + level + upgradeType + carNum, 0) == 0)
                {
                    // With 150 coins, U_1 succeeds and leaves 50. U_2, which costs 200, only plays
                    // the low-cash sound and changes nothing.
                    if (PlayerPrefs.GetInt(GC.TotalCoins, 0) >= 100)
                    {
                        // The coins are taken before the owned flag is written, and the cost here
                        // must match the check above.
                        PlayerPrefs.SetInt(GC.TotalCoins, PlayerPrefs.GetInt(GC.TotalCoins, 0) - 100);
                        PlayerPrefs.SetInt(GC.Upgrade + level + upgradeType + carNum, 1);
                        isActive = true;
                        guiTexture.texture = level_texture_act[0];

                        play_btn_sound(btn_Purchased);

                        updateCarInfo(upgradeType);
                    }
                    else
                    {
                        play_btn_sound(btn_lowCash);
                    }
                }
                // An already owned level falls through silently, with no sound and no charge.
                break;
            case UpgradeLevel.U_2:
                if (PlayerPrefs.GetInt(GC.Upgrade + level + upgradeType + carNum, 0) == 0)
                {
                    if (PlayerPrefs.GetInt(GC.TotalCoins, 0) >= 200)
                    {
                        PlayerPrefs.SetInt(GC.TotalCoins, PlayerPrefs.GetInt(GC.TotalCoins, 0) - 200);
                        PlayerPrefs.SetInt(GC.Upgrade + level + upgradeType + carNum, 1);
                        isActive = true;
                        guiTexture.texture = level_texture_act[1];
                        play_btn_sound(btn_Purchased);
                        updateCarInfo(upgradeType);
                    }
                    else
                    {
                        play_btn_sound(btn_lowCash);
                    }
                }
                break;
            case UpgradeLevel.U_3:
                if (PlayerPrefs.GetInt(GC.Upgrade + level + upgradeType + carNum, 0) == 0)
                {
                    if (PlayerPrefs.GetInt(GC.TotalCoins, 0) >= 400)
                    {
                        PlayerPrefs.SetInt(GC.TotalCoins, PlayerPrefs.GetInt(GC.TotalCoins, 0) - 400);
                        PlayerPrefs.SetInt(GC.Upgrade + level + upgradeType + carNum, 1);
                        isActive = true;
                        guiTexture.texture = level_texture_act[2];
                        play_btn_sound(btn_Purchased);
                        updateCarInfo(upgradeType);
                    }
                    else
                    {
                        play_btn_sound(btn_lowCash);
                    }
                }
                break;
        }

        // The coin label is refreshed after every release, whether or not anything was bought.
        coinText.text = string.Empty + PlayerPrefs.GetInt(GC.TotalCoins, 0);
    }

    /// <summary>
    /// Reads the car id again instead of using carNum. Each stat is stored per car, and its default
    /// comes from the carInfo array for that id. For example, a car with base acceleration 60 and
    /// nothing stored reads 60 and saves 65. All three labels are then rewritten, so the arrays
    /// must have an entry for every car id.
    /// </summary>
    private void updateCarInfo(UpgradeType upgradeType)
    {
        int id = PlayerPrefs.GetInt(GC.CurrentCar, 0);
        int val = 0;
        switch (upgradeType)
        {
            case UpgradeType.Acceleration:
                val = PlayerPrefs.GetInt(GC.Accelertion + id, carInfo.accelrations[id]);
                PlayerPrefs.SetInt(GC.Accelertion + id, val + 5);
                break;
            case UpgradeType.Speed:
                val = PlayerPrefs.GetInt(GC.Speed + id, carInfo.topSpeeds[id]);
                PlayerPrefs.SetInt(GC.Speed + id, val + 5);
                break;
            case UpgradeType.Handling:
                val = PlayerPrefs.GetInt(GC.Handling + id, carInfo.handlings[id]);
                PlayerPrefs.SetInt(GC.Handling + id, val + 5);
                break;
        }

        carInfo.acceleration.text = PlayerPrefs.GetInt(GC.Accelertion + id, carInfo.accelrations[id]) + "%";
        carInfo.topSpeed.text = PlayerPrefs.GetInt(GC.Speed + id, carInfo.topSpeeds[id]) + "%";
        carInfo.handling.text = PlayerPrefs.GetInt(GC.Handling + id, carInfo.handlings[id]) + "%";
    }
}
