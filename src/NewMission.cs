/*
 * Runs a level-select screen. On start it scales the background, level icons and back button
 * against a 1280x800 layout and records one unlocked level when the stored count is zero. Each
 * frame it handles Escape and clicks, then repaints the icons from the unlocked count saved in
 * PlayerPrefs.
 */
using UnityEngine;

public class NewMission : MonoBehaviour
{
    public GUITexture BG;
    public GUITexture Back;
    public GUITexture[] Level;

    public Texture Locked;
    public Texture Unlocked;
    public Texture Selected;

    // Set these to the pixel size your textures were built at (eg, based on BG graphic size)
    float buildTexPageWidth = 1280;
    float buildTexPageHeight = 800;

    void showAd ()
    {
        
    }

    void Awake()
    {
    }

    void Start()
    {
        Invoke("showAd", 0.2f);

        GuiTextureSizer(BG, 1280, 800);

        // setup level icons
        
        for(int i = 0; i < Level.Length; i++)
        {
            GuiTextureSizer(Level[i], 62, 98);
        }

        // Back icon
        GuiTextureSizer(Back, 64, 64);

        // GetInt returns 0 for a missing key, so on first run Level1 becomes playable.
        if (PlayerPrefs.GetInt("UnlockedLevels") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevels", 1);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("UpgradeWeapon");
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Only unlocked icons respond to clicks, so the stored count must not exceed
            // Level.Length.
            for(int i = 0; i < PlayerPrefs.GetInt("UnlockedLevels"); i++)
            {
                if (Level[i].GetScreenRect().Contains(Input.mousePosition))
                {
                    Level[i].texture = Selected;
                    // Index i maps to scene LevelN with N = i + 1, so index 0 gives Level1.
                    Loading.leveltoLoad = "Level" + (i + 1);

                    Application.LoadLevel("Loading");

                    PlayerPrefs.SetInt("SelectedLevel", i + 1);
                }
            }

            if(Back.GetScreenRect().Contains(Input.mousePosition))
            {
                Application.LoadLevel("Menu");
            }
        }

        // The loop is fixed at 11 iterations, so Level needs at least 11 entries. With
        // UnlockedLevels 3, indices 0 and 1 show Unlocked, index 2 shows Selected, and 3 to 10
        // show Locked.
        for(int i = 0; i< 11; i++)
        {
            if (i < PlayerPrefs.GetInt("UnlockedLevels") - 1)
            {
                Level[i].texture = Unlocked;
            }
            else if (i > PlayerPrefs.GetInt("UnlockedLevels") - 1)
            {
                Level[i].texture = Locked;
            }

            if (i == PlayerPrefs.GetInt("UnlockedLevels") - 1)
            {
                Level[i].texture = Selected;
            }
        }
    }

    void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        // On a 1920x1200 screen, a 64x64 icon gets 1920*64/1280 = 96 by 1200*64/800 = 96 pixels.
        guiTexture.pixelInset = new Rect
            (
                0,                                                       // x position [based on bottom left]
                0,                                                       // y position [based on bottom left]
                Screen.width * (textureWidth / buildTexPageWidth),      // width
                Screen.height * (textureHeight / buildTexPageHeight)    // height
            );
    }
}
